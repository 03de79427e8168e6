/*
 * Code-behind for an ASP.NET Web Forms page that creates or edits one activity link and the
 * panels, relays, readers and inputs attached to it. Page_Load reads PnlRef, ProgNo and caObjectID
 * from the query string and then either loads the existing object by GUID or asks the controller
 * for a new one, keeping its WriteData in Session["ActivityLinkInsert"]. SetDataBindings fills the
 * combos, editors and grids from the controller and is also subscribed to the controller's
 * setDataBindings event by SetupData. Choosing an event drives the device list through DeviceData,
 * and panel-grid edits live in Session["PanelGridData"] between postbacks. On save, the form
 * values are copied into row 0 of MActiveLinks, CheckAllRules validates them, and the controller
 * stores the grids and saves before the page redirects to the browser page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telratix.Common;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Obmelor.Web.Controllers;
using Infragistics.WebUI.WebDataInput;
using System.Data.SqlClient;

public partial class Configuration_ActivityLinks_ActivityLinksInsertUpdate : BasePage
{
    /// <summary>
    /// Toolbar user control whose save action reaches ConfigurationEditorToolBar1_OnSave.
    /// </summary>
    protected Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;

    protected UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.Label lblPanel;
    protected System.Web.UI.WebControls.DropDownList cboPanel;
    protected System.Web.UI.WebControls.Label lblProgNo;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor seProgNo;
    protected System.Web.UI.WebControls.Label lbllDescription;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtDescription;
    protected System.Web.UI.WebControls.Label lblAlertPriority;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor seAlertPriority;
    protected System.Web.UI.WebControls.CheckBox chkUndoALP;
    protected System.Web.UI.WebControls.Label lblALPToUnDo;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboALPToUndo;
    protected System.Web.UI.WebControls.Label ulEventName;
    protected System.Web.UI.WebControls.DropDownList cboEventName;
    protected System.Web.UI.WebControls.Label lblControlBySchedule;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboControlBySchedule;
    protected System.Web.UI.WebControls.Label lblDevice;
    protected System.Web.UI.WebControls.DropDownList cboDevice;
    protected System.Web.UI.WebControls.Label lblCategory;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor seCategory;
    protected System.Web.UI.WebControls.Label lblCategoryWarning;
    protected Infragistics.WebUI.Misc.WebGroupBox gbEventToLink;
    protected System.Web.UI.WebControls.Label lblOutput;
    protected Infragistics.Web.UI.GridControls.WebDataGrid grdPanels;
    protected Infragistics.Web.UI.GridControls.WebDataGrid grdRelays;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboRelays;
    protected Infragistics.Web.UI.GridControls.WebDataGrid grdReaders;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboReaders;
    protected Infragistics.Web.UI.GridControls.WebDataGrid grdInputs;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboInputs;
    protected Infragistics.Web.UI.LayoutControls.WebTab tcDeviceControl;
    protected WebImageButton btnAddPanel;
    protected WebImageButton btnRemovePanel;
    protected System.Web.UI.WebControls.Label lblLastUpdate;
    protected System.Web.UI.UpdatePanel WebAsyncRefreshPanel2;
    protected Infragistics.WebUI.Misc.WebGroupBox tpGeneral;
    protected System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;
    /// <summary>
    /// Query-string caObjectID text and its parsed GUID. For a new link, both come from
    /// CreateNewDevice instead.
    /// </summary>
    private string caobjectID = string.Empty;
    private Guid guid = Guid.Empty;
    
    /// <summary>
    /// Captions that SetupUndoControls places on lblOutput. SetLanguageResource fills them, and as
    /// plain fields they last only for the current request.
    /// </summary>
    private string outputControl;
    private string outputControlViewOnly;
    private System.Windows.Forms.CurrencyManager EventCM;
    /// <summary>
    /// Working tables for the current request, rebuilt on each postback from the controller.
    /// PanelGridData can also be rebuilt from Session["PanelGridData"].
    /// </summary>
    private DataTable PanelGridData;
    private DataTable ReaderGridData;
    private DataTable InputGridData;
    private DataTable RelayGridData;
    /// <summary>
    /// Set by SetDataBindings; DeviceData reuses it instead of fetching the event lookup again.
    /// </summary>
    private DataTable EventLookup;
    /// <summary>
    /// The device list most recently bound to cboDevice by DeviceData.
    /// </summary>
    private DataTable DeviceLookup;
    #region Page Properties
    /// <summary>
    /// Profile and ApplicationInstance cast the context's objects to the site's generated types;
    /// each cast throws if the object is of another type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    #endregion
    /// <summary>
    /// Pulls each caption from LanguageLoader by resource key. It runs only on the first request,
    /// from Page_PreRender, so later postbacks depend on control view state to keep the label
    /// texts.
    /// </summary>
    private void SetLanguageResource()
    {
        #region Labels
        tpGeneral.Text = VelriRex.Languages.LanguageLoader.GetText("String_General");
        lblPanel.Text = VelriRex.Languages.LanguageLoader.GetText("String_Panel");
        lblProgNo.Text = VelriRex.Languages.LanguageLoader.GetText("ACLinkView_lblProgNo");
        chkUndoALP.Text = VelriRex.Languages.LanguageLoader.GetText("ACLinkView_chkUndoALP");
        lbllDescription.Text = VelriRex.Languages.LanguageLoader.GetText("String_Description");
        lblAlertPriority.Text = VelriRex.Languages.LanguageLoader.GetText("String_Alert_Priority");
        lblDevice.Text = VelriRex.Languages.LanguageLoader.GetText("String_Device");
        btnAddPanel.Text = VelriRex.Languages.LanguageLoader.GetText("ACLinkView_btnAddPanel");
        btnRemovePanel.Text = VelriRex.Languages.LanguageLoader.GetText("ACLinkView_btnRemovePanel");
        lblControlBySchedule.Text = VelriRex.Languages.LanguageLoader.GetText("ACLinkView_ControlBySchedule");
        // Tab indexes 0, 1 and 2 receive the relay, reader and input captions, so reordering the
        // tabs means changing these indexes too.
        tcDeviceControl.Tabs[0].Text = VelriRex.Languages.LanguageLoader.GetText("String_RelayControl");
        tcDeviceControl.Tabs[1].Text = VelriRex.Languages.LanguageLoader.GetText("ACLinkView_ReaderControl");
        tcDeviceControl.Tabs[2].Text = VelriRex.Languages.LanguageLoader.GetText("ACLinkView_InputControl");        
        lblALPToUnDo.Text = VelriRex.Languages.LanguageLoader.GetText("ACLinkView_ALPToUnDo");
        outputControl = VelriRex.Languages.LanguageLoader.GetText("ACLinkView_OutputControl");
        outputControlViewOnly = VelriRex.Languages.LanguageLoader.GetText("ACLinkView_OutputControlViewOnly");
        lblCategory.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category");
        lblCategoryWarning.Text = VelriRex.Languages.LanguageLoader.GetText("ACLinkView_CategoryWarning");

        #endregion
    }

    /// <summary>
    /// The schedule combo is filled during init on every request, postbacks included, before
    /// Page_Load runs. Because of this call, _controller already exists by the time the later
    /// handlers use it directly.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        cboControlBySchedule_InitializeDataSource(cboControlBySchedule, EventArgs.Empty);
    }

    /// <summary>
    /// Fetches the first chunk of "mtimezonlookup" and binds Description as the text and TzNum as
    /// the value. The first argument, 8, matches the PageSize that SetDataBindings gives this
    /// combo.
    /// </summary>
    void cboControlBySchedule_InitializeDataSource(object sender, EventArgs e)
    {
		if (_controller == null) _controller = new ActivityLinksController();

        DataSet ds = _controller.GetPagingChunkSet(8, 1, "mtimezonlookup", "");
        BasePage.DoComboEditor(ds.Tables[0], "Description", "TzNum", cboControlBySchedule);
    }

    /// <summary>
    /// Binds cboPanel from "panellookup" using its PanelName and Pnlno columns, whereas
    /// SetDataBindings binds the same lookup through DisplayMember and ValueMember.
    /// </summary>
    void cboPanel_InitializeDataSource(object sender, EventArgs e)
    {
        if (_controller == null) _controller = new ActivityLinksController();

        DataSet ds = _controller.GetPagingChunkSet(8, 1, "panellookup", "");
        BasePage.DoComboEditor(ds.Tables[0], "PanelName", "Pnlno", cboPanel);
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!IsPostBack)
            SetLanguageResource();
    }
    /// <summary>
    /// Page_Init runs before Page_Load on every request.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        InternalDisableControls();

    }
    /// <summary>
    /// Created lazily by whichever of OnInit, the data-source methods, SetupData or Controller runs
    /// first. Because OnInit creates a new page instance's controller each time, each request works
    /// with its own controller.
    /// </summary>
    private ActivityLinksController _controller;
    /// <summary>
    /// The save path calls SaveChanges through this property, so it uses the same instance as
    /// _controller unless the setter has replaced it.
    /// </summary>
    public ActivityLinksController Controller
    {
        get
        {
            if (_controller == null) _controller = new ActivityLinksController();
            return _controller;
        }
        set { _controller = value; }
    }

    #region Public Functions

    public void InternalDisableControls()
    {
        DisableControls(tpGeneral);
        ClearTablesWhenNorecords();
    }
    private void DisableControls(System.Web.UI.Control c)
    {
    }

    private void ClearTablesWhenNorecords()
    {
    }
    #endregion

    #region SetupData
    /// <summary>
    /// Only called the once - where we set the references to the functionality
    /// </summary>
    public void SetupData()
    {
        // Page_Load calls this on every request.
        if (_controller == null) _controller = new ActivityLinksController();

        #region Setup Events
        if (_controller != null)
        {
            // After this subscription, raising setDataBindings on the controller runs
            // SetDataBindings. Since each request has a fresh controller, that controller carries
            // a single subscription.
            _controller.setDataBindings += new ActivityLinksController.SetDataBindingsType(SetDataBindings);
        }
        #endregion
    }
    #endregion

    #region GetPrimaryKeys
    /// <summary>
    /// Both keys must be present, otherwise both stay -1. int.TryParse writes 0 on failure, so
    /// ?PnlRef=5&amp;ProgNo=x gives PnlRef 5 and ProgNo 0.
    /// </summary>
    public void GetPrimaryKeys()
    {
        int pnlRef = -1;
        int progNo = -1;

        if (Request.QueryString["PnlRef"] != null && Request.QueryString["ProgNo"] != null)
        {
            int.TryParse(Request.QueryString["PnlRef"].ToString(), out pnlRef);
            int.TryParse(Request.QueryString["ProgNo"].ToString(), out progNo);
        }

        _controller.PnlRef = pnlRef;
        _controller.ProgNo = progNo;
    }

    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // The lazy way of setting the heading, but too small a form to do otherwise
        Label mdummy = (Label)Page.Master.FindControl("pageName");
        // The master page must contain a Label with ID pageName, because the cast and the
        // assignment depend on it.
        mdummy.Text = "Activity Links Insert/Update";

        // Set up our properties and events associated with the controller
        SetupData();

        // The two keys default to 1 independently when absent. An unparsable value gives 0
        // instead, so ?PnlRef=abc sets PnlRef to 0 and leaves ProgNo at 1.
        int pnlRef = 1;
        int progNo = 1;
        if (Request.QueryString["PnlRef"] != null)
            int.TryParse(Request.QueryString["PnlRef"].ToString(), out pnlRef);
        if (Request.QueryString["ProgNo"] != null)
            int.TryParse(Request.QueryString["ProgNo"].ToString(), out progNo);

        _controller.PnlRef = pnlRef;
        _controller.ProgNo = progNo;

        if (Request.QueryString["caObjectID"] != null)
        {
            caobjectID = Request.QueryString["caObjectID"].ToString();
            // A caObjectID value that is not a GUID makes this conversion throw, so the page fails
            // to load.
            GuidConverter conv = new GuidConverter();
            guid = (Guid)conv.ConvertFromString(caobjectID);
            if (_controller.bc == null) // Check to see if we have a bl already or do we have to bring it back
            {
                _controller.bc = _controller.LoadBusinessLayerClassObjectFromId(guid);
            }
        }
        else // we have the case of new - where we have to get the caObjectID
        {
            // Set on every request that has no caObjectID, postbacks included. The save handler
            // relies on it to add the new object to the partition.
            AddingNew = true;
            guid = _controller.CreateNewDevice();

            // Keeps the new object's write data for the save handler, which reads it back from the
            // session on a later postback.
            if (_controller.bc != null && _controller.bc.WriteData != null)
                Session["ActivityLinkInsert"] = _controller.bc.WriteData;

            caobjectID = guid.ToString();

            // On the first request, the controls are bound here, and then the block below loads
            // the object by its new GUID and replaces the session copy.
            if (!IsPostBack) SetDataBindings();

        }

        // Runs for both new and existing links on the first request. It relies on _controller.bc
        // being set after LoadObjectFromId, because its WriteData is read without a check.
        if (!IsPostBack && guid != Guid.Empty) // We have to go and find the object
        {
            _controller.LoadObjectFromId(guid);
            Session["ActivityLinkInsert"] = _controller.bc.WriteData;
        }

    }

    #region Save

    /// <summary>
    /// Save Request - this is the save button that will try to push all the requests to the server. You can have as many different pieces of update functionality as you want, and
    /// communicate across the appropriate boundaries for each piece of functionality you can get away with - if you want it all in the one functionality - then great - you have the full file
    /// returned - just write your own datahandler or CA interface with set methods. Have fun... (I don't advise doing this too often though)
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e) // being called from UserControl
    {
        // Without the session copy (never stored, or removed after a successful save), the save
        // does nothing and shows no message.
        if (Session["ActivityLinkInsert"] == null) return;

        // Page_Load stored _controller.bc.WriteData under this key, so that value must be a
        // BusinessLayerDataClass for the cast to work.
        BusinessLayerDataClass bc = (BusinessLayerDataClass)Session["ActivityLinkInsert"];
        // Captured before the edits below and handed unchanged to SaveActivityLinkDetails.
        DataTable ActiveLinks = bc.Data.Tables["ActiveLinks"];

        // Update mactivelinks table
        bc.Data.Tables["MActiveLinks"].Rows[0]["Description"] = txtDescription.Text;
        // The panel is compared and written only when the drop-down has a selected value.
        if (!string.IsNullOrEmpty(cboPanel.SelectedValue) && _controller.PnlRef != Convert.ToInt32(cboPanel.SelectedValue))
        {
            if (cboPanel.SelectedValue != null)
            {
                bc.Data.Tables["MActiveLinks"].Rows[0]["PnlRef"] = Convert.ToInt32(cboPanel.SelectedValue);
            }
        }
        // A combo with no selected item leaves its column unchanged.
        if (cboEventName.SelectedItem != null)
            bc.Data.Tables["MActiveLinks"].Rows[0]["EventCode"] = cboEventName.SelectedValue;

        if (cboDevice.SelectedItem != null)
            bc.Data.Tables["MActiveLinks"].Rows[0]["Device"] = cboDevice.SelectedValue;
        if (cboControlBySchedule.SelectedItem != null)
            bc.Data.Tables["MActiveLinks"].Rows[0]["Schedule"] = cboControlBySchedule.SelectedValue;

        // The UTC offset is rewritten on every save attempt.
        bc.Data.Tables["MActiveLinks"].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;


        // CheckAllRules shows at most one message and stops the save when any rule fails.
        if (CheckAllRules())
        {
            _controller.EndEdit();

            // The controller keys take the edited panel and program number, so the save and any
            // later calls use the values on the form rather than the query string.
            if (!string.IsNullOrEmpty(cboPanel.SelectedValue))
                _controller.PnlRef = (Convert.ToInt32(cboPanel.SelectedValue));
            if (seProgNo.Value != null)
                _controller.ProgNo = (Convert.ToInt32(seProgNo.Value));

            // Merges the panel grid rows into PanelGridData and refetches the relay, reader and
            // input tables before they are handed over.
            GetGridData(); // store the data

            _controller.SaveActivityLinkDetails(PanelGridData, RelayGridData, ReaderGridData, InputGridData, ActiveLinks);

            string str = null;
            // SaveChanges reports its message through str. Response.Redirect(url) ends the
            // response, so the message below is shown only when SaveChanges returns false.
            if (Controller.SaveChanges(bc, ref str))
            {
                Session.Remove("ActivityLinkInsert");
                if (AddingNew)
                {
                    // A non-empty return value is shown to the user as a message.
                    string newNew = AddToPartitionNoId(guid);

                    // Check to see if all is fine for clipboard selection
                    if (!String.IsNullOrEmpty(newNew))
                        ShowMessage(newNew);
                }
                Response.Redirect(@"ActivityLinksBrowser.aspx");
            }
            if (!String.IsNullOrEmpty(str))
                ShowMessage(str);
        }
    }

    /// <summary>
    /// Adds the new object to the partition
    /// </summary>
    /// <param name="g"></param>
    /// <returns></returns>
    protected string AddToPartitionNoId(Guid g)
    {
        // Passes Guid.Empty as the first argument and the current operator id along with the
        // object's GUID, then returns whatever text AddToPartition produces.
        System.Guid pN = new System.Guid();
        pN = Guid.Empty;
        return Obmelor.Web.Controllers.BaseController.AddToPartition(pN, g, _controller.CurrentOperatorId);
    }

    #endregion

    protected void EventCM_CurrentChanged(object sender, EventArgs e)
    {
        // Rebuilds the device list for the newly selected event code with -1 as the device, so no
        // stored device is preselected.
        int EventCode = Convert.ToInt32(cboEventName.SelectedValue);
        DeviceData(EventCode, -1);
    }
    /// <summary>
    /// Looks up the event's category, then picks the device lookup table for that category. It
    /// takes the table from StaticData, or asks the controller for the selected panel's list when
    /// that table is absent or empty. It then binds cboDevice and selects the row whose first
    /// column equals device. Exceptions inside the try are caught and dropped, so the method then
    /// returns without a message.
    /// </summary>
    private void DeviceData(int EventCode, int device)
    {
        // A non-positive code returns before any visibility changes.
        if (EventCode <= 0)
            return;

        int EventCat = 0;
        string DevLookup = null;
        string TableName = null;
        DataTable dt = null;

        // When SetDataBindings has not run in this request, "eventlookup" is fetched here, even
        // though SetDataBindings may have used "eventlookup1" depending on DelayedLookups.
        if (EventLookup == null) // Only get it if we haven't got it
            dt = _controller.DelayLookup_DataSet("eventlookup").Tables[0];
        else
            dt = EventLookup;

        // If no row matches EventCode, EventCat stays 0 and the code is handled like case 0: the
        // reader lookup with the category editor and warning shown.
        foreach (DataRow dr in dt.Rows)
            if (Convert.ToInt32(dr["ValueMember"]) == EventCode)
            {
                EventCat = Convert.ToInt32(dr["EventCat"]);
                break;
            }

        // The defaults are device shown and category hidden; the cases below override them where
        // needed.
        ShowDevice(true);
        ShowCategory(false, false);

        try
        {
            switch (EventCat)
            {
                // Cases 0 and 5 use the same reader lookup; only case 0 also shows the category
                // editor and its warning.
                case 0:  // Reader
                    DevLookup = "readerlookup1";
                    TableName = "readerlookup";

                    ShowCategory(true, true);
                    break;
                case 5:  // Reader
                    DevLookup = "readerlookup1";
                    TableName = "readerlookup";
                    break;
                case 1:  // Input
                    DevLookup = "inputlookup6";
                    TableName = "inputlookup";
                    break;
                case 2:  // Relay
                    DevLookup = "relaylookup17";
                    TableName = "relaylookup";
                    break;
                case 3: // Link to other ALPs
                    DevLookup = "linklookup1";
                    TableName = "linklookup";
                    break;
                case 10: // ALP - passes through PNL, then stops.
                    DevLookup = "mactivelinkslookup1";
                    TableName = "mactivelinkslookup";
                    break;
                // Cases 11 and 4, like any category not listed, leave DevLookup and TableName
                // null.
                case 11: // Indicates it's a category link - the rest is ignored.
                    ShowDevice(false);
                    ShowCategory(true, false);
                    break;
                case 4: // No 'real' devices - 
                    ShowDevice(false);
                    ShowCategory(false, false);
                    break;
            }

            DeviceLookup = _controller.bc.StaticData.Data.Tables[DevLookup];

            // Falls back to a per-panel lookup from the controller when the static table is absent
            // or has no rows.
            if (DeviceLookup==null || DeviceLookup.Rows.Count.Equals(0))
                if (cboPanel.SelectedValue != null)
                    DeviceLookup = _controller.GetDeviceLookup(TableName, Convert.ToInt32(cboPanel.SelectedValue));

            // Binding shows DisplayMember and posts ValueMember as the device number.
            cboDevice.DataSource = DeviceLookup;
            cboDevice.DataMember = "";
            cboDevice.DataTextField = "DisplayMember";
            cboDevice.DataValueField = "ValueMember";
            cboDevice.DataBind();


            // Because the items were bound from these same rows in the same order, the loop index
            // is also the item index. A device of -1, or one not in the list, keeps the default
            // selection.
            int iLoop = 0;
            foreach (DataRow r in DeviceLookup.Rows)
            {
                if (Convert.ToInt32(r[0]) == device)
                {
                    cboDevice.SelectedIndex = iLoop;
                    break;
                }
                iLoop++;
            }
        }
        catch
        { }
    }

    /// <summary>
    /// Rebuilds every control from the controller's data. It hides the device and category fields
    /// and loads the lookups and grid tables, saving the panel list and panel lookup in the
    /// session. It binds the editors to MActiveLinks columns and restores the stored event and
    /// device. Finally, it enables the panel combo only for a new link and filters the device grids
    /// to the current panel.
    /// </summary>
    private void SetDataBindings()
    {

        ShowDevice(false);
        ShowCategory(false, false);
        BusinessLayerClass bc = _controller.bc;
        DataSet ds = _controller.bc.WriteData.Data;
        string tableName = _controller.bc.WriteData.MainTable;

        // Here, as with the control lists below, DelayedLookups chooses between a lookup name and
        // the same name with a 1 suffix.
        EventLookup = _controller.GetStaticTable(_controller.DelayedLookups ? "eventlookup" : "eventlookup1");
        PanelGridData = _controller.GetPanelList();
        // Rebinding replaces the session copy with the controller's panel list, so panels added or
        // removed earlier in the session are dropped.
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

        DataSet pnlDS = _controller.DelayLookup_DataSet("panellookup");
        // Preselects the panel stored in the main table, so row 0 must exist and its PnlRef must
        // convert to an int. The session copy is read back by cboPanel_SelectedIndexChanged.
        BasePage.DoComboEditor(pnlDS.Tables["panellookup"], "DisplayMember", "ValueMember", cboPanel, Convert.ToInt32(ds.Tables[tableName].Rows[0]["PnlRef"]));
        Session["PnlDS"] = pnlDS;


        // The page size and the chunk requested below both use 8, with the fetch starting from
        // chunk 1.
        cboControlBySchedule.PageSize = 8;

        _controller.GetTotalPagingRows("MTimezon.caObjectID", "MTimezon");
        DataSet ds1 = _controller.GetPagingChunkSet(8, 1, "mtimezonlookup", "");

        // Binds the schedule combo to the Schedule column, using the join table's ScheduleText
        // column for the displayed text.
        BasePage.DoComboEditor(bc, ds1.Tables[0], "Description", "TzNum", "Schedule", cboControlBySchedule, tableName, "activitylinkslookupjoin1", "ScheduleText");

        // Each editor is tied to its MActiveLinks column through BasePage.SetUpControls.
        BasePage.SetUpControls(seCategory, bc, "MActiveLinks", "Category");
        BasePage.SetUpControls(cboALPToUndo, bc, "MActiveLinks", "UnDoProgNo");
        BasePage.SetUpControls(txtDescription, bc, "MActiveLinks", "Description");
        BasePage.SetUpControls(seProgNo, bc, "MActiveLinks", "ProgNo");
        BasePage.SetUpControls(seAlertPriority, bc, "MActiveLinks", "Priority");
        BasePage.SetUpControls(chkUndoALP, bc, "MActiveLinks", "UnDO");
        // Runs after chkUndoALP is bound from UnDO, so the stored undo flag decides which controls
        // are enabled and shown.
        SetupUndoControls();

        DataSet ds2 = _controller.DelayLookup_DataSet("eventlookup");
        // DBNull converts to an empty string, so a link with no stored event binds the list
        // without a preselection.
        if (ds.Tables[tableName].Rows[0]["EventCode"].ToString() != "")
            BasePage.DoComboEditor(ds2.Tables[0], "DisplayMember", "ValueMember", cboEventName, Convert.ToInt32(ds.Tables[tableName].Rows[0]["EventCode"]));
        else
            BasePage.DoComboEditor(ds2.Tables[0], "DisplayMember", "ValueMember", cboEventName);

        // Rebuilds the device list with the stored device preselected, but only when a device is
        // stored.
        if (ds.Tables[tableName].Rows[0]["Device"].ToString() != "")
            DeviceData(Convert.ToInt32(ds.Tables[tableName].Rows[0]["EventCode"]), Convert.ToInt32(ds.Tables[tableName].Rows[0]["Device"]));
        

        // The controller's flag overrides the value from Page_Load and is cleared after first use,
        // so a later rebind treats the link as existing.
        AddingNew = _controller.AddingNew;

        cboPanel.Enabled = false;
        // We need to enable it if new else we customise it for the apply all / import in csv
        if (AddingNew)   
        {
            cboPanel.Enabled = true;
            _controller.AddingNew = false;

            // seProgNo was bound to ProgNo above, so a new link whose number is over the limit is
            // rejected immediately.
            int prog = Convert.ToInt32(seProgNo.Value);
            CheckMaxAlp(prog);
        }
            

        seAlertPriority.Enabled = false;

        // Only rows for the current panel are shown in each device grid; grdPanels_ActiveRowChange
        // changes this filter when another panel row is selected.
        RelayGridData.DefaultView.RowFilter = string.Format("PnlRef = {0}", _controller.PnlRef);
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

        cboEventName.DataSource = EventLookup;
        cboEventName.DataMember = "";
        cboEventName.DataTextField = "DisplayMember";
        cboEventName.DataValueField = "ValueMember";

        SetupPanelGrid();
        SetupDeviceGrids();
    }

    #region show/hide

    private void ShowDevice(bool pShow)
    {
        lblDevice.Visible = pShow;
        cboDevice.Visible = pShow;
    }

    /// <summary>
    /// The warning label is controlled apart from the editor; only event category 0 turns it on.
    /// </summary>
    private void ShowCategory(bool pShow, bool pShowNote)
    {
        lblCategory.Visible = pShow;
        lblCategoryWarning.Visible = pShowNote;
        seCategory.Visible = pShow;
    }

    #endregion

    /// <summary>
    /// A number above 227 shows the max-ALPs message and sets both the panel selection and the
    /// program number to null. For example, 228 is rejected, while 227 passes with nothing changed.
    /// </summary>
    private void CheckMaxAlp(int progNo)
    {
        if (progNo > 227)
        {
            ShowMessage(VelriRex.Languages.LanguageLoader.GetText("ACLinkView_MaxAlps"));

            cboPanel.SelectedValue = null;
            seProgNo.Value = null;
        }
    }

    protected void cboEventName_SelectedRowChanged(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        if (EventCM != null)
            EventCM.Position = cboEventName.SelectedIndex;
    }

    /// <summary>
    /// The undo flag can be checked only when a panel is selected and the controller reports no
    /// undo count. In either failure case, the box is unchecked and the method returns before
    /// SetupUndoControls, so the dependent controls keep their state.
    /// </summary>
    protected void chkUndoALP_CheckedChanged(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(cboPanel.SelectedValue))
        {
            ShowMessage(VelriRex.Languages.LanguageLoader.GetText("ACLinkView_PanelHasNotBeenSelected"));
            chkUndoALP.Checked = false;
            return;
        }
        else if (_controller.GetUndoCount > 0)
        {
            ShowMessage(VelriRex.Languages.LanguageLoader.GetText("ACLinkView_UndoNotAllowed"));
            chkUndoALP.Checked = false;
            return;
        }

        SetupUndoControls();
    }

    /// <summary>
    /// With undo checked, the reader control list is swapped, the undo list is shown, and lblOutput
    /// takes the red outputControl caption. The panel grid, the device tabs and both panel buttons
    /// are disabled; unchecking reverses all of this.
    /// </summary>
    private void SetupUndoControls()
    {
        SetupReaderControl(chkUndoALP.Checked);
        ShowUndoList();

        lblOutput.Text = chkUndoALP.Checked ? outputControl : outputControlViewOnly;
        lblOutput.ForeColor = chkUndoALP.Checked ? System.Drawing.Color.Red : System.Drawing.Color.Black;



        grdPanels.Enabled = !chkUndoALP.Checked;
        tcDeviceControl.Enabled = !chkUndoALP.Checked;
        btnAddPanel.Enabled = !chkUndoALP.Checked;
        btnRemovePanel.Enabled = !chkUndoALP.Checked;
    }

    /// <summary>
    /// Only a new link gets the undo lookup as its source here; an existing link keeps the binding
    /// from SetDataBindings. Visibility always follows the checkbox.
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
    /// Reads PnlNo from the binding source's current row and ends that row's edit so its pending
    /// value is counted. It then counts the rows with a non-zero Control for the same panel. For
    /// example, 17 such rows for PnlNo 3 return true and show a message, while 16 return false. If
    /// PnlNo cannot be read, the count is skipped and the result is false.
    /// </summary>
    private bool CheckForGreater16(System.Windows.Forms.BindingSource pBindingSource)
    {
        DataTable myTable = (pBindingSource.DataSource as DataTable);
        bool moreThan16 = false;

        int pNlNo = 0;
        try
        {
            pNlNo = Convert.ToInt32(((DataRowView)pBindingSource.CurrencyManager.Current)["PnlNo"]);
        }
        catch
        {

        }
        if (pNlNo > 0)
        {
            string sTemp = "Control <> 0 and PnlNo = " + pNlNo.ToString();

            ((DataRowView)pBindingSource.CurrencyManager.Current).EndEdit();
            DataRow[] doIt = myTable.Select(sTemp);

            moreThan16 = (doIt.Length > 16);

            if (moreThan16)
                ShowMessage(VelriRex.Languages.LanguageLoader.GetText("ACLinkView_GreaterThan16"));
        }

        return moreThan16;
    }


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
        // When pUndoALP is true, the readercontrollist pair is used, otherwise the
        // readerundocontrollist pair. Within each pair, DelayedLookups picks the name without the
        // 1 suffix.
        string TableName = pUndoALP ? _controller.DelayedLookups ? "readercontrollist" : "readercontrollist1"
           : _controller.DelayedLookups ? "readerundocontrollist" : "readerundocontrollist1";

        cboReaders.DataSource = _controller.GetStaticTable(TableName);
        cboReaders.ValueField = "ValueMember";
        cboReaders.TextField = "DisplayMember";
    }

    /// <summary>
    /// The rules are checked in order and the first failure wins, so the user sees one message: a
    /// visible device combo with no device, an undo flag with no linked ALP, or a duplicate link.
    /// The duplicate check runs only when both earlier rules pass.
    /// </summary>
    private bool CheckAllRules()
    {
        bool valid = true;

        if (valid)
            if (cboDevice.Visible && string.IsNullOrEmpty(cboDevice.SelectedValue))
            {
                valid = false;
                ShowMessage(VelriRex.Languages.LanguageLoader.GetText("ACLinkView_DeviceHasNotBeenSelected"));
            }
            else if (chkUndoALP.Checked && cboALPToUndo.SelectedItem == null)
            {
                valid = false;
                ShowMessage(VelriRex.Languages.LanguageLoader.GetText("ACLinkView_NoLinkedActivityLink"));
            }
            else
            {
                // Empty fields count as 0 in the duplicate check; for example, a hidden and
                // unselected device combo gives ssDevice 0.
                int pnlref = !string.IsNullOrEmpty(cboPanel.SelectedValue) ? Convert.ToInt32(cboPanel.SelectedValue) : 0;
                int ssEventCode = cboEventName.SelectedValue != null ? Convert.ToInt32(cboEventName.SelectedValue) : 0;
                int ssDevice = cboDevice.SelectedValue != null && cboDevice.SelectedValue != "" ? Convert.ToInt32(cboDevice.SelectedValue) : 0;
                int ssCategory = seCategory.Value != null ? Convert.ToInt32(seCategory.Value) : 0;
                int progno = seProgNo.Value != null ? Convert.ToInt32(seProgNo.Value) : 0;

                if (_controller.CheckForDuplicateALP(pnlref, ssEventCode, ssDevice, ssCategory, progno))
                {
                    valid = false;
                    ShowMessage(VelriRex.Languages.LanguageLoader.GetText("ACLinkView_DuplicateLink"));
                }
            }

        return valid;
    }

    protected void btnAddPanel_Click(object sender, ButtonEventArgs e)
    {
    }
    protected void btnRemovePanel_Click(object sender, ButtonEventArgs e)
    {

        // Item 0 of the selected row holds the panel number. The rule's own panel cannot be
        // removed from its panel list.
        if (grdPanels.Behaviors.Selection.SelectedRows != null && grdPanels.Behaviors.Selection.SelectedRows.Count > 0 && grdPanels.Behaviors.Selection.SelectedRows[0] != null)
        {
            int pnlRef;
            // An unparsable cell gives 0, which is then compared with the rule's panel.
            int.TryParse(grdPanels.Behaviors.Selection.SelectedRows[0].Items[0].Text, out pnlRef);

            if (_controller.PnlRef != pnlRef)
            {
                // Rows that so far appear only in the grid are merged into PanelGridData first, so
                // the selected panel can be found there and deleted.
                GetPanelGridData();
                // Marked deleted, so the save removes the panel's links.
                foreach (DataRow selected in PanelGridData.Select("PnlNo = " + pnlRef))
                    selected.Delete();
                grdPanels.DataSource = PanelGridData;
                grdPanels.DataBind();
                Session["PanelGridData"] = PanelGridData;
            }
            else
                ShowMessage(VelriRex.Languages.LanguageLoader.GetText("ACLinkView_CannotRemoveDefaultPanel"), WebAsyncRefreshPanel2);
        }
        else
            ShowMessage("Please select a panel to delete.", WebAsyncRefreshPanel2);
    }

    /// <summary>
    /// Refetches the relay, reader and input tables and filters all three to the panel number in
    /// the first cell of the selected row.
    /// </summary>
    protected void grdPanels_ActiveRowChange(object sender, Infragistics.Web.UI.GridControls.SelectedRowEventArgs e)
    {
        if (grdPanels.Behaviors.Selection.SelectedRows.Count > 0 && grdPanels.Behaviors.Selection.SelectedRows[0] != null)
        {
            int pnlRef = _controller.PnlRef;
            int.TryParse(grdPanels.Behaviors.Selection.SelectedRows[0].Items[0].Text, out pnlRef);
            RelayGridData = _controller.GetRelayGridData;
            ReaderGridData = _controller.GetReaderGridData;
            InputGridData = _controller.GetInputGridData;

            RelayGridData.DefaultView.RowFilter = string.Format("PnlRef = {0}", pnlRef);
            ReaderGridData.DefaultView.RowFilter = string.Format("PnlRef = {0}", pnlRef);
            InputGridData.DefaultView.RowFilter = string.Format("PnlRef = {0}", pnlRef);
            grdRelays.DataSource = RelayGridData;

            grdRelays.DataBind();
            grdReaders.DataSource = ReaderGridData;

            grdReaders.DataBind();
            grdInputs.DataSource = InputGridData;

            grdInputs.DataBind();
        }
    }

    /// <summary>
    /// Gathers all four tables just before they are handed to SaveActivityLinkDetails.
    /// </summary>
    private void GetGridData()
    {
        GetPanelGridData();
        RelayGridData = _controller.GetRelayGridData;
        ReaderGridData = _controller.GetReaderGridData;
        InputGridData = _controller.GetInputGridData;
    }

    private void GetPanelGridData()
    {
        // The session copy keeps the panels added and removed since the page was opened.
        if (PanelGridData == null)
            PanelGridData = Session["PanelGridData"] as DataTable ?? _controller.GetPanelList();

        // Rows.Add maps values by position, so PanelGridData must have four columns in this order:
        // panel number, name, the third cell's value, and an empty fourth value.
        object[] tempObj = new object[4];

        int rowCount = Convert.ToInt32(grdPanels.Rows.Count);
        // Every grid row is appended to PanelGridData, each value taken from its own column,
        // unless its panel is already there.
        for (int myLoop = 0; myLoop < rowCount; myLoop++)
        {
            // A first cell that is not numeric makes this conversion throw.
            tempObj[0] = Convert.ToInt32(grdPanels.Rows[myLoop].Items[0].Text);
            tempObj[1] = grdPanels.Rows[myLoop].Items[1].Text.ToString();
            tempObj[2] = grdPanels.Rows[myLoop].Items[2].Value;
            tempObj[3] = null;

            // Panels already in the table are skipped; for example, with panels 1 and 4 in the
            // grid and 1 in the table, only 4 is appended.
            if (PanelGridData.Select("PnlNo = " + tempObj[0]).Length == 0)
                PanelGridData.Rows.Add(tempObj);
        }
    }




    /// <summary>
    /// Acts only while the combo is enabled, which SetDataBindings allows for new links only.
    /// Picking a panel other than the controller's PnlRef appends it to the panel grid from the
    /// session panel lookup. The program number then becomes the controller's next number for that
    /// panel, checked against the limit.
    /// </summary>
    protected void cboPanel_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cboPanel.Enabled)
        {
            if (cboPanel.SelectedValue != null)
            {
                int iCurrent = Convert.ToInt32(cboPanel.SelectedValue);

                if (iCurrent != Convert.ToInt32(_controller.PnlRef))
                {
                    DataTable PnlDT = null;

                    // Depends on SetDataBindings having stored Session["PnlDS"] earlier in the
                    // session.
                    DataSet pnlDS = (DataSet)Session["PnlDS"];
                    PnlDT = pnlDS.Tables[0];
                    object[] o = new object[4];

                    foreach (DataRow dr in PnlDT.Rows)
                        if (iCurrent.Equals(Convert.ToInt32(dr["ValueMember"])))
                        {
                            o[0] = iCurrent; o[1] = dr["DisplayMember"].ToString(); 
                            // The third value comes from the paneltype column or the ValueMember2
                            // column, depending on DelayedLookups.
                            o[2] = MiscUtils.CheckIntNull(_controller.DelayedLookups ? "paneltype" : "ValueMember2", dr); o[3] = null;
                            // PanelGridData is empty on a new postback, so it is first reloaded
                            // from the session and merged with the grid rows.
                            if (PanelGridData == null)
                                GetPanelGridData();
                            PanelGridData.Rows.Add(o);
                            grdPanels.DataSource = PanelGridData;
                            grdPanels.DataBind();
                            Session["PanelGridData"] = PanelGridData;

                            break;
                        }

                    int NextProgInc = _controller.GetNextPrimary(Convert.ToInt32(cboPanel.SelectedValue));
                    seProgNo.Value = NextProgInc;
                    CheckMaxAlp(NextProgInc);
                }
            }
        }
    }


    protected void grdInputs_OnInitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {
        // Hidden is set on the shared Column objects, so although this runs for each row, its
        // effect covers the whole grid.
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
    /// Hides the column behind each cell of the record.
    /// </summary>
    private void HideAllColumns(Infragistics.Web.UI.GridControls.GridRecord rec)
    {
        for(int i=0; i<rec.Items.Count; i++ )
            rec.Items[i].Column.Hidden = true;
    }

    /// <summary>
    /// Matches the header text exactly, including case, so a renamed or translated header leaves
    /// its column hidden.
    /// </summary>
    private void ShowColumn(string pColName, Infragistics.Web.UI.GridControls.GridRecord rec)
    {
        if (rec.Items.Count > 0)
            for (int i = 0; i < rec.Items.Count; i++)
                if(rec.Items[i].Column.Header.Text.Equals(pColName))
                    rec.Items[i].Column.Hidden = false;
    }
}
