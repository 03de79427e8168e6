/*
 * Lets a user insert or edit one link record, with its panel, number, schedules, five inputs, five
 * On, Off and Track relays, remote-link target, location, remarks and map. OnInit calls SetUpData
 * first, which builds a LinkController on the first request or takes it back from
 * Session["Controller"] on a postback, and then reattaches every drop-down to lookup tables cached
 * in session. On the first request Page_Load either loads the object named by the caObjectID query
 * string or creates a new device and calls SetDataBindings. SetDataBindings fills the controls
 * from the controller's data and caches the lookups, and a postback only rebinds the drop-downs
 * from that cache. Saving copies the control values back into row 0 of the main table, saves,
 * updates partitions, clears the session keys and redirects, while client callbacks return the
 * next free link number or whether a number is taken.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using VelriRex.KnownObjects;

using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Obmelor.Web.Controllers;

/// <summary>
/// Implements ICallbackEventHandler, so a client callback runs RaiseCallbackEvent to store its
/// arguments and then GetCallbackResult to answer from them within the same request, without a full
/// postback.
/// </summary>
public class Configuration_Links_LinksInsertUpdate : BasePage, System.Web.UI.ICallbackEventHandler
{
    /// <summary>
    /// Controls declared by the page markup; the form fields below are the ones SetDataBindings
    /// fills and BindDataFromControls reads back into the data row.
    /// </summary>
    protected System.Web.UI.UpdatePanel upConfigurationEditorToolBar; 
    protected Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;
    protected System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;
    protected Infragistics.Web.UI.LayoutControls.WebTab tbLink;
    protected System.Web.UI.WebControls.Label lblLinkID;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor spLinkNo;
    protected System.Web.UI.WebControls.Label lblPanel;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboPanel;
    protected System.Web.UI.WebControls.Label lblName;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtLinkName;
    protected System.Web.UI.WebControls.Label lblPartitionGroup;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboPartitionGroup;
    protected System.Web.UI.WebControls.Label lblEnableSchedule;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbEnableSchedule;
    protected Infragistics.WebUI.Misc.WebGroupBox grpChild;
    protected System.Web.UI.WebControls.Table Table1;
    protected System.Web.UI.WebControls.CheckBox chkEnabled;
    protected System.Web.UI.WebControls.CheckBox chkReportActivity;
    protected System.Web.UI.WebControls.CheckBox chkAlertRequireResponse;
    protected System.Web.UI.WebControls.CheckBox chkDialUpOnActivation;
    protected System.Web.UI.WebControls.Label lblAlertPriority;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor spAlertPriority;
    protected System.Web.UI.WebControls.Label lblManualPrivilege;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbManualPrivilege;
    protected System.Web.UI.WebControls.Label lblLinkToRemoteLink;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbLinkToRemoteLink;
    protected System.Web.UI.WebControls.Table Table3;
    protected Infragistics.WebUI.Misc.WebGroupBox grpInputs;
    /// <summary>
    /// The five input drop-downs all show the same panel-filtered table kept under
    /// Session["inputlookup"].
    /// </summary>
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbInput1;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbInput2;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbInput3;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbInput4;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbInput5;
    protected System.Web.UI.WebControls.Label lblTrackSchedule;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbTrackSchedule;
    protected System.Web.UI.WebControls.Table Table5;
    protected Infragistics.WebUI.Misc.WebGroupBox grpOn;
    /// <summary>
    /// The On, Off and Track drop-downs, five each, all show the one relay table kept under
    /// Session["relaylookup"].
    /// </summary>
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbOn1;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbOn2;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbOn3;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbOn4;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbOn5;
    protected Infragistics.WebUI.Misc.WebGroupBox grpOff;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbOff1;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbOff2;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbOff3;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbOff4;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbOff5;
    protected Infragistics.WebUI.Misc.WebGroupBox grpTrack;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbTrack1;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbTrack2;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbTrack3;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbTrack4;
    protected Infragistics.Web.UI.ListControls.WebDropDown cmbTrack5;
    protected System.Web.UI.WebControls.Label lblMapName;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtFacilityMap;
    protected System.Web.UI.HtmlControls.HtmlTableCell map_cell_image;
    protected System.Web.UI.WebControls.Label lblMapDescription;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtMapDescription;
    protected System.Web.UI.WebControls.Table tblvwLocation;
    protected System.Web.UI.WebControls.Table tblLocationMaster;
    protected System.Web.UI.WebControls.Label lblLocation;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtLocation;
    protected System.Web.UI.WebControls.Label lblRemarks;
    protected System.Web.UI.WebControls.TextBox txtRemarks;
    
    /// <summary>
    /// Localized message texts filled by SetLanguageResource. That method runs only on the first
    /// request, and these are plain fields, so on a postback they keep their empty initial value.
    /// </summary>
    string _linkNameRequired = string.Empty;
    string _panelNameRequired = string.Empty;
    string existDataMessage = string.Empty;    
    string _save = string.Empty;
    string _cancel = string.Empty;
    /// <summary>
    /// The accessors below only read the strings built in SetLanguageResource; ExistDataMessage can
    /// also be assigned from outside.
    /// </summary>
    public string LinkNameRequired
    {
        get { return _linkNameRequired; }
    }
    public string PanelNameRequired {
        get { return _panelNameRequired; }
    }
    public string ExistDataMessage
    {
        get { return existDataMessage; }
        set { existDataMessage = value; }
    }
    public string Save
    {
        get { return _save; }
    }
    public string Cancel
    {
        get { return _cancel; }
    }

    /// <summary>
    /// Builds the validation messages by joining translated words and sets every label, check box,
    /// group box and tab caption from the language loader. For example, the link name message takes
    /// the form "&lt;ValidationFailed&gt;: &lt;Link&gt; &lt;Name&gt; &lt;IsRequired&gt;", with each
    /// part being the text returned for that key.
    /// </summary>
    void SetLanguageResource()
    {
        // validation language resource initialization.
        _linkNameRequired = string.Format("{0}: {1}", VelriRex.Languages.LanguageLoader.GetText("String_ValidationFailed"), VelriRex.Languages.LanguageLoader.GetText("String_Link") + " " + VelriRex.Languages.LanguageLoader.GetText("String_Name") + " " + VelriRex.Languages.LanguageLoader.GetText("String_IsRequired"));
        // Same pattern as the link name message, but with a single panel-name word before the "is
        // required" text.
        _panelNameRequired = string.Format("{0}: {1}", VelriRex.Languages.LanguageLoader.GetText("String_ValidationFailed"), VelriRex.Languages.LanguageLoader.GetText("String_Panel_Name") + " " + VelriRex.Languages.LanguageLoader.GetText("String_IsRequired"));
        existDataMessage = VelriRex.Languages.LanguageLoader.GetText("ScriptWizard_ScriptLinkExist");

        _save = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Save");
        _cancel = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Cancel");
        // text editor control resource.
        tbLink.Tabs[0].Text = VelriRex.Languages.LanguageLoader.GetText("String_General");
        lblPanel.Text = VelriRex.Languages.LanguageLoader.GetText("String_Panel");
        lblLinkID.Text = VelriRex.Languages.LanguageLoader.GetText("LinkView_LinkNo");
        lblName.Text = VelriRex.Languages.LanguageLoader.GetText("String_Name");
        lblEnableSchedule.Text = VelriRex.Languages.LanguageLoader.GetText("String_Enable_Schedule");
        chkReportActivity.Text = VelriRex.Languages.LanguageLoader.GetText("String_Report_Activity");
        chkAlertRequireResponse.Text = VelriRex.Languages.LanguageLoader.GetText("String_AlertRequireResponse");
        chkDialUpOnActivation.Text = VelriRex.Languages.LanguageLoader.GetText("LinkView_DialUpOnActivation");
        lblLinkToRemoteLink.Text = VelriRex.Languages.LanguageLoader.GetText("LinkView_LinkToRemoteLink");
        lblTrackSchedule.Text = VelriRex.Languages.LanguageLoader.GetText("String_Track_Schedule");
        grpInputs.Text = VelriRex.Languages.LanguageLoader.GetText("String_Inputs");
        tbLink.Tabs[1].Text = VelriRex.Languages.LanguageLoader.GetText("String_Inputs");
        tbLink.Tabs[2].Text = VelriRex.Languages.LanguageLoader.GetText("LinkView_Outputs");
        lblMapName.Text = VelriRex.Languages.LanguageLoader.GetText("LinkView_MapID");
        lblMapDescription.Text = VelriRex.Languages.LanguageLoader.GetText("String_MapDescription");
        grpOn.Text = VelriRex.Languages.LanguageLoader.GetText("String_On");
        grpOff.Text = VelriRex.Languages.LanguageLoader.GetText("String_Off");
        grpTrack.Text = VelriRex.Languages.LanguageLoader.GetText("Links_Track");
        lblManualPrivilege.Text = VelriRex.Languages.LanguageLoader.GetText("String_ManualControlPrivilege");
        lblAlertPriority.Text = VelriRex.Languages.LanguageLoader.GetText("String_Alert_Priority");
        chkEnabled.Text = VelriRex.Languages.LanguageLoader.GetText("String_Enabled");
        tbLink.Tabs[3].Text =VelriRex.Languages.LanguageLoader.GetText("String_Map");
        tbLink.Tabs[4].Text =VelriRex.Languages.LanguageLoader.GetText("String_LocationRemarks");
        lblLocation.Text = VelriRex.Languages.LanguageLoader.GetText("String_Location");
        lblRemarks.Text =VelriRex.Languages.LanguageLoader.GetText("String_Remarks");
        grpChild.Text = VelriRex.Languages.LanguageLoader.GetText("LinkView_LinkAlertSettings");
        grpOn.Text = VelriRex.Languages.LanguageLoader.GetText("String_On");
        lblPartitionGroup.Text = VelriRex.Languages.LanguageLoader.GetText("String_Partitions");
       
    }
    /// <summary>
    /// The order here matters. base.OnInit runs first, then SetUpData so that _controller exists,
    /// then the data sources are attached in Init, before view state and posted selections are
    /// processed.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        SetUpData();

        // The drop-down data sources are reattached here, in Init, from the lookups kept
        // in session, so paging and selection on postback see the same rows that were bound on
        // first load.
        cboPanel_InitializeDataSource(cboPanel, EventArgs.Empty);
        // One schedule handler serves both the enable schedule and the track schedule drop-downs,
        // since both show the same schedule lookup.
        cmbEnableSchedule_InitializeDataSource(cmbEnableSchedule, EventArgs.Empty);
        cmbEnableSchedule_InitializeDataSource(cmbTrackSchedule, EventArgs.Empty);
        cmbInput_InitializeDataSource(cmbInput1, EventArgs.Empty);
        cmbInput_InitializeDataSource(cmbInput2, EventArgs.Empty);
        cmbInput_InitializeDataSource(cmbInput3, EventArgs.Empty);
        cmbInput_InitializeDataSource(cmbInput4, EventArgs.Empty);
        cmbInput_InitializeDataSource(cmbInput5, EventArgs.Empty);
        // The relay handler is used for the Off drop-downs and also for the On and Track
        // drop-downs, because all fifteen share Session["relaylookup"].
        cmbOff_InitializeDataSource(cmbOff1, EventArgs.Empty);
        cmbOff_InitializeDataSource(cmbOff2, EventArgs.Empty);
        cmbOff_InitializeDataSource(cmbOff3, EventArgs.Empty);
        cmbOff_InitializeDataSource(cmbOff4, EventArgs.Empty);
        cmbOff_InitializeDataSource(cmbOff5, EventArgs.Empty);
        cmbOff_InitializeDataSource(cmbOn1, EventArgs.Empty);
        cmbOff_InitializeDataSource(cmbOn2, EventArgs.Empty);
        cmbOff_InitializeDataSource(cmbOn3, EventArgs.Empty);
        cmbOff_InitializeDataSource(cmbOn4, EventArgs.Empty);
        cmbOff_InitializeDataSource(cmbOn5, EventArgs.Empty);
        cmbOff_InitializeDataSource(cmbTrack1, EventArgs.Empty);
        cmbOff_InitializeDataSource(cmbTrack2, EventArgs.Empty);
        cmbOff_InitializeDataSource(cmbTrack3, EventArgs.Empty);
        cmbOff_InitializeDataSource(cmbTrack4, EventArgs.Empty);
        cmbOff_InitializeDataSource(cmbTrack5, EventArgs.Empty);
        // The security keys are created only on the first request. They live in view state from
        // then on, and SetDataBindings and Page_Load read them back from there.
        if (!IsPostBack)
        {
            SetSecurityKeys();
        }
        
    }
    /// <summary>
    /// Takes the target drop-down from sender. When Session["relaylookup"] is absent, for example
    /// before any panel's relays were loaded, the control's DataSource is left as it was.
    /// </summary>
    private void cmbOff_InitializeDataSource(object sender, EventArgs e)
    {
        var ctrl = sender as WebDropDown;
        if (Session["relaylookup"] != null)
            ctrl.DataSource = ((DataTable)Session["relaylookup"]).DefaultView;
    }
    
    /// <summary>
    /// Same as the relay handler, but for the input lookup. configComboEditor stores that lookup as
    /// a DataTable, not a DataSet.
    /// </summary>
    private void cmbInput_InitializeDataSource(object sender, EventArgs e)
    {
        var ctrl = sender as WebDropDown;
        if (Session["inputlookup"] != null)
            ctrl.DataSource = ((DataTable)Session["inputlookup"]).DefaultView;
    }

    /// <summary>
    /// The schedule lookup is cached as a whole DataSet by SetDataBindings, so its first table is
    /// used here.
    /// </summary>
    private void cmbEnableSchedule_InitializeDataSource(object sender, EventArgs e)
    {
        var ctrl = sender as WebDropDown;
        if (Session["mtimezonlookup"] != null)
            ctrl.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0].DefaultView;
    }

    /// <summary>
    /// Unlike the other handlers it ignores sender and always sets cboPanel. The panel lookup is
    /// cached as a DataSet, so its first table is used.
    /// </summary>
    private void cboPanel_InitializeDataSource(object sender, EventArgs e)
    {
        if (Session["panellookup"] != null)
            cboPanel.DataSource = ((DataSet)Session["panellookup"]).Tables[0].DefaultView;
    }
    /// <summary>
    /// PreRender runs after the control event handlers, so the captions are applied last on the
    /// first request. Later requests rely on the controls' view state to keep the texts.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        // load resource string for each pages.
        if (!this.Page.IsPostBack)
            SetLanguageResource();
    }

    /// <summary>
    /// Used in Constructing the message that gets shown in the delete confirmation box
    /// </summary>
    /// <returns></returns>
    public override string DeletePrompt()
    {
        return VelriRex.Languages.LanguageLoader.GetText("LinkView_DeletePrompt");
    }

    /// <summary>
    /// The controller instance that holds the record being edited. SetUpData puts the same object
    /// in Session["Controller"], so its data and flags carry over from one postback to the next
    /// until clearSessions removes it.
    /// </summary>
    LinkController _controller;
    public LinkController Controller
    {
        get { return _controller; }
    }

    /// <summary>
    /// On a postback it takes the controller back from session. If the controller is missing or of
    /// another type, for example after a session timeout or a refresh following a save, it sends
    /// the user to the login page and leaves _controller null. On the first request it creates the
    /// controller, stores it and subscribes SetDataBindings to the controller's setDataBindings
    /// event.
    /// </summary>
    void SetUpData()
    {
        if (this.Page.IsPostBack)
        {
            if (Session["Controller"] != null && Session["Controller"] is LinkController)
            {
                _controller = (LinkController)Session["Controller"];
            }
            else
            {//Why: handle reload(refresh), timeout.
                ((MasterPage)this.Master).redirectToLogin();//to avoid unexpected problem goes to login page directly.
                return; 
            }
        }
        else
        {
            _controller = new LinkController();
            Session["Controller"] = _controller;
            _controller.setDataBindings += new LinkController.SetDataBindingsType(SetDataBindings);
        }
    }

    
    /// <summary>
    /// Rebinds the drop-downs on a postback from the lookups cached in session, one group per
    /// session key. A group whose key is absent is skipped, so those controls keep whatever OnInit
    /// attached.
    /// </summary>
    private void SetDropDownDataBindings()
    {
        //For Panel Dropdown List Box
        if (Session["panellookup"] != null)
        {
            cboPanel.DataSource = ((DataSet)Session["panellookup"]).Tables[0];
            SetDropDownField(cboPanel);
        }

        //For Schedule Dropdown List Box
        if (Session["mtimezonlookup"] != null)
        {
            cmbEnableSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(cmbEnableSchedule);

            cmbTrackSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(cmbTrackSchedule);
        }

        //For Input Dropdown List Box
        if (Session["inputlookup"] != null)
        {
            // One input table backs all five input drop-downs, so a change to that cached table
            // shows in each of them.
            cmbInput1.DataSource = (DataTable)Session["inputlookup"];
            SetDropDownField(cmbInput1);

            cmbInput2.DataSource = (DataTable)Session["inputlookup"];
            SetDropDownField(cmbInput2);

            cmbInput3.DataSource = (DataTable)Session["inputlookup"];
            SetDropDownField(cmbInput3);

            cmbInput4.DataSource = (DataTable)Session["inputlookup"];
            SetDropDownField(cmbInput4);

            cmbInput5.DataSource = (DataTable)Session["inputlookup"];
            SetDropDownField(cmbInput5);
        }

        //For Relay Dropdown List Box
        if (Session["relaylookup"] != null)
        {
            // The same relay table is bound fifteen times: to On1-5, Off1-5 and Track1-5.
            cmbOn1.DataSource = (DataTable)Session["relaylookup"];
            SetDropDownField(cmbOn1);

            cmbOn2.DataSource = (DataTable)Session["relaylookup"];
            SetDropDownField(cmbOn2);

            cmbOn3.DataSource = (DataTable)Session["relaylookup"];
            SetDropDownField(cmbOn3);

            cmbOn4.DataSource = (DataTable)Session["relaylookup"];
            SetDropDownField(cmbOn4);

            cmbOn5.DataSource = (DataTable)Session["relaylookup"];
            SetDropDownField(cmbOn5);

            cmbOff1.DataSource = (DataTable)Session["relaylookup"];
            SetDropDownField(cmbOff1);

            cmbOff2.DataSource = (DataTable)Session["relaylookup"];
            SetDropDownField(cmbOff2);

            cmbOff3.DataSource = (DataTable)Session["relaylookup"];
            SetDropDownField(cmbOff3);

            cmbOff4.DataSource = (DataTable)Session["relaylookup"];
            SetDropDownField(cmbOff4);

            cmbOff5.DataSource = (DataTable)Session["relaylookup"];
            SetDropDownField(cmbOff5);

            cmbTrack1.DataSource = (DataTable)Session["relaylookup"];
            SetDropDownField(cmbTrack1);

            cmbTrack2.DataSource = (DataTable)Session["relaylookup"];
            SetDropDownField(cmbTrack2);

            cmbTrack3.DataSource = (DataTable)Session["relaylookup"];
            SetDropDownField(cmbTrack3);

            cmbTrack4.DataSource = (DataTable)Session["relaylookup"];
            SetDropDownField(cmbTrack4);

            cmbTrack5.DataSource = (DataTable)Session["relaylookup"];
            SetDropDownField(cmbTrack5);
        }
    }

    /// <summary>
    /// Fills the form from the controller's write data. It does nothing when that data is missing.
    /// The steps run in this order: plain fields, the panel and schedule lookups (cached in session
    /// for OnInit to reattach on later requests), check boxes, priority and privilege, then field
    /// security once every control is bound. After that come the map, the defaults for a new
    /// record, the panel selection with its panel-filtered inputs and relays, and finally the
    /// remote-link choice.
    /// </summary>
    private void SetDataBindings()
    {
        if ((_controller.bc == null) || (_controller.bc.WriteData == null))
            return;

        ScreenDeviceType = (int)CardAccess.Enumerators.Types.DeviceType.Links;
        BusinessLayerClass bc = _controller.bc;
        DataSet ds = _controller.bc.WriteData.Data;
        string mainTable = _controller.bc.WriteData.MainTable;

        //For Link Name Textbox
        SetUpControls(txtLinkName, bc, mainTable, "LinkName");

        //For Panel Dropdown List Box
        DataSet panellist = _controller.DelayLookup_DataSet("panellookupwithoutlock");
        // Cached so that OnInit on the next postback can reattach the same panel rows before
        // paging and selection are restored.
        Session["panellookup"] = panellist;
        SetDropDownPagingSetting(cboPanel);
        DoComboEditor(bc, panellist.Tables[0], "DisplayMember", "ValueMember", "PnlRef", cboPanel, mainTable, "linklookupjoin1", "PnlRefText");
        // Paging is switched on only when the list spans more than one page. With PageCount 1 the
        // pager is hidden.
        cboPanel.EnablePaging = cboPanel.PageCount > 1;

        //For Partition Dropdown List Box
        LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
        // Keeps the partitions that were checked at load time. OnSave passes them to
        // UpdatePartitionNoIds next to the newly checked set.
        _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;

        //For Link Number Textbox
        SetUpControls(spLinkNo, bc, mainTable, "ProgNo");


        //For Schedule Dropdown List Box
        DataSet schedlist = _controller.DelayLookup_DataSet("mtimezonlookup");
        // The table is translated in place before it is cached, so the session copy and both
        // schedule drop-downs show the translated display text.
        VelriRex.Languages.LanguageLoader.TranslateTable(schedlist.Tables[0], "List", "DisplayMember");
        Session["mtimezonlookup"] = schedlist;
        SetDropDownPagingSetting(cmbEnableSchedule);
        DoComboEditor(bc, schedlist.Tables[0], "DisplayMember", "ValueMember", "Etz", cmbEnableSchedule, mainTable, "linklookupjoin1", "EtzText");
        cmbEnableSchedule.EnablePaging = cmbEnableSchedule.PageCount > 1;

        //For Enabled
        SetUpControls(chkEnabled, bc, mainTable, "Enabled");
        //For Report Activity
        SetUpControls(chkReportActivity, bc, mainTable, "RptXact");
        //For Alert Requires Response
        SetUpControls(chkAlertRequireResponse, bc, mainTable, "RespReq");
        //For Dialup on Activation
        SetUpControls(chkDialUpOnActivation, bc, mainTable, "DialUp");
        //For Alert Priority
        SetUpControls(spAlertPriority, bc, mainTable, "Priority");
        //For Manual Control Privileges
        DataSet manprivlist = _controller.DelayLookup_ListSet("manprivlist");
        VelriRex.Languages.LanguageLoader.TranslateTable(manprivlist.Tables[0], "List", "DisplayMember");
        DoComboEditor(bc, manprivlist.Tables[0], "DisplayMember", "ValueMember", "ManualPriv", cmbManualPrivilege, mainTable, "linklookupjoin1", "ManualPrivText");

       //For Track Schedule
        SetDropDownPagingSetting(cmbTrackSchedule);
        // Reuses the schedule table loaded above for the enable schedule, so both schedule
        // drop-downs list the same rows.
        DoComboEditor(bc, schedlist.Tables[0], "DisplayMember", "ValueMember", "TrkTz", cmbTrackSchedule, mainTable, "linklookupjoin1", "TrkTzText");
        cmbTrackSchedule.EnablePaging = cmbTrackSchedule.PageCount > 1;


        //For Location Textbox
        SetUpControls(txtLocation, bc, mainTable, "Location");
        //For Remarks
        SetUpControls(txtRemarks, bc, mainTable, "Remarks");

        //Restore security setting for new entry object.
        FieldSecurity fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
        if (fieldSecurity != null)
        {
            fieldSecurity.ApplySecurity();
            fieldSecurity.CheckedPartitionList = LoadedCheckedPartitionList;
            fieldSecurity.ApplySubPrivilegeLevelSecurity();
        }     

        // The map viewer element gets its own security level, looked up under the key "Map
        // Viewer", on top of the general sub-privilege rules for the map cell.
        if (IsMappingEnabled == true)
        {
            DisplayFacilityMap();

            //For map editor
            if (fieldSecurity.SecurityLevels != null && fieldSecurity.SecurityLevels.ContainsKey("Map Viewer"))
            {
                HtmlGenericControl mapImage = map_cell_image.FindControl("map_image") as HtmlGenericControl;
                if (mapImage != null)
                {
                    FieldSecurityLevel level = fieldSecurity.SecurityLevels["Map Viewer"];
                    SetSecurityToHtmlControl(level, mapImage);
                }
            }

            ApplySubPrivLevel(map_cell_image);
        }

        // For a new record the link number and panel become editable, the first panel is selected
        // and the number is set to the next free one for it. For example, if the first panel's
        // value is "2", pRef is 2 and spLinkNo shows GetNextPrimary(2). The controller's AddingNew
        // flag is then cleared.
        if (AddingNew == true)
        {
            spLinkNo.ReadOnly = false;
            spLinkNo.Enabled = true;
            cboPanel.Enabled = true;
            _controller.AddingNew = false;
            if (cboPanel.Items.Count > 0)
            {
                cboPanel.SelectedItemIndex = 0;
                int pRef = int.Parse(cboPanel.SelectedValue);
                spLinkNo.Value = _controller.GetNextPrimary(pRef);
                _controller.PnlRef = pRef;
            }
        }

        // selectedPanel stays int.MinValue only when nothing is selected. If the value fails to
        // parse, TryParse writes 0 instead. With int.MinValue the input and relay filter becomes
        // "PnlRef=-2147483648 OR PnlRef=0", which keeps only the rows whose PnlRef is 0.
        int selectedPanel = int.MinValue;
        if (cboPanel.SelectedItem != null || !string.IsNullOrEmpty(cboPanel.SelectedValue))
        {
            int.TryParse(cboPanel.SelectedValue.ToString(), out selectedPanel);
        }
        _controller.PnlRef = selectedPanel;
     
        LoadInputAndRelaysForSelectedPanel(selectedPanel, _controller.bc);

        //link to remote link
        SetupLinkToRemoteLink();
    }

     
    /// <summary>
    /// Binds the remote-link drop-down and selects the current target. When editing, it first
    /// removes the link's own row from the lookup so the link cannot choose itself. The selected
    /// value is built from LnkPnl and LnkProg, each padded to three characters. For example, panel
    /// 2 and number 15 give "2  - 15 ". A ValueMember in exactly that form is needed for the
    /// selection to match.
    /// </summary>
    private void SetupLinkToRemoteLink()
    {
        DataTable linkLookup = _controller.bc.StaticData.Data.Tables["linkbypanellookup1"];

        if (linkLookup != null)
        {
            if (!AddingNew)
            {
                foreach (DataRow k in linkLookup.Rows)
                {
                    // Matches on _controller.PnlRef, which SetDataBindings has just set from the
                    // selected panel, and on the number shown in spLinkNo.
                    if (Convert.ToInt32(k["PnlRef"]) == _controller.PnlRef && Convert.ToInt32(k["ProgNo"]) == Convert.ToInt32(spLinkNo.Value))
                    {
                        // Calling AcceptChanges on a deleted row detaches it from the table. The
                        // table is held by the controller kept in session, so the row stays gone
                        // for the rest of this edit. The break is needed because changing the row
                        // collection while it is being enumerated throws.
                        k.Delete();
                        k.AcceptChanges();
                        break;
                    }
                }
            }
            cmbLinkToRemoteLink.DataSource = linkLookup;


        }
        DoComboEditor(linkLookup, "DisplayMember", "ValueMember", cmbLinkToRemoteLink);

        //bind value to combo control
        int lnkPnl = 0;
        int lnkProg = 0;
        // CheckIntNull gives 0 for a missing column or a DBNull value, so a link with no remote
        // target produces the value "0  - 0  ".
        lnkPnl = CheckIntNull("LnkPnl", _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]);
        lnkProg = CheckIntNull("LnkProg", _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]);

        string value = lnkPnl.ToString().PadRight(3, ' ') + "- " + lnkProg.ToString().PadRight(3, ' ');
        cmbLinkToRemoteLink.SelectedValue = value; 
        cmbLinkToRemoteLink.Enabled = true;

    }



    /// <summary>
    /// Writes the chosen remote link back to row 0. With no selection it returns and leaves LnkPnl
    /// and LnkProg as they were. Otherwise it finds the lookup row whose ValueMember equals the
    /// selection, ignoring case, and takes that row's panel and number. When no row matches, both
    /// are written as 0.
    /// </summary>
    private void SaveLinkToRemoteLink()
    {
      
        if (cmbLinkToRemoteLink.SelectedItem == null)
            return;


        string itemValue = cmbLinkToRemoteLink.SelectedValue.ToString();
        DataTable linkLookup = _controller.bc.StaticData.Data.Tables["linkbypanellookup1"];

        int lnkPnl = 0;
        int lnkProg = 0;

        if (linkLookup != null)
        {
            foreach (DataRow k in linkLookup.Rows)
            {
                try
                {
                    // A row whose values fail to convert is skipped by the empty catch, and the
                    // search moves on to the next row. DataTable column lookup ignores case, so
                    // "pnlRef" finds the PnlRef column.
                    if (string.Compare(k["ValueMember"].ToString(), itemValue, true) == 0)
                    {
                        lnkPnl = Convert.ToInt32(k["pnlRef"]);
                        lnkProg = Convert.ToInt32(k["progNo"]);
                        break;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        //save link to remote link
        _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["LnkPnl"] = lnkPnl;
        _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["LnkProg"] = lnkProg;

    }
    /// <summary>
    /// Reads an integer column, falling back to 0. See the overload below.
    /// </summary>
    public int CheckIntNull(string pCol, DataRow dr)
    {
        return CheckIntNull(pCol, dr, 0);
    }
    /// <summary>
    /// Returns defaultVal when the row is null, lacks the column, or holds DBNull there. Otherwise
    /// it returns Convert.ToInt32 of the value. For example, a column holding 7 returns 7, and a
    /// DBNull value with defaultVal 0 returns 0.
    /// </summary>
    public int CheckIntNull(string pCol, DataRow dr, int defaultVal)
    {
        int ret = defaultVal;
        if ((dr != null) && dr.Table.Columns.Contains(pCol) && (dr[pCol] != DBNull.Value))
        {
            ret = Convert.ToInt32(dr[pCol]);
        }
        return ret;
    }
    
    /// <summary>
    /// Sets the page title and icon. On the first request it either loads the record named by
    /// caObjectID or creates a new one. On a postback it only rebinds the drop-downs. Every request
    /// then registers the client callback and disables the toolbar according to the security level.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        System.Web.UI.WebControls.Label lblPageName = this.Page.Master.FindControl("pageName") as System.Web.UI.WebControls.Label;//textbox1 is an server control on Master page
        lblPageName.Text = Title =  VelriRex.Languages.LanguageLoader.GetText("String_Link") + " " + VelriRex.Languages.LanguageLoader.GetText("String_Insert") + "/" + VelriRex.Languages.LanguageLoader.GetText("Mapping_Update");
        ((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Link.ico");
       
        
        
        this.ScreenDeviceType = (int)CardAccess.Enumerators.Types.DeviceType.Links;

        if (!IsPostBack)
        {
            // Dropping the cached input and relay tables forces configComboEditor to fetch them
            // again from the controller. A previous visit's panel-filtered copies would otherwise
            // be filtered a second time.
            Session.Remove("inputlookup");
            Session.Remove("relaylookup");
            string cn = string.Empty;
            //Enabled and Disable Map Tab
            var mapTab = tbLink.Tabs[3];
            if (IsMappingEnabled == false)
                mapTab.Hidden = true;
            else
                mapTab.Hidden = false;
            FieldSecurity fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
            if (Request.QueryString["caObjectID"] != null)
            {
                // The chained assignment gives the controller and the page the same Guid. The
                // controller is then set up for edit mode and loads that object.
                var guidId = Controller.CurrentObjectId = CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                _controller.InitializeControllerForEditMode(CurrentObjectId);
                _controller.LoadObjectFromId(CurrentObjectId);
                if (fieldSecurity != null)
                    fieldSecurity.AddingNew = false;
            }
            else
            { 
                //For new obj: Apply security before load obj.,
                if (fieldSecurity != null)
                    fieldSecurity.AddingNew = true;

                // A new device starts with panel 1 and number 1 before CreateNewDevice returns its
                // Guid. SetDataBindings later replaces the number with the next free one for the
                // first panel.
                _controller.PnlRef = 1;
                _controller.ProgNo = 1;

                var guidId = Controller.CurrentObjectId = CurrentObjectId = _controller.CreateNewDevice();//Return Guid that has been created 
                SetDataBindings();
            }
        }
        else
        {
            //For postback
            SetDropDownDataBindings();
        }



        // The returned script is not used. The call makes the page emit the client callback
        // script, with ClientCallback as the client function that receives GetCallbackResult's
        // string.
        Page.ClientScript.GetCallbackEventReference(this, "Client","ClientCallback", "null");

        // Stores the current panel in view state so a later callback request has a value to read.
        callback_PanelRef = _controller.PnlRef;
        // Read-only and the restricted level 99 from GetSecurityLevel disable the toolbar.
        // Read-only-plus disables it only when editing an existing record, so a new record can
        // still be saved. OnSave checks the same rules again.
        int securityLevel = GetSecurityLevel(CurrentObjectId.ToString(), this.ScreenDeviceType);
        switch (securityLevel)
        {
            case (int)SecurityLevels.ReadOnly:
            case 99:
                ConfigurationEditorToolBar1.EnableDisableButton(false);
                break;
            case (int)SecurityLevels.ReadOnlyPlus:
                if (!AddingNew)
                {
                    ConfigurationEditorToolBar1.EnableDisableButton(false);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Kept in view state across requests. The getter converts the stored value's string, so a
    /// value must have been set before it is read.
    /// </summary>
    public int callback_PanelRef
    {
        get { return Convert.ToInt32(this.ViewState["callback_panelref"].ToString()); }
        set { this.ViewState["callback_panelref"] = value; }
    }
    
    /// <summary>
    /// Set by RaiseCallbackEvent and read by neLinkNo_Check during the same callback request: 1
    /// means "give the next number", anything else means "check if this number exists".
    /// </summary>
    private int _CallBackIndex;
    public int CallBackIndex
    {
        get { return _CallBackIndex; }
        set { _CallBackIndex = value; }
    }


    /// <summary>
    /// The link number sent by an existence-check callback. It is only valid between
    /// RaiseCallbackEvent and GetCallbackResult in one request.
    /// </summary>
    private int callback_LinkNo;
    /// <summary>
    /// The argument is comma separated, with the mode in the second field. For example, "3,1" asks
    /// for the next number on panel 3. "12,2,3" asks whether link 12 exists on panel 3, so the
    /// panel moves to the third field and the first field holds the link number. An argument with
    /// too few or non-numeric fields throws.
    /// </summary>
    public void RaiseCallbackEvent(string eventArgument)
    {
        string[] args = eventArgument.Split(',');
        CallBackIndex = Convert.ToInt32(args[1]);

        if (CallBackIndex == 1)
        {
            callback_PanelRef = Convert.ToInt32(args[0]);
        }
        else
        {
            callback_PanelRef = Convert.ToInt32(args[2]);
            callback_LinkNo = Convert.ToInt32(args[0]);
        }

    }

    /// <summary>
    /// Runs after RaiseCallbackEvent, and the returned string goes to the client's ClientCallback
    /// function.
    /// </summary>
    public string GetCallbackResult()
    {
        return neLinkNo_Check();
    }
    /// <summary>
    /// The part after the comma repeats the mode so the client can tell the answers apart. Mode 1
    /// returns the next free number, for example "7,1". Any other mode returns "1,2" when the link
    /// exists on the panel and "0,2" when it does not.
    /// </summary>
    protected string neLinkNo_Check()
    {
        string retPrimary = null;
        
        if (CallBackIndex == 1)
        {
            int selectedPanel = Convert.ToInt32(callback_PanelRef);
           
            retPrimary = _controller.GetNextPrimary(selectedPanel).ToString() + ",1";
        }
        else
        {
            int SelectedPanel = callback_PanelRef;
            int LinkNo = callback_LinkNo;

            if (_controller.LinkExists(SelectedPanel, LinkNo))
                retPrimary = "1,2";
            else
                retPrimary = "0,2";
        }

        return retPrimary;
    }


    /// <summary>
    /// Handles a new panel choice. It drops the cached input and relay tables, shows the next free
    /// link number for the panel, stores the panel in the controller and reloads the panel-filtered
    /// inputs and relays. The cache must be cleared first: configComboEditor reuses a session copy
    /// if one exists, and that copy holds only the previous panel's rows.
    /// </summary>
    protected void cboPanel_SelectedRowChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        // In a link insert. Select a PNL and the link lookup list loads above the minimize button.   
        // Back screen still so loaded, should unload.
        Session["inputlookup"] = null;
        Session["relaylookup"] = null;

        //The code is needed to call selected value changed call
        cboPanel.SelectedItemIndex = cboPanel.SelectedItemIndex;
        
        if (_controller.bc == null)
            return;
        int selectedPanel = int.MinValue;
        // The number and lookups are refreshed only when PagerSettings is present. A value that
        // fails to parse becomes 0, which gives the next number for panel 0 and leaves only the
        // PnlRef 0 rows in the lists.
        if (cboPanel.PagerSettings != null)
        {
            int.TryParse(cboPanel.SelectedValue.ToString(), out selectedPanel);
            spLinkNo.Text = _controller.GetNextPrimary(selectedPanel).ToString();
            _controller.PnlRef = selectedPanel;
            LoadInputAndRelaysForSelectedPanel(selectedPanel, _controller.bc);
        }
    }
    /// <summary>
    /// Produces the filtered lookup for one drop-down group. It takes the table from the controller
    /// when the session key is empty and from session otherwise, then translates it and applies
    /// qWhere through the default view. The filtered copy made by ToTable goes back under
    /// lookUpName. For example, with qWhere "PnlRef=3 OR PnlRef=0", only panel 3's rows and rows
    /// with PnlRef 0 are kept.
    /// </summary>
    private void configComboEditor(WebDropDown wCbo, string caObjID, string qName, string qWhere, string lookUpName)
    {
        DataTable inputRelayTable = new DataTable();
        //Fixes combo editor pagination issue. Validated two time to avoid overwiting inputlookup.
        if (Session[lookUpName] == null)
            inputRelayTable = _controller.DelayLookup_DataSet(lookUpName).Tables[0];
        else
            inputRelayTable = (DataTable)Session[lookUpName];
        VelriRex.Languages.LanguageLoader.TranslateTable(inputRelayTable, "List", "DisplayMember");
        DataView dv = inputRelayTable.DefaultView;
        dv.RowFilter = qWhere;
        Session[lookUpName] = dv.ToTable();
    }
    /// <summary>
    /// Binds all twenty input and relay drop-downs for one panel. The filter keeps rows of that
    /// panel plus rows with PnlRef 0. For example, panel 2 gives "PnlRef=2 OR PnlRef=0". The input
    /// lookup is loaded once for the five inputs, and the relay lookup once for the fifteen On, Off
    /// and Track drop-downs.
    /// </summary>
    private void LoadInputAndRelaysForSelectedPanel(int panelID, BusinessLayerClass bc)
    {
        string mainTable = bc.WriteData.MainTable;
        string qWhere = string.Format("PnlRef={0} OR PnlRef=0", panelID);
        DataTable mController;

        //For Input 1 Dropdown List Box
        configComboEditor(cmbInput1, "Input.caObjectID", "Input", qWhere, "inputlookup");
        // Reads back the filtered table that configComboEditor has just stored, so every input
        // drop-down binds to the same rows.
        mController = (DataTable)Session["inputlookup"];
        SetDropDownPagingSetting(cmbInput1);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "Inp1", cmbInput1, mainTable, "linklookupjoin1", "Inp1Text");
        cmbInput1.EnablePaging = cmbInput1.PageCount > 1;

        //For Input 2 Dropdown List Box
        SetDropDownPagingSetting(cmbInput2);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "Inp2", cmbInput2, mainTable, "linklookupjoin1", "Inp2Text");
        cmbInput2.EnablePaging = cmbInput2.PageCount > 1;

        //For Input 3 Dropdown List Box
        SetDropDownPagingSetting(cmbInput3);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "Inp3", cmbInput3, mainTable, "linklookupjoin1", "Inp3Text");
        cmbInput3.EnablePaging = cmbInput3.PageCount > 1;

        //For Input 4 Dropdown List Box
        SetDropDownPagingSetting(cmbInput4);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "Inp4", cmbInput4, mainTable, "linklookupjoin1", "Inp4Text");
        cmbInput4.EnablePaging = cmbInput4.PageCount > 1;

        //For Input 5 Dropdown List Box
        SetDropDownPagingSetting(cmbInput5);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "Inp5", cmbInput5, mainTable, "linklookupjoin1", "Inp5Text");
        cmbInput5.EnablePaging = cmbInput5.PageCount > 1;

        //For Relay 1 Dropdown List Box
        configComboEditor(cmbOn1, "Relay.caObjectID", "Relay", qWhere, "relaylookup");
        mController = (DataTable)Session["relaylookup"];
        SetDropDownPagingSetting(cmbOn1);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "On1", cmbOn1, mainTable, "linklookupjoin1", "On1Text");
        cmbOn1.EnablePaging = cmbOn1.PageCount > 1;

        //For Relay 2 Dropdown List Box
        SetDropDownPagingSetting(cmbOn2);        
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "On2", cmbOn2, mainTable, "linklookupjoin1", "On2Text");
        cmbOn2.EnablePaging = cmbOn2.PageCount > 1;
        //For Relay 3 Dropdown List Box
        SetDropDownPagingSetting(cmbOn3);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "On3", cmbOn3, mainTable, "linklookupjoin1", "On3Text");
        cmbOn3.EnablePaging = cmbOn3.PageCount > 1;

        //For Relay 4 Dropdown List Box
        SetDropDownPagingSetting(cmbOn4);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "On4", cmbOn4, mainTable, "linklookupjoin1", "On4Text");
        cmbOn4.EnablePaging = cmbOn4.PageCount > 1;
        //For Relay 5 Dropdown List Box
        SetDropDownPagingSetting(cmbOn5);
        
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "On5", cmbOn5, mainTable, "linklookupjoin1", "On5Text");
        cmbOn5.EnablePaging = cmbOn5.PageCount > 1;

        //For Off1 Dropdown List box
        SetDropDownPagingSetting(cmbOff1);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "Off1", cmbOff1, mainTable, "linklookupjoin1", "Off1Text");
        cmbOff1.EnablePaging = cmbOff1.PageCount > 1;

        //For Off2 Dropdown List box
        SetDropDownPagingSetting(cmbOff2);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "Off2", cmbOff2, mainTable, "linklookupjoin1", "Off2Text");
        cmbOff2.EnablePaging = cmbOff2.PageCount > 1;

        //For Off3 Dropdown List box
        SetDropDownPagingSetting(cmbOff3);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "Off3", cmbOff3, mainTable, "linklookupjoin1", "Off3Text");
        cmbOff3.EnablePaging = cmbOff3.PageCount > 1;

        //For Off4 Dropdown List box
        SetDropDownPagingSetting(cmbOff4);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "Off4", cmbOff4, mainTable, "linklookupjoin1", "Off4Text");
        cmbOff4.EnablePaging = cmbOff4.PageCount > 1;

        //For Off5 Dropdown List box
        SetDropDownPagingSetting(cmbOff5);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "Off5", cmbOff5, mainTable, "linklookupjoin1", "Off5Text");
        cmbOff5.EnablePaging = cmbOff5.PageCount > 1;

        //For Track1 Dropdown List box
        SetDropDownPagingSetting(cmbTrack1);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "Trk1", cmbTrack1, mainTable, "linklookupjoin1", "Trk1Text");
        cmbTrack1.EnablePaging = cmbTrack1.PageCount > 1;


        //For Track2 Dropdown List box
        SetDropDownPagingSetting(cmbTrack2);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "Trk2", cmbTrack2, mainTable, "linklookupjoin1", "Trk2Text");
        cmbTrack2.EnablePaging = cmbTrack2.PageCount > 1;

        //For Track3 Dropdown List box
        SetDropDownPagingSetting(cmbTrack3);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "Trk3", cmbTrack3, mainTable, "linklookupjoin1", "Trk3Text");
        cmbTrack3.EnablePaging = cmbTrack3.PageCount > 1;

        //For Track4 Dropdown List box
        SetDropDownPagingSetting(cmbTrack4);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "Trk4", cmbTrack4, mainTable, "linklookupjoin1", "Trk4Text");
        cmbTrack4.EnablePaging = cmbTrack4.PageCount > 1;

        //For Track5 Dropdown List box
        SetDropDownPagingSetting(cmbTrack5);
        DoComboEditor(bc, mController, "DisplayMember", "ValueMember", "Trk5", cmbTrack5, mainTable, "linklookupjoin1", "Trk5Text");
        cmbTrack5.EnablePaging = cmbTrack5.PageCount > 1;
    }



    /// <summary>
    /// Saves the record. It returns early when there is no controller or the security level forbids
    /// saving. The control values and the remote link are written into row 0, and the schedule
    /// count check can stop the save before SaveChanges. After a successful save, partitions are
    /// added for a new record or updated against the ones loaded earlier. The session keys are then
    /// cleared and the browser is sent to the links list.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        if (_controller == null)
            return;
        int securityLevel = GetSecurityLevel(CurrentObjectId.ToString(), this.ScreenDeviceType);
        // The same rules that disable the toolbar in Page_Load are checked again here, so the save
        // does not depend only on the toolbar's state.
        if (securityLevel == (int)SecurityLevels.ReadOnly || securityLevel == 99
            || (securityLevel == (int)SecurityLevels.ReadOnlyPlus && !AddingNew))
            return;
        BusinessLayerDataClass writeData = _controller.bc.WriteData;
        string error = null;

        BindDataFromControls(writeData);
        SaveLinkToRemoteLink();

        // When this check returns true, a message is shown and nothing is saved. The values
        // already written to row 0 stay in the controller's in-memory data.
        if (_controller.CheckScheduleAssignedCount(_controller.PnlRef))
        {
            ShowMessage(VelriRex.Languages.LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));
            return;
        }

        if (_controller.SaveChanges(writeData, ref error))
        {
            string errorde = string.Empty;
            List<Guid> newPartitionsids = this.GetCheckedPartitionIDs(cboPartitionGroup);
            // For a new record, a partition error stops the redirect and is shown to the user. The
            // record itself has already been saved by this point.
            if (AddingNew)
            {
                errorde = BaseController.AddToPartition(this.Controller.CurrentObjectId, newPartitionsids);
                if (!string.IsNullOrEmpty(errorde))
                {
                    ShowMessage(errorde);
                    return;
                }
            }
            else
            {
                BaseController.UpdatePartitionNoIds(this.Controller.CurrentObjectId, newPartitionsids, this.Controller.LoadedCheckedPartitionIds);
            }
            // Clears the cached lookups and the controller before leaving, so the next visit
            // starts fresh. Response.Redirect ends the current response, so nothing after it runs.
            clearSessions();
            Session["IU"] = true;
            Response.Redirect("LinksBrowser.aspx");
        }
        else
        {
            ShowMessage(error);
        }
    }
    //=================================
    //  On clicking ConfigurationEditorToolbar Cancel button
    //=================================
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        // Removing Session["Controller"] first means the reload builds a new controller instead of
        // reusing the edited one.
        clearSessions();
        Response.Redirect(this.Page.Request.Url.ToString());
    }

    /// <summary>
    /// Copies the form into row 0 of the main table. Text boxes, check boxes and numeric editors
    /// are always written. Each drop-down is written only when it has a selected item, so an empty
    /// selection keeps the value already in the row.
    /// </summary>
    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
        string mainTable = writeData.MainTable;
        //Name of Link	
        writeData.Data.Tables[mainTable].Rows[0]["LinkName"] = txtLinkName.Text;

        //Panel Name
        if (cboPanel.SelectedItem != null)
        {
            // SelectedValue is a string, and the DataRow converts it to the column's type when it
            // is assigned.
            writeData.Data.Tables[mainTable].Rows[0]["PnlRef"] = cboPanel.SelectedValue;
        }

        //Link No
        writeData.Data.Tables[mainTable].Rows[0]["ProgNo"] = spLinkNo.Value;

        //Enable Schedule
        if (cmbEnableSchedule.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["Etz"] = cmbEnableSchedule.SelectedValue;
        }

        //Enabled
        writeData.Data.Tables[mainTable].Rows[0]["Enabled"] = chkEnabled.Checked;

        //Report Activity
        writeData.Data.Tables[mainTable].Rows[0]["RptXact"] = chkReportActivity.Checked;

        //Alert Requires Response
        writeData.Data.Tables[mainTable].Rows[0]["RespReq"] = chkAlertRequireResponse.Checked;
        
        //DialUp on Activation
        writeData.Data.Tables[mainTable].Rows[0]["DialUp"] = chkDialUpOnActivation.Checked;
        
        //Alert Priority
        writeData.Data.Tables[mainTable].Rows[0]["Priority"] = spAlertPriority.Value;
        
        //Manual Contol Privilege
        if (cmbManualPrivilege.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["ManualPriv"] = cmbManualPrivilege.SelectedValue;
        }
    
        //Input 1-5
        if (cmbInput1.SelectedItem != null)        
        {
            writeData.Data.Tables[mainTable].Rows[0]["Inp1"] = cmbInput1.SelectedValue;
        }
        if (cmbInput2.SelectedItem != null)        
        {
            writeData.Data.Tables[mainTable].Rows[0]["Inp2"] = cmbInput2.SelectedValue;
        }
        if (cmbInput3.SelectedItem != null)        
        {
            writeData.Data.Tables[mainTable].Rows[0]["Inp3"] = cmbInput3.SelectedValue;
        }
        if (cmbInput4.SelectedItem != null)        
        {
            writeData.Data.Tables[mainTable].Rows[0]["Inp4"] = cmbInput4.SelectedValue;
        }
        if (cmbInput5.SelectedItem != null)        
        {
            writeData.Data.Tables[mainTable].Rows[0]["Inp5"] = cmbInput5.SelectedValue;
        }
        //Track Schedule
        if (cmbTrackSchedule.SelectedItem != null)        
        {
            writeData.Data.Tables[mainTable].Rows[0]["TrkTz"] = cmbTrackSchedule.SelectedValue;
        }

        // On 1-5

        if (cmbOn1.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["On1"] = cmbOn1.SelectedValue;
        }
        if (cmbOn2.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["On2"] = cmbOn2.SelectedValue;
        }
        if (cmbOn3.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["On3"] = cmbOn3.SelectedValue;
        }
        if (cmbOn4.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["On4"] = cmbOn4.SelectedValue;
        }
        if (cmbOn5.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["On5"] = cmbOn5.SelectedValue;
        }

        //Off 1-5
        if (cmbOff1.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["Off1"] = cmbOff1.SelectedValue;
        }
        if (cmbOff2.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["Off2"] = cmbOff2.SelectedValue;
        }
        if (cmbOff3.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["Off3"] = cmbOff3.SelectedValue;
        }
        if (cmbOff4.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["Off4"] = cmbOff4.SelectedValue;
        }
        if (cmbOff5.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["Off5"] = cmbOff5.SelectedValue;
        }

        //Track 1-5
        if (cmbTrack1.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["Trk1"] = cmbTrack1.SelectedValue;
        }
        if (cmbTrack2.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["Trk2"] = cmbTrack2.SelectedValue;
        }
        if (cmbTrack3.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["Trk3"] = cmbTrack3.SelectedValue;
        }
        if (cmbTrack4.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["Trk4"] = cmbTrack4.SelectedValue;
        }
        if (cmbTrack5.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["Trk5"] = cmbTrack5.SelectedValue;
        }

        //Location
        writeData.Data.Tables[mainTable].Rows[0]["Location"] = txtLocation.Text;

        //Remarks
        writeData.Data.Tables[mainTable].Rows[0]["Remarks"] = txtRemarks.Text;

        //Cardholder time zone
        writeData.Data.Tables[mainTable].Rows[0]["UTCOffset"] = Telratix.Common.MiscUtils.GetUTCOffset;
    }

    /// <summary>
    /// Display the facility map and device position
    /// </summary>
    private void DisplayFacilityMap()
    {
        // Needs a selected panel. Without one, neither the map image nor the map texts are set.
        if (string.IsNullOrEmpty(cboPanel.SelectedValue))
            return;
        int mOwnerType = 3;//Service Constants.DeviceType.LINK;
        // The map is located by owner type 3, the selected panel and the link number.
        // ShowFacilityMapImageWithDevice draws into map_cell_image, and the name and description
        // come from the first row of FacilityMapDS when it has one.
        int mOwnerRef = Convert.ToInt32(cboPanel.SelectedValue);
        int mIndex = Convert.ToInt32(spLinkNo.Value);

        ShowFacilityMapImageWithDevice(mOwnerType, mOwnerRef, mIndex, map_cell_image);

        DataSet dataSet = this.FacilityMapDS;
        if ((dataSet != null) && (dataSet.Tables.Count > 0) && (dataSet.Tables[0].Rows.Count > 0))
        {
            txtFacilityMap.Text = Convert.ToString(dataSet.Tables[0].Rows[0]["MapName"]);
            txtMapDescription.Text = Convert.ToString(dataSet.Tables[0].Rows[0]["MapDescription"]);
        }
    }
   
    /// <summary>
    /// Removes all five session keys this page uses. After this, a postback would find no
    /// controller in SetUpData and go to the login page, so each caller redirects straight after
    /// calling it.
    /// </summary>
    private void clearSessions()
    {
        Session.Remove("panellookup");
        Session.Remove("mtimezonlookup");

        Session.Remove("inputlookup");
        Session.Remove("relaylookup");

        Session.Remove("Controller");

    }
    #region Add None Row To Datatable
    private void AddNoneRowIntoDataTable(DataTable dt)
    {
        DataRow newRow = dt.NewRow();
        newRow["Column1"] = 1;
        newRow["Column2"] = default(Guid);
        newRow["Relayname"] = "None";
        newRow["RelNo"] = 0;
        newRow["Column4"] = DateTime.Now;
        newRow["Column5"] = "";
        newRow["Column6"] = 1;
        newRow["rownum"] = 0;
        dt.Rows.InsertAt(newRow, 0);
    }



    #endregion
    #region security access keys
    /// <summary>
    /// Secureable screen name.
    /// </summary>
    static string SecreenName
    {
        get
        {
            return "Links";
        }
    }

    /// <summary>
    /// Registers each secured control under its key. A label and its editor share one key so both
    /// are governed together, and group boxes cover their children under a single key. The object
    /// is kept in view state, so FieldSecurity has to be storable there, and later requests read it
    /// back from there.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;
        // The key strings, such as "Prog#:", are matched exactly as written, so changing one
        // detaches the control from its security setting.
        fieldSecurity.SetSecurityKey(lblLinkID, "Prog#:");
        fieldSecurity.SetSecurityKey(spLinkNo, "Prog#:");

        fieldSecurity.SetSecurityKey(lblPanel, "Panel Name");
        fieldSecurity.SetSecurityKey(cboPanel, "Panel Name");

        fieldSecurity.SetSecurityKey(lblName, "Device Name");
        fieldSecurity.SetSecurityKey(txtLinkName, "Device Name");

        fieldSecurity.SetSecurityKey(lblEnableSchedule, "Enable Schedule");
        fieldSecurity.SetSecurityKey(cmbEnableSchedule, "Enable Schedule");

        fieldSecurity.SetSecurityKey(grpChild, "Link Alert Settings");
        fieldSecurity.SetSecurityKey(chkEnabled, "Enabled");
        fieldSecurity.SetSecurityKey(chkReportActivity, "Report Activity");
        fieldSecurity.SetSecurityKey(chkAlertRequireResponse, "Alert Requires Response");
        fieldSecurity.SetSecurityKey(chkDialUpOnActivation, "Dialup On Activation");

        fieldSecurity.SetSecurityKey(lblAlertPriority, "Alert Priority");
        fieldSecurity.SetSecurityKey(spAlertPriority, "Alert Priority");

        fieldSecurity.SetSecurityKey(lblManualPrivilege, "Manual Control Privilege");
        fieldSecurity.SetSecurityKey(cmbManualPrivilege, "Manual Control Privilege");

        fieldSecurity.SetSecurityKey(lblLinkToRemoteLink, "Link to Remote Link Prog");
        fieldSecurity.SetSecurityKey(cmbLinkToRemoteLink, "Link to Remote Link Prog");

        fieldSecurity.SetSecurityKey(lblTrackSchedule, "Track Schedule");
        fieldSecurity.SetSecurityKey(cmbTrackSchedule, "Track Schedule");

        fieldSecurity.SetSecurityKey(grpInputs, "Inputs");

        fieldSecurity.SetSecurityKey(grpOn, "On");
        fieldSecurity.SetSecurityKey(grpOff, "Off");
        fieldSecurity.SetSecurityKey(grpTrack, "Track");

        fieldSecurity.SetSecurityKey(lblLocation, "Location");
        fieldSecurity.SetSecurityKey(txtLocation, "Location");
        fieldSecurity.SetSecurityKey(lblRemarks, "Remarks");
        fieldSecurity.SetSecurityKey(txtRemarks, "Remarks");

        fieldSecurity.SetSecurityKey(txtFacilityMap, "Facility Map for This Device");
        fieldSecurity.SetSecurityKey(lblMapName, "Facility Map for This Device");
        fieldSecurity.SetSecurityKey(lblMapDescription, "Map Description");
        fieldSecurity.SetSecurityKey(txtMapDescription, "Map Description");
        fieldSecurity.SetSecurityKey(lblPartitionGroup, "Partition Groups"); 
        fieldSecurity.SetSecurityKey(cboPartitionGroup, "Partition Groups"); 


        this.ViewState.Add("fieldSecurity", fieldSecurity);
    }

    /// <summary>
    /// Starts from the screen-wide level for "Links". If an object id is given and its restriction
    /// level is above FullAccess, it returns 99 whatever the screen level. Page_Load and OnSave
    /// treat 99 like read-only.
    /// </summary>
    static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int securityLevel = BasePage.GetSecurityLevel(SecreenName);
        if ((!string.IsNullOrEmpty(caObjectId)) && (BasePage.GetRestrictionLevel(screenDeviceType, caObjectId) > (int)FieldSecurityLevel.FullAccess))
        { securityLevel = 99; }

        return securityLevel;
    }
    #endregion

}
