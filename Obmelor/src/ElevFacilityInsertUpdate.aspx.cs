/*
 * Creates or edits one elevator facility: a caObjectID in the query string loads an existing
 * record, otherwise the controller creates a new device. The controller is made on the first
 * request, kept in Session["Controller"] and reused on each postback, and a postback without it
 * goes to the login page. SetDataBindings ties the name box and partition drop-down to the
 * controller's write data and applies the field security kept in ViewState. On save, the name and
 * UTC offset are written into the main table's first row, the changes are saved, partition
 * membership is added or updated, the session controller is cleared and the browser page opens.
 */
using System;
using System.Web.UI;
using Obmelor.Web.Controllers;
using System.Collections.Generic;
using VelriRex.KnownObjects;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.ListControls;
using System.Web.UI.WebControls;
using VelriRex.Languages;
using System.Web.Services;

public partial class Administration_Floors_ElevFacilityInsertUpdate : BasePage
{

    #region - Controllers -
    /// <summary>
    /// Set by SetUpData during OnInit, so it is ready before Page_Load reads Controller.
    /// </summary>
    private ElevFacilityController _controller = null;

    public ElevFacilityController Controller
    {
        get { return _controller; }
    }
    #endregion

    #region - UI Properties -
    /// <summary>
    /// Filled by SetLanguageResource during the first PreRender only.
    /// </summary>
    public String Cancel { get; set; }
    public String FacilityNameRequired { get; set; }
    public String Save { get; set; }

    #endregion

    #region - Form Events -

    /// <summary>
    /// Raises the <see cref="E:System.Web.UI.Control.Init" /> event.
    /// </summary>
    /// <param name="e">An <see cref="T:System.EventArgs" /> object that contains the event data.</param>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (!IsPostBack && (!HasConfiguredSoftwareElevCtrl()))
        {
            Response.Redirect("../../Access/Personnel/PersonnelSearch.aspx");
        }
        // Must run in OnInit, before Page_Load and the toolbar events use the controller.
        this.SetUpData();

        // Security keys are registered once and carried in ViewState on later postbacks.
        if (!IsPostBack)
            this.SetSecurityKeys();
    }

    /// <summary>
    /// Handles the PreRender event of the Page control.
    /// Sets the literal to the localized language.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            this.SetLanguageResource();
        }
    }

    /// <summary>
    /// Handles the Load event of the Page control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        ((MasterPage)Master).PageName.Text = this.Title = LanguageLoader.GetText("String_Elevator_Facility_Insert_Update");

        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Setting2.ico");

        // Device type 56 is used for this editor screen's security and partition loading.
        ScreenDeviceType = 56;

        int securityLevel;

        if (!IsPostBack)
        {
            // The field security object comes from ViewState, placed there by SetSecurityKeys in
            // OnInit; its AddingNew flag follows whether a record id was passed.
            FieldSecurity fieldSecurity = (this.ViewState["fieldSecurity"] as FieldSecurity);
            if (Request.QueryString["caObjectID"] != null)
            {
                // A malformed id throws here; the id is stored on both the page and the
                // controller.
                this.Controller.CurrentObjectId = this.CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                this._controller.LoadObjectFromId(this.CurrentObjectId);
                if (fieldSecurity != null)
                    fieldSecurity.AddingNew = false;
            }
            else
            {
                if (fieldSecurity != null)
                    fieldSecurity.AddingNew = true;
                this.AddingNew = true;
                // A new device id is created up front, so CurrentObjectId is never empty on the
                // new-record path, and bindings are set directly.
                this.Controller.CurrentObjectId = this.CurrentObjectId = this.Controller.CreateNewDevice();
                this.SetDataBindings();
            }
        }

        // Levels 4 and 99 disable the editor toolbar buttons.
        securityLevel = GetSecurityLevel(base.CurrentObjectId.ToString(), ScreenDeviceType);
        if (securityLevel == 4 || securityLevel == 99)
        {
            ConfigurationEditorToolBar1.EnableDisableButton(false);
        }
	}

    /// <summary>
    /// Handles the OnSave event of the ConfigurationEditorToolBar1 control.
    /// It save the changes made in the grid toolbar.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        string errorString = null;
        // No write data means there is nothing to save, so the user is asked to try later.
        BusinessLayerDataClass bc = this._controller.bc == null ? null : this._controller.bc.WriteData;
        if (bc == null)
        {
            ShowMessage(VelriRex.Languages.LanguageLoader.GetText("String_TryLater"));
            return;
        }
        // At least one partition must be checked before anything is written.
        if (this.cboPartitionGroup.SelectedItems.Count == 0)
        {
            ShowMessage(LanguageLoader.GetText("String_At_Least_One_Partition_Must_Be_Checked_While_Edit"));
            return;
        }
        // On failure BindDataFromControls has already shown its message.
        if (!this.BindDataFromControls(bc))
            return;


        if (this._controller.SaveChanges(ref errorString))
        {
            // Success
            string msg = string.Empty;
            List<Guid> arrCheckedIds = GetCheckedPartitionIDs(this.cboPartitionGroup);

            // For a new record the device is added to the checked partitions; an error message
            // stops here, before the session controller is cleared.
            if (AddingNew)
            {
                msg = BaseController.AddToPartition(this.Controller.CurrentObjectId, arrCheckedIds);
                if (!string.IsNullOrEmpty(msg))
                {
                    ShowMessage(msg);
                    return;
                }
            }
            else
            {
                // An existing record compares the checked ids with the ids captured when the
                // partitions were bound.
                BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, arrCheckedIds,Controller.LoadedCheckedPartitionIds);
            }
            // Dropping the session controller makes the next visit start with a fresh one.
            this.clearSessions();

            Session["IU"] = true;
            Response.Redirect("ElevFacilityBrowser.aspx");
        }
        else
        {
            ShowMessage(errorString);
        }

    }
    

    /// <summary>
    /// Handles the Cancel event of the editorToolbar control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        // Reloading the same URL is a new GET request, so OnInit builds a new controller and
        // reloads the record or creates a new device.
        this.clearSessions();
        this.Response.Redirect(this.Page.Request.Url.ToString());
    }

    #endregion
    #region - Class Methods -
    /// <summary>
    /// Sets up data.
    /// </summary>
    private void SetUpData()
    {
        if (this.Page.IsPostBack)
        {
            // Postbacks must find the controller left by the first request; otherwise the session
            // is treated as lost and the user is sent to login.
            if (Session["Controller"] != null && Session["Controller"] is ElevFacilityController)
            {
                this._controller = ((ElevFacilityController)Session["Controller"]);
            }
            else
            {
                (Master as MasterPage).redirectToLogin();
            }
        }
        else
        {
            this._controller = new ElevFacilityController();
            Session["Controller"] = this._controller;
            // The handler is attached only when the controller is first created.
            this._controller.setDataBindings += this.SetDataBindings;
        }
    }

    /// <summary>
    /// Clears the sessions.
    /// </summary>
    private void clearSessions()
    {
        Session["Controller"] = null;
    }

    /// <summary>
    /// Binds the data from controls.
    /// </summary>
    /// <param name="writeData">The write data.</param>
    /// <returns></returns>
    private Boolean BindDataFromControls(BusinessLayerDataClass writeData)
    {
        Boolean success = true;
        if (this._controller.bc == null) success = false;
        // Values are written only when the write data has tables; row 0 of the main table is the
        // record being saved, and any exception, such as a missing row, is shown and returns
        // false.
        if (_controller.bc.WriteData.Data.Tables.Count > 0)
        {
            try
            {
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ElevFacilityName"] = this.txtFacilityName.Text;
                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["UTCOffset"] = Telratix.Common.MiscUtils.GetUTCOffset;
            }
            catch (Exception excep)
            {
                ShowMessage(excep.Message);
                success = false;
            }
        }
        return success;
    }

    /// <summary>
    /// Sets the language resource.
    /// </summary>
    private void SetLanguageResource()
    {
        this.FacilityNameRequired = LanguageLoader.GetText("ElevatorFacilityView_ServerNameCanNoBlank");
        this.Save = LanguageLoader.GetText("String_Toolbar_Save");
        this.Cancel = LanguageLoader.GetText("String_Toolbar_Cancel");

        //Elevator Facility Data       
        this.tbFloor.Tabs[0].Text = LanguageLoader.GetText("String_General");
        this.lblFacilityName.Text = LanguageLoader.GetText("Elevator_FacilityName");

        //Partitions        
        this.lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
    }

    /// <summary>
    /// Sets the data bindings.
    /// </summary>
    private void SetDataBindings()
    {
        // Returns without binding when there is no controller or no write data.
        if (this._controller == null || this._controller.bc.WriteData == null)
            return;

        BusinessLayerClass bc = this._controller.bc;

        String mainTable = this._controller.bc.WriteData.MainTable;

        ScreenDeviceType = 56;

        SetUpControls(this.txtFacilityName, bc, mainTable, "ElevFacilityName");        
        // LoadPartitionts fills the drop-down and the base page's checked partition ids, which are
        // copied to the controller so a later save can compare them.
        LoadPartitionts(this.cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
        _controller.LoadedCheckedPartitionIds = this.LoadedCheckedPartitionIds;

        FieldSecurity fieldSecurity = (this.ViewState["fieldSecurity"] as FieldSecurity);
        if (fieldSecurity != null)
        {
            // The checked partition list is assigned before sub-privilege security is applied.
            fieldSecurity.ApplySecurity();
            fieldSecurity.CheckedPartitionList = this.LoadedCheckedPartitionList;
            fieldSecurity.ApplySubPrivilegeLevelSecurity();
        }
    }
    #endregion

    #region - Security -

    private static string SecreenName { get { return "ElevatorFacilities"; } }

    #region - private methods -
    /// <summary>
    /// Each label and its editor share a field key, so both fall under the same field rule.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;
        fieldSecurity.SetSecurityKey(this.lblFacilityName, "Elevator Facility Name");
        fieldSecurity.SetSecurityKey(this.txtFacilityName, "Elevator Facility Name");
        fieldSecurity.SetSecurityKey(this.lblPartitionGroup, "Partition Groups");
        fieldSecurity.SetSecurityKey(this.cboPartitionGroup, "Partition Groups");

        this.ViewState["fieldSecurity"] = fieldSecurity;
    }
    #endregion

    #region - Static Methods -

    /// <summary>
    /// Same rule as the browser page: the screen level is replaced by SecurityExceptionLevel when
    /// the object has a restriction level above zero.
    /// </summary>
    private static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int securityLevel = BasePage.GetSecurityLevel(SecreenName);
        if (!string.IsNullOrEmpty(caObjectId) && BasePage.GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
        {
            securityLevel = SecurityExceptionLevel;
        }
        return securityLevel;
    }
    #endregion
    #endregion
}
