/*
 * Backs the page that inserts or edits one TELRATIX alarm panel together with its event
 * definitions and panel users. A TELRATIXPanelsController is kept in session under "Controller":
 * OnInit creates it on a fresh request or reloads it on postbacks, and Page_Load then either loads
 * an existing panel from the query string or creates a new device. SetDataBindings copies the main
 * table's first row into the form and binds both grids. On save, form values and grid cells are
 * written back into WriteData, the controller saves, and partition membership is updated before a
 * server notification and a redirect to the browser page. The connection type's selected index (0,
 * 1 or 2) decides which address and port editors are shown and which of them supply the saved
 * values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Messaging;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Telratix.Common;
using CheckBox = System.Web.UI.WebControls.CheckBox;
using Label = System.Web.UI.WebControls.Label;
using UpdatePanel = System.Web.UI.UpdatePanel;

public partial class Configuration_TELRATIX_TELRATIXPanelsInsertUpdate : BasePage   {
    protected UpdatePanel upEditorToolbar;
    protected Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;
    protected UpdatePanel WebAsyncRefreshPanel1;
    protected Infragistics.Web.UI.LayoutControls.WebTab tbPanel;
    protected Infragistics.WebUI.Misc.WebGroupBox grpGeneralInformation;
    protected Label lblDeviceName;
    protected WebTextEditor txtDeviceName;
    protected Label lblPartitionGroup;
    protected WebDropDown cboPartitionGroup;
    protected Label lblPanelType;
    protected WebDropDown cboPanelType;
    protected CheckBox chkEnabled;
    protected Label lblSecurityCode;
    protected WebTextEditor txtSecurityCode;
    protected Infragistics.WebUI.Misc.WebGroupBox grpConnectionInformation;
    protected Label lblWorkstation;
    protected WebDropDown cboWorkstation;
    protected Label lblConnectionType;
    protected WebDropDown cboConnectionType;
    protected Label lblPort;
    protected Label lblNetworkAddress;
    protected WebNumericEditor nePort;
    /// <summary>
    /// Mask editor for the address, shown only for connection index 1; its text is padded per octet
    /// in SetDataBindings and stripped of spaces when saved.
    /// </summary>
    protected WebMaskEditor neNetworkaddress;
    /// <summary>
    /// Free-text address editor, shown only for connection index 2; the save check accepts either a
    /// MAC-style or a dotted address here.
    /// </summary>
    protected WebTextEditor neNetworkaddressZRemote;
    protected Label lblSocketNumber;
    protected WebNumericEditor neSocketNumber;
    protected Infragistics.WebUI.Misc.WebGroupBox grpNetLinkInformation;
    protected Label lblPCSecurityCode;
    protected WebNumericEditor nePCSecurityCode1;
    protected WebNumericEditor nePCSecurityCode2;
    protected WebNumericEditor nePCSecurityCode3;
    protected Label lblInformation;
    protected LinkButton lnkApplyToAll;
    protected LinkButton lnkRestoreDefault;
    protected WebDataGrid grdEventDefinitions;
    protected NumericEditorProvider neEvent_Priority;
    protected LinkButton lnkAddUser;
    protected LinkButton lnkDeleteUser;
    protected WebDataGrid grdPanelUsers;
    protected NumericEditorProvider neFacility;
    protected TextEditorProvider neBadgeStr;
    protected NumericEditorProvider neUserNumber;

    /// <summary>
    /// Message and toolbar strings start empty and are filled only by SetLanguageResource, which
    /// Page_PreRender calls on the first request alone, so on postbacks these fields keep their
    /// empty values.
    /// </summary>
    private string _deviceNameRequired = "";
    private string _save = "";
    private string _cancel = "";
    private string deleteDetailPrompt = "";
    /// <summary>
    /// Set by SetUpData in OnInit, either new or taken from session; it stays null when the session
    /// holds no controller and the user is sent to login.
    /// </summary>
    private TELRATIXPanelsController _controller;

    #region Properties

    public string DeviceNameRequired {
        get { return _deviceNameRequired; }
    }


    /// <summary>
    /// Holds the localized "validation failed: master program code is required" message, not a
    /// program code value.
    /// </summary>
    public string MasterProgramCode { get; set; }

    /// <summary>
    /// Holds the localized "user number is required" validation message.
    /// </summary>
    public string UserNumber { get; set; }

    public string UserNumberExists { get; set; }

    public string BadgeExists { get; set; }

    public string Save {
        get { return _save; }
    }

    public string Cancel {
        get { return _cancel; }
    }

    public string DeleteDetailPrompt {
        get { return deleteDetailPrompt; }
        set { deleteDetailPrompt = value; }
    }

    /// <summary>
    /// Localized selection prompt, set only on the first request.
    /// </summary>
    public string NullValueCheck { get; set; }

    /// <summary>
    /// Set on every request in Page_Load from ClientData.BadgeLen(); SetupPanelUsersGrid reads the
    /// same setting for the badge editor's maximum length.
    /// </summary>
    public int BadgeLength { get; set; }
    public string BadgeLarge { get; set; }

    /// <summary>
    /// Looked up through LanguageLoader each time it is read, so it follows the current language
    /// without being cached.
    /// </summary>
    public string EmptyRowTemplateMsg
    {
        get { return LanguageLoader.GetText("Mapping_SearchResult"); }
    }

    /// <summary>
    /// Used as the screen key for GetSecurityLevel, ApplyControlsPriv and the FieldSecurity built
    /// in SetSecurityKeys, so all three resolve privileges for the same screen.
    /// </summary>
    private static string SecreenName {
        get { return "TELRATIX Panels"; }
    }

    #endregion


    
    public Obmelor.Web.Controllers.TELRATIXPanelsController Controller
    {
        get
        {            
            return _controller;
        }
    }

    /// <summary>
    /// Only a fresh GET creates a controller; postbacks and the AJAX user-delete request must reuse
    /// the session copy so that unsaved edits to its data sets survive between requests. The
    /// setDataBindings handler is attached only when the controller is created here.
    /// </summary>
    private void SetUpData() {

        if (this.Page.IsPostBack) {
            FillControllerFromSession();
            return;
        }
        if (this.Page.Request.QueryString["Type"] == "AjaxPanelUsersDelete" ) {
            FillControllerFromSession();
            return;
        }
        _controller = new TELRATIXPanelsController();

        this.Page.Session["Controller"] = _controller;
        _controller.setDataBindings += SetDataBindings;
           
    }

    /// <summary>
    /// The type check means that an object of another type stored under the same session key leads
    /// to a login redirect instead of an invalid cast.
    /// </summary>
    private void FillControllerFromSession() {
        if (this.Page.Session["Controller"] != null && this.Page.Session["Controller"] is TELRATIXPanelsController) {
            _controller = (TELRATIXPanelsController)this.Page.Session["Controller"];
        } else {
            ((MasterPage)this.Master).redirectToLogin();
        }
    }

    /// <summary>
    /// Builds the validation messages as "{0}: {1}"; for example the device name message becomes
    /// the ValidationFailed text, a colon, then the Device_Name and IsRequired texts joined by a
    /// space. Tab titles are set by position, so the tab control needs at least three tabs.
    /// </summary>
    private void SetLanguageResource() {
        deleteDetailPrompt = LanguageLoader.GetText("String_DeleteDetailPrompt");
        NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");

        _deviceNameRequired = String.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"),
                                           LanguageLoader.GetText("String_Device_Name") + " " + LanguageLoader.GetText("String_IsRequired"));

        MasterProgramCode = String.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"),
                                    LanguageLoader.GetText("telratixPanels_MasterProgramCode") + " " + LanguageLoader.GetText("String_IsRequired"));

        this.UserNumber = String.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"),
                                    LanguageLoader.GetText("String_UserNumber") + " " + LanguageLoader.GetText("String_IsRequired"));

        this.UserNumberExists = LanguageLoader.GetText("String_UserNumberExists");
        this.BadgeExists = LanguageLoader.GetText("String_BadgeExists");


        _save = LanguageLoader.GetText("String_Toolbar_Save");
        _cancel = LanguageLoader.GetText("String_Toolbar_Cancel");

        lblDeviceName.Text = LanguageLoader.GetText("String_Device_Name");
        lblPanelType.Text = LanguageLoader.GetText("String_Panel_Type");
        chkEnabled.Text = LanguageLoader.GetText("String_Enabled");
        lblSecurityCode.Text = LanguageLoader.GetText("telratixPanels_MasterProgramCode");
        lblWorkstation.Text = LanguageLoader.GetText("String_Workstation");
        lblConnectionType.Text = LanguageLoader.GetText("String_ConnectionType");
        lblPort.Text = LanguageLoader.GetText("String_Port");
        lblNetworkAddress.Text = LanguageLoader.GetText("TelratixPanelView_NetworkAddress");
        lblSocketNumber.Text = LanguageLoader.GetText("TelratixPanelView_SocketNumber");
        lblPCSecurityCode.Text = LanguageLoader.GetText("String_SecurityCode"); 



        grpGeneralInformation.Text = LanguageLoader.GetText("TelratixPanelView_GeneralInfo");
        grpConnectionInformation.Text = LanguageLoader.GetText("TelratixPanelView_ConnectionInfo");
        grpNetLinkInformation.Text = LanguageLoader.GetText("TelratixPanelView_NetLinkInfo");


        tbPanel.Tabs[0].Text = LanguageLoader.GetText("String_General");
        tbPanel.Tabs[1].Text = LanguageLoader.GetText("String_EventDefinitions");
        tbPanel.Tabs[2].Text = LanguageLoader.GetText("TelratixPanelView_PanelUsers");

        lnkApplyToAll.Text = LanguageLoader.GetText("String_ApplytoAll");
        lnkRestoreDefault.Text = LanguageLoader.GetText("Mapping_RestoreDefault");
        lnkAddUser.Text = LanguageLoader.GetText("TelratixPanelView_AddUser");
        lnkDeleteUser.Text = LanguageLoader.GetText("TelratixPanelView_DeleteUser");
        BadgeLarge = LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge");
    }
    

    /// <summary>
    /// Returns without doing anything until the controller has business data. When it runs, it
    /// prepares the badge column, fills the controls, partitions and grids from the data unless a
    /// panel type change has already rebound them, and then applies field security, defaults for
    /// new panels and visibility by connection type.
    /// </summary>
    private void SetDataBindings()
    {
        if (_controller.bc == null || _controller.bc.WriteData == null) return;

        BusinessLayerClass blClass = _controller.bc;
        DataSet dataSet = _controller.bc.WriteData.Data;
        string mainTable = _controller.bc.WriteData.MainTable;

        // The grid edits badges through a string column, BadgeStr, which is filled from Badge
        // here. SaveTelratixPanelUsers removes it again before saving, so it is added back on every
        // bind.
        DataTable dt = dataSet.Tables["telratixPanelUsers"];
        if (dt != null)
        {
            if (!dt.Columns.Contains("BadgeStr"))
            {
                dt.Columns.Add("BadgeStr", typeof(string));
            }

            foreach (DataRow dr in dt.Rows)
            {
                dr["BadgeStr"] = MiscUtils.CheckNull("Badge", dr);
            }
        }

        // Translates the connection type lookup's display text before the connection combo is
        // bound from it.
        dt = blClass.StaticData.Data.Tables["napcoconnectiontypeslookup1"];
		LanguageLoader.TranslateTable(dt, "List", "DisplayMember");

        // cboPanelType_SelectionChanged sets this flag after its own rebind, so later calls skip
        // reloading fields, partitions and grids and only security, defaults and visibility are
        // applied again.
        if (this.ViewState["FIRE_PANEL_TYPE_SELECTION_CHANGED"] == null)
        {
            SetUpControls(txtDeviceName, blClass, mainTable, "PanelName");
            SetUpControls(chkEnabled, blClass, mainTable, "Enabled");
            SetUpControls(cboPanelType, blClass, mainTable, "PanelType");
            SetUpControls(txtSecurityCode, blClass, mainTable, "MasterProgramCode");
            SetUpControls(cboWorkstation, blClass, mainTable, "workstationID");
            SetUpControls(cboConnectionType, blClass, mainTable, "ConnectionType");

            SetUpControls(neNetworkaddress, blClass, mainTable, "SocketAddress");

            try
            {
                string address = dataSet.Tables[mainTable].Rows[0]["SocketAddress"].ToString();
                string[] add = address.Split(".".ToCharArray());
                address = string.Empty;
                foreach (string s in add)
                {
                    if (s.Length == 2)
                        address = address + s + " ";
                    else if (s.Length == 1)
                        address = address + s + "  ";
                    else
                        address += s;

                    address += ".";
                }
                neNetworkaddress.Text = address;
            }
            catch (Exception)
            {
                
                
            }

            // The same SocketAddress column feeds both address editors, and PortNumber below feeds
            // both the socket and the port editors; BindDataFromControls saves only from whichever
            // editor is visible.
            SetUpControls(neNetworkaddressZRemote, blClass, mainTable, "SocketAddress");
            SetUpControls(neSocketNumber, blClass, mainTable, "PortNumber");
            SetUpControls(nePort, blClass, mainTable, "PortNumber");

            SetUpControls(nePCSecurityCode1, blClass, mainTable, "PCSecurityCode_1");
            SetUpControls(nePCSecurityCode2, blClass, mainTable, "PCSecurityCode_2");
            SetUpControls(nePCSecurityCode3, blClass, mainTable, "PCSecurityCode_3");
             
            // Partitions are loaded for the device type set at the start of Page_Load and for the
            // current object id.
            LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);

            // Kept on the controller so that OnSave can pass the partitions checked at load time
            // to UpdatePartitionNoIds together with the ones checked at save time.
            _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;

            SetupEventDefinitionsGrid("napcopaneleventdefgrid1");
            SetupPanelUsersGrid("telratixPanelUsers");

        }
        // The FieldSecurity comes from view state, where SetSecurityKeys stores it in OnInit; when
        // it is absent, no field or sub-privilege security is applied.
        FieldSecurity fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
        if (fieldSecurity != null) {
            fieldSecurity.ApplySecurity();

            // extendend support for 'Partitiongroups' and 'Panel User'
            fieldSecurity.CheckedPartitionList = LoadedCheckedPartitionList;
            fieldSecurity.ApplySubPrivilegeLevelSecurity();

        }

        // Runs after the controls are bound, so a new panel always starts on connection index 2
        // with socket 8003, which are the same values cboConnectionType_OnValueChanged sets for
        // that index.
        if (AddingNew) {
            cboConnectionType.SelectedItemIndex = 2;
            neSocketNumber.Value = 8003;
        }
        // The panel type can be chosen only while adding; changing it builds a new device in
        // cboPanelType_SelectionChanged.
        cboPanelType.Enabled = AddingNew;
        // Visibility is decided after the connection type selection is final, and the privilege
        // pass runs last so it acts on the visibility just chosen.
        ShowHideControlsByConnectionType();
        ApplyControlsPrivAfter();
    }
    /// <summary>
    /// Label, group and tab texts set here are kept across postbacks by view state because
    /// PreRender runs after view state tracking has begun; the plain string fields set in the same
    /// method are not kept.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e) {
        if (!Page.IsPostBack ) {
            SetLanguageResource();
        }

    }

    /// <summary>
    /// The controller must be in place before Page_Load, which reads it on every request, including
    /// the AJAX delete.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        SetUpData();

        // The security keys are built on every request: view state written before tracking
        // starts is not carried to the next request.
        SetSecurityKeys();
    }

    /// <summary>
    /// ScreenDeviceType is set first because SetDataBindings, called later in this method, loads
    /// partitions for it.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        ScreenDeviceType = (int)DeviceTypes.TelratixAlarmPanel;

        // Relies on the master page having a Label with id "pageName"; the title joins the panels,
        // insert and update texts, as in "<panels> <insert>/<update>".
        var page = Page.Master.FindControl("pageName") as Label;
        page.Text = Title = LanguageLoader.GetText("String_TELRATIX_Panels") + " " +
                            LanguageLoader.GetText("String_Insert") + "/" +
                            LanguageLoader.GetText("Mapping_Update");

        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/telratix_new.ico");

        // AJAX request that marks one panel user row deleted in the session data only; the
        // deletion reaches the database on the next successful save. Response.End stops the page
        // so nothing below runs.
        if (Request.QueryString["Type"] == "AjaxPanelUsersDelete")
        {
            if (Request.QueryString["caObjectID"] != null)
            {
                // Single quotes in the id are doubled so that the value cannot break the quoted
                // literal in the Select filter.
                DataRow[] dr = _controller.bc.WriteData.Data.Tables["telratixPanelUsers"].Select("caObjectId='" + Request.QueryString["caObjectID"].ToString().Replace("'", "''") + "'");
                if (dr != null && dr.Length > 0)
                    dr[0].Delete();
            }
            Response.End();
        }

        BadgeLength = ClientData.BadgeLen();

        if (!IsPostBack) {
            LoadWorkstationSystemSettings();
            //Redirect to search page if Telratix is not in use
            if (!ClientData.UseTelratix())
            {
                // The true argument ends the response, so nothing below runs when TELRATIX is not in
                // use.
                Response.Redirect("~/Access/Personnel/PersonnelSearch.aspx", true);
            }

            FieldSecurity fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;

            // An existing panel needs panelNo and panelType in the query string along with
            // caObjectID; either one being absent throws on ToString.
            if (this.Page.Request.QueryString["caObjectID"] != null)
            {
                CurrentObjectId = Controller.CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                _controller.PnlNo = Convert.ToInt32(Request.QueryString["panelNo"].ToString());
                int panelType = Convert.ToInt32(Request.QueryString["panelType"].ToString());
                Controller.PopulateValues(panelType);
                _controller.LoadObjectFromId(CurrentObjectId);
                if (fieldSecurity != null) fieldSecurity.AddingNew = false;
            }
            else
            {
                // New panels start with fixed values for the three controller settings before
                // CreateNewDevice, and the form is bound here directly.
                if (fieldSecurity != null) fieldSecurity.AddingNew = true; 
                //Set Default Values Here
                _controller.ZENMEZONo = 1;
                _controller.ComPort = 1;
                Controller.PanelType = 1;

                CurrentObjectId = Controller.CurrentObjectId = _controller.CreateNewDevice();
                SetDataBindings();

            }
        }

        // Prohibited and ReadOnly disable the toolbar buttons; AllowCreate disables them only when
        // an existing panel is being edited, so such users can save new panels only. Any other
        // level leaves the buttons enabled.
        switch (BasePage.GetSecurityLevel(SecreenName, CurrentObjectId.ToString(), ScreenDeviceType))
        {
            case SecurityLevel.Prohibited:
            case SecurityLevel.ReadOnly:
                ConfigurationEditorToolBar1.EnableDisableButton(false);
                break;

            case SecurityLevel.AllowCreate:
                if (!AddingNew)
                {
                    ConfigurationEditorToolBar1.EnableDisableButton(false);
                }
                break;
        }
    }

    /// <summary>
    /// Copies an edited grid row back into the session table. An empty badge leaves the row as it
    /// was. The three conversions run before any assignment, so a value that fails to convert
    /// leaves the row untouched and the exception is swallowed. For example BadgeStr "00123" stores
    /// Badge 123 while BadgeStr keeps "00123".
    /// </summary>
    protected void grdPanelUsers_RowUpdating(object sender, RowUpdatingEventArgs e)
    {
        try
        {
            if (string.IsNullOrEmpty(e.Values["BadgeStr"].ToString())) 
            {
                return;
            }


            DataTable dt = _controller.bc.WriteData.Data.Tables["telratixPanelUsers"];
            if (dt != null)
            {

                string caObjectId = e.Values["caObjectId"].ToString();
                DataRow[] drArr = dt.Select("caObjectId = '" + caObjectId + "' " );
                if (drArr != null && drArr.Length > 0)
                {
                    int facility = Convert.ToInt32(e.Values["Facility"]);
                    long badge = Convert.ToInt64(e.Values["BadgeStr"]);
                    int userNumber = Convert.ToInt32(e.Values["UserNumber"]);
                    drArr[0]["Facility"] = facility;
                    drArr[0]["Badge"] = badge;

                    drArr[0]["BadgeStr"] = e.Values["BadgeStr"];
                    drArr[0]["UserNumber"] = userNumber;
                }
            }

        }
        catch (Exception )
        {

        }
    }

    /// <summary>
    /// Sorting builds a DataView over the static event definitions table with the grid's sort
    /// expression; the table's own row order does not change.
    /// </summary>
    protected void grdEventDefinitions_ColumnSorted(object sender, SortingEventArgs e)
    {
        DataTable dt = _controller.bc.StaticData.Data.Tables["napcopaneleventdefgrid1"];
        if (dt != null)
        {
            DataView dv = new DataView(dt);
            dv.Sort = grdEventDefinitions.Behaviors.Sorting.Sort;
            grdEventDefinitions.ClearDataSource();
            grdEventDefinitions.DataSource = dv;
            grdEventDefinitions.DataBind();
        }
    }

    /// <summary>
    /// Same approach for panel users, over the editable WriteData table, so rows added or deleted
    /// in this session appear in the sorted view.
    /// </summary>
    protected void grdPanelUsers_ColumnSorted(object sender, SortingEventArgs e)
    {
        DataTable dt = _controller.bc.WriteData.Data.Tables["telratixPanelUsers"];
        if (dt != null)
        {
            DataView dv = new DataView(dt);
            dv.Sort = grdPanelUsers.Behaviors.Sorting.Sort;
            grdPanelUsers.ClearDataSource();
            grdPanelUsers.DataSource = dv;
            grdPanelUsers.DataBind();
        }
    }

    /// <summary>
    /// Index 0 shows only the port editor and hides the net link group; index 2 shows the free-text
    /// address editor; index 1 shows the mask editor. Indexes 1 and 2 also show the socket number
    /// and pick the note text. With no selection, or any other index, visibility is left as it was.
    /// </summary>
    private void ShowHideControlsByConnectionType() {
        string address = neNetworkaddress.Text;
        if (cboConnectionType.SelectedItem != null && cboConnectionType.SelectedItemIndex == 0) //Direct connect
        {
            grpNetLinkInformation.Visible = false;

            lblPort.Visible = nePort.Visible = true;
            lblNetworkAddress.Visible = neNetworkaddress.Visible = neNetworkaddressZRemote.Visible =
                lblSocketNumber.Visible = neSocketNumber.Visible = false;
        } else if (cboConnectionType.SelectedItem != null && cboConnectionType.SelectedItemIndex == 2) //Remotelink V1
          {
              grpNetLinkInformation.Visible = true;

              lblPort.Visible = nePort.Visible = false;
              neNetworkaddress.Visible = false;
              lblNetworkAddress.Visible = neNetworkaddressZRemote.Visible = neSocketNumber.Visible =
              lblSocketNumber.Visible =  true;
              lblInformation.Text = LanguageLoader.GetText("String_ZRemoteNote");

          } else if (cboConnectionType.SelectedItem != null && cboConnectionType.SelectedItemIndex == 1) //NetLink V2
          {
              grpNetLinkInformation.Visible = true;

              lblPort.Visible = nePort.Visible = false;
              neNetworkaddressZRemote.Visible = false;
              lblNetworkAddress.Visible = neNetworkaddress.Visible = lblSocketNumber.Visible = neSocketNumber.Visible = true;

            lblInformation.Text = LanguageLoader.GetText("String_NetLinkNote");

          }
    }

    /// <summary>
    /// Registers the net link group under the container key "gbNetLinkInfo" for ApplyControlsPriv
    /// on this screen.
    /// </summary>
    private void ApplyControlsPrivAfter()
    {
        var DisableControlsContainers = new Dictionary<string, List<WebControl>>()
        {
            {"gbNetLinkInfo", new List<WebControl>() {grpNetLinkInformation}},
        };
        ApplyControlsPriv(DisableControlsContainers, SecreenName);
    }

    /// <summary>
    /// Visibility is set first, then default ports are applied: index 0 sets both socket and port
    /// to 1, index 2 sets socket 8003 and index 1 sets socket 10081. The three PC security codes
    /// are reset to 0 only for new panels, so an existing panel keeps its stored codes.
    /// </summary>
    protected void cboConnectionType_OnValueChanged(object sender, DropDownValueChangedEventArgs e)
    {
        ShowHideControlsByConnectionType();
        string address = neNetworkaddress.Text;
        if (cboConnectionType.SelectedItem != null && cboConnectionType.SelectedItemIndex == 0) //Direct connect
        {
            neSocketNumber.Value = nePort.Value = 1;   
        } else if (cboConnectionType.SelectedItem != null && cboConnectionType.SelectedItemIndex == 2) //Remotelink V1
          {
            neSocketNumber.Value = 8003;
            if (AddingNew)
            {
                nePCSecurityCode1.Value = nePCSecurityCode2.Value = nePCSecurityCode3.Value = 0;
            }
          } else if (cboConnectionType.SelectedItem != null && cboConnectionType.SelectedItemIndex == 1) //NetLink V2
          {
              neSocketNumber.Value = 10081;
            if (AddingNew)
            {
                nePCSecurityCode1.Value = nePCSecurityCode2.Value = nePCSecurityCode3.Value = 0;
            }
          }
    }

    /// <summary>
    /// Validation runs in order and shows the first failure only: at least one partition must be
    /// checked; for index 1 a non-empty address must match the dotted pattern once the mask padding
    /// spaces are removed, while an empty address passes; for index 2 the address is required and
    /// must match one of the MAC forms (colon, dash or plain hex pairs) or the dotted pattern. Only
    /// when every check passes are the form values bound and saved.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        if (_controller == null)
            return;

        if (cboPartitionGroup.SelectedItems.Count == 0)
        {
            ShowMessage(LanguageLoader.GetText("OperatorView_AtLeastOnePartition"));
        }
        else if (cboConnectionType.SelectedItem != null && cboConnectionType.SelectedItemIndex == 1 && !string.IsNullOrEmpty(neNetworkaddress.Text.Trim()) && !Regex.IsMatch(neNetworkaddress.Text.Replace(" ", string.Empty), "^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\\.){3}([0-9]|[1-9][0-9]|1[0-9\u200C\u200B]{2}|2[0-4][0-9]|25[0-5])$"))
        {
            ShowMessage(LanguageLoader.GetText("String_NetworkAddressValidation"), WebAsyncRefreshPanel1);
        }
        else if (cboConnectionType.SelectedItem != null && cboConnectionType.SelectedItemIndex == 2 &&
                 (string.IsNullOrEmpty(neNetworkaddressZRemote.Text.Trim()) ||
                  !Regex.IsMatch(neNetworkaddressZRemote.Text, "^(?:(?:[0-9a-fA-F]{2}:){5}[0-9a-fA-F]{2}|(?:[0-9a-fA-F]{2}-){5}[0-9a-fA-F]{2}|(?:[0-9a-fA-F]{2}){5}[0-9a-fA-F]{2})$") &&
                  !Regex.IsMatch(neNetworkaddressZRemote.Text, "^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\\.){3}([0-9]|[1-9][0-9]|1[0-9\u200C\u200B]{2}|2[0-4][0-9]|25[0-5])$")))
        {
            ShowMessage(LanguageLoader.GetText("String_MACAddressValidation") + " / " + LanguageLoader.GetText("String_NetworkAddressValidation"));
        }
        else
        {
            BusinessLayerDataClass writeData = _controller.bc.WriteData;
            string errorMessage = null;
            try
            {
                // Exceptions from binding, including those rethrown by SaveEventDef and
                // SaveTelratixPanelUsers, are shown as messages and stop the save.
                BindDataFromControls(writeData);
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
                return;
            }
            if (_controller.SaveChanges(writeData, ref errorMessage))
            {

                // After a successful save, the device status is updated and the server is notified
                // for this panel number before partitions are written.
                ClientData.UpdateTelratixDeviceStatus((int)DeviceTypes.TelratixAlarmPanel, _controller.PnlNo, 0, 0);
                NotifyTelratixServer(_controller.PnlNo, false);
                List<Guid> checkedPartitionNoIds = GetCheckedPartitionIDs(cboPartitionGroup);

                // A new panel is added to the checked partitions, and PostInsert then adds its
                // areas, zones and relays; an existing panel has its partitions updated against
                // those checked at load time.
                if (AddingNew) { //newly created                               
                    string msg = BaseController.AddToPartition(Controller.CurrentObjectId,
                                                               checkedPartitionNoIds);
                    if (!string.IsNullOrEmpty(msg))
                        this.ShowMessage(msg);

                    PostInsert();
                }
                else
                {
                    BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, checkedPartitionNoIds,
                                                        Controller.LoadedCheckedPartitionIds);
                }

                // The session controller is removed before redirecting, so the next visit creates
                // a fresh one. The false argument lets the current response finish instead of
                // ending it.
                clearSessions();
                Session["IU"] = true;
                Response.Redirect("TELRATIXPanelsBrowser.aspx", false);
            }
            else
            {
                ShowMessage(errorMessage);
            }
        }
    }

    /// <summary>
    /// Dropping the session controller and reloading the same URL discards every unsaved change: an
    /// existing panel is loaded again from its id, and a URL without caObjectID creates a new
    /// device.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {        
        clearSessions();
        Response.Redirect(Page.Request.Url.ToString());
    }

    /// <summary>
    /// All columns are hidden first, so only the five named columns show, in the order and with the
    /// widths set by initializeEventDefinitionsGrid.
    /// </summary>
    protected void grdEventDefinitions_OnInitializeRow(object sender , RowEventArgs e)
    {
        HideAllColumns(e.Row);
        initializeEventDefinitionsGrid(e.Row, "StatusCode", "GenerateEvent", "Event_Priority", "ResponseRequired", "LanguEventMessage");
    }

    /// <summary>
    /// Ticks the GenerateEvent checkbox in every grid row on screen only; the data tables change
    /// when SaveEventDef reads the checkboxes during save.
    /// </summary>
    protected void lnkApplyToAll_OnClick(object sender, EventArgs e)
    {
        foreach (GridRecord dataRow in grdEventDefinitions.Rows)
        {
            var chkControl = ((ControlDataItem)dataRow.Items[1]).FindControl("chkGenerateEvent") as CheckBox;
            if(chkControl != null)
            {
                if(chkControl.Checked == false)
                    chkControl.Checked = true;
            }
        }

    }

    /// <summary>
    /// Copies GenerateEvent, Event_Priority and ResponseRequired from the controller's default set
    /// into the static grid table and rebinds. Rows with no matching status code keep their current
    /// values, and nothing is written to WriteData until save.
    /// </summary>
    protected void lnkRestoreDefault_OnClick(object sender, EventArgs e)
    {
        if (_controller == null)
            return;

        DataSet dataSet = _controller.TelratixPanelEventDef();
        if (MiscUtils.GotData(dataSet))
        {
            DefaultEventDef(_controller.bc.StaticData.Data.Tables["napcopaneleventdefgrid1"],dataSet.Tables[0]);
        }

        grdEventDefinitions.ClearDataSource();
        SetupEventDefinitionsGrid("napcopaneleventdefgrid1");

    }

    /// <summary>
    /// Hides all columns and then shows only facility, badge and user number.
    /// </summary>
    protected void grdPanelUsers_OnInitializeRow(object sender, RowEventArgs e)
    {
        HideAllColumns(e.Row);
        initializePanelUsersGrid(e.Row, "Facility", "BadgeStr", "UserNumber");
    }

    /// <summary>
    /// Adds a blank user row to the session table. The limit counts current rows, excluding deleted
    /// ones, plus the new one: with MaxUserNo 30 and 30 current rows the count is 31 and the row is
    /// refused.
    /// </summary>
    protected void lnkAddUser_OnClick(object sender, EventArgs e)
    {
        if (_controller.bc == null)
            return;

        var dt = _controller.bc.WriteData.Data.Tables["telratixPanelUsers"];
        if (dt != null)
        {
            int numberOfRows = dt.Select(null, null, DataViewRowState.CurrentRows).Length + 1;
            if (numberOfRows > _controller.MaxUserNo)
            {
                ShowMessage(LanguageLoader.GetText("String_MaxUserExceeds"));
                return;
            }
            
            // SaveTelratixPanelUsers removes this column, so it is added back before the new row
            // assigns it.
            if (!dt.Columns.Contains("BadgeStr"))
            {
                dt.Columns.Add("BadgeStr", typeof(string));
            }
            
            DataRow dr = dt.NewRow();
            dr["AlarmPanelId"] = _controller.PnlNo;
            dr["caobjectid"] = Guid.NewGuid();
            dr["LastUpdated"] = DateTime.UtcNow;
            dr["LinkToBadge"] = true;
            dr["UserConfigured"] = true;
            // A badge of 0 marks the row as not yet filled in; SaveTelratixPanelUsers deletes
            // every row whose Badge is still 0 at save time.
            dr["Badge"] = 0;
            dr["Facility"] = 0;
            dr["UserNumber"] = 0;
            dr["BadgeStr"] = "0";

            dt.Rows.Add(dr);
            SetupPanelUsersGrid("telratixPanelUsers");
        }
    }

    protected void lnkDeleteUser_OnClick(object sender, EventArgs e)
    {
    }


    /// <summary>
    /// Builds a new device for the chosen type, which replaces the panel's data, clears both grids
    /// and rebinds everything. The flag set afterwards keeps later SetDataBindings calls from
    /// reloading the controls.
    /// </summary>
    protected void cboPanelType_SelectionChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        if (Controller != null && cboPanelType.SelectedItem != null)
        {
            Controller.PanelType = Convert.ToInt32(cboPanelType.SelectedValue);
            CurrentObjectId = Controller.CurrentObjectId = _controller.CreateNewDevice();
            grdEventDefinitions.ClearDataSource();
            grdPanelUsers.ClearDataSource();

            SetDataBindings();
            this.ViewState["FIRE_PANEL_TYPE_SELECTION_CHANGED"] = true;
        }
    }
    #region Private Methods
    /// <summary>
    /// For each default row, updates the first row of the target table with the same status code;
    /// default rows with no match are skipped.
    /// </summary>
    private void DefaultEventDef(DataTable pDt, DataTable pGridDt)
    {
        foreach (DataRow dr in pGridDt.Rows)
        {
            string status = MiscUtils.CheckNull("statuscode", dr);
            DataRow[] drArr = pDt.Select("statuscode = '" + status + "'");
            if (drArr.Length > 0)
            {
                drArr[0]["GenerateEvent"] = MiscUtils.CheckBooleanNull("GenerateEvent", dr);
                drArr[0]["Event_Priority"] = MiscUtils.CheckIntNull("Event_Priority", dr);
                drArr[0]["ResponseRequired"] = MiscUtils.CheckBooleanNull("ResponseRequired", dr);
            }
        }
    }

    /// <summary>
    /// Adds every object in the named WriteData table to the checked partitions. Only the message
    /// from the last row is returned, and an empty table returns an empty string.
    /// </summary>
    private string AddPartitionData(string pTableName)
    {
        List<Guid> checkedPartitionNoIds = GetCheckedPartitionIDs(cboPartitionGroup);
        string msg = string.Empty;
        foreach (DataRow dr in _controller.bc.WriteData.Data.Tables[pTableName].Rows)
        {
            Guid caObjectId = new Guid(dr["caObjectId"].ToString());
            msg = BaseController.AddToPartition(caObjectId, checkedPartitionNoIds);
        }

        return msg;
    }

    /// <summary>
    /// Areas, zones and relays are handled in that order, and the chain stops at the first
    /// non-empty message, which is then shown.
    /// </summary>
    private void PostInsert()
    {
        string msg = string.Empty;
        msg = AddPartitionData("TelratixPanelAreas");

        if (string.IsNullOrEmpty(msg))
        {
            msg = AddPartitionData("TelratixPanelZones");
        }

        if (string.IsNullOrEmpty(msg))
        {
            msg = AddPartitionData("TelratixPanelRelays");
        }

        if (!string.IsNullOrEmpty(msg))
        {
            ShowMessage(msg);
        }
    }

    /// <summary>
    /// Sends coded message 30001 with the text "1|1|&lt;panel number&gt;", or "1|0|&lt;panel
    /// number&gt;" when isDelete is true; the subscriber is active only for the duration of the
    /// send.
    /// </summary>
    private void NotifyTelratixServer(int PanelNo, bool isDelete)
    {
        SubscriberObject objSubscriberObject = new SubscriberObject("BelmeTro_Panel");
        objSubscriberObject.Active = true;
        caCodedMessageData objcaCodedMessageData = new caCodedMessageData();
        objcaCodedMessageData.CodedMessageId = 30001;
        objcaCodedMessageData.CodedMessageStr = "1" + "|" + (isDelete == true ? "0" : "1") + "|" +
                                          PanelNo.ToString();
        
        objSubscriberObject.SendToServer(1234, "", objcaCodedMessageData);
        objSubscriberObject.Active = false;
    }

    /// <summary>
    /// Does nothing when the static data set has no table by that name.
    /// </summary>
    private void SetupEventDefinitionsGrid(string tableName)
    {
        if (_controller.bc.StaticData.Data.Tables[tableName] != null)
        {
            SetGridDataSource(tableName);
            grdEventDefinitions.DataBind();
        }
    }

    /// <summary>
    /// Binds the users grid and then sets editor limits: badge length from the client setting,
    /// facility 0 to 10 in at most 2 characters, and user number 0 to MaxUserNo in at most 4
    /// characters.
    /// </summary>
    private void SetupPanelUsersGrid(string tableName)
    {
        if (_controller.bc.WriteData.Data.Tables[tableName] != null)
        {
            SetPanelUsersGridDataSource(tableName);
            grdPanelUsers.DataBind();

            TextEditorProvider badgeStr = grdPanelUsers.EditorProviders["neBadgeStr"] as TextEditorProvider;
            if (badgeStr != null)
            {
                badgeStr.EditorControl.MaxLength = ClientData.BadgeLen();
            }

            NumericEditorProvider numericEditorProvider = grdPanelUsers.EditorProviders["neFacility"] as NumericEditorProvider;
            if (numericEditorProvider != null)
            {
                numericEditorProvider.EditorControl.MaxLength = 2;
                numericEditorProvider.EditorControl.MinValue = 0;
                numericEditorProvider.EditorControl.MaxValue = 10;
            }

            numericEditorProvider = grdPanelUsers.EditorProviders["neUserNumber"] as NumericEditorProvider;
            if (numericEditorProvider != null)
            {
                numericEditorProvider.EditorControl.MaxLength = 4;
                numericEditorProvider.EditorControl.MinValue = 0;
                numericEditorProvider.EditorControl.MaxValue = _controller.MaxUserNo;
            }
        }
    }

    /// <summary>
    /// The grid binds to the session WriteData directly, so edits written to its tables show up at
    /// the next bind.
    /// </summary>
    private void SetPanelUsersGridDataSource(string tableName)
    {
        // Rows are keyed by caObjectId, which SaveTelratixPanelUsers and the AJAX delete use to find
        // the matching DataRow.
        grdPanelUsers.DataSource = _controller.bc.WriteData.Data;
        grdPanelUsers.DataMember = tableName;
        grdPanelUsers.DataKeyFields = "caObjectId";
    }

    /// <summary>
    /// Translates the event message column on every bind, then binds the grid keyed by StatusCode,
    /// the key SaveEventDef uses to match rows.
    /// </summary>
    private void SetGridDataSource(string tableName)
    {
        LanguageLoader.TranslateTable(_controller.bc.StaticData.Data.Tables[tableName], "", "LanguEventMessage");
        grdEventDefinitions.DataSource = _controller.bc.StaticData.Data;
        grdEventDefinitions.DataMember = tableName;
        grdEventDefinitions.DataKeyFields = "StatusCode";
    }

    /// <summary>
    /// Only the three named columns are made visible, each with a fixed width, localized header and
    /// display position 0 to 2.
    /// </summary>
    private void initializePanelUsersGrid(GridRecord gr, string column0, string column1, string column2)
    {
        GridRecordItem ch = gr.Items.FindItemByKey(column0);
        if (ch != null)
        {
            ch.Column.Hidden = false;
            ch.Column.Header.Text = LanguageLoader.GetText("String_Facility");
            ch.Column.Width = Unit.Pixel(90);
            ch.Column.VisibleIndex = 0;
        }

        ch = gr.Items.FindItemByKey(column1);
        if (ch != null)
        {
            ch.Column.Hidden = false;
            ch.Column.Header.Text = LanguageLoader.GetText("String_Badge");
            ch.Column.Width = Unit.Pixel(130);
            ch.Column.VisibleIndex = 1;
        }

        ch = gr.Items.FindItemByKey(column2);
        if (ch != null)
        {
            ch.Column.Hidden = false;
            ch.Column.Header.Text = LanguageLoader.GetText("String_UserNumber");
            ch.Column.Width = Unit.Pixel(90);
            ch.Column.VisibleIndex = 2;
        }
    }

    /// <summary>
    /// Shows the five named columns at display positions 0 to 4 with localized headers and fixed
    /// widths.
    /// </summary>
    private void initializeEventDefinitionsGrid(GridRecord gr, string column0, string column1, string column2, string column3, string column4)
    {
        GridRecordItem ch = gr.Items.FindItemByKey(column0);
        if (ch != null)
        {
            ch.Column.Hidden = false;
            ch.Column.Header.Text = LanguageLoader.GetText("String_StatusCode");
            ch.Column.Width = Unit.Pixel(90);
            ch.Column.VisibleIndex = 0;
        }

        ch = gr.Items.FindItemByKey(column1);
        if (ch != null)
        {
            ch.Column.Hidden = false;
            ch.Column.Header.Text = LanguageLoader.GetText("String_GenerateEvent");
            ch.Column.Width = Unit.Pixel(90);
            ch.Column.VisibleIndex = 1;
        }

        ch = gr.Items.FindItemByKey(column2);
        if (ch != null)
        {
            ch.Column.Hidden = false;
            ch.Column.Header.Text = LanguageLoader.GetText("String_Event_Priority");
            ch.Column.Width = Unit.Pixel(90);
            ch.Column.VisibleIndex = 2;
        }

        ch = gr.Items.FindItemByKey(column3);
        if (ch != null)
        {
            ch.Column.Hidden = false;
            ch.Column.Header.Text = LanguageLoader.GetText("String_ResponseRequired");
            ch.Column.Width = Unit.Pixel(120);
            ch.Column.VisibleIndex = 3;
        }

        ch = gr.Items.FindItemByKey(column4);
        if (ch != null)
        {
            ch.Column.Hidden = false;
            ch.Column.Header.Text = LanguageLoader.GetText("String_EventMessage");
            ch.Column.Width = Unit.Pixel(200);
            ch.Column.VisibleIndex = 4;
        }
    }

    /// <summary>
    /// Writes the form into the first row of the main table. Address and port come only from
    /// visible editors, so the connection type selects the source: index 0 saves PortNumber from
    /// the port editor and leaves SocketAddress as loaded. Empty PC security codes are stored as 0.
    /// Event definitions and then panel users are copied last.
    /// </summary>
    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
        string mainTable = writeData.MainTable;

        writeData.Data.Tables[mainTable].Rows[0]["PanelName"] = txtDeviceName.Text;

        if (cboPanelType.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["PanelType"] = cboPanelType.SelectedValue;
        }

        writeData.Data.Tables[mainTable].Rows[0]["Enabled"] = chkEnabled.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["MasterProgramCode"] = txtSecurityCode.Value;

        if (cboWorkstation.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["workstationID"] = cboWorkstation.SelectedValue;
        }

        if (cboConnectionType.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["ConnectionType"] = cboConnectionType.SelectedValue;
        }


        if (neNetworkaddress.Visible)
        {
            writeData.Data.Tables[mainTable].Rows[0]["SocketAddress"] = neNetworkaddress.Text.Replace(" ",string.Empty);
        }
        if (neNetworkaddressZRemote.Visible)
        {
            writeData.Data.Tables[mainTable].Rows[0]["SocketAddress"] = neNetworkaddressZRemote.Text;
        }

        if (neSocketNumber.Visible)
        {
            writeData.Data.Tables[mainTable].Rows[0]["PortNumber"] = neSocketNumber.Value;
        }
        if (nePort.Visible)
        {
            writeData.Data.Tables[mainTable].Rows[0]["PortNumber"] = nePort.Value;
        }


        writeData.Data.Tables[mainTable].Rows[0]["PCSecurityCode_1"] = nePCSecurityCode1.Value == null ? 0 : nePCSecurityCode1.Value;
        writeData.Data.Tables[mainTable].Rows[0]["PCSecurityCode_2"] = nePCSecurityCode2.Value == null ? 0 : nePCSecurityCode2.Value;
        writeData.Data.Tables[mainTable].Rows[0]["PCSecurityCode_3"] = nePCSecurityCode3.Value == null ? 0 : nePCSecurityCode3.Value;
        SaveEventDef(writeData.Data.Tables["telratixPanelEventDef"], _controller.bc.StaticData.Data.Tables["napcopaneleventdefgrid1"]);
        SaveTelratixPanelUsers();
    }


    /// <summary>
    /// Reads grid cells by position: 0 facility, 1 badge, 2 user number and 3 caObjectId. Facility
    /// and user number stored as DBNull become 0. It then deletes rows whose badge is still 0 and
    /// drops the BadgeStr helper column before the data is saved. Exceptions are rethrown and shown
    /// by OnSave.
    /// </summary>
    private void SaveTelratixPanelUsers()
    {
        try
        {
            DataRow[] drArr = null;
            DataTable dt = _controller.bc.WriteData.Data.Tables["telratixPanelUsers"];
            foreach (GridRecord dataRow in grdPanelUsers.Rows)
            {
                long badgeStr = Convert.ToInt64(((ControlDataItem)dataRow.Items[1]).Value);
                string caObjectID = Convert.ToString(((ControlDataItem)dataRow.Items[3]).Value);
                drArr = dt.Select("caObjectId = '" + caObjectID + "'");

                if (drArr.Length > 0)
                {
                    drArr[0]["Facility"] = Convert.ToInt32(((ControlDataItem)dataRow.Items[0]).Value == DBNull.Value ? 0 : ((ControlDataItem)dataRow.Items[0]).Value);
                    drArr[0]["Badge"] = badgeStr;
                    drArr[0]["UserNumber"] = Convert.ToInt32(((ControlDataItem)dataRow.Items[2]).Value == DBNull.Value ? 0 : ((ControlDataItem)dataRow.Items[2]).Value);

                }
            }

            // delete the record which has no badge number
            drArr = dt.Select("Badge = 0");
            if (drArr != null && drArr.Length > 0)
            {
                foreach (DataRow dr in drArr)
                {
                    dr.Delete();
                }

            }

            //Clean the temperory column
            if (dt.Columns.Contains("BadgeStr"))
            {
                dt.Columns.Remove("BadgeStr");
            }

        }
        catch (Exception )
        {
            throw;
            
        }
    } 

    /// <summary>
    /// Works in two passes. First the grid's checkboxes and priority cells are copied into the
    /// static grid table, matched by StatusCode. Then that table is copied into the WriteData event
    /// definition table, where the priority column is named EventPriority instead of
    /// Event_Priority. Rows with no match in either pass stay as they were.
    /// </summary>
    private void SaveEventDef(DataTable pDt, DataTable pGridDt)
    {
        try
        {
            foreach (GridRecord dataRow in grdEventDefinitions.Rows)
            {
                string status = ((ControlDataItem) dataRow.Items[0]).Value.ToString();
                DataRow[] drArr = pGridDt.Select("StatusCode = '" + status + "'");

                if (drArr.Length > 0)
                {
                    bool genEvent = false;
                    var chkControl = ((ControlDataItem)dataRow.Items[1]).FindControl("chkGenerateEvent") as CheckBox;
                    if (chkControl != null)
                    {
                        genEvent = chkControl.Checked;
                    }


                    bool responseRequired = false;
                    var chkResControl = ((ControlDataItem)dataRow.Items[3]).FindControl("chkResponseRequired") as CheckBox;
                    if (chkResControl != null)
                    {
                        responseRequired = chkResControl.Checked;
                    }
                    
                    drArr[0]["GenerateEvent"] = genEvent;
                    drArr[0]["Event_Priority"] = Convert.ToInt32((((ControlDataItem)(dataRow.Items[2])).Value));
                    drArr[0]["ResponseRequired"] = responseRequired;
                }
            }

            foreach (DataRow dr in pGridDt.Rows)
            {
                string status = MiscUtils.CheckNull("statuscode", dr);
                DataRow[] drArr = pDt.Select("statuscode = '" + status + "'");
                if (drArr.Length > 0)
                {
                    drArr[0]["GenerateEvent"] = MiscUtils.CheckBooleanNull("GenerateEvent", dr);
                    drArr[0]["EventPriority"] = MiscUtils.CheckIntNull("Event_Priority", dr);
                    drArr[0]["ResponseRequired"] = MiscUtils.CheckBooleanNull("ResponseRequired", dr);
                }
            }
        }
        catch (Exception)
        {
            throw;
            
        }
    }
    #endregion


    #region Data Methods
    /// <summary>
    /// Only the controller entry is removed; the "IU" flag that OnSave sets afterwards is left in
    /// session.
    /// </summary>
    private void clearSessions()
    {
        Session.Remove("Controller");
    }
    #endregion

    /// <summary>
    /// Labels are paired with their editors under the same key, both address editors share "Network
    /// Address", and the information label shares "Net Link Information" with its group, so each
    /// pair takes one privilege setting.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity { ScreenKey = SecreenName };
        fieldSecurity.SetSecurityKey(lblDeviceName, "Device Name");
        fieldSecurity.SetSecurityKey(txtDeviceName, "Device Name");
        fieldSecurity.SetSecurityKey(grdEventDefinitions, "Event Definitions");
        fieldSecurity.SetSecurityKey(lnkApplyToAll, "Apply to All");
        fieldSecurity.SetSecurityKey(lnkRestoreDefault, "Restore Default");
        fieldSecurity.SetSecurityKey(grdPanelUsers, "Panel Users");
        fieldSecurity.SetSecurityKey(lnkAddUser, "Add User");
        fieldSecurity.SetSecurityKey(lnkDeleteUser, "Delete User");

        fieldSecurity.SetSecurityKey(grpGeneralInformation, "General Information");
        fieldSecurity.SetSecurityKey(lblSecurityCode, "Panel Security Code");
        fieldSecurity.SetSecurityKey(txtSecurityCode, "Panel Security Code");
        fieldSecurity.SetSecurityKey(chkEnabled, "Enabled");
        fieldSecurity.SetSecurityKey(lblPanelType, "Panel Type");
        fieldSecurity.SetSecurityKey(cboPanelType, "Panel Type");

        fieldSecurity.SetSecurityKey(grpConnectionInformation, "Connection Information");
        fieldSecurity.SetSecurityKey(lblPort, "Port Number");
        fieldSecurity.SetSecurityKey(nePort , "Port Number");
        fieldSecurity.SetSecurityKey(lblNetworkAddress, "Network Address");
        fieldSecurity.SetSecurityKey(neNetworkaddress, "Network Address");
        fieldSecurity.SetSecurityKey(neNetworkaddressZRemote, "Network Address");
        fieldSecurity.SetSecurityKey(lblConnectionType, "Connection Type");
        fieldSecurity.SetSecurityKey(cboConnectionType, "Connection Type");

        fieldSecurity.SetSecurityKey(lblWorkstation, "Workstation");
        fieldSecurity.SetSecurityKey(cboWorkstation, "Workstation");

        fieldSecurity.SetSecurityKey(lblInformation, "Net Link Information");

        fieldSecurity.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        fieldSecurity.SetSecurityKey(cboPartitionGroup, "Partition Groups");
        fieldSecurity.SetSecurityKey(grpNetLinkInformation, "Net Link Information");

        ViewState["fieldSecurity"] = fieldSecurity;
    }
}
