/*
 * Handles creating and editing one elevator floor record in an ASP.NET Web Forms page. On the
 * first request, OnInit redirects away unless software elevator control is configured, creates a
 * FloorController, stores it in Session["Controller"] and saves field-security keys in ViewState;
 * postbacks take the controller back from the session. Page_Load either loads the floor named by
 * the caObjectID query value or creates a new device, and SetDataBindings ties the controls to the
 * controller's write table. Save copies control values into the first row of that table, checks
 * the partitions and the floor number for a duplicate, saves, writes partition membership, clears
 * the session controller and redirects to the floors browser.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using Obmelor.Web.Controllers;
using VelriRex.Languages;
using Infragistics.Web.UI.EditorControls;
using Telratix.Common;
using knownObjects = VelriRex.KnownObjects;

public partial class Administration_Floors_FloorInsertUpdate : BasePage
{
    #region protected members

    protected UpdatePanel upEditorToolbar;
    protected Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;
    protected UpdatePanel asyncPanel;
    protected global::Infragistics.Web.UI.LayoutControls.WebTab tbFloor;
    protected global::System.Web.UI.WebControls.Label lblFloorNo;
    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor txtFloorNo;
    protected global::System.Web.UI.WebControls.CheckBox chkFrontDoor;
    protected global::System.Web.UI.WebControls.CheckBox chkRearDoor;
    protected global::System.Web.UI.WebControls.Label lblFloorName;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtFloorName;
    protected global::System.Web.UI.WebControls.Label lblElevServerFacilities;
    /// <summary>
    /// Elevator facility picker; its selected value is written to ElevFacilityId and also passed to
    /// the duplicate floor-number check on save.
    /// </summary>
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboElevServerFacilities;
    protected System.Web.UI.WebControls.Label lblPartitionGroup;
    /// <summary>
    /// Partition picker; saving is refused while no item is selected, and its checked IDs are
    /// written through BaseController once the floor itself is saved.
    /// </summary>
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitionGroup;
    #endregion protected memebers

    #region Language Features
    public string String_StartEndTime
    {
        get { return LanguageLoader.GetText("String_StartEndTime"); }
    }

    public string EmptyRowTemplateMsg
    {
        get
        {
            return LanguageLoader.GetText("Mapping_SearchResult");
        }
    }

    public string DeleteTimeZoneBlock
    {
        get { return LanguageLoader.GetText("String_DeleteDetailPrompt"); }
    }
    /// <summary>
    /// Cancel, FloorNameRequired, ElevatorFacility and Save are set only by SetLanguageResource,
    /// which runs on the first request only, so on postbacks they stay null unless set elsewhere.
    /// </summary>
    public string Cancel
    {
        get;
        set;
    }
    public string FloorNameRequired
    {
        get;
        set;
    }
    public string ElevatorFacility
    {
        get;
        set;
    }
    public string Save
    {
        get;
        set;
    }
    #endregion for Language Features

    #region Properties

    /// <summary>
    /// Set by SetUpData; on postbacks it is the same object held in Session["Controller"], so state
    /// loaded on the first request carries over to Save.
    /// </summary>
    private FloorController _controller;

    public FloorController Controller
    {
        get
        {
            return _controller;
        }
    }

    #endregion

    /// <summary>
    /// SetUpData runs here, before Page_Load, because Page_Load and every event handler use
    /// _controller; the redirect check and the security keys apply to first requests only.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (!IsPostBack && !HasConfiguredSoftwareElevCtrl())
        {
            Response.Redirect("../../Access/Personnel/PersonnelSearch.aspx");
        }
        SetUpData();

        if (!IsPostBack)
        {
            // FieldSecurity is built once and kept in ViewState; Page_Load and SetDataBindings
            // read it back from there.
            SetSecurityKeys();
        }
    }
    /// <summary>
    /// Runs after Page_Load, so label and tab texts are applied after the data binding has run.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            SetLanguageResource();
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        ((MasterPage)this.Master).PageName.Text = this.Title = LanguageLoader.GetText("String_Elevator_Floor_Insert_Update");
        ((MasterPage)this.Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Setting2.ico");
        //  Set Device
        ScreenDeviceType = (int)CardAccess.Enumerators.Types.DeviceType.ElevatorFloor;
        if (!this.IsPostBack)
        {
            //  Go for Security
            FieldSecurity oFieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
            Guid caDeviceId;
            if (Request.QueryString["caObjectID"] != null)
            {
                // The query value must be a GUID string; it goes to both the controller and the
                // page's CurrentObjectId before loading, so the security check below uses the same
                // ID.
                caDeviceId = (Guid)new System.ComponentModel.GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
                Controller.CurrentObjectId = caDeviceId;
                CurrentObjectId = caDeviceId;
                _controller.LoadObjectFromId(caDeviceId);
                if (oFieldSecurity != null)
                {
                    oFieldSecurity.AddingNew = false;
                }
            }
            else
            {
                if (oFieldSecurity != null)
                {
                    oFieldSecurity.AddingNew = true;
                }
                // AddingNew is set before SetDataBindings runs, because binding unlocks the
                // floor-number editor only for new records and Save picks AddToPartition from it.
                AddingNew = true;
                Controller.CurrentObjectId = caDeviceId = Controller.CreateNewDevice();
                CurrentObjectId = caDeviceId;
                SetDataBindings();
            }
        }
        //  Set Device
        Guid caObjectId = CurrentObjectId;
        //  Go for Security
        int securityLevel = GetSecurityLevel(caObjectId.ToString(), ScreenDeviceType);
        // Runs on every request, postbacks included; a level of 4 or 99 turns off the editor
        // toolbar buttons.
        if (securityLevel == 4 || securityLevel == 99)
        {
            ConfigurationEditorToolBar1.EnableDisableButton(false);
        }
    }
    //  Save Button
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        // Filled by SaveChanges through ref and shown only when the save fails.
        string msg = null;
        //  Get the Data Access Object Ready
        knownObjects.BusinessLayerDataClass writeData = _controller.bc.WriteData;
        if (writeData == null)
        {
            ShowMessage(LanguageLoader.GetText("String_TryLater"));
            return;
        }
        // Checked before binding, so a refused save leaves the write row untouched.
        if (cboPartitionGroup.SelectedItems.Count == 0)
        {
            ShowMessage(LanguageLoader.GetText("String_At_Least_One_Partition_Must_Be_Checked_While_Edit"));
            return;
        }
        else
        {
            // A false result means binding threw; its message has already been shown.
            if (!BindDataFromControls(writeData))
            {
                return;
            }
            // Set the default whenever select blank
            string elevatorFacilityId = "0";
            if (cboElevServerFacilities.SelectedItem != null)
            {
                elevatorFacilityId = cboElevServerFacilities.SelectedValue;
            }
            // The floor's own caObjectId is read from the row just bound and passed with the
            // number and facility ID; a true result from FloorNumberExists stops the save with a
            // message.
            Guid floorObjId = Guid.Parse(writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["caObjectId"].ToString());            
            if (Controller.FloorNumberExists(Convert.ToInt32(txtFloorNo.Value), Convert.ToInt32(elevatorFacilityId), floorObjId))
            {
                ShowMessage(LanguageLoader.GetText("ElevatorFloorView_FloorExists"));
                return;                
            }
            // Partition membership is written only after the floor row saves; new floors are added
            // to the checked partitions, while existing ones are compared with the IDs captured
            // when the form was bound.
            if (_controller.SaveChanges(ref msg))
            {
                string errMsg = string.Empty;
                List<Guid> list = GetCheckedPartitionIDs(cboPartitionGroup);
                if (AddingNew)
                {
                    errMsg = BaseController.AddToPartition(Controller.CurrentObjectId, list);
                    if(!string.IsNullOrEmpty(errMsg))
                    {
                        // The floor is already saved here; the page stays open and shows the
                        // partition error instead of redirecting.
                        ShowMessage(errMsg);
                        return;
                    }
                }
                else
                {
                    BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, list, Controller.LoadedCheckedPartitionIds);
                }
                // Dropping the session controller means the next visit to this page starts from a
                // fresh one; Session["IU"] is set to true before going to the browser page.
                clearSessions();
                Session["IU"] = true;
                 Response.Redirect("FloorsBrowser.aspx");
            }
            else
            {
                ShowMessage(msg);
                return;
            }
        }
    }
    /// <summary>
    /// Cancel throws away the session controller and requests the same URL again as a new GET, so
    /// unsaved edits are lost and the record reloads from its query string.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        this.clearSessions();
        Response.Redirect(this.Page.Request.Url.ToString());
    }
    /// <summary>
    /// create controller instance.
    /// </summary>
    private void SetUpData()
    {
        // A postback without a FloorController in the session cannot continue, so the user is sent
        // to login.
        if (Page.IsPostBack)
        {
            if (Session["Controller"] != null && Session["Controller"] is FloorController)
                _controller = (FloorController)Session["Controller"];
            else
                ((MasterPage)this.Master).redirectToLogin();
        }
        else
        {
            // The setDataBindings handler is attached only here on the first request; OnUnload
            // detaches it, so the controller kept in the session holds no handler for a later page
            // instance.
            _controller = new FloorController();
            Session["Controller"] = _controller;
            _controller.setDataBindings += SetDataBindings;
        }
    }
    /// <summary>
    /// Detaching keeps the session-held controller from referencing this page instance after the
    /// request ends.
    /// </summary>
    protected override void OnUnload(EventArgs e)
    {
        if (_controller != null)
            _controller.setDataBindings -= SetDataBindings;
        base.OnUnload(e);
    }
    /// <summary>
    /// Copies the form values into row 0 of the main write table; ElevFacilityId is written only
    /// when a facility is selected, so otherwise the row keeps its previous value. Any exception
    /// while writing shows its message and returns false. When the write data set has no tables,
    /// nothing is written and true is returned.
    /// </summary>
    private bool BindDataFromControls(knownObjects.BusinessLayerDataClass writeData)
    {
        bool result = true;
        if (_controller.bc == null)
            result = false;
        if (_controller.bc.WriteData.Data.Tables.Count > 0)
        {
            try
            {

                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["FloorNumber"] = txtFloorNo.Text;
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["FloorName"] = txtFloorName.Text;
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["RearDoor"] = chkRearDoor.Checked;
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["FrontDoor"] = chkFrontDoor.Checked;
                
                if (cboElevServerFacilities.SelectedItem != null)
                {
                    writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ElevFacilityId"] = cboElevServerFacilities.SelectedValue;
                }
                // The UTC offset from MiscUtils is stored with every save.
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
                result = false;
            }
        }
        return result;
    }

    private void SetLanguageResource()
    {
        FloorNameRequired = LanguageLoader.GetText("ElevatorFloorView_FloorNameCanNoBlank");
        ElevatorFacility = LanguageLoader.GetText("String_ElevatorFacilityCanNoBlank");
        Save = LanguageLoader.GetText("String_Toolbar_Save");
        Cancel = LanguageLoader.GetText("String_Toolbar_Cancel");
        this.tbFloor.Tabs[0].Text = LanguageLoader.GetText("String_General");
        this.lblFloorNo.Text = LanguageLoader.GetText("ElevatorFloorView_FloorNumber");
        lblFloorName.Text = LanguageLoader.GetText("ElevatorFloorView_FloorName");
        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
        lblElevServerFacilities.Text = LanguageLoader.GetText("String_ElevatorFacility");
    }
    /// <summary>
    /// Runs only when the controller has write data. Binds the text and check controls to
    /// main-table columns, fills the facility drop-down from the "elevatorfacilitylookup1" static
    /// table, and loads the partitions of the current object. The loaded checked partition IDs are
    /// copied to the controller, where Save later compares them with the new selection. Field
    /// security is applied last so its rules act on the final control state, after the floor number
    /// has been unlocked for new records.
    /// </summary>
    private void SetDataBindings()
    {
        if (_controller != null && _controller.bc.WriteData != null)
        {
            //  Set Device
            ScreenDeviceType = (int)CardAccess.Enumerators.Types.DeviceType.ElevatorFloor;
            knownObjects.BusinessLayerClass businessLayer = _controller.bc;
            //  Write Tables 
            string mainTable = _controller.bc.WriteData.MainTable;
            //  Start Binding
            SetUpControls(txtFloorNo, businessLayer, mainTable, "FloorNumber");
            SetUpControls(txtFloorName, businessLayer, mainTable, "FloorName");
            SetUpControls(chkFrontDoor, businessLayer, mainTable, "FrontDoor");
            SetUpControls(chkRearDoor, businessLayer, mainTable, "RearDoor");
            //  Read Tables
            DataTable elevSerFacilityLookUp = _controller.bc.StaticData.Data.Tables["elevatorfacilitylookup1"];
            this.SetDropDownPagingSetting(cboElevServerFacilities);
            DoComboEditor(businessLayer, elevSerFacilityLookUp, "DisplayMember", "ValueMember", "ElevFacilityId",
                      cboElevServerFacilities, mainTable, "readerlookupjoin1", "ElevFacilityIdText");
            // Paging is turned on only when the filled list spans more than one page.
            cboElevServerFacilities.EnablePaging = cboElevServerFacilities.PageCount > 1;
            LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
            this._controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;
            if (AddingNew)
            {
                txtFloorNo.ReadOnly = false;
                txtFloorNo.Enabled = true;
            }
            FieldSecurity oFieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
            if (oFieldSecurity != null)
            {
                oFieldSecurity.ApplySecurity();
                oFieldSecurity.CheckedPartitionList = LoadedCheckedPartitionList;
                oFieldSecurity.ApplySubPrivilegeLevelSecurity();
            }
        }
    }
    #region Security
    private static string SecreenName
    {
        get
        {
            return "Elevator Floors";
        }
    }
    private void SetSecurityKeys()
    {
        FieldSecurity fSecurity = new FieldSecurity();
        fSecurity.ScreenKey = SecreenName;
        fSecurity.SetSecurityKey(lblFloorNo, "Floor #");
        fSecurity.SetSecurityKey(txtFloorNo, "Floor #");
        fSecurity.SetSecurityKey(lblFloorName, "Floor Name");
        fSecurity.SetSecurityKey(txtFloorName, "Floor Name");
        fSecurity.SetSecurityKey(lblElevServerFacilities, "Elevator Facility");
        fSecurity.SetSecurityKey(cboElevServerFacilities, "Elevator Facility");
        fSecurity.SetSecurityKey(chkFrontDoor, "Front Door");
        fSecurity.SetSecurityKey(chkRearDoor, "Rear Door");
        fSecurity.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        fSecurity.SetSecurityKey(cboPartitionGroup, "Partition Groups");
        // Save in View State
        this.ViewState["fieldSecurity"] = fSecurity;
    }
    /// <summary>
    /// Starts from the screen-level security and replaces it with OBJECT_RESTRICTION whenever a
    /// non-empty object ID has a restriction level above zero; for example, a restriction level of
    /// 2 gives OBJECT_RESTRICTION, whatever the screen level was.
    /// </summary>
    private static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int securityLevel = GetSecurityLevel(SecreenName);
        if (!string.IsNullOrEmpty(caObjectId))
        {
            int nRL = GetRestrictionLevel(screenDeviceType, caObjectId);
            if (nRL > 0)
                securityLevel = (int)SecurityLevels.OBJECT_RESTRICTION;
        }
        return securityLevel;
    }
    #endregion //  Security
    /// <summary>
    /// Only the controller key is cleared; other session entries remain.
    /// </summary>
    private void clearSessions()
    {
        Session["Controller"] = null;
    }
}
