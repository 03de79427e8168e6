/*
 * Lets an operator look up where a panel, a time schedule or an access group is used, and list the
 * schedules and access groups that are unused. On the first request the page fills its three
 * dropdowns from named controller result sets, records per-control security keys in view state
 * during OnInit and applies them in Page_Load, and sets localized texts in PreRender. Each button
 * or selection handler builds a parameter list from the current input, asks the controller for a
 * named result set, and then switches among the grid, the grouped list and the no-data cell. Any
 * table bound to the grid is also saved in session so that paging can rebind it on a later
 * postback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.GridControls;
using VelriRex.BL.ClientDataHandler;
using VelriRex.BL;
using VelriRex.KnownObjects;
using VelriRex.Languages;

public partial class Access_FindUsage_FindUsage : BasePage
{
    protected System.Web.UI.WebControls.Label lblPanel;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboPanel;
    protected System.Web.UI.WebControls.Label lblPanelNo;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtpanel;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnLoad;
    protected System.Web.UI.WebControls.Label lbltotalBadges;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtTotalBadges;
    protected System.Web.UI.WebControls.Label lblTotalAccGroups;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtTotalAccGroups;
    protected System.Web.UI.WebControls.Label lblTotalAGBlocks;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtTotalAGBlocks;
    protected Infragistics.WebUI.Misc.WebGroupBox grpCounts;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboTimeschedules;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnShowScheduleUsages;
    protected Infragistics.WebUI.Misc.WebGroupBox grpTimeSchedules;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnUnusedTimeSchedules;
    protected Infragistics.WebUI.Misc.WebGroupBox grpUnusedTimeSchedules;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboAccessGroups;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnShowAccessGrpUsages;
    protected Infragistics.WebUI.Misc.WebGroupBox grpAccessGroups;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnUnusedAccessGroups;
    protected Infragistics.WebUI.Misc.WebGroupBox grpUnusedAccessGroups;
    protected System.Web.UI.WebControls.Label lblFindUtility;
    protected System.Web.UI.WebControls.Label lblNoData;
    /// <summary>
    /// Table cell shown in place of results when a query gives nothing; every handler sets its
    /// visibility after the shared reset.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlTableCell NoData;
    /// <summary>
    /// Shared by the unused-schedule, access-group-usage and unused-access-group handlers; which
    /// columns exist depends on the handler that last bound it.
    /// </summary>
    protected Infragistics.Web.UI.GridControls.WebDataGrid gridFindUsage;
    /// <summary>
    /// Shows only time-schedule usages, bound to ItemsGroup objects with one group per category
    /// code.
    /// </summary>
    protected ListView lstListBox;
    protected System.Web.UI.HtmlControls.HtmlTable tlbNoData;
    protected System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;

    /// <summary>
    /// Filled through the Controller setter or, failing that, created in SetUpData on each request.
    /// </summary>
    private FindUsagesController _controller;
    /// <summary>
    /// Write-only, so a caller can supply a controller before Page_Load; SetUpData creates one only
    /// when none was set.
    /// </summary>
    public FindUsagesController Controller
    {
        set { _controller = value; }
    }

    /// <summary>
    /// Called from Page_Load on every request so that postback handlers, which run after Page_Load,
    /// find a controller. The dropdowns are filled only on the first request; on postbacks they
    /// keep their items through view state.
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
            _controller = new FindUsagesController();      
        if (_controller != null && !IsPostBack)
        {
            // Set before the three loaders run, because each of them reads it to choose between
            // its lookup and list result set names.
            _controller.DelayedLookups = true;
            LoadPanelsDropdown();
            LoadAccessGroups();
            LoadSchedule();
        }
    }

    /// <summary>
    /// Texts are applied only on the first request; after that the controls keep them through view
    /// state, except lblFindUtility, which the buttons overwrite.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
            SetLanguageResource();
    }

    /// <summary>
    /// Security keys are built once, on the first request, and placed in view state so that
    /// Page_Load can read them back.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (!IsPostBack)
            SetSecurityKeys();
    }
    
    protected void Page_Load(object sender, EventArgs e)
    {
        ((MasterPage)Master).PageName.Text = Title = LanguageLoader.GetText("FindUsagesView_frmFindUtility");
        ((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Usage.ico");
        // Must run before the first-request block and before any event handler, since all of them
        // use _controller.
        SetUpData();

        if (!IsPostBack)
        {
            // Starts the page with no grid, list or no-data cell until a query runs.
            HideListAndGRID();
            // Reads the object that SetSecurityKeys stored during OnInit; a missing entry leaves
            // the controls as they are.
            FieldSecurity fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
            if (fieldSecurity != null)
                fieldSecurity.ApplySecurity();
        }
    }

    private void SetLanguageResource()
    {
        grpCounts.Text = LanguageLoader.GetText("FindUsagesView_GrpCounts");
        lblPanel.Text = LanguageLoader.GetText("String_Panel_Name");
        lblPanelNo.Text = LanguageLoader.GetText("TelratixPanelView_Panel_Number");
        btnLoad.Text = LanguageLoader.GetText("FindUsagesView_btnLoad");
        lbltotalBadges.Text = LanguageLoader.GetText("FindUsagesView_TotalBadges");
        lblTotalAccGroups.Text = LanguageLoader.GetText("FindUsagesView_TotalAccGroups");
        lblTotalAGBlocks.Text = LanguageLoader.GetText("FindUsagesView_TotalAGBlocks");

        grpTimeSchedules.Text = LanguageLoader.GetText("String_TimeSchedule");
        grpUnusedTimeSchedules.Text = LanguageLoader.GetText("String_TimeSchedule_Unused");
        btnShowScheduleUsages.Text = LanguageLoader.GetText("FindUsagesView_btnShowScheduleUsages");
        btnUnusedTimeSchedules.Text = LanguageLoader.GetText("String_UnusedTimeSchedule");

        grpAccessGroups.Text = LanguageLoader.GetText("String_Access_Groups");
        grpUnusedAccessGroups.Text = LanguageLoader.GetText("String_Access_Groups_Unused");
        btnShowAccessGrpUsages.Text = LanguageLoader.GetText("FindUsagesView_btnShowAccessGroupUsages");
        btnUnusedAccessGroups.Text = LanguageLoader.GetText("FindUsagesView_btnUnusedAccessGroup");

        lblFindUtility.Text = LanguageLoader.GetText("FindUsagesView_lblFindUtility");
        lblNoData.Text = LanguageLoader.GetText("FindUsagesView_NoData");
    }

    /// <summary>
    /// Loads the combo editor
    /// </summary>
    private void LoadPanelsDropdown()
    {
        // Uses the panellookup result set when DelayedLookups is true and panelList otherwise. The
        // first table is handed to DoComboEditor with its DisplayMember and ValueMember column
        // names; a null, table-less or empty result leaves cboPanel unfilled. Unlike the other two
        // loaders, this one preselects no item.
        DataSet ds = null;
        if(_controller.DelayedLookups)
            ds = _controller.GetResultSet("panellookup");
        else
            ds = _controller.GetResultSet("panelList");
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            DoComboEditor(ds.Tables[0], "DisplayMember", "ValueMember", cboPanel);
            // The 240 width is set only when the dropdown received items.
            cboPanel.DropDownContainerWidth = new System.Web.UI.WebControls.Unit(240);
        }
    }
    /// <summary>
    /// Loads the schedule
    /// </summary>
    private void LoadSchedule()
    {
        DataSet ds = null;
        if (_controller.DelayedLookups)
            ds = _controller.GetResultSet("timeschedulelookup");
        else
            ds = _controller.GetResultSet("timescheduleList");
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            DoComboEditor(ds.Tables[0], "DisplayMember", "ValueMember", cboTimeschedules);
            // The first schedule is preselected so that the schedule-usage button finds
            // SelectedItemIndex above -1 without a user choice.
            cboTimeschedules.SelectedItemIndex = 0;
        }
    }
    /// <summary>
    /// Loads the AccessG roups
    /// </summary>
    private void LoadAccessGroups()
    {
        DataSet ds = null;
        if (_controller.DelayedLookups)
            ds = _controller.GetResultSet("accessgroupslookup");
        else
            ds = _controller.GetResultSet("AccessGroupList");
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            DoComboEditor(ds.Tables[0], "DisplayMember", "ValueMember", cboAccessGroups);
            // Preselects the first access group, for the same reason as the schedule dropdown.
            cboAccessGroups.SelectedItemIndex = 0;
        }

    }
    /// <summary>
    /// Loads the panel usages
    /// </summary>
    private void LoadPanelUsages()
    {
        // Clears any grid or list left by an earlier query before the counts are shown.
        HideListAndGRID();
        // The panel number comes from txtpanel through GetPanelParamList, so with an empty text
        // box the query gets no parameters.
        DataSet ds = _controller.GetResultSet("panelUsagesByPanelID", GetPanelParamList());
        // Counts are read only from the first row of the first table. With no rows, the previous
        // totals are cleared and the no-data cell is shown.
        txtTotalBadges.Text = txtTotalAccGroups.Text = txtTotalAGBlocks.Text = string.Empty;
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            txtTotalBadges.Text = ds.Tables[0].Rows[0]["TotalBadges"].ToString();
            txtTotalAccGroups.Text = ds.Tables[0].Rows[0]["TotalAccGroups"].ToString();
            txtTotalAGBlocks.Text = ds.Tables[0].Rows[0]["TotalAgBlocks"].ToString();
        }
        // Uses the same test as the block above, so the no-data cell shows exactly when the three
        // totals were left empty.
        NoData.Visible = !(ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0);
    }
    /// <summary>
    /// Gets the panel param list.
    /// </summary>
    /// <returns></returns>
    private QueryParamList GetPanelParamList()
    {
        QueryParamList paramList = new QueryParamList();
        // Both parameters are added together or not at all; empty text gives an empty list.
        if (!string.IsNullOrEmpty(txtpanel.Text))
        {
            int panelid = 0;
            // Text that does not parse leaves panelid at 0, so for example "12a" sends PanelID 0
            // rather than failing.
            int.TryParse(txtpanel.Text, out panelid);
            paramList.AddParam("PanelID", System.Data.DbType.Int32, panelid);
            paramList.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
        }
        return paramList;
    }
    /// <summary>
    /// Gets the schedule param list.
    /// </summary>
    /// <returns></returns>
    private QueryParamList GetScheduleParamList()
    {
        // Sends only TimeZoneID; unlike the panel and access-group lists it adds no OperatorID.
        QueryParamList paramList = new QueryParamList();
        if (cboTimeschedules.SelectedValue != null && !string.IsNullOrEmpty(cboTimeschedules.SelectedValue))
        {
            int timezoneid = 0;
            // A selected value that is not an integer is sent as 0.
            int.TryParse(cboTimeschedules.SelectedValue.ToString(), out timezoneid); 
            paramList.AddParam("TimeZoneID", System.Data.DbType.Int32, timezoneid);
        }
        return paramList;
    }
    /// <summary>
    /// Gets the AG param list.
    /// </summary>
    /// <returns></returns>
    private QueryParamList GetAGParamList()
    {
        QueryParamList paramList = new QueryParamList();
        // Adds AccessGroupID and OperatorID together, or nothing when no value is selected.
        if(cboAccessGroups.SelectedValue != null && !string.IsNullOrEmpty(cboAccessGroups.SelectedValue))
        {
            int accgrpid = 0;
             // A non-numeric selected value falls back to 0, as in the other parameter builders.
             int.TryParse(cboAccessGroups.SelectedValue.ToString(),out accgrpid);
            paramList.AddParam("AccessGroupID", System.Data.DbType.Int32,accgrpid);
            paramList.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
        }
        return paramList;
    }

    /// <summary>
    /// Shows the GRID.
    /// </summary>
    /// <param name="p">if set to <c>true</c> [p].</param>
    private void ShowGRID(bool p)
    {
        // true shows the grid and hides the list and no-data cell. false shows the list and also
        // the no-data cell, so callers passing false set both again from the list's item count.
        gridFindUsage.Visible = p;
        lstListBox.Visible = !p;
        NoData.Visible = !p;
    }
    /// <summary>
    /// Hides the list and GRID.
    /// </summary>
    private void HideListAndGRID()
    {
        // Resets all three result areas; every query handler calls this first so that results from
        // a different button don't stay on screen.
        gridFindUsage.Visible = false;
        lstListBox.Visible = false;
        NoData.Visible = false;
    }

    #region Events
    /// <summary>
    /// Handles the OnClick event of the btnLoadPanelUsages control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void btnLoadPanelUsages_Click(object sender, EventArgs e)
    {
        // With an empty text box nothing happens, and the totals from the last load remain.
        if(!string.IsNullOrEmpty(txtpanel.Text))
        {
            // Clears any text typed into the dropdown, then selects the item whose value equals
            // the typed panel number, so the dropdown matches the text box.
            cboPanel.CurrentValue = string.Empty;
            cboPanel.SelectedValue = txtpanel.Text;
            LoadPanelUsages();
        }
    }
    /// <summary>
    /// Handles the OnClick event of the btnSchedUsages control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void btnShowScheduleUsages_Click(object sender, EventArgs e)
    {
        // Resets the result areas and relabels the heading before checking whether a schedule is
        // selected.
        HideListAndGRID();
        lblFindUtility.Text = LanguageLoader.GetText("FindUsagesView_lblFindUtility_TimeScheduleUsages");
        // With no selected schedule only the no-data cell is shown.
        if (cboTimeschedules.SelectedItemIndex > -1)
        {
            lstListBox.Items.Clear();
            DataTable dt = null;
            if (cboTimeschedules.SelectedValue != null && !string.IsNullOrEmpty(cboTimeschedules.SelectedValue))
            {
                // Passes the selected schedule id with the flag set to false and then lets
                // LanguageHelper translate the returned table, which it takes by ref.
                dt = _controller.ScheduleUsages(Convert.ToInt32(cboTimeschedules.SelectedValue), false);
                LanguageHelper.TranslateTable(ref dt);
            }
            List<Item> itemList = new List<Item>();
            Item itm;
            foreach (DataRow dr in dt.Rows)
            {
                itm = new Item();
                // Each row's ValueMember must hold an integer; int.Parse throws on anything else.
                itm.ValueMember = int.Parse(dr["ValueMember"].ToString());
                itm.DisplayMember = dr["DisplayMember"].ToString();
                itemList.Add(itm);
            }
            List<ItemsGroup> temList = new List<ItemsGroup>();
            // Groups items by category code in first-seen order. For rows with codes 2, 0, 2 this
            // gives a Relays group with two items, then a Reader group with one.
            foreach(int valueMember in itemList.Select( s=>s.ValueMember).Distinct())
            {                
                ItemsGroup itg = new ItemsGroup();
                // Codes outside 0 to 7 get an empty group name but are still listed.
                itg.GroupName = GetGroupName(valueMember);                
                itg.Items = itemList.Where(i => i.ValueMember.Equals(valueMember)).ToList();
                temList.Add(itg);
            }
            lstListBox.DataSource = temList;
            lstListBox.DataBind();
            // ShowGRID(false) hides the grid; the next two lines then show either the list or the
            // no-data cell, depending on whether anything was bound.
            ShowGRID(false);
            lstListBox.Visible = lstListBox.Items.Count > 0;
            NoData.Visible = !(lstListBox.Items.Count > 0);
        }
        else
            NoData.Visible = true;
    }
    /// <summary>
    /// Handles the OnClick event of the btnUnusedTimeSchedules control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void btnUnUsedTimeSchedules_Click(object sender, EventArgs e)
    {
        // Needs no selection; the query is scoped only by the current operator's id.
        HideListAndGRID();
        lblFindUtility.Text = LanguageLoader.GetText("String_UnusedTimeSchedule");
        QueryParamList paramList = new QueryParamList();
        paramList.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
        // A null DataSet leaves all result areas hidden, with no no-data cell.
        DataSet ds = _controller.GetResultSet("timeZoneUnused", paramList);
        if (ds != null)
        {
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Resets paging to the first page so an index left from an earlier, longer result
                // isn't applied to the new table.
                gridFindUsage.Behaviors.Paging.PageIndex = 0;
                gridFindUsage.ClearDataSource();
                gridFindUsage.DataSource = ds.Tables[0];
                gridFindUsage.DataBind();
                ShowGRID(true);
                // Saved so that gridFindUsage_PageIndexChanged can rebind the same table on a
                // later postback.
                Session["current_view"] = ds.Tables[0];
            }
            else
                NoData.Visible = true;
        }
    }
    /// <summary>
    /// Handles the OnClick event of the btnAccGrpUsages control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void btnShowAccessGrpUsages_Click(object sender, EventArgs e)
    {
        HideListAndGRID();
        lblFindUtility.Text = LanguageLoader.GetText("FindUsagesView_lblFindUtility_AccessGroupUsages");
        if (cboAccessGroups.SelectedItemIndex > -1)
        {
            DataSet ds = _controller.GetResultSet("accessGroupUsagesByAccessGroupID", GetAGParamList());
            // Only the table count is checked, so a first table with zero rows is still bound and
            // the grid shown instead of the no-data cell.
            if (ds != null && ds.Tables.Count > 0)
            {
                gridFindUsage.Behaviors.Paging.PageIndex = 0;
                ShowGRID(true);
                gridFindUsage.ClearDataSource();
                gridFindUsage.DataSource = ds.Tables[0];
                gridFindUsage.DataBind();
                Session["current_view"] = ds.Tables[0];
            }
        }
        else
            NoData.Visible = true;
    }
    /// <summary>
    /// Handles the Click event of the btnUnusedAccessGroups control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void btnUnusedAccessGroups_Click(object sender, EventArgs e)
    {
        HideListAndGRID();
        lblFindUtility.Text = LanguageLoader.GetText("FindUsagesView_lblFindUtility_UnusedAccessGroup");
        QueryParamList paramList = new QueryParamList();
        paramList.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
        DataSet ds = _controller.GetResultSet("accessGroupUnused", paramList);
        // Unlike the access-group-usage handler, this checks for rows and shows the no-data cell
        // when there are none.
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
             // Paging restarts at page one before the new unused-group table is bound.
             gridFindUsage.Behaviors.Paging.PageIndex = 0;
            ShowGRID(true);
            gridFindUsage.ClearDataSource();
            gridFindUsage.DataSource = ds.Tables[0];
            gridFindUsage.DataBind();
            Session["current_view"] = ds.Tables[0];
        }
        else
            NoData.Visible = true;
    }

    /// <summary>
    /// A non-empty panel number loads its counts at once; clearing the text only empties the totals
    /// and leaves the no-data cell as it was.
    /// </summary>
    protected void txtPanel_Leave(object sender, EventArgs e)
    {
        if(!string.IsNullOrEmpty(txtpanel.Text))
        {
            LoadPanelUsages();
        }
        else
        {
            txtTotalBadges.Text = "";
            txtTotalAccGroups.Text = "";
            txtTotalAGBlocks.Text = "";
        }
    }

    /// <summary>
    /// Copies the chosen panel's value into txtpanel and reuses the button handler, which reselects
    /// the same item and loads its counts.
    /// </summary>
    protected void cboPanel_SelectionChanged(object sender, EventArgs e)
    {
        if (cboPanel.SelectedItem != null)
        {
            txtpanel.Text = cboPanel.SelectedValue;
            btnLoadPanelUsages_Click(sender, e);
        }
    }

    /// <summary>
    /// The grid's data is taken from session, where the last grid-binding handler left its table.
    /// If that table is missing or has no rows, only the no-data cell is shown.
    /// </summary>
    protected void gridFindUsage_PageIndexChanged(object sender, PagingEventArgs e)
    {
        DataTable dt = Session["current_view"] as DataTable;
        if (dt != null && dt.Rows.Count > 0)
        {
            DataView dataView = dt.DefaultView;
            if (dt.Rows.Count > 0)
            {
                // By this point the grid already holds the page the user asked for.
                int pageIndex = gridFindUsage.Behaviors.Paging.PageIndex;
                PageSize = 20;
                if (dataView.ToTable().AsEnumerable().Skip(pageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                    dataView.ToTable().AsEnumerable().Skip(pageIndex * PageSize).Take(PageSize).CopyToDataTable();
                else
                    dataView.ToTable().AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
            }
            // The whole stored table's default view is rebound, with the page index that the grid
            // already holds.
            ShowGRID(true);
             this.gridFindUsage.DataSource = dataView;          
            this.gridFindUsage.DataBind();
        }
        else
            NoData.Visible = true;
    }

    /// <summary>
    /// Runs for each grid row with fixed column keys; keys that are missing from the current result
    /// are skipped, so one handler serves all three grid queries.
    /// </summary>
    protected void gridFindUsage_InitializeRow(object sender, RowEventArgs e)
    {
        initializeGrid(e.Row, "TimeZoneID", "Badge", "Acc Grp No", "Description", "Name");
    }

    /// <summary>
    /// Initializes the grid.
    /// </summary>
    /// <param name="gr">The gr.</param>
    /// <param name="column0">The column0.</param>
    /// <param name="column1">The column1.</param>
    /// <param name="column2">The column2.</param>
    /// <param name="column3">The column3.</param>
    /// <param name="column4">The column4.</param>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2, string column3, string column4)
    {
        // Each found column is unhidden and gets a localized header. The header key is tied to the
        // parameter's position, not its value, so column0 always gets the TimeZoneID header and
        // column4 the Name header. Only the first three columns get a width of 100; Description
        // and Name keep the grid's default. Because the settings are on the shared column, every
        // row sets them again.
        GridRecordItem gfield = gr.Items.FindItemByKey(column0);

        if (gfield != null)
        {
            gfield.Column.Hidden = false;
            gfield.Column.Header.Text = LanguageLoader.GetText("String_TimeZoneID");
            gfield.Column.Width = new System.Web.UI.WebControls.Unit(100);
        }
        gfield = gr.Items.FindItemByKey(column1);
        if (gfield != null)
        {
            gfield.Column.Hidden = false;
            gfield.Column.Header.Text = LanguageLoader.GetText("String_Badge");
            gfield.Column.Width = new System.Web.UI.WebControls.Unit(100);
        }
        gfield = gr.Items.FindItemByKey(column2);
        if (gfield != null)
        {
            gfield.Column.Hidden = false;
            gfield.Column.Header.Text = LanguageLoader.GetText("String_AccGrpNo");
            gfield.Column.Width = new System.Web.UI.WebControls.Unit(100);
        }
        gfield = gr.Items.FindItemByKey(column3);
        if (gfield != null)
        {
            gfield.Column.Hidden = false;
            gfield.Column.Header.Text = LanguageLoader.GetText("String_Description");
        }
        gfield = gr.Items.FindItemByKey(column4);
        if (gfield != null)
        {
            gfield.Column.Hidden = false;
            gfield.Column.Header.Text = LanguageLoader.GetText("String_Name");
        }
    }

    /// <summary>
    /// Gets the name of the group.
    /// </summary>
    /// <param name="valueMember">The value member.</param>
    /// <returns></returns>
    private string GetGroupName(int valueMember)
    {
        string strGrpName = string.Empty;
        // Maps category codes 0 to 7 from the schedule-usage rows to localized group headings; any
        // other code gives an empty string.
        switch (valueMember)
        {
            case 0:
                strGrpName = LanguageLoader.GetText("String_Reader");
                break;
            case 1:
                strGrpName = LanguageLoader.GetText("String_Input");
                break;
            case 2:
                strGrpName = LanguageLoader.GetText("String_Relays");
                break;
            case 3:
                strGrpName = LanguageLoader.GetText("String_Link");
                break;
            case 4:
                strGrpName = LanguageLoader.GetText("FindUsagesView_Nodes");
                break;
            case 5:
                strGrpName = LanguageLoader.GetText("FindUsagesView_SchedEvents");
                break;
            case 6:
                strGrpName = LanguageLoader.GetText("String_AccessGroup");
                break;
            case 7:
                strGrpName = LanguageLoader.GetText("String_System_Settings");
                break;
            default:
                strGrpName = "";
                break;
        }
        return strGrpName;
    }
    #endregion

    #region Securuity

    /// <summary>
    /// Screen key under which all of this page's control keys are registered.
    /// </summary>
    private static string SecreenName
    {
        get { return "Find Usage";}
    }

    private void SetSecurityKeys()
    {
        // Controls given the same key are governed together, for example lblPanel and txtpanel
        // under Panel, and lstListBox with lblFindUtility under Find Utility. cboPanel and
        // gridFindUsage are not registered here.
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;
        fieldSecurity.SetSecurityKey(grpCounts, "Counts");
        fieldSecurity.SetSecurityKey(lblPanel, "Panel");
        fieldSecurity.SetSecurityKey(txtpanel, "Panel");
        fieldSecurity.SetSecurityKey(btnLoad, "Load");
        fieldSecurity.SetSecurityKey(lbltotalBadges, "Total Badges");
        fieldSecurity.SetSecurityKey(txtTotalBadges, "Total Badges");
        fieldSecurity.SetSecurityKey(lblTotalAccGroups, "Total Acc Groups");
        fieldSecurity.SetSecurityKey(txtTotalAccGroups, "Total Acc Groups");
        fieldSecurity.SetSecurityKey(lblTotalAGBlocks, "Total AG Blocks");
        fieldSecurity.SetSecurityKey(txtTotalAGBlocks, "Total AG Blocks");
        fieldSecurity.SetSecurityKey(grpTimeSchedules, "Time Schedule");
        fieldSecurity.SetSecurityKey(cboTimeschedules, "Time Schedule List");
        fieldSecurity.SetSecurityKey(btnShowScheduleUsages, "Show Schedule Usages");
        fieldSecurity.SetSecurityKey(btnUnusedTimeSchedules, "Unused Time Schedule");
        fieldSecurity.SetSecurityKey(grpAccessGroups, "Access Groups");
        fieldSecurity.SetSecurityKey(cboAccessGroups, "Access Groups List");
        fieldSecurity.SetSecurityKey(btnShowAccessGrpUsages, "Show Access Group Usages");
        fieldSecurity.SetSecurityKey(btnUnusedAccessGroups, "Unused Access Group");
        fieldSecurity.SetSecurityKey(lblFindUtility, "Find Utility");
        fieldSecurity.SetSecurityKey(lstListBox, "Find Utility");
        // Stored for Page_Load on this request to read back and apply.
        this.ViewState["fieldSecurity"] = fieldSecurity;
    }
   
    #endregion
}
/// <summary>
/// One heading in the schedule-usage list, holding every Item whose category code produced that
/// GroupName.
/// </summary>
public class ItemsGroup
{
    /// <summary>
    /// Gets or sets the name of the group.
    /// </summary>
    /// <value>The name of the group.</value>
    public string GroupName { get; set; }
    /// <summary>
    /// Gets or sets the items.
    /// </summary>
    /// <value>The items.</value>
    public List<Item> Items { get; set; }
}

/// <summary>
/// One schedule-usage row; ValueMember is the category code parsed from the row and decides the
/// item's group, and DisplayMember is the row's text.
/// </summary>
public class Item
{
    /// <summary>
    /// Gets or sets the value member.
    /// </summary>
    /// <value>The value member.</value>
    public int ValueMember { get; set; }
    /// <summary>
    /// Gets or sets the display member.
    /// </summary>
    /// <value>The display member.</value>
    public string DisplayMember { get; set; }
}
