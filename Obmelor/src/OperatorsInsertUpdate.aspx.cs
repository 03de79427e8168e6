/*
 * Creates or edits one operator record. On the first request OnInit puts a new OperatorController
 * in Session["OperController"] and a FieldSecurity in ViewState. Page_Load then loads the operator
 * named by the caObjectID query string, or creates a new one, and SetDataBindings fills the
 * controls from the first row of WriteData's main table. The partition buttons move rows between
 * two DataTables kept in Session and record the moved IDs in ViewState lists. Saving validates the
 * input, copies the controls back into that row, writes manual privileges and the password, calls
 * SaveChanges and updates partitions. Session["PasswordIsChanged"], set by the page and by
 * DoInvalidatePassword, decides whether the password is hashed or invalidated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Web.UI.GridControls;
using System.Data;
using System.Text.RegularExpressions;
using VelriRex.Languages;
using Telratix.Common;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using Obmelor.Web.Controllers;
using System.Web;
using System.Web.Services;
using System.Web.UI.WebControls;
using System.Web.UI;

public partial class Administration_Operators_OperatorsInsertUpdate : BasePage
{
    /// <summary>
    /// Email pattern, checked only when the email box is not blank. The local part is either
    /// quoted, or starts and ends with an alphanumeric character and has no two dots in a row. The
    /// domain is one or more dot-ended labels followed by a final label of 2 to 6 letters.
    /// </summary>
    private const string MatchEmailPattern = @"^(?(\"")(\"".+?\""@)|(([0-9a-zA-Z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-zA-Z])@))" +
        @"((([a-zA-Z]+[-\w]*[0-9a-zA-Z]*\.)+[a-zA-Z]{2,6}))$";

    /// <summary>
    /// These message fields are filled only by SetLanguageResource, which runs during PreRender on
    /// the first request. Each request gets a new page instance, so on postbacks they and their
    /// getters return empty strings.
    /// </summary>
    private string _loginNameRequired = string.Empty;
    private string _operFirstName = string.Empty;
    private string _operLastName = string.Empty;
    private string _roleRequired = string.Empty;
    private string _PasswordConfirmed = string.Empty;

    private string _save = string.Empty;
    private string _cancel = string.Empty;

    /// <summary>
    /// Set only during the first request's Page_Load. On postbacks it stays Guid.Empty, so the rest
    /// of the page reads CurrentObjectId or Controller.CurrentObjectId instead.
    /// </summary>
    Guid caobjectID = Guid.Empty;
    /// <summary>
    /// Assigned only by SetUpData. SetDataBindings reads it directly, so it relies on SetUpData
    /// having run earlier in the same request. The Controller property reads Session instead.
    /// </summary>
    OperatorController _controller = null;

    public string LoginNameRequired
    {
        get { return _loginNameRequired; }
    }

    public string OperFirstName
    {
        get { return _operFirstName; }
    }

    public string OperLastName
    {
        get { return _operLastName; }
    }

    public string RoleRequired
    {
        get { return _roleRequired; }
    }

    public string PasswordConfirmed
    {
        get { return _PasswordConfirmed; }
    }

    public string Save
    {
        get { return _save; }
    }

    public string Cancel
    {
        get { return _cancel; }
    }

    public string EmptyRowTemplateMsg
    {
        get { return LanguageLoader.GetText("Mapping_SearchResult"); }
    }

    public string PartitionName
    {
        get { return LanguageLoader.GetText("SetupPartitionForm_PartitionName"); }
    }
    /// <summary>
    /// Partition ID strings added through btnNext, kept in ViewState across postbacks. Stays null
    /// until PartitionListAdd or PartitionListRemove first stores a list.
    /// </summary>
    private ArrayList PartitionList
    {
        get
        {
            return (ArrayList)ViewState["PartitionList"];
        }

        set
        {
            ViewState["PartitionList"] = value;
        }
    }

    /// <summary>
    /// Partition ID strings removed through btnPrevious. It is kept in step with PartitionList, so
    /// one ID is never in both lists.
    /// </summary>
    private ArrayList RemovePartitionList
    {
        get
        {
            return (ArrayList)ViewState["PartitionListRemove"];
        }

        set
        {
            ViewState["PartitionListRemove"] = value;
        }
    }

    /// <summary>
    /// Text of OperLoginName from the first row of the edited record. A DBNull value becomes an
    /// empty string through ToString.
    /// </summary>
    private string OperatorLoginName
    {
        get
        {
            string operatorLogInName = string.Empty;
            DataRow row = this.Controller.bc.WriteData.Data.Tables[this.Controller.bc.WriteData.MainTable].Rows[0];
            if (null != row)
            {
                operatorLogInName = row["OperLoginName"].ToString();
            }
            return operatorLogInName;
        }
    }

    /// <summary>
    /// Case-insensitive match on the whole login name. For example, "admin" and "ADMIN" give true,
    /// while "Administrator" gives false.
    /// </summary>
    private bool SelectedIsSuperAdmin
    {
        get { return string.Compare("Admin", this.OperatorLoginName, true).Equals(0); }
    }

    /// <summary>
    /// IsGlobalAdministrator flag of the edited row. A null value gives false. So does a value that
    /// cannot be cast to bool, because the cast exception is caught.
    /// </summary>
    private bool IsOperatorAdmin
    {
        get
        {
            bool isGlobalAdmin = false;
            DataRow dr = this.Controller.bc.WriteData.Data.Tables[this.Controller.bc.WriteData.MainTable].Rows[0];

            if (dr != null)
            {
                try
                {
                    if (dr.IsNull("IsGlobalAdministrator"))
                    {
                        isGlobalAdmin = false;
                    }
                    else
                    {
                        isGlobalAdmin = (bool)dr["IsGlobalAdministrator"];
                    }
                }
                catch
                {
                    isGlobalAdmin = false;
                }
            }

            return isGlobalAdmin;
        }
    }

    public string PassswordNewEmpty
    {
        get
        {
            return LanguageLoader.GetText("Mapping_PassswordNewEmpty");
        }
    }

    public string GetInvalidatePassword
    {
        get { return LanguageLoader.GetText("String_Invalidate_Password"); }
    }

    /// <summary>
    /// True when the assigned-partitions grid shows at least one row.
    /// </summary>
    private bool PartitionListNotEmpty
    {
        get { return this.grdAssignedPartitions.Rows.Count > 0; }
    }

    #region event handling

    /// <summary>
    /// Runs before Page_Load, so the session controller and the ViewState FieldSecurity already
    /// exist when Page_Load reads them. Postbacks skip this and reuse both.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (!this.IsPostBack)
        {
            SetUpData();
            SetSecurityKeys();
        }
    }

    /// <summary>
    /// Runs after Page_Load, so on the first request the label texts are set after the controls
    /// have been bound.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            SetLanguageResource();
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {

        (this.Page.Master.FindControl("pageName") as Label).Text = Title = LanguageLoader.GetText("String_Operators") + " " + LanguageLoader.GetText("String_Insert") + "/" + LanguageLoader.GetText("Mapping_Update");
        ((MasterPage)this.Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Operator.ico");
        // Set on every request before the GetSecurityLevel call below, which passes it as the
        // device type.
        ScreenDeviceType = (int)CardAccess.Enumerators.Types.DeviceType.OperatorView;

        if (!IsPostBack)
        {
            // With strong passwords on, both password boxes take the configured maximum length, so
            // the two boxes stay the same.
            if (ClientData.UseStrongPasswords())
            {
                this.txtPassword.MaxLength = ClientData.PasswordMaxLength();
                this.txtConfirmPassword.MaxLength = ClientData.PasswordMaxLength();
            }
            // Created by SetSecurityKeys in OnInit on this same first request. Its AddingNew flag
            // is set here before SetDataBindings calls ApplySecurity.
            FieldSecurity fs = this.ViewState["fieldSecurity"] as FieldSecurity;
            if (Request.QueryString["caObjectID"] != null)
            {
                // The Guid constructor throws if the query string value is not a valid GUID.
                this.caobjectID = new Guid(Request.QueryString["caObjectID"].ToString());
                // The chained assignment gives the page and the controller the same ID. Later
                // calls such as SaveChanges and the partition updates depend on the controller's
                // copy.
                this.CurrentObjectId = this.Controller.CurrentObjectId = caobjectID;
                this.Controller.LoadObjectFromId(caobjectID);
                if (fs != null)
                {
                    fs.AddingNew = false;
                }
            }
            else
            {
                if (fs != null)
                {
                    fs.AddingNew = true;
                }
                // CreateNewDevice returns the new record's ID. SetDataBindings is then called here
                // to fill the controls for the new record.
                this.caobjectID = this.CurrentObjectId = this.Controller.CurrentObjectId = this.Controller.CreateNewDevice();
                SetDataBindings();
            }
        }

        // The user roles toolbar button is shown only to an administrator, on every request.
        this.ConfigurationEditorToolBar1.InsertUpdateToolBar.Items.FindDataMenuItemByKey("btnUserRoles").Visible = ClientData.CurrentOperator.IsAdmin;

        // Locked and ReadOnly always disable the toolbar buttons. LockedWithToolbar disables them
        // only when an existing operator is being edited. Any other level leaves the buttons as
        // they are.
        switch (GetSecurityLevel(CurrentObjectId.ToString(), ScreenDeviceType))
        {
            case (int)SecurityLevels.Locked:
            case (int)SecurityLevels.ReadOnly:
                this.ConfigurationEditorToolBar1.EnableDisableButton(false);
                break;
            case (int)SecurityLevels.LockedWithToolbar:
                if (this.AddingNew == false)
                {
                    this.ConfigurationEditorToolBar1.EnableDisableButton(false);
                }
                break;
        }
    }

    /// <summary>
    /// Hides every column, then shows only PartitionName as the first column with a localized
    /// header. The assigned grid below does the same.
    /// </summary>
    protected void grdAvailablePartitions_OnInitializeRow(object sender, RowEventArgs e)
    {
        HideAllColumns(e.Row);
        initializeAvailablePartitionsGrid(e.Row, "PartitionName");
    }

    protected void grdAssignedPartitions_OnInitializeRow(object sender, RowEventArgs e)
    {
        HideAllColumns(e.Row);
        initializeAssignedPartitionsGrid(e.Row, "PartitionName");
    }

    /// <summary>
    /// Moves the first selected assigned partition back to the available list. Cell 0 of the
    /// selected row holds the name and cell 1 holds the ID. Without a selection or the session
    /// tables, nothing changes.
    /// </summary>
    protected void btnPrevious_Click(object sender, EventArgs e)
    {
        if (grdAssignedPartitions.Behaviors.Selection.SelectedRows.Count > 0)
        {
            object partitionName = (object)(((ControlDataItem)this.grdAssignedPartitions.Rows[this.grdAssignedPartitions.Behaviors.Selection.SelectedRows[0].Index].Items[0]).Value);
            object partitionId = (object)(((ControlDataItem)this.grdAssignedPartitions.Rows[this.grdAssignedPartitions.Behaviors.Selection.SelectedRows[0].Index].Items[1]).Value);

            if (Session["AvailablePartitions"] != null)
            {
                DataTable tblChildPartitions = Session["AvailablePartitions"] as DataTable;

                if (tblChildPartitions != null)
                {
                    // The removal is recorded in ViewState before the tables change.
                    // PartitionListRemove also drops the ID from the added list.
                    PartitionListRemove(partitionId.ToString());

                    DataRow newItem = tblChildPartitions.NewRow();
                    newItem["PartitionID"] = partitionId;
                    newItem["PartitionName"] = partitionName;
                    tblChildPartitions.Rows.Add(newItem);
                    LoadAvailablePartitionsGrid(tblChildPartitions);

                    if (Session["AssignedPartitions"] != null)
                    {
                        DataTable tblMyPartitions = Session["AssignedPartitions"] as DataTable;

                        if (tblMyPartitions != null)
                        {
                            // The ID is quoted inside the filter expression. Only the first
                            // matching row is removed, so any duplicate rows stay in the table.
                            DataRow drRemove = tblMyPartitions.Select("PartitionID = '" + partitionId + "'").FirstOrDefault();
                            if (drRemove != null)
                            {
                                drRemove.Delete();
                                // AcceptChanges takes the deleted row out of the table, so the
                                // grid and the table stored in Session hold only live rows.
                                tblMyPartitions.AcceptChanges();
                                LoadAssignedPartitionsGrid(tblMyPartitions);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Mirror of btnPrevious_Click. It moves the first selected available partition into the
    /// assigned table, records it through PartitionListAdd, then removes it from the available
    /// table.
    /// </summary>
    protected void btnNext_Click(object sender, EventArgs e)
    {
        if (grdAvailablePartitions.Behaviors.Selection.SelectedRows.Count > 0)
        {
            object partitionName = (object)(((ControlDataItem)this.grdAvailablePartitions.Rows[this.grdAvailablePartitions.Behaviors.Selection.SelectedRows[0].Index].Items[0]).Value);
            object partitionId = (object)(((ControlDataItem)this.grdAvailablePartitions.Rows[this.grdAvailablePartitions.Behaviors.Selection.SelectedRows[0].Index].Items[1]).Value);

            if (Session["AssignedPartitions"] != null)
            {
                DataTable tblMyPartitions = Session["AssignedPartitions"] as DataTable;

                if (tblMyPartitions != null)
                {
                    PartitionListAdd(partitionId.ToString());

                    DataRow newItem = tblMyPartitions.NewRow();
                    newItem["PartitionID"] = partitionId;
                    newItem["PartitionName"] = partitionName;
                    tblMyPartitions.Rows.Add(newItem);
                    LoadAssignedPartitionsGrid(tblMyPartitions);

                    if (Session["AvailablePartitions"] != null)
                    {
                        DataTable tblChildPartitions = Session["AvailablePartitions"] as DataTable;
                        if (tblChildPartitions != null)
                        {
                            DataRow drRemove = tblChildPartitions.Select("PartitionID = '" + partitionId + "'").FirstOrDefault();
                            if (drRemove != null)
                            {
                                drRemove.Delete();
                                tblChildPartitions.AcceptChanges();
                                LoadAvailablePartitionsGrid(tblChildPartitions);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The checks run in order: password strength, email format, then login-name uniqueness. The
    /// first failure shows a message and returns before anything is written to the row.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        if (this.Controller == null) { return; }

        // The session flag is stored as a bool and read back through its string form. A missing
        // flag counts as false.
        bool passwordIsChanged = Session["PasswordIsChanged"] != null && Convert.ToBoolean(Session["PasswordIsChanged"].ToString());
        if (passwordIsChanged && !Telratix.Common.PasswordAdvisor.IsStrengthPassword(this.txtPassword.Text))
        {
            this.ShowMessage(LanguageLoader.GetText("String_PasswordStrength"));
            // Re-enables both password boxes so the user can type a stronger password.
            // SetDataBindings leaves them disabled when editing an existing operator.
            this.txtPassword.Enabled = this.txtConfirmPassword.Enabled = true;
            return;
        }

        if (!string.IsNullOrEmpty(this.txtEmail.Text.Trim()) && !Regex.IsMatch(this.txtEmail.Text, MatchEmailPattern))
        {
            this.ShowMessage(LanguageLoader.GetText("SystemSettings_EmailAddressValidation"));
            return;
        }

        // OperatorExists receives the trimmed login name and the current object ID.
        if (ClientData.OperatorExists(this.txtLoginName.Text.Trim(), this.Controller.CurrentObjectId))
        {
            this.ShowMessage(LanguageLoader.GetText("PersonnelView_OperatorExists"));
            return;
        }

        // The controls are copied into the row first, so the roleId read next reflects the role
        // chosen in cboRole.
        BusinessLayerDataClass writeData = this.Controller.bc.WriteData;
        BindDataFromControls(writeData);

        string roleId = this.Controller.bc.WriteData.Data.Tables[this.Controller.bc.WriteData.MainTable].Rows[0]["RoleId"].ToString();

        // A DBNull RoleId becomes an empty string, which is then treated as "no role". In that
        // case the partition list stays empty and the role lookups are skipped.
        if (string.IsNullOrEmpty(roleId)) roleId = Guid.Empty.ToString();

        List<RolePartition> lstRolePartition = new List<RolePartition>();

        // A role that returns no partitions from getassignedpartitionsbyroleid blocks the save
        // with a message, before any data is written.
        if (roleId != Guid.Empty.ToString())
        {
            QueryParamList args = new QueryParamList();
            args.AddParam("RoleID", DbType.Guid, Guid.Parse(roleId));

            DataSet ds = ClientData.GetResultSet("getassignedpartitionsbyroleid", args);

            if (ds.GotData())
            {
                RolePartition rpRow = null;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    rpRow = new RolePartition();
                    // Guid.Parse throws if a returned PartitionID is not a valid GUID.
                    rpRow.PartitionId = Guid.Parse(MiscUtils.CheckNull("PartitionID", dr));
                    rpRow.Restriction = MiscUtils.CheckIntNull("Restriction", dr);
                    lstRolePartition.Add(rpRow);
                }
            }
            else
            {
                this.ShowMessage(LanguageLoader.GetText("PersonnelView_NoPartitionRole"));
                return;
            }
        }

        string errorText = null;

        // Privilege rows and the hashed password are written into the DataSet before SaveChanges,
        // so they are saved together with the rest of the record.
        this.SaveManualPrivileges();
        this.EncryptPass();

        if (this.Controller.SaveChanges(ref errorText))
        {
            string retString = string.Empty;
            // The checked partition groups are read before the role-based partition updates. They
            // are used below for either the insert path or the update path.
            List<Guid> partitionIDs = GetCheckedPartitionIDs(this.cboPartitionGroup);
            Controller.AddRemoveOperatorToFromPartitionsByRole(lstRolePartition);

            if (roleId != Guid.Empty.ToString())
            {
                Controller.AddPartitionToAllHierarchyOperator(roleId);
            }

            // Runs only after a successful save. It invalidates the password only when the user
            // chose "NO" in the invalidate prompt.
            this.PasswordInvalidate();
            this.Controller.UpdateOperatorSettings();

            // For a new operator, any non-empty string from AddToPartition is shown as an error.
            // The method then returns before the redirect, so the session entries are kept. An
            // existing operator instead has its partitions compared with the IDs loaded in
            // SetDataBindings.
            if (this.AddingNew)
            {
                retString = BaseController.AddToPartition(Controller.CurrentObjectId, partitionIDs);
                if (!string.IsNullOrEmpty(retString))
                {
                    this.ShowMessage(retString);
                    return;
                }
            }
            else
            {
                BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, partitionIDs, Controller.LoadedCheckedPartitionIds);
            }

            // Session["TimeChanged"] is set when the logoff time or the disable-logoff flag
            // differs between the row's original and current versions in the Operators table.
            if (IsValueChanged("LogoffTime", "Operators") || IsValueChanged("DisableLogoff", "Operators"))
            {
                Session["TimeChanged"] = true;
            }

            // The session entries are cleared before the redirect. Response.Redirect ends the
            // current response, so nothing after it runs.
            this.clearSessions();
            Session["IU"] = true;
            Response.Redirect("OperatorsBrowser.aspx");
        }
        else
        {
            this.ShowMessage(errorText);
        }
    }

    /// <summary>
    /// Reloading the same URL, query string included, makes the next request a non-postback. That
    /// request builds a fresh controller, and the unsaved edits are discarded.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        this.clearSessions();

        // will perform the current query on the page
        this.Response.Redirect(this.Page.Request.Url.ToString());
    }

    /// <summary>
    /// This and the two handlers below turn the matching group box on or off. SetDataBindings calls
    /// them with null arguments to sync the boxes with the loaded values.
    /// </summary>
    protected void chkEnableSMS_CheckedChanged(object sender, EventArgs e)
    {
        this.gboEnableSMS.Enabled = this.chkEnableSMS.Checked;
    }

    protected void chkEnablePaging_CheckedChanged(object sender, EventArgs e)
    {
        this.gboEnablePaging.Enabled = this.chkEnablePaging.Checked;
    }

    protected void chkEnableEmail_CheckedChanged(object sender, EventArgs e)
    {
        this.gboEnableEmail.Enabled = this.chkEnableEmail.Checked;
    }

    #endregion
    /// <summary>
    /// Read from Session on every access. It returns null once clearSessions has removed the entry,
    /// and the cast throws if a different type is stored under that key.
    /// </summary>
    public OperatorController Controller
    {
        get
        {
            return (OperatorController)Session["OperController"];
        }
    }

    /// <summary>
    /// On a postback it reuses the session controller, or sends the user to login when none is
    /// stored. Otherwise it creates a new controller, stores it, and hooks SetDataBindings to the
    /// controller's setDataBindings event.
    /// </summary>
    private void SetUpData()
    {
        if (IsPostBack)
        {
            if (Session["OperController"] != null && Session["OperController"] is OperatorController)
            {
                this._controller = (OperatorController)Session["OperController"];
            }
            else
            {
                ((MasterPage)this.Master).redirectToLogin();
            }
        }
        else
        {
            this._controller = new OperatorController();
            Session["OperController"] = this._controller;
            this._controller.setDataBindings += this.SetDataBindings;
        }
    }

    private void SetLanguageResource()
    {
        // Each message has the form "<validation failed>: <field> <is required>". The login name
        // message leaves out the "is required" part.
        _loginNameRequired = String.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"), LanguageLoader.GetText("OperatorView_OperLoginName"));
        _operFirstName = String.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"), LanguageLoader.GetText("String_First_Name") + " " + LanguageLoader.GetText("String_IsRequired"));
        _operLastName = String.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"), LanguageLoader.GetText("String_Last_Name") + " " + LanguageLoader.GetText("String_IsRequired"));
        _roleRequired = String.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"), LanguageLoader.GetText("OperatorView_Role") + " " + LanguageLoader.GetText("String_IsRequired"));
        _PasswordConfirmed = LanguageLoader.GetText("Mapping_PasswordConfirmed");

        _save = LanguageLoader.GetText("String_Toolbar_Save");
        _cancel = LanguageLoader.GetText("String_Toolbar_Cancel");

        // Tab indexes are 0 General, 1 Personal, 2 Partitions and 3 Event Viewing. Tab 2 is hidden
        // later in SetDataBindings.
        this.tbOperator.Tabs[0].Text = LanguageLoader.GetText("String_General");
        this.tbOperator.Tabs[1].Text = LanguageLoader.GetText("String_Personal");
        this.tbOperator.Tabs[2].Text = LanguageLoader.GetText("String_Partitions");
        this.tbOperator.Tabs[3].Text = LanguageLoader.GetText("String_EventViewing");


        this.gboLoginInformation.Text = LanguageLoader.GetText("OperatorView_LoginInfo");
        this.lblLoginName.Text = LanguageLoader.GetText("OperatorView_LoginName");
        this.lblPassword.Text = LanguageLoader.GetText("String_Password");
        this.lblConfirmPassword.Text = LanguageLoader.GetText("String_Confirm_Password");
        this.lblLogoffTime.Text = LanguageLoader.GetText("OperatorView_LogoffTime");
        this.lblLogoffMinutes.Text = LanguageLoader.GetText("Common_Minutes");
        this.lblAutoAckTime.Text = LanguageLoader.GetText("OperatorView_AutoAckTime");
        this.lblAutoAckTimeSeconds.Text = LanguageLoader.GetText("Common_Seconds");
        this.lblRole.Text = LanguageLoader.GetText("OperatorView_Role");
        this.chkEnabled.Text = LanguageLoader.GetText("String_Enabled");
        this.chkAdministrator.Text = LanguageLoader.GetText("OperatorView_Admin");
        this.chkDisableAutoLogoff.Text = LanguageLoader.GetText("OperatorView_DisableLogoff");
        this.btnChangeInvalidatePassword.Text = LanguageLoader.GetText("String_InvalidatePassword");
        this.lblChangeInvlidatePasswordMessage.Text = LanguageLoader.GetText("String_Oper_Info");
        this.grbManualControlPriv.Text = LanguageLoader.GetText("String_ManualControlPrivilege");


        this.gboPersonalInformation.Text = LanguageLoader.GetText("OperatorView_PersonalInformation");
        this.lblFirstName.Text = LanguageLoader.GetText("String_First_Name");
        this.lblLastName.Text = LanguageLoader.GetText("String_Last_Name");
        this.btnImportPersonalInformation.Text = LanguageLoader.GetText("OperatorView_ImportPersonalInformation");
        this.lblPhoneNo.Text = LanguageLoader.GetText("OperatorView_PhoneNum");
        this.chkEnableSMS.Text = LanguageLoader.GetText("OperatorView_EnableSMS");
        this.lblSMSProvider.Text = LanguageLoader.GetText("OperatorView_Provider");
        this.chkEnablePaging.Text = LanguageLoader.GetText("OperatorView_EnablePaging");
        this.lblPagerNo.Text = LanguageLoader.GetText("OperatorView_PagerNum");
        this.lblPagingProvider.Text = LanguageLoader.GetText("OperatorView_Provider");
        this.chkEnableEmail.Text = LanguageLoader.GetText("OperatorView_EnableEmail");
        this.lblEmail.Text = LanguageLoader.GetText("OperatorView_Email");


        this.gboAvailablePartitions.Text = LanguageLoader.GetText("OperatorView_AvailablePartitions");
        this.gboAssignedPartitions.Text = LanguageLoader.GetText("OperatorView_AssignedPartitions");


        this.lblNoRetainView.Text = LanguageLoader.GetText("String_NumberEventsRetainView");
    }

    /// <summary>
    /// Returns without changes when there is no data to bind. Otherwise it binds each control to
    /// its column. It then loads the role text, manual privileges and partitions, applies field
    /// security and the admin rules, and finally resets the password controls.
    /// </summary>
    private void SetDataBindings()
    {
        BusinessLayerClass bc;
        DataSet ds;
        string table;

        if ((this.Controller.bc == null) || (this.Controller.bc.WriteData == null))
            return;

        bc = this.Controller.bc;
        ds = this.Controller.bc.WriteData.Data;
        table = this.Controller.bc.WriteData.MainTable;

        SetUpControls(this.txtLoginName, bc, table, "OperLoginName");
        SetUpControls(this.txtLogoffTime, bc, table, "LogOffTime");
        SetUpControls(this.txtAutoAckTime, bc, table, "AutoAckTime");

        SetUpControls(this.chkEnabled, bc, table, "Enabled");
        SetUpControls(this.chkAdministrator, bc, table, "IsGlobalAdministrator");
        SetUpControls(this.chkDisableAutoLogoff, bc, table, "DisableLogoff");

        SetUpControls(this.txtFirstName, bc, table, "OperFName");
        SetUpControls(this.txtLastName, bc, table, "OperLName");
        SetUpControls(this.txtPhoneNo, bc, table, "PhoneNo");
        // Trimmed after binding so padded stored values do not show as trailing spaces.
        this.txtPhoneNo.Text = this.txtPhoneNo.Text.Trim();

        SetUpControls(this.chkEnablePaging, bc, table, "OperUseSNPP");
        chkEnablePaging_CheckedChanged(null, null);

        SetUpControls(this.txtPagerNo, bc, table, "PagerID");

        SetUpControls(this.chkEnableSMS, bc, table, "OperUseSMS");
        chkEnableSMS_CheckedChanged(null, null);

        SetUpControls(this.txtEmail, bc, table, "EmailID");

        SetUpControls(this.chkEnableEmail, bc, table, "OperUseEMail");
        chkEnableEmail_CheckedChanged(null, null);
        
        SetUpControls(this.txtNoRetainView, bc, table, "EventCount");

        SetUpControls(this.cboRole, bc, table, "RoleId");
        // When the stored role is missing from cboRole's items, the role's name is shown as the
        // NullText placeholder. For example, an operator with role R that is not in the list shows
        // R's name from getrolebyid.
        this.cboRole.NullText = string.Empty;
        if (!this.AddingNew && this.cboRole.Items != null)
        {
            string roleId = ds.Tables[table].Rows[0]["RoleId"].ToString();
            if (this.cboRole.Items.FindItemByValue(roleId.ToString()) == null && !string.IsNullOrEmpty(roleId))
            {
                this.cboRole.NullText = this.GetRoleNameByRoleId(Guid.Parse(roleId));
            }
        }

        SetUpControls(this.cboPagingProvider, bc, table, "OperSNPPHostID");
        SetUpControls(this.cboSMSProvider, bc, table, "OperSMSHostID");

        // The list rows are translated, then added as checkbox items in row order.
        // SaveManualPrivileges and LoadManualPrivileges treat item i as privilege number i + 1.
        DataTable dtOprritables = bc.StaticData.Data.Tables["operatormanprivlist1"];
        LanguageLoader.TranslateTable(dtOprritables, "List", "displayMember");

        foreach (DataRow dr in dtOprritables.Rows)
        {
            chkListManualControlPriv.Items.Add(new ListItem(MiscUtils.CheckNull("DisplayMember", dr), MiscUtils.CheckNull("ValueMember", dr)));
        }
        // Must run after the items are added, because it selects items by index.
        LoadManualPrivileges();

        //Load Available and Assigned Partitions
        DataTable tblAvailablePartitions = GetAvailablePartitions();

        if (tblAvailablePartitions != null)
        {
            LoadAvailablePartitionsGrid(tblAvailablePartitions);
        }

        DataSet dsAssignedPartitions = this.Controller.LoadAssignedPartitions();
        if (dsAssignedPartitions != null)
        {
            LoadAssignedPartitionsGrid(dsAssignedPartitions.Tables[0]);
        }
        // The checked partition IDs loaded here are stored on the controller. On save,
        // UpdatePartitionNoIds compares them with the new selection.
        LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
        _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;

        var fs = this.ViewState["fieldSecurity"] as FieldSecurity;

        if (fs != null)
        {
            // ApplySecurity runs first, then the checked partition list is passed in before the
            // sub-privilege pass. If security hid the invalidate button, its wrapper div is hidden
            // too.
            fs.ApplySecurity();
            fs.CheckedPartitionList = LoadedCheckedPartitionList;
            fs.ApplySubPrivilegeLevelSecurity();
            if (btnChangeInvalidatePassword.Visible == false)
            {
                divChangeInvalidatePass.Style.Add("display", "none");
            }
        }
        // For the built-in "Admin" login, the login name, role, enabled and administrator controls
        // are locked together.
        this.lblRole.Enabled =
        this.cboRole.Enabled =
        this.chkAdministrator.Enabled =
        this.chkEnabled.Enabled =
        this.txtLoginName.Enabled = !SelectedIsSuperAdmin;

        // Inside this block CurrentOperator.IsAdmin is false. Since && binds before ||, each
        // expression reduces to !IsOperatorAdmin. So a non-admin can edit these groups only for an
        // operator that is not a global administrator.
        if (!ClientData.CurrentOperator.IsAdmin)
        {
            this.gboPersonalInformation.Enabled = !this.SelectedIsSuperAdmin && ClientData.CurrentOperator.IsAdmin || !IsOperatorAdmin;
            this.gboEventViewing.Enabled = !this.SelectedIsSuperAdmin && ClientData.CurrentOperator.IsAdmin || !IsOperatorAdmin;
            this.gboLoginInformation.Enabled = !this.SelectedIsSuperAdmin && ClientData.CurrentOperator.IsAdmin || !IsOperatorAdmin;
        }

        // Only an administrator may change the administrator checkbox. This never re-enables a box
        // that security or the super-admin rule has disabled.
        if (chkAdministrator.Visible && chkAdministrator.Enabled)
        {
            chkAdministrator.Enabled = ClientData.CurrentOperator.IsAdmin;
        }

        this.tbOperator.Tabs[2].Hidden = true;

        // The password boxes are cleared on every bind and enabled only for a new operator.
        this.txtPassword.Text = string.Empty;
        this.txtConfirmPassword.Text = string.Empty;
        this.txtConfirmPassword.Enabled = this.txtPassword.Enabled = this.AddingNew;

        // Each onclick ends with "return false", so these buttons run client script only and never
        // post back. A disabled button gets a handler that does nothing.
        if (this.AddingNew == false)
        {
            if (btnChangeInvalidatePassword.Enabled)
                btnChangeInvalidatePassword.Attributes.Add("onclick", "invalidatePassword(); return false;");
            else btnChangeInvalidatePassword.Attributes.Add("onclick", "return false;");

            if (btnImportPersonalInformation.Enabled)
                btnImportPersonalInformation.Attributes.Add("onclick", "openImportPersonForm(); return false;");
            else btnImportPersonalInformation.Attributes.Add("onclick", "return false;");
        }
        else
        {
            btnChangeInvalidatePassword.Attributes.Add("onclick", "return false;");
            btnImportPersonalInformation.Attributes.Add("onclick", "openImportPersonForm(); return false;");
            // A new operator must set a password. Setting the flag to true makes the save check
            // its strength and store its hash.
            HttpContext.Current.Session["PasswordIsChanged"] = true;
        }
    }

    /// <summary>
    /// Returns the RoleName of the first row returned by getrolebyid, or an empty string when
    /// nothing comes back.
    /// </summary>
    private string GetRoleNameByRoleId(Guid roleId)
    {
        string retVal = string.Empty;

        QueryParamList args = new QueryParamList();
        args.AddParam("RoleId", DbType.Guid, roleId);

        DataSet ds = ClientData.GetResultSet("getrolebyid", args);
        if (ds.GotData())
        {
            retVal = ds.Tables[0].Rows[0]["RoleName"].ToString();
        }

        return retVal;
    }

    /// <summary>
    /// Nothing happens when the flag is missing or true. Only an explicit false, set by
    /// DoInvalidatePassword("NO"), invalidates the saved operator's password.
    /// </summary>
    private void PasswordInvalidate()
    {
        if (Session["PasswordIsChanged"] != null)
        {
            if (!Convert.ToBoolean(Session["PasswordIsChanged"].ToString()))
                ClientData.InvalidateOperatorPassword(Controller.CurrentObjectId);
        }
    }

    /// <summary>
    /// Returns true when no password change is pending, or when both boxes match and the hash is
    /// written to OperPassword. It returns false when the boxes differ, and the row keeps its
    /// previous OperPassword.
    /// </summary>
    private bool EncryptPass()
    {
        DataRow dr = this.Controller.bc.WriteData.Data.Tables[this.Controller.bc.WriteData.MainTable].Rows[0];

        if (dr != null)
        {
            if (Session["PasswordIsChanged"] != null && Convert.ToBoolean(Session["PasswordIsChanged"].ToString()))
            {
                if (string.Equals(this.txtConfirmPassword.Text, this.txtPassword.Text, StringComparison.InvariantCulture))
                {
                    dr["OperPassword"] = CurrentOperatorClass.GenerateHashedPassword(this.txtPassword.Text);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Compares the Original and Default versions of the first row's column as strings. A row with
    /// no Original version counts as unchanged.
    /// </summary>
    private bool IsValueChanged(string pColName, string pTableName)
    {
        bool IsValueChanged = false;
        if (Controller.bc.WriteData.Data.Tables[pTableName].Rows[0].HasVersion(DataRowVersion.Original))
        {
            string valOrg = MiscUtils.CheckNull(pColName, Controller.bc.WriteData.Data.Tables[pTableName].Rows[0], DataRowVersion.Original);
            string valCurr = MiscUtils.CheckNull(pColName, Controller.bc.WriteData.Data.Tables[pTableName].Rows[0], DataRowVersion.Default);
            if (valOrg != valCurr)
            {
                IsValueChanged = true;
            }
        }

        return IsValueChanged;
    }

    /// <summary>
    /// Takes the ID out of the removed list, adds it to the added list if it is not there yet, and
    /// stores both lists in ViewState. For example, "P1" in the removed list moves to the added
    /// list and the method returns true. If "P1" was already in the added list, it returns false.
    /// </summary>
    private bool PartitionListAdd(string s)
    {
        bool add = false;
        ArrayList partitionsRemoved;
        if (ViewState["PartitionListRemove"] == null)
            partitionsRemoved = new ArrayList();
        else
            partitionsRemoved = (ArrayList)ViewState["PartitionListRemove"];

        int prIndex = partitionsRemoved.IndexOf(s);
        if (prIndex > -1)
        {
            partitionsRemoved.RemoveAt(prIndex);
        }

        ArrayList partitions = new ArrayList();

        if (ViewState["PartitionList"] == null)
            partitions = new ArrayList();
        else
            partitions = (ArrayList)ViewState["PartitionList"];

        if (partitions.IndexOf(s) < 0)
        {
            partitions.Add(s);
            add = true;
        }

        PartitionList = partitions;
        RemovePartitionList = partitionsRemoved;

        return add;
    }

    /// <summary>
    /// Mirror of PartitionListAdd. Both lists are stored back in ViewState, including newly
    /// created ones.
    /// </summary>
    private void PartitionListRemove(string s)
    {
        // The ID is dropped from the added list first, then added to the removed list.
        ArrayList partitions = new ArrayList();

        if (ViewState["PartitionList"] == null)
            partitions = new ArrayList();
        else
            partitions = (ArrayList)ViewState["PartitionList"];

        int plIndex = partitions.IndexOf(s);
        if (plIndex > -1)
        {
            partitions.RemoveAt(plIndex);
        }

        ArrayList partitionsRemoved;
        if (ViewState["PartitionListRemove"] == null)
            partitionsRemoved = new ArrayList();
        else
            partitionsRemoved = (ArrayList)ViewState["PartitionListRemove"];

        if (partitionsRemoved.IndexOf(s) < 0) // to prevent duplicated partitions
        {
            partitionsRemoved.Add(s);
        }

        PartitionList = partitions;
        RemovePartitionList = partitionsRemoved;
    }

    /// <summary>
    /// Walks checkbox items 0 to 7 as privileges 1 to 8, so the list must hold at least eight
    /// items. A checked item with no row gets a new row. An unchecked item with a row has its first
    /// matching row deleted.
    /// </summary>
    private void SaveManualPrivileges()
    {
        DataTable dtManualPrvilichkold = Controller.bc.WriteData.Data.Tables["ManualPrivilege"];
        for (int i = 0; i < 8; i++)
        {
            DataRow[] drOperManControl = dtManualPrvilichkold.Select("ManualPrivilege =" + (i + 1).ToString());
            if (chkListManualControlPriv.Items[i].Selected)
            {
                if (drOperManControl.Length.Equals(0))
                {
                    DataRow dr = dtManualPrvilichkold.NewRow();
                    dr["OperatorId"] = Controller.CurrentObjectId;
                    dr["ManualPrivilege"] = i + 1;
                    dtManualPrvilichkold.Rows.Add(dr);
                }
            }
            else
            {
                if (!drOperManControl.Length.Equals(0))
                {
                    drOperManControl[0].Delete();
                }
            }
        }
    }

    
    /// <summary>
    /// Shows the named column as the first visible column with the localized partition header. A
    /// missing column is skipped.
    /// </summary>
    private void initializeAvailablePartitionsGrid(GridRecord gr, string column0)
    {
        GridRecordItem gri = null;

        gri = gr.Items.FindItemByKey(column0);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = this.PartitionName;
            gri.Column.VisibleIndex = 0;
        }
    }

    private void initializeAssignedPartitionsGrid(GridRecord gr, string column0)
    {
        GridRecordItem gri = null;

        gri = gr.Items.FindItemByKey(column0);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = this.PartitionName;
            gri.Column.VisibleIndex = 0;
        }
    }

    /// <summary>
    /// Copies the available partitions and keeps only those also returned by
    /// GetCurrentOprPartitions. The result is merged into a new table, and any exception gives
    /// null.
    /// </summary>
    private DataTable GetAvailablePartitions()
    {
        try
        {
            DataSet ds = this.Controller.LoadAvailablePartitions();
            DataTable tblFiltered = null;

            if (ds.GotTable())
            {
                tblFiltered = ds.Tables[0].Copy();

                if (tblFiltered.Rows.Count > 0)
                {

                    DataSet ds1 = Controller.GetCurrentOprPartitions();

                    foreach (DataRow row in tblFiltered.Rows)
                    {
                        if (ds1.Tables[0].Select("PartitionID = '" + row["PartitionID"].ToString() + "'").FirstOrDefault() == null)
                        {
                            row.Delete();
                        }
                    }

                    tblFiltered.AcceptChanges();
                }
            }


            DataTable newDataTable = new DataTable();
            newDataTable.Merge(tblFiltered, false);

            return newDataTable;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// The bound table is also stored in Session, where btnNext_Click and btnPrevious_Click read it
    /// on later postbacks.
    /// </summary>
    private void LoadAvailablePartitionsGrid(DataTable tblAvailablePartitions)
    {
        this.grdAvailablePartitions.DataSource = tblAvailablePartitions;
        this.grdAvailablePartitions.DataBind();

        if (this.grdAvailablePartitions.Columns.Count >= 0)
        {
            this.grdAvailablePartitions.Columns[0].Header.Text = this.PartitionName;
        }

        Session["AvailablePartitions"] = tblAvailablePartitions;
    }

    /// <summary>
    /// The bound table is stored in Session as the assigned list that the move buttons update.
    /// </summary>
    private void LoadAssignedPartitionsGrid(DataTable dtAssignedPartitions)
    {
        try
        {
            this.grdAssignedPartitions.DataSource = dtAssignedPartitions;
            this.grdAssignedPartitions.DataBind();

            if (this.grdAssignedPartitions.Columns.Count >= 0)
            {
                this.grdAssignedPartitions.Columns[0].Header.Text = this.PartitionName;
            }

            Session["AssignedPartitions"] = dtAssignedPartitions;
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Each stored ManualPrivilege value n checks item n - 1. For example, a row with value 3
    /// checks the third item.
    /// </summary>
    private void LoadManualPrivileges()
    {
        DataTable dtManualPrvilichkold = Controller.bc.WriteData.Data.Tables["ManualPrivilege"];
        if (dtManualPrvilichkold != null)
        {
            foreach (DataRow dr in dtManualPrvilichkold.Rows)
            {
                int intIndex = MiscUtils.CheckIntNull("ManualPrivilege", dr);
                chkListManualControlPriv.Items[intIndex - 1].Selected = true;
            }
        }
    }

    /// <summary>
    /// Passes Guid.Empty as the object ID along with the partition and the controller's current
    /// operator ID.
    /// </summary>
    protected string AddToPartitionNoId(Guid g)
    {
        return BaseController.AddToPartition(Guid.Empty, g, Controller.CurrentOperatorId);
    }

    /// <summary>
    /// Copies every control into the first row. Role and provider columns are written only when a
    /// selection exists, so otherwise the stored values are kept. UTCOffset is always set from
    /// MiscUtils.GetUTCOffset.
    /// </summary>
    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
        string mainTable = writeData.MainTable;

        writeData.Data.Tables[mainTable].Rows[0]["OperLoginName"] = this.txtLoginName.Text;
        writeData.Data.Tables[mainTable].Rows[0]["LogOffTime"] = txtLogoffTime.Value;
        writeData.Data.Tables[mainTable].Rows[0]["AutoAckTime"] = txtAutoAckTime.Value;

        if (this.cboRole.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["RoleId"] = cboRole.SelectedValue;
        }

        writeData.Data.Tables[mainTable].Rows[0]["Enabled"] = this.chkEnabled.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["IsGlobalAdministrator"] = this.chkAdministrator.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["DisableLogoff"] = this.chkDisableAutoLogoff.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["OperFName"] = this.txtFirstName.Text;
        writeData.Data.Tables[mainTable].Rows[0]["OperLName"] = this.txtLastName.Text;
        writeData.Data.Tables[mainTable].Rows[0]["PhoneNo"] = this.txtPhoneNo.Text.Trim();
        writeData.Data.Tables[mainTable].Rows[0]["OperUseSNPP"] = this.chkEnablePaging.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["PagerID"] = this.txtPagerNo.Text;
        writeData.Data.Tables[mainTable].Rows[0]["OperUseSMS"] = this.chkEnableSMS.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["EmailID"] = this.txtEmail.Text;
        writeData.Data.Tables[mainTable].Rows[0]["OperUseEMail"] = this.chkEnableEmail.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["EventCount"] = this.txtNoRetainView.Value;
        writeData.Data.Tables[mainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;

        if (this.cboPagingProvider.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["OperSNPPHostID"] = this.cboPagingProvider.SelectedValue;
        }

        if (this.cboSMSProvider.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["OperSMSHostID"] = this.cboSMSProvider.SelectedValue;
        }
    }

    /// <summary>
    /// To clear all of the sessions
    /// </summary>
    private void clearSessions()
    {
        // Removing OperController makes the next first request build a new controller. Removing
        // PasswordIsChanged resets the password choice.
        this.Session.Remove("OperController");
        this.Session.Remove("OperatorsGrid");
        this.Session.Remove("PasswordIsChanged");
    }

    /// <summary>
    /// Screen key used both for FieldSecurity and for the screen-level lookup in GetSecurityLevel.
    /// </summary>
    private static string SecreenName
    {
        get { return "Operators"; }
    }

    /// <summary>
    /// Labels and inputs share one key so they are shown and hidden together. Several controls
    /// share "Enable SMS", "Email" and "Partitions".
    /// </summary>
    private void SetSecurityKeys()
    {
        // The object is stored in ViewState at the end, so Page_Load and SetDataBindings can read
        // it on this request and on later postbacks.
        FieldSecurity fs = new FieldSecurity();
        fs.ScreenKey = SecreenName;

        fs.SetSecurityKey(this.gboPersonalInformation, "Personal Information");
        fs.SetSecurityKey(this.chkEnableSMS, "Enable SMS");

        fs.SetSecurityKey(this.gboEnableSMS, "Enable SMS");

        fs.SetSecurityKey(this.cboSMSProvider, "Enable SMS");
        fs.SetSecurityKey(this.lblSMSProvider, "Enable SMS");
        fs.SetSecurityKey(this.chkEnableEmail, "Enable Email");

        fs.SetSecurityKey(this.gboEnableEmail, "Email");

        fs.SetSecurityKey(this.lblEmail, "Email");
        fs.SetSecurityKey(this.txtEmail, "Email");
        fs.SetSecurityKey(this.chkEnablePaging, "Enable Paging");

        fs.SetSecurityKey(this.lblPhoneNo, "Phone No");
        fs.SetSecurityKey(this.txtPhoneNo, "Phone No");
        fs.SetSecurityKey(this.btnImportPersonalInformation, "Import Personnel Info");

        fs.SetSecurityKey(this.gboEnablePaging, "SNPP Group");

        fs.SetSecurityKey(this.lblPagingProvider, "Provider");
        fs.SetSecurityKey(this.cboPagingProvider, "Provider");
        fs.SetSecurityKey(this.lblPagerNo, "Pager No");
        fs.SetSecurityKey(this.txtPagerNo, "Pager No");
        fs.SetSecurityKey(this.lblLastName, "Last Name");
        fs.SetSecurityKey(this.txtLastName, "Last Name");
        fs.SetSecurityKey(this.lblFirstName, "First Name");
        fs.SetSecurityKey(this.txtFirstName, "First Name");

        fs.SetSecurityKey(this.gboAvailablePartitions, "Partitions");

        fs.SetSecurityKey(this.gboAssignedPartitions, "Partitions");

        fs.SetSecurityKey(this.btnNext, "Partitions");
        fs.SetSecurityKey(this.btnPrevious, "Partitions");

        fs.SetSecurityKey(this.grbManualControlPriv, "Privilege Manual Control");
        fs.SetSecurityKey(this.chkListManualControlPriv, "Privilege Manual Control");

        fs.SetSecurityKey(this.chkDisableAutoLogoff, "Disable Auto Logoff");
        fs.SetSecurityKey(this.btnChangeInvalidatePassword, "Invalidate Password");
        fs.SetSecurityKey(this.lblChangeInvlidatePasswordMessage, "Invalidate Password");
        fs.SetSecurityKey(this.lblRole, "Role");
        fs.SetSecurityKey(this.cboRole, "Role");
        fs.SetSecurityKey(this.lblAutoAckTime, "Auto Ack Time");
        fs.SetSecurityKey(this.txtAutoAckTime, "Auto Ack Time");
        fs.SetSecurityKey(this.lblAutoAckTimeSeconds, "Auto Ack Time");
        fs.SetSecurityKey(this.lblLogoffTime, "Logoff Time");
        fs.SetSecurityKey(this.txtLogoffTime, "Logoff Time");
        fs.SetSecurityKey(this.lblLogoffMinutes, "Logoff Time");
        fs.SetSecurityKey(this.lblConfirmPassword, "Confirm Password");
        fs.SetSecurityKey(this.txtConfirmPassword, "Confirm Password");
        fs.SetSecurityKey(this.chkAdministrator, "Administrator");
        fs.SetSecurityKey(this.lblPassword, "Password");
        fs.SetSecurityKey(this.txtPassword, "Password");
        fs.SetSecurityKey(this.chkEnabled, "Enabled");
        fs.SetSecurityKey(this.lblLoginName, "Login Name");
        fs.SetSecurityKey(this.txtLoginName, "Login Name");

        fs.SetSecurityKey(this.gboLoginInformation, "Login Information");

        fs.SetSecurityKey(this.lblNoRetainView, "Event Count");
        fs.SetSecurityKey(this.txtNoRetainView, "Event Count");
        this.ViewState["fieldSecurity"] = fs;
    }
    /// <summary>
    /// Starts from the screen's security level and forces Locked when the object has a restriction
    /// level above zero. Page_Load passes a Guid string, which is never empty, so the restriction
    /// check always runs for that call.
    /// </summary>
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int securityLevel = BasePage.GetSecurityLevel(SecreenName);
        if (!string.IsNullOrEmpty(caObjectId))
        {
            if (BasePage.GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
            {
                securityLevel = (int)SecurityLevels.Locked;
            }
        }
        return securityLevel;
    }
    /// <summary>
    /// Page method that client script calls with the session. "YES" marks the password as changed,
    /// so the save hashes the typed password. "NO" marks it for invalidation on save. Any other
    /// value leaves the flag as it is.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static void DoInvalidatePassword(string actionType)
    {
        if (actionType == "YES")

            HttpContext.Current.Session["PasswordIsChanged"] = true;

        else if (actionType == "NO")

            HttpContext.Current.Session["PasswordIsChanged"] = false;
    }

}
