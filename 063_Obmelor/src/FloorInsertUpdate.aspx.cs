/*
 * Creates or edits one elevator floor record. On the first request OnInit redirects away unless
 * software elevator control is configured, creates a FloorController and keeps it in session;
 * postbacks take that same controller back from session. Page_Load then either loads the floor
 * named by the caObjectID query value or creates a new one and binds the controls to the
 * controller's write data. Save copies the control values into the main table's first row, rejects
 * a duplicate floor number, saves, updates partition membership and redirects to the browser page.
 * A FieldSecurity object kept in ViewState is applied each time the controls are bound.
 */
#region Imports System

using System;
using System.Data;
using System.Collections.Generic;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obmelor.Web.Controllers;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.LayoutControls;
using Telratix.Common;
#endregion

public class Administration_Floors_FloorInsertUpdate : BasePage
{

    #region Page Control Fields

    protected Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;
    protected UpdatePanel upEditorToolbar;
    protected Label lblFloorNo;
    protected WebNumericEditor txtFloorNo;
    protected CheckBox chkFrontDoor;
    protected CheckBox chkRearDoor;
    protected Label lblFloorName;
    protected WebTextEditor txtFloorName;
    protected Label lblElevServerFacilities;
    protected WebDropDown cboElevServerFacilities;
    protected Label lblPartitionGroup;
    protected WebDropDown cboPartitionGroup;
    protected WebTab tbFloor;
    protected UpdatePanel asyncPanel;
    
    #endregion

    protected DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    #region Local Properties

    public String String_StartEndTime
    {
        get
        {
            return VelriRex.Languages.LanguageLoader.GetText("String_StartEndTime");
        }
    }

    public string EmptyRowTemplateMsg
    {
        get { return VelriRex.Languages.LanguageLoader.GetText("Mapping_SearchResult"); }
    }

    public string DeleteTimeZoneBlock
    {
        get { return VelriRex.Languages.LanguageLoader.GetText("String_DeleteDetailPrompt"); }
    }
    #endregion

    #region Language Resource
    public string Cancel { get; set; }
    public string FloorNameRequired { get; set; }
    public string ElevatorFacility { get; set; }
    public string Save { get; set; }
    #endregion

    #region Property

    private FloorController _controller;

    public FloorController Controller
    {
        get { return _controller; }
    }

    #endregion

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        if (!IsPostBack)
            if (!HasConfiguredSoftwareElevCtrl())
                Response.Redirect("../../Access/Personnel/PersonnelSearch.aspx");

        // Runs on every request so that _controller is set before Page_Load and the toolbar event
        // handlers use it.
        SetUpData();

        // The security keys are built only once; later requests read the FieldSecurity object back
        // from ViewState["fieldSecurity"].
        if (!IsPostBack)
            SetSecurityKeys();
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
            SetLanguageResource();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        ((MasterPage)(this.Master)).PageName.Text = this.Title = VelriRex.Languages.LanguageLoader.GetText("String_Elevator_Floor_Insert_Update");

        ((MasterPage)(this.Master)).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Setting2.ico");
        // This value is also assigned in SetDataBindings, and it is passed to GetSecurityLevel
        // below and to LoadPartitionts.
        ScreenDeviceType = 56;

        if (!IsPostBack)
        {
            // On the first request this object was placed in ViewState by SetSecurityKeys during
            // OnInit, so it is normally present here.
            FieldSecurity fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
            if (Request.QueryString["caObjectID"] != null)
            {
                // The Guid constructor throws a FormatException when the query value is not a
                // valid Guid string.
                this.CurrentObjectId = _controller.CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                _controller.LoadObjectFromId(this.CurrentObjectId);
                if (fieldSecurity != null)
                    fieldSecurity.AddingNew = false;
            }
            else
            {
                if (fieldSecurity != null)
                    fieldSecurity.AddingNew = true;
                AddingNew = true;
                // CreateNewDevice returns the id of the new record, and SetDataBindings is then
                // called directly to fill the controls.
                this.CurrentObjectId = _controller.CurrentObjectId = _controller.CreateNewDevice();
                SetDataBindings();
            }
        }

        var objectId = this.CurrentObjectId;
        // Evaluated on every request, postbacks included, so the toolbar is disabled again after
        // each round trip when the level is 4 or 99.
        int securityLevel = GetSecurityLevel(objectId.ToString(), this.ScreenDeviceType);
        
        if (
                (securityLevel == 4) ||
                (securityLevel == 99)
            )
            this.ConfigurationEditorToolBar1.EnableDisableButton(false);
    }

    /// <summary>
    /// The checks run in order: write data present, at least one partition selected, control values
    /// copied, floor number not taken. Any failure shows a message and returns, which leaves the
    /// session controller in place so the user can correct the input and save again.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        string message = null;
        var writeData = _controller.bc.WriteData;

        if (writeData == null)
        {
            this.ShowMessage(VelriRex.Languages.LanguageLoader.GetText("String_TryLater"));
            return;
        }

        if (cboPartitionGroup.SelectedItems.Count == 0)
        {
            this.ShowMessage(VelriRex.Languages.LanguageLoader.GetText("String_At_Least_One_Partition_Must_Be_Checked_While_Edit"));
            return;
        }

        if (!BindDataFromControls(writeData))
            return;

        // When no facility is selected, "0" is passed to FloorNumberExists as the facility id.
        string elevatorFacilityID = "0";
        if (cboElevServerFacilities.SelectedItem != null)
            elevatorFacilityID = cboElevServerFacilities.SelectedValue;

        // The row's own caObjectId is sent together with the number and the facility, so the
        // duplicate check knows which record is being saved.
        Guid floorObjectId = Guid.Parse(writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["caObjectId"].ToString());

        if (Controller.FloorNumberExists(Convert.ToInt32(((WebTextEditor)txtFloorNo).Value), Convert.ToInt32(elevatorFacilityID), floorObjectId))
        {
            ShowMessage(VelriRex.Languages.LanguageLoader.GetText("ElevatorFloorView_FloorExists"));
            return;
        }

        // Partition membership is changed only after SaveChanges succeeds. A new floor is added to
        // the checked partitions, and a non-empty result stops the redirect. An edited floor
        // passes both the current checked ids and the ids captured when the controls were bound.
        if (_controller.SaveChanges(ref message))
        {
            string resultMessage = string.Empty;
            List<Guid> checkedPartitionIds = GetCheckedPartitionIDs(cboPartitionGroup);
            if (AddingNew)
            {
                resultMessage = BaseController.AddToPartition(Controller.CurrentObjectId, checkedPartitionIds);
                if (!string.IsNullOrEmpty(resultMessage))
                {
                    ShowMessage(resultMessage);
                    return;
                }
            }
            else
                BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, checkedPartitionIds, Controller.LoadedCheckedPartitionIds);
            
            // The session controller is dropped before the redirect, so the next visit starts with
            // a new controller.
            clearSessions();

            Session["IU"] = true;
            
            Response.Redirect("FloorsBrowser.aspx");
        }
        else
            this.ShowMessage(message);
    }

    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        clearSessions();
        // Reloading the same URL as a fresh GET creates a new controller. Because the caObjectID
        // query value is kept, an edited floor is reloaded from stored data and unsaved changes
        // are discarded.
        this.Page.Response.Redirect(this.Page.Request.Url.ToString());
    }

    /// <summary>
    /// A postback needs a FloorController in session and otherwise goes to the login page. Only the
    /// first request creates a controller, stores it and subscribes SetDataBindings to its
    /// setDataBindings event.
    /// </summary>
    private void SetUpData()
    {
        if (this.Page.IsPostBack)
            if ((Session["Controller"] != null) && (Session["Controller"] is FloorController))
                _controller = (FloorController)Session["Controller"];
            else
                ((MasterPage)(this.Master)).redirectToLogin();
        else
        {
            _controller = new FloorController();

            Session["Controller"] = _controller;
            _controller.setDataBindings += new BaseController.SetDataBindingsType(SetDataBindings);
        }
    }

    private void clearSessions()
    {
        Session["Controller"] = null;
    }

    protected override void OnUnload(EventArgs e)
    {
        // The controller outlives the request in session, so the handler is detached here to stop
        // it from holding this page instance. Removal works because delegates for the same method
        // and target compare equal.
        if (_controller != null)
            _controller.setDataBindings -= new BaseController.SetDataBindingsType(SetDataBindings);
        base.OnUnload(e);
    }

    /// <summary>
    /// Writes the control values into row 0 of the main table. Any exception from an assignment,
    /// for example a value the column cannot take, is shown to the user and makes the method return
    /// false.
    /// </summary>
    private bool BindDataFromControls(BusinessLayerDataClass writeData)
    {
        bool valid = true;

        if (_controller.bc == null)
            valid = false;

        DataSet ds = _controller.bc.WriteData.Data;

        // When the data set has no tables, nothing is copied and the result stays true.
        if (ds.Tables.Count > 0)
        {
            try
            {
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["FloorNumber"] = txtFloorNo.Text;
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["FloorName"] = txtFloorName.Text;

                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["RearDoor"] = chkRearDoor.Checked;
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["FrontDoor"] = chkFrontDoor.Checked;
                
                // The facility column keeps its previous value when no dropdown item is selected.
                if (cboElevServerFacilities.SelectedItem != null)
                    writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ElevFacilityId"] = cboElevServerFacilities.SelectedValue;

                // The UTC offset is written on every save, for new and existing floors alike.
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
            }
            catch (Exception e)
            {
                this.ShowMessage(e.Message);
                valid = false;
            }
        }

        return valid;
    }

    /// <summary>
    /// Called from PreRender on the first request only, after the controls have been bound.
    /// </summary>
    private void SetLanguageResource()
    {
        FloorNameRequired = LanguageLoader.GetText("ElevatorFloorView_FloorNameCanNoBlank");
        ElevatorFacility = LanguageLoader.GetText("String_ElevatorFacilityCanNoBlank");

        Save = LanguageLoader.GetText("String_Toolbar_Save");
        Cancel = LanguageLoader.GetText("String_Toolbar_Cancel");

        tbFloor.Tabs[0].Text = LanguageLoader.GetText("String_General");
        lblFloorNo.Text = LanguageLoader.GetText("ElevatorFloorView_FloorNumber");
        lblFloorName.Text = LanguageLoader.GetText("ElevatorFloorView_FloorName");
        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
        lblElevServerFacilities.Text = LanguageLoader.GetText("String_ElevatorFacility");
    }

    /// <summary>
    /// Returns without doing anything when there is no controller or no write data.
    /// </summary>
    private void SetDataBindings()
    {
        if ((_controller == null) || (_controller.bc.WriteData == null))
            return;
        
        ScreenDeviceType = 56;
        BusinessLayerClass cardBC = _controller.bc;
        string mainTable = _controller.bc.WriteData.MainTable;

        // Binds each editor to its column in the main table of the controller's business class.
        SetUpControls(txtFloorNo, cardBC, mainTable, "FloorNumber");
        SetUpControls(txtFloorName, cardBC, mainTable, "FloorName");
        SetUpControls(chkFrontDoor, cardBC, mainTable, "FrontDoor");
        SetUpControls(chkRearDoor, cardBC, mainTable, "RearDoor");

        DataTable elevatorFacility = _controller.bc.StaticData.Data.Tables["elevatorfacilitylookup1"];
        SetDropDownPagingSetting(cboElevServerFacilities);
        BasePage.DoComboEditor(cardBC, elevatorFacility, "DisplayMember", "ValueMember", "ElevFacilityId", cboElevServerFacilities, mainTable, "readerlookupjoin1", "ElevFacilityIdText");
        // Paging is turned on only when the facility lookup fills more than one page.
        cboElevServerFacilities.EnablePaging = cboElevServerFacilities.PageCount > 1;
        LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
        // This snapshot of the checked partitions is what Save later passes to
        // UpdatePartitionNoIds as the previously checked set.
        _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;

        // The floor number is made editable only for a new floor.
        if (AddingNew)
        {
            txtFloorNo.ReadOnly = false;
            txtFloorNo.Enabled = true;
        }

        FieldSecurity fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
        if (fieldSecurity != null)
        {
            // Security is applied after binding, so it works on controls that already hold their
            // data. The checked partition list is set before the sub-privilege security is
            // applied.
            fieldSecurity.ApplySecurity();
            fieldSecurity.CheckedPartitionList = LoadedCheckedPartitionList;
            fieldSecurity.ApplySubPrivilegeLevelSecurity();
        }
    }

    private static string SecreenName
    {
        get { return "Elevator Floors"; }
    }

    /// <summary>
    /// Each label and its editor get the same key so both are handled together. The screen key
    /// matches the name used for the screen-wide level in GetSecurityLevel.
    /// </summary>
    void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;
        fieldSecurity.SetSecurityKey(lblFloorNo, "Floor #");
        fieldSecurity.SetSecurityKey(txtFloorNo, "Floor #");
        fieldSecurity.SetSecurityKey(lblFloorName, "Floor Name");
        fieldSecurity.SetSecurityKey(txtFloorName, "Floor Name");
        fieldSecurity.SetSecurityKey(lblElevServerFacilities, "Elevator Facility");
        fieldSecurity.SetSecurityKey(cboElevServerFacilities, "Elevator Facility");
        fieldSecurity.SetSecurityKey(chkFrontDoor, "Front Door");
        fieldSecurity.SetSecurityKey(chkRearDoor, "Rear Door");
        fieldSecurity.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        fieldSecurity.SetSecurityKey(cboPartitionGroup, "Partition Groups");
        this.ViewState["fieldSecurity"] = fieldSecurity;
    }

    /// <summary>
    /// Starts from the screen-wide level. When the restriction level for this device type and
    /// object is above 0, it returns SecurityExceptionLevel instead; a restriction of 0 keeps the
    /// screen level. Page_Load passes a Guid string, which is never empty, so the restriction check
    /// always runs there.
    /// </summary>
    private static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int falseSecurityLevel = BasePage.GetSecurityLevel(SecreenName);
        
        if (!String.IsNullOrEmpty(caObjectId))
        {
            var restrictionLevel = BasePage.GetRestrictionLevel(screenDeviceType, caObjectId);
            if (restrictionLevel > 0)
                falseSecurityLevel = SecurityExceptionLevel;
        }

        return falseSecurityLevel;
    }
}
