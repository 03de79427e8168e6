/*
 * Lets an operator move partitions between an available grid and an assigned grid for the role
 * named by the caObjectID query value, then save that assignment. The working state lives in two
 * session DataTables, "AvailablePartitions" and "AssignedPartitions", and the controller is kept
 * in Session["Controller"] so postbacks reuse it. The move buttons edit both tables, rebind both
 * grids, record moved IDs in two ViewState lists and raise Session["SaveChange"]. Save turns the
 * assigned table into RolePartition items and sends them to ClientData, then clears the session
 * keys and redirects. An AjaxDelete request deletes one partition and ends the response before any
 * normal page setup.
 */
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Infragistics.Web.UI.GridControls;
using Telratix.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web.UI.WebControls;


public partial class Administration_Operators_SetupPartitions : BasePage
{
    #region Fields

    /// <summary>
    /// Set by SetUpData on each request: a new instance on the first load, or the one kept in
    /// session on a postback. The AjaxDelete path creates its own instance.
    /// </summary>
    PartitionsController _controller;
    /// <summary>
    /// These three fields, like PartitionIsNotEmpty, are filled only by SetLanguageResource on the
    /// first request. They are not kept in ViewState, so they are empty strings on postbacks.
    /// </summary>
    string deletePrompt = string.Empty;
    string nullValueCheck = string.Empty;
    string successMessage = string.Empty;
    #endregion Fields

    #region Properties

    public PartitionsController Controller
    {
        get { return _controller; }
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
    /// Partition ID strings moved into the assigned grid. PartitionListAdd and PartitionListRemove
    /// keep it and RemovePartitionList in step, so an ID sits in at most one of the two. It is null
    /// until the first move.
    /// </summary>
    private ArrayList PartitionList
    {
        get { return (ArrayList)ViewState["PartitionList"]; }

        set { ViewState["PartitionList"] = value; }
    }

    /// <summary>
    /// Partition ID strings moved back to the available grid. PartitionListRemove adds to this list
    /// and PartitionListAdd takes IDs out of it.
    /// </summary>
    private ArrayList RemovePartitionList
    {
        get { return (ArrayList)ViewState["PartitionListRemove"]; }

        set { ViewState["PartitionListRemove"] = value; }
    }

    public string DeletePrompt
    {
        get { return deletePrompt; }
        set { deletePrompt = value; }
    }

    public string NullValueCheck
    {
        get { return nullValueCheck; }
        set { nullValueCheck = value; }
    }

    public string SuccessMessage
    {
        get { return successMessage; }
        set { successMessage = value; }
    }
    public string PartitionIsNotEmpty
    {
        get;
        set;
    }

    #endregion Properties

    #region Methods
    /// <summary>
    /// Loads the localized message texts and the group box and label captions. It runs only from
    /// Page_PreRender on a first request.
    /// </summary>
    private void SetLanguageResource()
    {
        deletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        // Joins two texts around " :# ". For example, texts "Panel" and "deleted" give "Panel :#
        // deleted".
        successMessage = LanguageLoader.GetText("String_Panel") + " " + ":# " + LanguageLoader.GetText("String_DeleteMessage");
        PartitionIsNotEmpty = LanguageLoader.GetText("SetupPartitionForm_PartitionIsNotEmpty");
        gbAvailablePartition.Text = LanguageLoader.GetText("OperatorView_AvailablePartitions");
        gbAssignedPartition.Text = LanguageLoader.GetText("OperatorView_AssignedPartitions");
        lblRoleName.Text = LanguageLoader.GetText("SetupRoleForm_RoleName");

    }

    protected override void OnInit(System.EventArgs e)
    {
        base.OnInit(e);
    }

    /// <summary>
    /// On the first request only, Save is shown but disabled until a move or privilege change
    /// enables it, and Cancel is shown enabled.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!(Page.IsPostBack))
        {
            SetLanguageResource();
            ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnSave"))).Visible = true;
            ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnSave"))).Enabled = false;
            ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnCancel"))).Visible = true;
            ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnCancel"))).Enabled = true;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The master page may not have this label, so the title is set only when the label is
        // found.
        Label pageName = this.Page.Master.FindControl("pageName") as Label;
        if (pageName != null)
        {
            pageName.Text = this.Title = LanguageLoader.GetText("String_SetupPartition");
        }
        ((MasterPage)this.Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/SetupPartitions.png");

        // A client-side delete call: it deletes the partition and also drops its row from the
        // cached available table, so later rebinds from session don't show it. Response.End then
        // stops the request, so SetUpData and the rest of Page_Load never run for it.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            // Deleted only at a level that allows it: not the levels at which the page turns New off (4, 6).
            int deleteLevel = GetSecurityLevel();
            if (Request.QueryString["caObjectID"] != null && deleteLevel != (int)SecurityLevelEnum.NoAccess && deleteLevel != (int)SecurityLevelEnum.Deny)
            {
                _controller = new PartitionsController();
                // A caObjectID that isn't a GUID makes this conversion throw before anything is
                // deleted.
                System.Guid objectId = (System.Guid)
                new System.ComponentModel.GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
                _controller.DeleteItem(objectId, true);
                if(Session["AvailablePartitions"] != null)
                {
                    DataTable tblPartitions = Session["AvailablePartitions"] as DataTable;
                    // Only the first matching row is deleted. AcceptChanges then removes it from
                    // the table for good.
                    DataRow[] dr = tblPartitions.Select("PartitionID = '" + objectId + "'");
                    if(dr.Length > 0)
                    {
                        dr[0].Delete();
                        tblPartitions.AcceptChanges();
                    }
                }
            }
            Response.End();
        }
        // This must come before the lines below, which read _controller through CurrentObjectId
        // and through the save handler.
        SetUpData();

        if (!IsPostBack)
        {
            // On the first load, caObjectID picks the role. Both session tables are cleared so
            // SetDataBindings rebuilds them from the controller and not from an earlier role's
            // edits. Without caObjectID nothing is bound.
            if (Request.QueryString["caObjectID"] != null)
            {
                _controller.CurrentObjectId = new System.Guid(Request.QueryString["caObjectID"].ToString());
                hdnRoleId.Value= _controller.CurrentObjectId.ToString();
                if (Request.QueryString["Name"] != null)
                {
                    txtRoleName.Text = Request.QueryString["Name"].ToString();
                }
                Session["AvailablePartitions"] = null;
                Session["AssignedPartitions"] = null;
                SetDataBindings();
            }
        }
        // Checking the if Postback called by Saving after selecting from the context menu
        // to avoid loosing the values on update panels.
        else if ((Request.Params[postEventArgumentID] != null) &&
             (Request.Params[postEventArgumentID].Equals("JS_CALL_CLICK_SAVE")))
        {
            // A postback whose event argument is JS_CALL_CLICK_SAVE runs the save directly.
            // Passing null for sender and args is fine because the handler uses neither.
            ConfigurationEditorToolBar1_OnSave(null, null);
        }

        ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit"))).Enabled = false;
        ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete"))).Enabled = false;

        // Edit and Delete are always disabled on this page. New is also disabled when the level is
        // NoAccess or Deny, the same two levels that block AjaxDelete.
        int securityLevel = GetSecurityLevel();
        PartitionsToolbar.SecurityLevel = securityLevel;
        if (securityLevel == (int)SecurityLevelEnum.NoAccess || securityLevel == (int)SecurityLevelEnum.Deny)
        {
            ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew"))).Enabled = false;
        }
    }














    /// <summary>
    /// Builds one RolePartition for each row of the session assigned table. The restriction comes
    /// from the matching grid row (0 if none matches) and the primary flag from the controller. An
    /// empty list shows a message and saves nothing. An empty result from ClientData means success:
    /// the session is cleared and the response ends in a redirect to SetupPrivileges.aspx. Any
    /// other result is shown as a message.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        List<RolePartition> tblAssignedPartitions = new List<RolePartition>();
        DataTable dtAssignedPartitions = Session["AssignedPartitions"] as DataTable;
        if (dtAssignedPartitions != null)
        {
            RolePartition item = null;
            foreach (DataRow dr in dtAssignedPartitions.Rows)
            {
                // Guid.Parse throws if this value isn't a GUID, which aborts the whole save.
                string pId = MiscUtils.CheckNull("PartitionID", dr);
                int privilegeLevel = GetAssignedPrivilegeLevel(Guid.Parse(pId));
                bool isPrimaryPartition = Controller.CheckPrimaryPartition(pId);
                item = new RolePartition
                {
                    PartitionId = Guid.Parse(pId),
                    Restriction = privilegeLevel,
                    IsPrimaryPartition= isPrimaryPartition
                };
                tblAssignedPartitions.Add(item);
            }

        }

        if (tblAssignedPartitions != null && tblAssignedPartitions.Count == 0)
        {
            ShowMessage(LanguageLoader.GetText("OperatorView_AtLeastOnePartition"));
            return;
        }
        
        // OrderByDescending on a bool puts true first, so primary partitions lead the list. The
        // sort is stable, so the other rows keep their table order.
        string result = ClientData.AddRemoveOperatorToFromRolePartitions(tblAssignedPartitions.OrderByDescending(od => od.IsPrimaryPartition).ToList(), Controller.CurrentObjectId);
        if (string.IsNullOrEmpty(result))
        {
            clearSessions();
            Response.Redirect("SetupPrivileges.aspx", true);
        }
        else
        {
            ShowMessage(result);
        }

    }

    /// <summary>
    /// Drops the session state and requests the same URL again. That request is not a postback, so
    /// it rebinds from the controller using the original query string and discards unsaved moves.
    /// </summary>
    protected void PartitionsToolbar_OnCancel(object sender, EventArgs e)
    {
        clearSessions();
        Response.Redirect(this.Page.Request.Url.ToString());
    }

    protected void grdAvailablePartitions_OnInitializeRow(object sender, RowEventArgs e)
    {

       // After the call on the next line, the name column is the only visible column in the
       // available grid.
       HideAllColumns(e.Row);

        // Initialize the record...
        initializeAvailablePartitionsGrid(e.Row, "PartitionName");
    }

    protected void grdAssignedPartitions_OnInitializeRow(object sender, RowEventArgs e)
    {
        // In the assigned grid, the name and restriction columns are shown again, in that order.
        HideAllColumns(e.Row);

        // Initialize the record...
        initializeAssignedPartitionsGrid(e.Row, "PartitionName", "Restriction");
    }

    /// <summary>
    /// A privilege edit enables Save but doesn't set Session["SaveChange"], so the SaveChange web
    /// method won't report it.
    /// </summary>
    protected void ddlPrivilege_ValueChanged(object sender, Infragistics.Web.UI.ListControls.DropDownValueChangedEventArgs e)
    {
        ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnSave"))).Enabled = true;
        ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete"))).Enabled = false;
        ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit"))).Enabled = false;
    }


    /// <summary>
    /// Moves the selected assigned partition back to the available grid. Cell 0 is read as the name
    /// and cell 1 as the ID by position, so this relies on the grid's column order. A primary
    /// partition is refused with a message.
    /// </summary>
    protected void btnPrevious_Click(object sender, EventArgs e)
    {
        if (grdAssignedPartitions.Behaviors.Selection.SelectedRows.Count > 0 && grdAssignedPartitions.Behaviors.Selection.SelectedRows[0] != null)
        {
            object pName = grdAssignedPartitions.Rows[grdAssignedPartitions.Behaviors.Selection.SelectedRows[0].Index].Items[0].Value;
            object pId = grdAssignedPartitions.Rows[grdAssignedPartitions.Behaviors.Selection.SelectedRows[0].Index].Items[1].Value;

            if (Controller.CheckPrimaryPartition(pId.ToString()))
            {
                ShowMessage(LanguageLoader.GetText("String_CanNot_Able_UnAssigned_Primary_Partition"));
                return;
            }
            if (Session["AvailablePartitions"] != null)
            {
                DataTable dtAvailablePartitions = Session["AvailablePartitions"] as DataTable;
                if (dtAvailablePartitions != null)
                {
                    // The ID is recorded as removed before either table changes. The available row
                    // is then added even if the assigned table turns out not to hold it.
                    PartitionListRemove(pId.ToString());
                    DataRow drNew = dtAvailablePartitions.NewRow();
                    drNew["PartitionID"] = pId;
                    drNew["PartitionName"] = pName;
                    dtAvailablePartitions.Rows.Add(drNew);
                    LoadAvailablePartitionsGrid(dtAvailablePartitions);
                    
                    if (Session["AssignedPartitions"] != null)
                    {
                        DataTable dtAssignedPartitions = Session["AssignedPartitions"] as DataTable;
                        if (dtAssignedPartitions != null)
                        {
                            // Reuses drNew for the assigned row to delete. FirstOrDefault gives
                            // null when no row matches, and then nothing further changes.
                            drNew = dtAssignedPartitions.Select("PartitionID = '" + pId + "'").FirstOrDefault();
                            if(drNew != null)
                            {
                                drNew.Delete();
                                dtAssignedPartitions.AcceptChanges();
                                LoadAssignedPartitionsGrid(dtAssignedPartitions);
                                ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnSave"))).Enabled = true;
                                ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete"))).Enabled = false;
                                ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit"))).Enabled = false;
                                // Read by the SaveChange web method so client script can tell that
                                // unsaved moves exist.
                                Session["SaveChange"] = (true);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The reverse of btnPrevious_Click: moves the selected available partition into the assigned
    /// table and grid. It uses the same positional cells 0 and 1 for name and ID.
    /// </summary>
    protected void btnNext_Click(object sender, EventArgs e)
    {
        if (grdAvailablePartitions.Behaviors.Selection.SelectedRows.Count > 0 && grdAvailablePartitions.Behaviors.Selection.SelectedRows[0] != null)
        {
            object pName = grdAvailablePartitions.Rows[grdAvailablePartitions.Behaviors.Selection.SelectedRows[0].Index].Items[0].Value;
            object pId = grdAvailablePartitions.Rows[grdAvailablePartitions.Behaviors.Selection.SelectedRows[0].Index].Items[1].Value;
            
            // Session["AssignedPartitions"] is first written by LoadAssignedPartitionsGrid during
            // the first load. Until then this handler does nothing.
            if (Session["AssignedPartitions"] != null)
            {
                DataTable dtAssignedPartitions = Session["AssignedPartitions"] as DataTable;
                if (dtAssignedPartitions != null)
                {
                    PartitionListAdd(pId.ToString());
                    
                    DataRow drNew = dtAssignedPartitions.NewRow();
                    drNew["PartitionID"] = pId;
                    drNew["PartitionName"] = pName;
                    // A new assignment starts with restriction 0. This is also the value
                    // GetAssignedPrivilegeLevel returns when no grid row matches.
                    drNew["Restriction"] = 0;
                    dtAssignedPartitions.Rows.Add(drNew);
                    LoadAssignedPartitionsGrid(dtAssignedPartitions);
                    if (Session["AvailablePartitions"] != null)
                    {
                        DataTable dtAvailablePartitions = Session["AvailablePartitions"] as DataTable;
                        if (dtAvailablePartitions != null)
                        {
                            drNew = dtAvailablePartitions.Select("PartitionID = '" + pId + "'").FirstOrDefault();
                            if (drNew != null)
                            {
                                drNew.Delete();
                                dtAvailablePartitions.AcceptChanges();
                                LoadAvailablePartitionsGrid(dtAvailablePartitions);
                                ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnSave"))).Enabled = true;
                                ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete"))).Enabled = false;
                                ((Infragistics.Web.UI.NavigationControls.NavItem)(this.PartitionsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit"))).Enabled = false;
                                // Marks unsaved changes for the SaveChange web method, as in
                                // btnPrevious_Click.
                                Session["SaveChange"] = (true);
                            }
                        }
                    }
                }
            }
        }
    }



    #endregion Methods

    #region Others
    /// <summary>
    /// Removing "Controller" means any later postback without a fresh load fails the check in
    /// SetUpData and is sent to login.
    /// </summary>
    private void clearSessions()
    {
        Session.Remove("Controller");
        Session.Remove("AssignedPartitions");
        Session.Remove("AvailablePartitions");
        Session.Remove("SaveChange");
    }


    /// <summary>
    /// Scans the assigned grid in order and returns the third cell of the first row whose second
    /// cell equals the GUID. Equals matches only when the cell holds a Guid value. For example, a
    /// row with cells (name, id, 1) returns 1, and no match returns 0.
    /// </summary>
    private int GetAssignedPrivilegeLevel(Guid partitionId)
    {
        int privilegelevel = 0;
        foreach (GridRecord r in grdAssignedPartitions.Rows)
        {
            if (r.Items[1].Value.Equals(partitionId))
            {
                privilegelevel = Convert.ToInt32(r.Items[2].Value);
                break;
            }
        }
        return privilegelevel;
    }

    /// <summary>
    /// Takes the ID out of the remove list and appends it to the add list if it is absent. Returns
    /// true only when it was newly added. Example: with add=[A] and remove=[B], Add("B") leaves
    /// add=[A,B] and remove=[] and returns true. Calling Add("A") returns false.
    /// </summary>
    private bool PartitionListAdd(string s)
    {
        bool bRet = false;

        // Add it to Remove List
        ArrayList PartitionRemoveList;
        if (this.ViewState["PartitionListRemove"] == null)
            PartitionRemoveList = new ArrayList();
        else
            PartitionRemoveList = (ArrayList)this.ViewState["PartitionListRemove"];

        int RemIndex = PartitionRemoveList.IndexOf(s);
        if (RemIndex > (-1))
        {
            PartitionRemoveList.RemoveAt(RemIndex);
        }

        // First lets add to Partition List
        ArrayList tmpPartitionList = new ArrayList();
        if (this.ViewState["PartitionList"] == null)
            tmpPartitionList = new ArrayList();
        else
            tmpPartitionList = (ArrayList)this.ViewState["PartitionList"];

        if (tmpPartitionList.IndexOf(s) < 0)
        {
            tmpPartitionList.Add(s);
            bRet = true;
        }

        // Add Props
        PartitionList = tmpPartitionList;
        RemovePartitionList = PartitionRemoveList;

        return bRet;
    }

    /// <summary>
    /// The mirror of PartitionListAdd. It drops the ID from the add list and appends it to the
    /// remove list once. Example: with add=[A,B] and remove=[], Remove("B") leaves add=[A] and
    /// remove=[B].
    /// </summary>
    private void PartitionListRemove(string s)
    {
        // Remove from Partition List
        ArrayList tmpPartitionList = new ArrayList();
        if (this.ViewState["PartitionList"] == null)
            tmpPartitionList = new ArrayList();
        else
            tmpPartitionList = (ArrayList)this.ViewState["PartitionList"];

        int index = tmpPartitionList.IndexOf(s);
        if (index > (-1))
        {
            tmpPartitionList.RemoveAt(index);
        }

        // Add to Remove LIst
        ArrayList PartitionRemoveList;
        if (this.ViewState["PartitionListRemove"] == null)
            PartitionRemoveList = new ArrayList();
        else
            PartitionRemoveList = (ArrayList)this.ViewState["PartitionListRemove"];

        if (PartitionRemoveList.IndexOf(s) < 0)
        {
            PartitionRemoveList.Add(s);
        }

        PartitionList = tmpPartitionList;
        RemovePartitionList = PartitionRemoveList;
    }

    /// <summary>
    /// Runs for every row, so the same column settings are applied again on each one. If no column
    /// has the key, FindItemByKey gives null and nothing changes.
    /// </summary>
    private void initializeAvailablePartitionsGrid(GridRecord gr, string column0)
    {
        GridRecordItem gri = gr.Items.FindItemByKey(column0);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = PartitionName;
            gri.Column.VisibleIndex = 0;
        }
    }
    /// <summary>
    /// Shows the name column first and the restriction column second, each only if its key is
    /// found.
    /// </summary>
    private void initializeAssignedPartitionsGrid(GridRecord gr, string column0, string column1)
    {
        GridRecordItem gri = gr.Items.FindItemByKey(column0);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = PartitionName;
            gri.Column.VisibleIndex = 0;
        }
        gri = gr.Items.FindItemByKey(column1);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_Sub_Privilege_Level");
            gri.Column.VisibleIndex = 1;
        }
    }

    /// <summary>
    /// A postback needs a PartitionsController in session; otherwise the master page redirects to
    /// login. A first load creates a new controller, stores it and subscribes SetDataBindings, so
    /// the controller can ask the page to rebind.
    /// </summary>
    private void SetUpData()
    {
        if (Page.IsPostBack)
        {
            if (Session["Controller"] != null && Session["Controller"] is PartitionsController)
            {
                _controller = (PartitionsController)Session["Controller"];
            }
            else
            {
                ((MasterPage)this.Master).redirectToLogin();
            }
        }
        else
        {
            _controller = new PartitionsController();

            // Save controller so we can reload data later on
            Session["Controller"] = _controller;

            // Setup delegates
            _controller.setDataBindings += new BaseController.SetDataBindingsType(SetDataBindings);
        }
    }

    /// <summary>
    /// Binds the given table, which may be null, and then gives the first column the localized
    /// header when the grid has columns.
    /// </summary>
    private void LoadAvailablePartitionsGrid(DataTable tblAvailablePartitions)
    {
        grdAvailablePartitions.DataSource = tblAvailablePartitions;
        grdAvailablePartitions.DataBind();

        if (grdAvailablePartitions.Columns.Count > 0)
        {
            grdAvailablePartitions.Columns[0].Header.Text = PartitionName;
        }
    }

    /// <summary>
    /// The privilege lookup is set up before DataBind so the dropdown editor has its items when
    /// rows bind. Storing the table in session here is what first fills
    /// Session["AssignedPartitions"] on a first load.
    /// </summary>
    private void LoadAssignedPartitionsGrid(DataTable dtAssignedPartitions)
    {
        try
        {
            grdAssignedPartitions.DataSource = dtAssignedPartitions;
            SetupPrivilegeLookup();
            grdAssignedPartitions.DataBind();
            if (grdAssignedPartitions.Columns.Count > 0)
            {
                grdAssignedPartitions.Columns[0].Header.Text = PartitionName;
            }
            Session["AssignedPartitions"] = dtAssignedPartitions;
        }
        catch (Exception)
        {
            throw;
        }

    }

    /// <summary>
    /// Builds a two-row lookup, FullAccess and ReadOnly, with int values. These are the values
    /// GetAssignedPrivilegeLevel later converts from the restriction cell. If the grid has no
    /// "ddlPrivilege" provider, nothing is set.
    /// </summary>
    private void SetupPrivilegeLookup()
    {
        //*******************************************
        // Setup Default Privilege Level
        //*******************************************
        DropDownProvider ddProvider = (DropDownProvider)grdAssignedPartitions.EditorProviders["ddlPrivilege"];

        if (ddProvider != null)
        {
            DataTable dtLookup = new DataTable();
            dtLookup.Columns.Add("ValueMember", typeof(Int32));
            dtLookup.Columns.Add("DisplayMember", typeof(String));

            DataRow dr = dtLookup.NewRow();
            dr["ValueMember"] = (int)UserPrivilegeLevel.FullAccess;
            dr["DisplayMember"] = LanguageLoader.GetText("OperatorView_FullAccess");
            dtLookup.Rows.Add(dr);

            dr = dtLookup.NewRow();
            dr["ValueMember"] = (int)UserPrivilegeLevel.ReadOnly;
            dr["DisplayMember"] = LanguageLoader.GetText("OperatorView_ReadOnly");
            dtLookup.Rows.Add(dr);

            ddProvider.EditorControl.DropDownContainerWidth = System.Web.UI.WebControls.Unit.Pixel(157);
            ddProvider.EditorControl.DataSource = dtLookup;
            ddProvider.EditorControl.TextField = "DisplayMember";
            ddProvider.EditorControl.ValueField = "ValueMember";
            ddProvider.EditorControl.DataBind();
        }
    }

    /// <summary>
    /// The available table is reused from session when present and is otherwise rebuilt and cached.
    /// The assigned table is always reloaded from the controller.
    /// </summary>
    private void SetDataBindings()
    {
        DataTable dtAvailablePartitions = null;

        if (Session["AvailablePartitions"] != null)
        {
            dtAvailablePartitions = (DataTable)Session["AvailablePartitions"];
        }
        else
        {
            dtAvailablePartitions = GetAvailablePartitions();
            Session["AvailablePartitions"] = dtAvailablePartitions;
        }
        LoadAvailablePartitionsGrid(dtAvailablePartitions);
        
        LoadAssignedPartitions();

        // For this one fixed role ID, both move buttons are disabled, so its assignments can't be
        // changed on this page.
        if (Controller.CurrentObjectId.Equals(Guid.Parse("82B19834-4EF0-405B-9AD1-23860AAF4139")))
        {
            btnNext.Enabled = btnPrevious.Enabled = false;
        }
    }

    /// <summary>
    /// Filters the controller's assigned table by device-type group before binding it. Binding also
    /// caches it in session.
    /// </summary>
    private void LoadAssignedPartitions()
    {
        DataSet ds = _controller.LoadAssignedPartitions();
        CheckAvailPartGroupsForAssignAvail(ds.Tables[0]);
        LoadAssignedPartitionsGrid(ds.Tables[0]);
    }

    /// <summary>
    /// Starts from a copy of the controller's grid result, so the controller's own table is left
    /// unchanged. Rows whose PartitionID already appears in the assigned set are removed, then the
    /// device-type filter runs. Example: grid {A,B,C} with B assigned gives {A,C}. With no table,
    /// null is returned and the caller caches null, so the next rebind queries again.
    /// </summary>
    private DataTable GetAvailablePartitions()
    {
        try
        {
            DataSet ds = _controller.GetGridResultSet;
            DataTable dt = null;
            if (MiscUtils.GotTable(ds))
            {
                dt = ds.Tables[0].Copy();
                if (dt.Rows.Count > 0)
                {
                    DataSet ds2 = _controller.LoadAssignedPartitions();
                    foreach (DataRow newr in dt.Rows)
                    {
                        if (ds2.Tables[0].Select("PartitionID = '" + newr["PartitionID"].ToString() + "'").FirstOrDefault() != null)
                        {
                            newr.Delete();
                        }
                    }
                    dt.AcceptChanges();
                }
            }
            CheckAvailPartGroupsForAssignAvail(dt);
            return dt;
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Removes rows whose DeviceType is above 0 and not in the role's allowed groups. Rows of
    /// DeviceType 0 and all rows when the set contains DeviceTypeGroup.All are kept. The set is the
    /// union of each plugin's comma-separated availPartGroups. For example, "1,3" and "3,5" give
    /// {1,3,5}, so a row of type 2 is removed and types 0 and 5 stay. An entry that isn't an
    /// integer makes int.Parse throw.
    /// </summary>
    private void CheckAvailPartGroupsForAssignAvail(DataTable dt)
    {
        if (dt != null)
        {
            // Caching for Performance.
            List<int> availPartGroups = null;
            // The set is cached in ViewState, so it is built once per page life and reused on
            // every postback for the same CurrentObjectId.
            if (ViewState["availPartGroups"] != null)
            {
                availPartGroups = ViewState["availPartGroups"] as List<int>;
            }
            else
            {
                availPartGroups = new List<int>();
                
                RolesPrivilegesController privilegeController = new RolesPrivilegesController();
                privilegeController.LoadObjectFromId(Controller.CurrentObjectId);
                DataTable dt2 = privilegeController.bc.StaticData.Data.Tables["getassignedroles1"].Copy();
                if (dt2 != null)
                {
                    DataTable dtPlugins = privilegeController.CurrentUserPlugins(dt2);
                    foreach (DataRow dr in dtPlugins.Rows)
                    {
                        if (!string.IsNullOrEmpty(MiscUtils.CheckNull("availPartGroups", dr)))
                        {
                            availPartGroups = availPartGroups.Union(MiscUtils.CheckNull("availPartGroups", dr).Split(',').Select(int.Parse).ToList()).ToList();
                        }
                    }
                }
                ViewState["availPartGroups"] = availPartGroups;
            }

            if(!availPartGroups.Contains((int)DeviceTypeGroup.All))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (MiscUtils.NullableIntToInt(dr["DeviceType"]) > 0 &&
                        !availPartGroups.Contains(MiscUtils.NullableIntToInt(dr["DeviceType"]))
                        )
                    {
                        dr.Delete();
                    }
                }
                dt.AcceptChanges();
            }

        }
    }

    private void GetData()
    {

    }

    private void initializeGrid(GridRecord gr, string column0)
    {
        GridRecordItem gri = gr.Items.FindItemByKey(column0);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("SetupPartitionForm_PartitionName");
            gri.Column.VisibleIndex = 0;
        }
    }

    /// <summary>
    /// The fixed screen key passed to the one-argument GetSecurityLevel overload.
    /// </summary>
    private static string SecreenName        {
        get          {
            return "Device Partitions";
        }
    }

    /// <summary>
    /// Static and marked as a web method, so client script can query the level. Page_Load also uses
    /// it for the toolbar and for the AjaxDelete check.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevel()
    {
        return GetSecurityLevel(SecreenName);
    }

    /// <summary>
    /// Returns ClientData.PartitionExists for the given partition, with Guid.Empty as the second
    /// ID. The reason text that the call fills in is not returned. A malformed GUID string makes
    /// Guid.Parse throw.
    /// </summary>
    [WebMethod]
    public static bool CheckPartitionForDelete(string pCurrentItem)
    {
        string reason = null;

        return (ClientData.PartitionExists(System.Guid.Parse(pCurrentItem), System.Guid.Empty, ref reason));
    }

    /// <summary>
    /// True only when a move button set the flag and clearSessions hasn't removed it since. A
    /// missing key reads as false.
    /// </summary>
    [WebMethod]
    public static bool SaveChange()
    {
        return (HttpContext.Current.Session["SaveChange"] != null && (bool)HttpContext.Current.Session["SaveChange"]); 
    }
    #endregion Others
}
