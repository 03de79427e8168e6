/*
 * Backs a find-usages page that loads panel, time schedule and access group lookups on the first
 * request, then answers button clicks with queries through a FindUsagesController. Panel counts
 * fill three text boxes, schedule usages fill a grouped list view, and access group usages and
 * both unused lists fill a paged grid. The grid's table is kept in Session["current_view"] so that
 * paging can rebind it. Security keys are built in OnInit and applied in Page_Load, and display
 * text is set in Page_PreRender, all on the first request only. Every search first hides both
 * result areas and shows the NoData cell when nothing comes back.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using Infragistics.Web.UI;
using Infragistics.WebUI.WebDataInput;
using Infragistics.Web.UI.GridControls;
using System.Collections.Generic;
using System.Linq;
using VelriRex.Languages;

public partial class Access_FindUsage_FindUsage : BasePage
{
    /// <summary>
    /// Set through Controller before Page_Load, or created in SetUpData on the request that needs
    /// it.
    /// </summary>
    private FindUsagesController _controller;

    /// <summary>
    /// Write-only, so a caller can supply its own controller before SetUpData would create a
    /// default one.
    /// </summary>
    public FindUsagesController Controller
    {
        set { this._controller = value; }
    }


    /// <summary>
    /// Called from Page_Load on every request. The lookups are loaded only on the first request,
    /// after DelayedLookups is set true, so the three loaders take their "lookup" result sets
    /// rather than the "List" ones.
    /// </summary>
    private void SetUpData()
    {
        if ((this._controller == null))
        {
            this._controller = new FindUsagesController();
        }
        if ((this._controller != null && !this.IsPostBack))
        {
            this._controller.DelayedLookups = true;
            this.LoadPanelsDropdown();
            this.LoadAccessGroups();
            this.LoadSchedule();
        }
    }

    /// <summary>
    /// Runs after any click handler in the request, and only on the first request, so on postbacks
    /// it does not overwrite the lblFindUtility text the handlers set.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            SetLanguageResource();
        }
    }

    /// <summary>
    /// Builds the field security on the first request before Page_Load, which reads it back from
    /// ViewState on that same request.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (!this.IsPostBack)
        {
            SetSecurityKeys();
        }
    }

    /// <summary>
    /// The master page title and icon are set on every request, and the lookups and security are
    /// set up first-request only.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        ((MasterPage)Master).PageName.Text = this.Title = LanguageLoader.GetText("FindUsagesView_frmFindUtility");
        ((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Usage.ico");
        this.SetUpData();
        if ((!this.IsPostBack))
        {
            HideListAndGRID();
            // With 'as', a missing or differently typed entry yields null and security is simply
            // not applied.
            FieldSecurity fs = this.ViewState["fieldSecurity"] as FieldSecurity;
            if ((fs != null))
            {
                fs.ApplySecurity();
            }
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
    /// The result set name depends on DelayedLookups. The combo is bound only when the first table
    /// has at least one row, otherwise it stays empty.
    /// </summary>
    private void LoadPanelsDropdown()
    {
        DataSet ds = null;
        if (this._controller.DelayedLookups)
        {
            ds = this._controller.GetResultSet("panellookup");
        }
        else
        {
            ds = this._controller.GetResultSet("panelList");
        }
        if ((ds != null))
        {
            if (ds.Tables.Count > 0)
            {
                if ((ds.Tables[0].Rows.Count > 0))
                {
                    // The lookup table must supply DisplayMember and ValueMember columns.
                    BasePage.DoComboEditor(ds.Tables[0], "DisplayMember", "ValueMember", ((System.Web.UI.Control)this.cboPanel));
                    this.cboPanel.DropDownContainerWidth = new Unit(240);
                }
            }
        }
    }

    private void LoadSchedule()
    {
        DataSet ds = null;
        if (this._controller.DelayedLookups)
        {
            ds = this._controller.GetResultSet("timeschedulelookup");
        }
        else
        {
            ds = this._controller.GetResultSet("timescheduleList");
        }
        if ((ds != null))
        {
            if (ds.Tables.Count > 0)
            {
                if ((ds.Tables[0].Rows.Count > 0))
                {
                    BasePage.DoComboEditor(ds.Tables[0], "DisplayMember", "ValueMember", ((System.Web.UI.Control)this.cboTimeschedules));
                    // Preselects the first schedule so that btnShowScheduleUsages finds
                    // SelectedItemIndex > -1. The panel combo gets no such default.
                    this.cboTimeschedules.SelectedItemIndex = 0;
                }
            }
        }
    }

    private void LoadAccessGroups()
    {
        DataSet ds = null;
        if (this._controller.DelayedLookups)
        {
            ds = this._controller.GetResultSet("accessgroupslookup");
        }
        else
        {
            ds = this._controller.GetResultSet("AccessGroupList");
        }
        if ((ds != null))
        {
            if (ds.Tables.Count > 0)
            {
                if ((ds.Tables[0].Rows.Count > 0))
                {
                    BasePage.DoComboEditor(ds.Tables[0], "DisplayMember", "ValueMember", ((System.Web.UI.Control)this.cboAccessGroups));
                    this.cboAccessGroups.SelectedItemIndex = 0;
                }
            }
        }
    }

    /// <summary>
    /// Clears the three count boxes first so that a failed or empty query leaves no stale figures.
    /// The counts are read from the first row only.
    /// </summary>
    private void LoadPanelUsages()
    {
        DataSet ds = this._controller.GetResultSet("panelUsagesByPanelID", this.GetPanelParamList());
        this.txtTotalBadges.Text = "";
        this.txtTotalAccGroups.Text = "";
        this.txtTotalAGBlocks.Text = "";
        if ((ds != null))
        {
            if (ds.Tables.Count > 0)
            {
                if ((ds.Tables[0].Rows.Count > 0))
                {
                    this.txtTotalBadges.Text = ds.Tables[0].Rows[0]["TotalBadges"].ToString();
                    this.txtTotalAccGroups.Text = ds.Tables[0].Rows[0]["TotalAccGroups"].ToString();
                    this.txtTotalAGBlocks.Text = ds.Tables[0].Rows[0]["TotalAgBlocks"].ToString();
                }
            }
        }
        // The counts are cleared first, and the no-data cell is shown when no row came back.
        NoData.Visible = !((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0));
    }

    /// <summary>
    /// An empty text box sends no parameters at all. Non-numeric text leaves panelID at 0, so "abc"
    /// sends PanelID 0, while "12" sends 12.
    /// </summary>
    private QueryParamList GetPanelParamList()
    {
        QueryParamList ql = new QueryParamList();
        int panelID = 0;
        if (!string.IsNullOrEmpty(this.txtpanel.Text))
        {
            Int32.TryParse(txtpanel.Text, out panelID);
            ql.AddParam("PanelID", System.Data.DbType.Int32, panelID);
            ql.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
        }
        return ql;
    }

    /// <summary>
    /// Only TimeZoneID is sent, with no OperatorID, and an unparsable value becomes 0.
    /// </summary>
    private QueryParamList GetScheduleParamList()
    {
        QueryParamList ql = new QueryParamList();
        int timeZoneID = 0;
        if ((this.cboTimeschedules.SelectedValue != null) && !string.IsNullOrEmpty(this.cboTimeschedules.SelectedValue))
        {
            Int32.TryParse(this.cboTimeschedules.SelectedValue.ToString(), out timeZoneID);
            ql.AddParam("TimeZoneID", System.Data.DbType.Int32, timeZoneID);
        }
        return ql;
    }

    /// <summary>
    /// Unlike the schedule list, this also sends the current operator's ID alongside AccessGroupID.
    /// </summary>
    private QueryParamList GetAGParamList()
    {
        QueryParamList ql = new QueryParamList();
        int accessGroupID = 0;
        if ((this.cboAccessGroups.SelectedValue != null) && !string.IsNullOrEmpty(this.cboAccessGroups.SelectedValue))
        {
            Int32.TryParse(this.cboAccessGroups.SelectedValue.ToString(), out accessGroupID);

            ql.AddParam("AccessGroupID", System.Data.DbType.Int32, accessGroupID);
            ql.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
        }
        return ql;
    }

    /// <summary>
    /// With p true the grid shows and the list view and NoData hide. With p false the list view and
    /// NoData show, and callers then correct both from the result.
    /// </summary>
    private void ShowGRID(bool p)
    {
        this.gridFindUsage.Visible = p;
        this.lstListBox.Visible = !p;
        NoData.Visible = !p;
    }

    /// <summary>
    /// Called at the start of each search so that results from an earlier search never stay on
    /// screen.
    /// </summary>
    private void HideListAndGRID()
    {
        this.gridFindUsage.Visible = false;
        this.lstListBox.Visible = false;
        NoData.Visible = false;
    }

    /// <summary>
    /// Pushes the typed panel number into the combo as its selection so that the two controls agree
    /// before the counts load.
    /// </summary>
    protected void btnLoadPanelUsages_Click(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(this.txtpanel.Text))
        {
            this.cboPanel.CurrentValue = string.Empty;
            this.cboPanel.SelectedValue = this.txtpanel.Text;
            this.LoadPanelUsages();
        }
    }

    /// <summary>
    /// Groups the schedule usage rows by their numeric ValueMember, which GetGroupName treats as a
    /// category code. For example, rows with ValueMember 0, 0 and 2 give a "Reader" group of two
    /// items and a "Relays" group of one.
    /// </summary>
    protected void btnShowScheduleUsages_Click(object sender, EventArgs e)
    {
        this.HideListAndGRID();
        this.lblFindUtility.Text = LanguageLoader.GetText("FindUsagesView_lblFindUtility_TimeScheduleUsages");
        if ((this.cboTimeschedules.SelectedItemIndex > -1))
        {
            this.lstListBox.Items.Clear();
            DataTable table = null;
            if ((this.cboTimeschedules.SelectedValue != null) && !string.IsNullOrEmpty(this.cboTimeschedules.SelectedValue))
            {
                table = this._controller.ScheduleUsages(Convert.ToInt32(this.cboTimeschedules.SelectedValue), false);
                // Passed by ref, so the helper is able to replace the table itself.
                LanguageHelper.TranslateTable(ref table);
            }
            List<Item> masterList = new List<Item>();
            foreach (DataRow dr in table.Rows)
            {
                Item it = new Item();
                // int.Parse throws if a ValueMember cell is not a whole number.
                it.ValueMember = int.Parse(dr["ValueMember"].ToString());
                it.DisplayMember = dr["DisplayMember"].ToString();
                masterList.Add(it);

            }
            List<ItemsGroup> masterGroup = new List<ItemsGroup>();
            // Distinct keeps the order in which each code first appears, so the groups follow the
            // table's order.
            foreach (var mID in masterList.Select(s => s.ValueMember).Distinct())
            {
                ItemsGroup mg = new ItemsGroup();
                mg.GroupName = GetGroupName(mID);
                mg.Items = masterList.Where(i => i.ValueMember.Equals(mID)).ToList();
                masterGroup.Add(mg);
            }

            this.lstListBox.DataSource = masterGroup;
            this.lstListBox.DataBind();
            // ShowGRID(false) forces the list view and NoData visible, and the next two lines then
            // set them from the actual item count.
            this.ShowGRID(false);
            lstListBox.Visible = lstListBox.Items.Count > 0;
            NoData.Visible = (lstListBox.Items.Count <= 0);
        }
        else
        {
            NoData.Visible = true;
        }
    }

    /// <summary>
    /// Lists schedules unused for the current operator. It resets the grid to page 0 and binds only
    /// when the first table has rows.
    /// </summary>
    protected void btnUnUsedTimeSchedules_Click(object sender, EventArgs e)
    {
        this.HideListAndGRID();
        this.lblFindUtility.Text = LanguageLoader.GetText("String_UnusedTimeSchedule");
        QueryParamList ql = new QueryParamList();
        ql.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
        DataSet ds = this._controller.GetResultSet("timeZoneUnused", ql);
        if ((ds != null))
        {
            if ((ds.Tables.Count > 0))
            {
                if ((ds.Tables[0].Rows.Count > 0))
                {
                    this.gridFindUsage.Behaviors.Paging.PageIndex = 0;
                    this.gridFindUsage.ClearDataSource();
                    this.gridFindUsage.DataSource = ds.Tables[0];
                    this.gridFindUsage.DataBind();
                    this.ShowGRID(true);
                    // Saves the bound table under the same session key as the other grid searches,
                    // so paging always rebinds the latest grid result.
                    Session["current_view"] = ds.Tables[0];
                }
                else
                {
                    NoData.Visible = true;
                }
            }
            else
            {
                NoData.Visible = true;
            }
        }
    }

    /// <summary>
    /// Binds the grid even when the first table has no rows. When the result set is null or has no
    /// tables, nothing is shown, because HideListAndGRID already hid everything.
    /// </summary>
    protected void btnShowAccessGrpUsages_Click(object sender, EventArgs e)
    {
        this.HideListAndGRID();
        this.lblFindUtility.Text = LanguageLoader.GetText("FindUsagesView_lblFindUtility_AccessGroupUsages");
        if ((this.cboAccessGroups.SelectedItemIndex > -1))
        {
            DataSet ds = this._controller.GetResultSet("accessGroupUsagesByAccessGroupID", this.GetAGParamList());
            if ((ds != null))
            {
                if ((ds.Tables.Count > 0))
                {
                    this.gridFindUsage.Behaviors.Paging.PageIndex = 0;
                    this.ShowGRID(true);
                    this.gridFindUsage.ClearDataSource();
                    this.gridFindUsage.DataSource = ds.Tables[0];
                    this.gridFindUsage.DataBind();
                    Session["current_view"] = ds.Tables[0];
                }
            }
        }
        else { NoData.Visible = true; }
    }

    /// <summary>
    /// The same flow as the unused schedules, with the three result checks combined into one
    /// condition.
    /// </summary>
    protected void btnUnusedAccessGroups_Click(object sender, EventArgs e)
    {
        this.HideListAndGRID();
        this.lblFindUtility.Text = LanguageLoader.GetText("FindUsagesView_lblFindUtility_UnusedAccessGroup");
        QueryParamList ql = new QueryParamList();
        ql.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
        DataSet ds = this._controller.GetResultSet("accessGroupUnused", ql);
        if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
        {
            this.gridFindUsage.Behaviors.Paging.PageIndex = 0;
            this.ShowGRID(true);
            this.gridFindUsage.ClearDataSource();
            this.gridFindUsage.DataSource = ds.Tables[0];
            this.gridFindUsage.DataBind();
            Session["current_view"] = ds.Tables[0];
        }
        else
        {
            NoData.Visible = true;
        }
    }

    /// <summary>
    /// Loads counts for the typed panel. Clearing the box only empties the three counts and leaves
    /// NoData as it was.
    /// </summary>
    protected void txtPanel_Leave(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(this.txtpanel.Text))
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
    /// Copies the chosen panel into the text box and reuses the Load button's handler, which writes
    /// the value back to the combo and loads the counts.
    /// </summary>
    protected void cboPanel_SelectionChanged(object sender, EventArgs e)
    {
        if (this.cboPanel.SelectedItem != null)
        {
            this.txtpanel.Text = this.cboPanel.SelectedValue;
            this.btnLoadPanelUsages_Click(sender, e);
        }
    }

    /// <summary>
    /// Rebinds the table saved by the last grid search. When none is stored, as after a
    /// schedule-usage search that saves nothing, it shows NoData instead.
    /// </summary>
    protected void gridFindUsage_PageIndexChanged(object sender, PagingEventArgs e)
    {
        DataTable dt = Session["current_view"] as DataTable;
        if ((dt != null) && (dt.Rows.Count > 0))
        {
            DataView dv = dt.DefaultView;
            this.PageSize = 20;
            this.ShowGRID(true);
            this.gridFindUsage.DataSource = dv;
            this.gridFindUsage.DataBind();
        }
        else
        {
            NoData.Visible = true;
        }
    }

    /// <summary>
    /// Runs for each bound row and names the columns of whichever result shape is in the grid.
    /// </summary>
    protected void gridFindUsage_InitializeRow(object sender, RowEventArgs e)
    {
        initializeGrid(e.Row, "TimeZoneID", "Badge", "Acc Grp No", "Description", "Name");
    }

    /// <summary>
    /// Each key is looked up on its own, and keys the current table lacks are skipped, so one
    /// method labels all result shapes. The first three columns found get a width of 100.
    /// </summary>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2, string column3, string column4)
    {
        GridRecordItem item = gr.Items.FindItemByKey(column0);
        if ((item != null))
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_TimeZoneID");
            item.Column.Width = new Unit(100);
        }
        item = gr.Items.FindItemByKey(column1);
        if ((item != null))
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_Badge");
            item.Column.Width = new Unit(100);
        }
        item = gr.Items.FindItemByKey(column2);
        if ((item != null))
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_AccGrpNo");
            item.Column.Width = new Unit(100);
        }
        item = gr.Items.FindItemByKey(column3);
        if ((item != null))
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_Description");
        }
        item = gr.Items.FindItemByKey(column4);
        if ((item != null))
        {
            item.Column.Hidden = false;
            item.Column.Header.Text = LanguageLoader.GetText("String_Name");
        }
    }

    /// <summary>
    /// Maps category codes 0 to 7 to localized group names, and any other code gives an empty name.
    /// Case 5 escapes angle brackets, so "&lt;x&gt;" becomes "&amp;lt;x&amp;gt;".
    /// </summary>
    private string GetGroupName(int valueMember)
    {
        string groupName = string.Empty;
        switch (valueMember)
        {
            case 0:
                groupName = LanguageLoader.GetText("String_Reader");
                break;
            case 1:
                groupName = LanguageLoader.GetText("String_Input");
                break;
            case 2:
                groupName = LanguageLoader.GetText("String_Relays");
                break;
            case 3:
                groupName = LanguageLoader.GetText("String_Link");
                break;
            case 4:
                groupName = LanguageLoader.GetText("FindUsagesView_Nodes");
                break;
            case 5:
                groupName = LanguageLoader.GetText("FindUsagesView_SchedEvents");
                groupName = groupName.Replace("<", "&lt;").Replace(">", "&gt;");
                break;
            case 6:
                groupName = LanguageLoader.GetText("String_AccessGroup");
                break;
            case 7:
                groupName = LanguageLoader.GetText("String_System_Settings");
                break;
            default:
                groupName = "";
                break;
        }

        return groupName;
    }

    /// <summary>
    /// Used as the FieldSecurity screen key.
    /// </summary>
    private static string SecreenName { get { return "Find Usage"; } }

    /// <summary>
    /// Each label shares a key with its editor, so both are governed together. The finished object
    /// is kept in ViewState for Page_Load to apply.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fs = new FieldSecurity();
        fs.ScreenKey = SecreenName;
        //counts
        fs.SetSecurityKey(this.grpCounts, "Counts");
        //panel
        fs.SetSecurityKey(this.lblPanel, "Panel");
        fs.SetSecurityKey(this.txtpanel, "Panel");
        //load
        fs.SetSecurityKey(this.btnLoad, "Load");
        //total badges
        fs.SetSecurityKey(this.lbltotalBadges, "Total Badges");
        fs.SetSecurityKey(this.txtTotalBadges, "Total Badges");
        //total acc groups
        fs.SetSecurityKey(this.lblTotalAccGroups, "Total Acc Groups");
        fs.SetSecurityKey(this.txtTotalAccGroups, "Total Acc Groups");
        //total ag blocks
        fs.SetSecurityKey(this.lblTotalAGBlocks, "Total AG Blocks");
        fs.SetSecurityKey(this.txtTotalAGBlocks, "Total AG Blocks");
        //time schedules
        fs.SetSecurityKey(this.grpTimeSchedules, "Time Schedule");
        fs.SetSecurityKey(this.cboTimeschedules, "Time Schedule List");
        fs.SetSecurityKey(this.btnShowScheduleUsages, "Show Schedule Usages");
        fs.SetSecurityKey(this.btnUnusedTimeSchedules, "Unused Time Schedule");
        //access groups
        fs.SetSecurityKey(this.grpAccessGroups, "Access Groups");
        fs.SetSecurityKey(this.cboAccessGroups, "Access Groups List");
        fs.SetSecurityKey(this.btnShowAccessGrpUsages, "Show Access Group Usages");
        fs.SetSecurityKey(this.btnUnusedAccessGroups, "Unused Access Group");
        //find utility
        fs.SetSecurityKey(this.lblFindUtility, "Find Utility");
        fs.SetSecurityKey(this.lstListBox, "Find Utility");
        this.ViewState["fieldSecurity"] = fs;
    }
}

/// <summary>
/// One group per distinct category code, bound as a row of lstListBox.
/// </summary>
public class ItemsGroup
{
    public string GroupName { get; set; }
    public List<Item> Items { get; set; }
}

/// <summary>
/// One row of the schedule usage table, where ValueMember holds the category code used for
/// grouping.
/// </summary>
public class Item
{
    public Int32 ValueMember { get; set; }
    public string DisplayMember { get; set; }
}
