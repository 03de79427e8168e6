/*
 * Edits a single permission, either a new one or one given by caObjectID and PermissionId, and
 * keeps its controller in Session["Controller"] across postbacks. OnInit creates or restores the
 * controller and subscribes SetDataBindings. SetDataBindings fills the name, number and partitions
 * and builds a panel-to-area permission tree with arm and disarm checkboxes. On Save,
 * BindDataFromControls copies the controls back into the controller's write data; after a
 * successful save the page updates partition membership, clears the session controller and
 * redirects to the browser. OnUnload removes the event subscription, because the controller
 * outlives each page instance.
 */
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.NavigationControls;
using Telratix.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;

public class Configuration_TELRATIX_TELRATIXPermissionsInsertUpdate : BasePage
{
    
    #region Properties
    /// <summary>
    /// The prompt and label properties are filled by SetLanguageResource only on the first,
    /// non-postback request.
    /// </summary>
    public string DeviceNameRequired
    {
        get { return _deviceNameRequired; }
    }

    public string Save
    {
        get { return _save; }
    }

    public string Cancel
    {
        get { return _cancel; }
    }

    public string DeleteDetailPrompt
    {
        get { return deleteDetailPrompt; }
        set { deleteDetailPrompt = value; }
    }

    public string NullValueCheck { get; set; }

    public string EmptyRowTemplateMsg
    {
        get
        {
            return LanguageLoader.GetText("Mapping_SearchResult");
        }
    }

    /// <summary>
    /// Returns the same instance as _controller, which SetUpData sets from the session or creates.
    /// </summary>
    public TELRATIXPermissionsController Controller
    {
        get { return _controller; }
    }

    #endregion
    #region Fields

    protected System.Web.UI.UpdatePanel upEditorToolbar;
    protected Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;
    protected System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;
    protected Infragistics.Web.UI.LayoutControls.WebTab tbPanel;
    protected Label lblDeviceName;
    protected WebTextEditor txtDeviceName;
    protected Label lblPartitionGroup;
    protected WebDropDown cboPartitionGroup;
    protected Label lblPermissionNo;
    protected WebNumericEditor nePermissionNo;
    protected WebHierarchicalDataGrid telratixPermissionsTree;

    private TELRATIXPermissionsController _controller;
    private string _deviceNameRequired = string.Empty;
    private string _save = string.Empty;
    private string _cancel = string.Empty;
    private string deleteDetailPrompt = string.Empty;

    #endregion

    #region Private Methods

    /// <summary>
    /// On a postback, or on an AjaxPanelUsersDelete request, the controller is restored from
    /// session. Otherwise a new controller is created and stored there for the postbacks that
    /// follow.
    /// </summary>
    private void SetUpData()
    {
        if (Page.IsPostBack)
        {
            FillControllerFromSession();
            return;
        }

        if (Request.QueryString["Type"] == "AjaxPanelUsersDelete")
        {
            FillControllerFromSession();

            return;
        }
        _controller = new TELRATIXPermissionsController();
        Session["Controller"] = _controller;

        if (_controller != null)
            _controller.setDataBindings += new TELRATIXPermissionsController.SetDataBindingsType(SetDataBindings);
    }


    /// <summary>
    /// A missing controller, or a session value of the wrong type, sends the user to the login page
    /// through the master page. Each restore adds a fresh subscription, which OnUnload removes
    /// again.
    /// </summary>
    private void FillControllerFromSession()
    {
        if (Session["Controller"] != null &&
            Session["Controller"] is TELRATIXPermissionsController)
        {
            _controller = (TELRATIXPermissionsController)Session["Controller"];
            _controller.setDataBindings += new TELRATIXPermissionsController.SetDataBindingsType(SetDataBindings);
        }
        else
        {
            ((MasterPage)Master).redirectToLogin();
        }
    }

    private void SetLanguageResource()
    {
        deleteDetailPrompt = LanguageLoader.GetText("String_DeleteDetailPrompt");
        NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        _deviceNameRequired = string.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"), LanguageLoader.GetText("TelratixPermissionView_Permission_Name") + " " + LanguageLoader.GetText("String_IsRequired"));
        _save = LanguageLoader.GetText("String_Toolbar_Save");
        _cancel = LanguageLoader.GetText("String_Toolbar_Cancel");
        lblDeviceName.Text = LanguageLoader.GetText("TelratixPermissionView_Permission_Name");
        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
        lblPermissionNo.Text = LanguageLoader.GetText("TelratixPermissionView_PermissionNumber");
        tbPanel.Tabs[0].Text = LanguageLoader.GetText("String_General");
    }

    /// <summary>
    /// Does nothing until the controller has write data. It binds the name and number, loads the
    /// partitions and records their checked IDs in the controller, which Save later compares
    /// against. It then builds the tree and applies field security. The permission number is always
    /// read-only.
    /// </summary>
    private void SetDataBindings()
    {
        if (_controller.bc == null || _controller.bc.WriteData == null) return;
        BusinessLayerClass bc = _controller.bc;
        DataSet dataSet = _controller.bc.WriteData.Data;
        string tableName = _controller.bc.WriteData.MainTable;
        SetUpControls(txtDeviceName, bc, tableName, "PermissionName");
        SetUpControls(nePermissionNo, bc, tableName, "PermissionID");
        LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
        _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;
        SetupPermissionsGrid();
        
        // FieldSecurity is put in ViewState by SetSecurityKeys on the first request, so it is null
        // if that step did not run.
        FieldSecurity fs = this.ViewState["fieldSecurity"] as FieldSecurity;
        if (fs != null)
        {
            fs.ApplySecurity();
            fs.CheckedPartitionList = LoadedCheckedPartitionList;
            fs.ApplySubPrivilegeLevelSecurity();
        }
        nePermissionNo.Enabled = false;
    }

    /// <summary>
    /// Renames only the headers of the top-level panel rows; child area rows are left alone.
    /// </summary>
    protected void telratixPermissionsTree_InitializeRow(object sender, RowEventArgs e)
    {
        if (e.Row is ContainerGridRecord && ((ContainerGridRecord)e.Row).Level == 0)
        {
            var recItem = ((ContainerGridRecord)e.Row).Items.FindItemByKey("PanelName");

            if (recItem != null)
            {
                recItem.Column.Header.Text = LanguageLoader.GetText("String_Device");
            }

            recItem = ((ContainerGridRecord)e.Row).Items.FindItemByKey("pnlCanArm");

            if (recItem != null)
            {
                recItem.Column.Header.Text = LanguageLoader.GetText("TelratixPermissionView_AllowArm");
            }

            recItem = ((ContainerGridRecord)e.Row).Items.FindItemByKey("pnlCanDiarm");

            if (recItem != null)
            {
                recItem.Column.Header.Text = LanguageLoader.GetText("TelratixPermissionView_AllowDisarm");
            }
        }
    }

    #endregion
    #region Event Handlers

    /// <summary>
    /// Localised texts are set only on the first request, after Page_Load has already bound the
    /// data.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            SetLanguageResource();
        }
    }

    /// <summary>
    /// The controller must exist before Page_Load, because that method uses Controller right away.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        SetUpData();
        if (!IsPostBack)
        {
            SetSecurityKeys();
        }
    }

    /// <summary>
    /// Removes the handler that FillControllerFromSession or SetUpData added, so the session-held
    /// controller keeps no reference to this finished page.
    /// </summary>
    protected override void OnUnload(EventArgs e)
    {
        if (_controller != null)
            _controller.setDataBindings -= new TELRATIXPermissionsController.SetDataBindingsType(SetDataBindings);
        base.OnUnload(e);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        ScreenDeviceType = (int)CardAccess.Surgard.DeviceTypes.TELRATIXPermissions;
        ((Label)Page.Master.FindControl("pageName")).Text = this.Title = LanguageLoader.GetText("String_TELRATIX_Permissions") + " " + LanguageLoader.GetText("String_Insert") + "/" + LanguageLoader.GetText("Mapping_Update");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl(@"Images/telratix_new.ico");
        if (!IsPostBack)
        {
            if (!ClientData.UseTELRATIXPermissions())
            {
                Response.Redirect(@"~/Access/Personnel/PersonnelSearch.aspx", true);
                return;
            }

            FieldSecurity fs = this.ViewState["fieldSecurity"] as FieldSecurity;

            // Both query values are needed to edit an existing permission; if either is missing, a
            // new one is created.
            if (Request.QueryString["caObjectID"] != null && Request.QueryString["PermissionId"] != null)
            {
                Controller.CurrentObjectId = CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                _controller.PnlNo = Convert.ToInt32(Request.QueryString["PermissionId"].ToString());
                _controller.LoadObjectFromId(CurrentObjectId);
                if (fs != null)
                    fs.AddingNew = false;
            }
            else
            {
                if (fs != null)
                    fs.AddingNew = true;
                Controller.CurrentObjectId = CurrentObjectId = _controller.CreateNewDevice();
                // A new object is bound directly here; the load-existing path does not call
                // SetDataBindings in this method.
                SetDataBindings();
            }
        }

        int securitylevel = GetSecurityLevel(SecreenName, CurrentObjectId.ToString(), ScreenDeviceType);

        // Levels 4 and 99 always disable the toolbar; level 5 disables it only when AddingNew is
        // false.
        switch (securitylevel)
        {
            case 4:
                this.ConfigurationEditorToolBar1.EnableDisableButton(false);
                break;
            case 99: //No Partition Assign
                this.ConfigurationEditorToolBar1.EnableDisableButton(false);
                break;

            default:
                if (!AddingNew && securitylevel == 5) //"Read Permission
                    this.ConfigurationEditorToolBar1.EnableDisableButton(false);
                break;
        }
    }

    /// <summary>
    /// Requires at least one partition and reads the checked IDs before the save. If saving a new
    /// object to partitions returns a status, that status is shown and the page stays, with the
    /// session controller kept. Existing objects have their partitions updated against the IDs
    /// loaded earlier. On success the controller is cleared, IU is set and the page redirects with
    /// endResponse false.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        if (_controller == null)
            return;
        if (cboPartitionGroup.SelectedItems.Count == 0)
        {
            ShowMessage(LanguageLoader.GetText("OperatorView_AtLeastOnePartition"));
            return;
        }
        List<Guid> checkedIds = GetCheckedPartitionIDs(cboPartitionGroup);
        VelriRex.KnownObjects.BusinessLayerDataClass writeData = _controller.bc.WriteData;
        string errStr = null;
        BindDataFromControls(writeData);
        if (_controller.SaveChanges(writeData, ref errStr))
        {
            if (AddingNew)
            {
                string addStatus = BaseController.AddToPartition(Controller.CurrentObjectId, checkedIds);
                if (!String.IsNullOrEmpty(addStatus))
                {
                    ShowMessage(addStatus);
                    return;
                }
            }
            else
            {
                BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, checkedIds, Controller.LoadedCheckedPartitionIds);
            }
            clearSessions();
            Session["IU"] = true;
            Response.Redirect("TELRATIXPermissionsBrowser.aspx", false);
            return;
        }
        else
        {

            // errStr is filled by SaveChanges through its ref parameter.
            ShowMessage(errStr);
        }
    }

    /// <summary>
    /// Drops the session controller and reloads the same URL with its query, so the next request
    /// builds a new or reloaded controller.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {


        clearSessions();
        Response.Redirect(Page.Request.Url.ToString());
    }

    /// <summary>
    /// The controller builds the table napcopermissiontree1 from the permission number. A Panels
    /// table of distinct AlarmPanelId/PanelName pairs becomes the parent, related to a copy of the
    /// tree on AlarmPanelId. For example, the rows (1,1), (1,2) and (2,1) give two panels, the
    /// first with two areas.
    /// </summary>
    private void SetupPermissionsGrid()
    {
        try
        {
            if (_controller != null)
            {
                _controller.MakeTelratixPermissionTreeByPartition(Convert.ToInt32(((WebTextEditor)nePermissionNo).Value));
            }
            if (_controller.bc.StaticData.Data.Tables.Count > 0 && _controller.bc.StaticData.Data.Tables["napcopermissiontree1"].Rows.Count > 0)
            {
                DataSet dataSet = new DataSet();
                DataTable mainTableMain = _controller.bc.StaticData.Data.Tables["napcopermissiontree1"];
                mainTableMain.Locale = dataSet.Locale;

                if (mainTableMain != null && mainTableMain.Rows.Count > 0)
                {
                    foreach (DataRow row in mainTableMain.Rows)
                    {
                        // Null CanArm and CanDisarm values are set to false in the controller's
                        // own table, not in a copy, so the checkboxes bind to a boolean.
                        if (row.IsNull("CanArm"))
                        {
                            row["CanArm"] = false;
                        }
                        if (row.IsNull("CanDisarm"))
                        {
                            row["CanDisarm"] = false;
                        }
                    }
                }

                var firstChildTable = mainTableMain.DefaultView.ToTable(true, new string[] { "AlarmPanelId", "PanelName" });
                firstChildTable.TableName = "Panels";
                firstChildTable.Locale = dataSet.Locale;
                dataSet.Tables.Add(firstChildTable);
                // Copy is needed because a DataTable can belong to only one DataSet.
                dataSet.Tables.Add(mainTableMain.Copy());

                dataSet.Relations.Add(new DataRelation("PanelArea", dataSet.Tables["Panels"].Columns["AlarmPanelId"],
                                                             dataSet.Tables["napcopermissiontree1"].Columns["AlarmPanelId"]));

                this.SetGridDataSource(dataSet);
            }
        }
        catch (Exception ex)
        {

            throw ex;
        }
    }
    private void SetGridDataSource(DataSet ds)
    {
        telratixPermissionsTree.DataSource = ds;
        telratixPermissionsTree.DataBind();
        // ExpandAll shows every panel's area rows as soon as the tree is bound.
        telratixPermissionsTree.ExpandAll();
    }

    /// <summary>
    /// Writes the name and number to the first row of the main table. It then walks each panel row
    /// and its area rows, reading cells by position: 0 is the panel id, 2 the area, and 4 and 5
    /// hold the checkboxes (treated as false if missing). For panel 3, area 2 the lookup is
    /// "AreaNumber=2 and alarmPanelId = 3". A match is updated; otherwise a row is added with
    /// PermissionID taken from PnlNo.
    /// </summary>
    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
        string tableName = writeData.MainTable;

        writeData.Data.Tables[tableName].Rows[0]["PermissionName"] = txtDeviceName.Text;
        writeData.Data.Tables[tableName].Rows[0]["PermissionID"] = ((WebTextEditor)nePermissionNo).Value;
     
        DataTable permTable = writeData.Data.Tables["telratixPermissions"];
        // Without a telratixPermissions table, only the name and number are saved.
        if (permTable != null)
        {
            foreach (ContainerGridRecord row in telratixPermissionsTree.Rows)
            {
                int panelID = Convert.ToInt32(((ControlDataItem)row.Items[0]).Value);
                DataRow mainRow = null;
                foreach (ContainerGrid island in row.RowIslands)
                {
                    foreach (GridRecord item in island.Rows)
                    {
                        int areaNumber = Convert.ToInt32(((ControlDataItem)item.Items[2]).Value);
                        bool canArm = false;
                        CheckBox chkCanArm = ((ControlDataItem)item.Items[4]).FindControl("chkCanArm") as CheckBox;
                        if (chkCanArm != null)
                            canArm = chkCanArm.Checked;
                        bool canDisArm = false;
                        CheckBox chkCanDisarm = ((ControlDataItem)item.Items[5]).FindControl("chkCanDisarm") as CheckBox;
                        if (chkCanDisarm != null)
                            canDisArm = chkCanDisarm.Checked;

                        DataRow[] dRows = permTable.Select("AreaNumber=" + areaNumber + " and alarmPanelId = " + panelID.ToString());
                        if (dRows.Length > 0)
                        {
                            mainRow = dRows[0];
                            mainRow["CanArm"] = canArm;
                            mainRow["CanDisarm"] = canDisArm;
                        }
                        else
                        {
                            mainRow = permTable.NewRow();
                            mainRow["PermissionID"] = _controller.PnlNo;;
                            mainRow["AlarmPanelId"] = panelID;
                            mainRow["AreaNumber"] = areaNumber;
                            mainRow["CanArm"] = canArm;
                            mainRow["CanDisarm"] = canDisArm;
                            permTable.Rows.Add(mainRow);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Only the controller entry is removed from session.
    /// </summary>
    private void clearSessions()
    {
        Session.Remove("Controller");
    }
    #endregion
    #region Utility Methods
    private static string SecreenName
    {
        get { return "TELRATIX Permissions"; }
    }

    /// <summary>
    /// Maps each label and control pair to a named security field for this screen. The object is
    /// stored in ViewState so that later postbacks can apply it.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fs = new FieldSecurity { ScreenKey = SecreenName };
        fs.SetSecurityKey(lblPermissionNo, "Permission Number");
        fs.SetSecurityKey(nePermissionNo, "Permission Number");
        fs.SetSecurityKey(lblDeviceName, "Device Name");
        fs.SetSecurityKey(txtDeviceName, "Device Name");
        fs.SetSecurityKey(telratixPermissionsTree, "Permission Tree View");
        fs.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        fs.SetSecurityKey(cboPartitionGroup, "Partition Groups");
        ViewState["fieldSecurity"] = fs;
    }
    #endregion
}
