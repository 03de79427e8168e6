/*
 * Code-behind for the role list page: each load sets the page title and icon and reads the
 * operator's security level for the "Roles" screen, which also decides which toolbar buttons are
 * enabled. A request with Type=AjaxDelete deletes one role when the level permits and
 * CheckRoleForDelete returns no message, removes its row from the session-cached table, and ends
 * the response. The grid pages in memory, since SetDataBindings slices one page from the table
 * cached in session under "RolesPrivilegesGrid" or fetched from the controller. Two static web
 * methods let client script query a role's sub-level security and whether it can be deleted.
 */
using System;using System.Data;using System.Configuration;using System.Linq;using System.Collections.Generic;using System.Web;using System.Web.Security;using System.Web.UI;using System.Web.UI.WebControls;using System.Web.UI.WebControls.WebParts;using System.Web.UI.HtmlControls;
using VelriRex.Languages;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using System.Web.Services;
using Infragistics.Web.UI.GridControls;
using Telratix.Common;

public partial class Administration_Operators_SetupPrivileges : BasePage
{
    /// <summary>
    /// Created in SetUpData on first load, in the delete path, or in SetDataBindings when the
    /// session holds no table.
    /// </summary>
    RolesPrivilegesController _controller;
    private string deletePrompt = string.Empty;

    public string DeletePrompt
    {
        get { return deletePrompt; }
        set { deletePrompt = value; }
    }

    private string nullValueCheck = string.Empty;

    public string NullValueCheck
    {
        get { return nullValueCheck; }
        set { nullValueCheck = value; }
    }

    private string successMessage = string.Empty;

    public string SuccessMessage
    {
        get { return successMessage; }
        set { successMessage = value; }
    }

    /// <summary>
    /// Runs only on non-postback loads, so on postbacks these three properties keep their empty
    /// initial values.
    /// </summary>
    private void SetLanguageResource()
    {
        deletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        nullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        // Joins the panel text, a space, ":# " and the delete message text.
        successMessage = LanguageLoader.GetText("String_Panel") + " " + ":# " + LanguageLoader.GetText("String_DeleteMessage");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Label lbl = this.Page.Master.FindControl("pageName") as Label;
        if (lbl != null)
        {
            lbl.Text = this.Title = LanguageLoader.GetText("SetupRoleForm_SetupRole");
        }
        ((MasterPage)this.Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/UserRoles.ico");

        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            int deleteLevel = GetSecurityLevel();
            // A delete needs the id present, a level other than ReadOnly or NoAccess, and an empty
            // result from CheckRoleForDelete. A malformed id throws in Guid.Parse inside that
            // check before any deletion. When any condition fails nothing is deleted, but the
            // response still ends.
            if (Request.QueryString["caObjectID"] != null && deleteLevel != (int)SecurityLevel.ReadOnly && deleteLevel != (int)SecurityLevel.NoAccess
                && string.IsNullOrEmpty(CheckRoleForDelete(Request.QueryString["caObjectID"].ToString())))
            {
                _controller = new RolesPrivilegesController();
                Guid currentItem = (Guid)new System.ComponentModel.GuidConverter().
                    ConvertFromString(Request.QueryString["caObjectID"].ToString());
                _controller.DeleteItem(currentItem);

                if (Session["RolesPrivilegesGrid"] != null)
                {
                    DataTable dtPrivliges = Session["RolesPrivilegesGrid"] as DataTable;
                    // Only the first row whose roleid matches is deleted; AcceptChanges drops it
                    // from the cached table so later page slices no longer include it.
                    DataRow[] drNeedToBeDeleted = dtPrivliges.Select("roleid = " + "'" + currentItem + "'");
                    if (drNeedToBeDeleted.Length > 0)
                    {
                        drNeedToBeDeleted[0].Delete();
                        dtPrivliges.AcceptChanges();
                    }
                }
            }
            // Ends the response so the AJAX caller gets no page markup and the rest of Page_Load
            // does not run.
            Response.End();
        }
        ScreenDeviceType = (int)CardAccess.Enumerators.Types.DeviceType.OperatorView;
        // Language strings, the controller hookup and the role-partition result set load only on
        // the first request.
        if (!IsPostBack)
        {
            SetLanguageResource();
            SetUpData();
            ClientData.GetResultSet("AllRoleAssignToAllPartition");
        }
        ((Infragistics.Web.UI.NavigationControls.NavItem)PrivilegesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit")).Enabled = false;
        ((Infragistics.Web.UI.NavigationControls.NavItem)PrivilegesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete")).Enabled = false;
        ((Infragistics.Web.UI.NavigationControls.NavItem)PrivilegesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnSetupPartitions")).Enabled = false;
        ((Infragistics.Web.UI.NavigationControls.NavItem)PrivilegesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnSetupPartitions")).Visible = true;
        int securitylevel = GetSecurityLevel();
        PrivilegesToolbar.SecurityLevel = securitylevel;
        if (securitylevel == (int)SecurityLevel.ReadOnly || securitylevel == (int)SecurityLevel.NoAccess)
        {
            ((Infragistics.Web.UI.NavigationControls.NavItem)PrivilegesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;
        }

        privilegesGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult"); 
    }

    #region Infragistics WebDataGrid Event Handler

    /// <summary>
    /// Event handler for "Initialize Row" of "Ingragistic WebDataGrid"
    /// Dynamic columns are
    /// 1. Hide all the columns
    /// 2. Set column header, width and visible index programmatically
    /// </summary>
    /// <param name="sender">reference of web data grid control</param>
    /// <param name="e">event data of initialize row event (GridRecord)</param>
    protected void privilegesGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        // Called per row: hides every column, then shows only the role name column and sizes the
        // visible columns evenly.
        privilegesGrid.HideAllColumns(e.Row);
        initializeGrid(e.Row, "rolename");
        privilegesGrid.MakeEqualSizeColumun(e.Row);
    }

    [WebMethod()]
    public static int GetSubLevelSecurity(string caObjectId, int screenDeviceType)
    {
        int securitylevel = GetSecurityLevel();
        // An empty id skips the lookup and returns the screen level. A positive sub-level count
        // from the controller replaces that level with CustomUnlisted.
        if ((!string.IsNullOrEmpty(caObjectId)) && (new RolesPrivilegesController().GetSubLevelSecurity(Guid.Parse(caObjectId)) > 0))
            securitylevel = (int)SecurityLevel.CustomUnlisted;
        return securitylevel;
    }

    protected void privilegesGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        WebDataGrid wdgTemp = (WebDataGrid)privilegesGrid.ConfigGrid;
        // Page index comes from the grid's paging behavior, and the page size is fixed at 15
        // before the slice is taken.
        PageIndex = wdgTemp.Behaviors.Paging.PageIndex;
        PageSize = 15;
        SetDataBindings();
    }

    [WebMethod()]
    public static string CheckRoleForDelete(string pCurrentItem)
    {
        RolesPrivilegesController roleRuleController = new RolesPrivilegesController();
        String RoleExists = null;
        DataSet dsAssignedRoles = roleRuleController.GetAssignedRoles(Guid.Parse(pCurrentItem));
        if (dsAssignedRoles.GotData())
        {
            roleRuleController.CurrentUserPlugins(dsAssignedRoles.Tables[0]);
            // The count is read after CurrentUserPlugins has handled the table, so the plugin
            // message depends on the rows left after that call.
            if (dsAssignedRoles.Tables[0].Rows.Count > 0)
            {
                return LanguageLoader.GetText("SetupRoleForm_Plugins_Assigned");
            }
        }

        // This check runs only when the plugin check returned no message.
        if (VelriRex.BL.ClientDataHandler.ClientData.RoleExists(Guid.Parse(pCurrentItem), ref RoleExists))
        {
            return LanguageLoader.GetText("SetupRoleForm_RoleIsAssigned");
        }
        // An empty string means the role can be deleted; Page_Load's delete path tests for exactly
        // this.
        return string.Empty;
    }

    #endregion Infragistics WebDataGrid Event Handler

    #region Helper Methods

    /// <summary>
    /// Create the controller and hook up its data binding callback
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
        {
            _controller = new RolesPrivilegesController();
        }

        if (_controller != null)
        {
            // Lets the controller invoke SetDataBindings through its setDataBindings delegate.
            _controller.setDataBindings += SetDataBindings;
        }

    }
    /// <summary>
    /// Bind data to grid
    /// </summary>
    private void SetDataBindings()
    {
        DataTable dt = null;
        DataTable dtPrivliges = null;
        // The session table is reused when present; a freshly fetched table is not stored back
        // into session here.
        if (Session["RolesPrivilegesGrid"] != null)
        {
            dtPrivliges = (DataTable)Session["RolesPrivilegesGrid"];
        }
        else
        {
            _controller = new RolesPrivilegesController();
            dtPrivliges = _controller.GetGridResultSet.Tables[0];
        }

        DataView dvPrivliges = new DataView(dtPrivliges);
        int datasetCount = dvPrivliges.ToTable().Rows.Count;
        if (datasetCount > 0)
        {
            // Slices the requested page and falls back to the first page when that slice is empty.
            // Example: 40 rows, PageSize 15, PageIndex 2 skips 30 and gives rows 30–39; PageIndex
            // 3 skips 45, finds nothing, and gives rows 0–14.
            if ((from r in dvPrivliges.ToTable().AsEnumerable().Skip(this.PageIndex * this.PageSize).Take(this.PageSize) select r).FirstOrDefault() != null)
            {
                dt = (from r in dvPrivliges.ToTable().AsEnumerable().Skip(this.PageIndex * this.PageSize).Take(this.PageSize) select r).CopyToDataTable();
            }
            else
            {
                dt = (from r in dvPrivliges.ToTable().AsEnumerable().Skip(0).Take(this.PageSize) select r).CopyToDataTable();
            }
        }

        // With no rows CopyToDataTable is never reached, so an empty table is bound.
        if (dt == null)
        {
            dt = new DataTable();
        }

        privilegesGrid.DataSet = dt;
        // The total row count covers the whole table, not the page slice.
        privilegesGrid.TotalRowCount = datasetCount;
        // Paging turns on only above one page: 15 rows leave it off, 16 turn it on.
        privilegesGrid.EnabledPaging = datasetCount > this.PageSize;
        // The current operator's role id is rewritten into the hidden field on every bind.
        hdnRoleId.Value = ClientData.CurrentOperator.RoleId.ToString();
    }

    #endregion Helper Methods

    #region UI Essentials

    /// <summary>
    /// Initialize web data grid for the first time
    /// UI : caption for all columns and their visible index
    /// </summary>
    /// <param name="gr">reference of grid record</param>
    /// <param name="column0">column key</param>
    private void initializeGrid(GridRecord gr, string column0)
    {
        // Shows the given column first with the localized role name header; a missing key leaves
        // the row unchanged.
        GridRecordItem rItem0 = gr.Items.FindItemByKey(column0);
        if (rItem0 != null)
        {
            rItem0.Column.Hidden = false;
            rItem0.Column.Header.Text = LanguageLoader.GetText("SetupRoleForm_RoleName");
            rItem0.Column.VisibleIndex = 0;
        }
    }

    #endregion UI Essentials

    /// <summary>
    /// This screen name is passed to BasePage.GetSecurityLevel for Page_Load and both web methods.
    /// </summary>
    private static string SecreenName
    {
        get { return "Roles"; }
    }
    public static int GetSecurityLevel()
    {
        return (BasePage.GetSecurityLevel(SecreenName));
    }
}
