/*
 * Shows shunt groups in a grid and lets the user filter, edit, add and delete them. The search
 * handlers only store a mode in Session["DeviceSearchType"]. SetDataBindings reads that mode when
 * the grid binds, fetches rows through a ShuntGroupsController and applies the matching filter,
 * then hands pnlGrid a DataView. Edit and New go to ShuntGroupsInsertUpdate.aspx and pass the
 * selected row's caObjectID and ShuntID in the query string. Delete calls the controller directly
 * with the row's key. The stored mode stays in session across requests until another search
 * handler replaces it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Infragistics.Web.UI.ListControls;
using Obmelor.Web.Controllers;
using Obmelor.Web.UserControls;
using Obmelor.Web.Enums;

using ACS.BL.ClientDataHandler;

using VelriRex.Languages;
using VelriRex.KnownObjects;
using Infragistics.JavaScriptClassGenerator;
using Infragistics.Web.UI;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.NavigationControls;

using Infragistics.Web.UI.Misc;
using Markup = System.Collections.Generic.Dictionary<string, object>;
using ResourceString = Obmelor.UrlProvider.ResourceString;
using Utils = Obmelor.UrlProvider.Utils;

public partial class Configuration_ShuntGroups_ShuntGroupsBrowser : BasePage, System.Web.SessionState.IRequiresSessionState
{
    private Obmelor.Web.Controllers.ShuntGroupsController _controller;
    /// <summary>
    /// Creates a controller on first read and returns that same instance afterwards. The getter
    /// does not subscribe to setDataBindings; SetUpData does that.
    /// </summary>
    public Obmelor.Web.Controllers.ShuntGroupsController Controller
    {
        get
        {
            if (_controller == null)
                _controller = new ShuntGroupsController();

            return _controller;
        }
        set
        {
            _controller = value;
        }
    }

    /// <summary>
    /// Makes sure a controller exists and hooks SetDataBindings to its setDataBindings event, so
    /// the controller can ask the page to rebind. Page_Load runs it on every request, but
    /// SetDataBindings then replaces _controller with a new instance that has no such subscription.
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
            _controller = new ShuntGroupsController();

        if (_controller != null)
        {
            _controller.setDataBindings += SetDataBindings;
        }
    }

    public override string DeletePrompt()
    {
        return (LanguageLoader.GetText("String_DeletePrompt"));
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Label pagelbl = Page.Master.FindControl("pageName") as Label;
        pagelbl.Text = "Shunt Groups Browser";

        SetUpData();

        // On a first load only ShuntGrdView is cleared, so a search mode left in session by an
        // earlier visit still decides which rows are bound. The advanced-search field list is
        // built only here.
        if (!IsPostBack)
        {
            Session["ShuntGrdView"] = null;
            SetDataBindings();

            ucAdvancedSearch.AdvancedSearchFields = BuildFieldColumnDataTable();
        }
    }

    /// <summary>
    /// Picks the grid rows from the session search mode, using a fresh controller on each call. ds
    /// and dv start empty, so a path that never assigns them binds an empty view.
    /// </summary>
    private void SetDataBindings()
    {
        _controller = new ShuntGroupsController();
        DataSet ds = new DataSet();
        DataView dv = new DataView();
        String searchQuery = string.Empty;

        // A missing session entry counts as None, as on a user's first visit.
        DeviceSearchType searchType = (Session["DeviceSearchType"] == null) ? DeviceSearchType.None : (DeviceSearchType)Session["DeviceSearchType"];

        switch (searchType)
        {
            case DeviceSearchType.QuickApplySearch:
                ds = _controller.GetGridData();
                dv = new DataView(ds.Tables[0]);
                searchQuery = QuickSearch1.QuickSearchString;
                if (!string.IsNullOrEmpty(searchQuery))
                {
                    // The quick-search string is used as an ADO.NET RowFilter expression over the
                    // first table, so the filtering happens in memory on the full grid data.
                    dv.RowFilter = searchQuery;
                    if (dv != null)
                    {
                        QuickSearch1.ShowAllButtonEnabled = true;
                        QuickSearch1.SearchButtonEnabled = true;
                        QuickSearch1.SearchButtonText = LanguageLoader.GetText("String_Toolbar_Search");
                    }
                }
                break;

            case DeviceSearchType.QuickShowAll:
                ds = _controller.GetGridData();
                dv = new DataView(ds.Tables[0]);
                // When both the device ID box and the description box are empty, both buttons are
                // disabled and the search button text becomes a prompt to enter criteria;
                // otherwise the buttons keep their current state.
                if (string.IsNullOrEmpty(QuickSearch1.DeviceID) && string.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");

                }
                break;

            case DeviceSearchType.AdvancedSearch:
                searchQuery = ucAdvancedSearch.AdvancedSearchString;
                string itemName = _controller.GetDataItemName;
                string err = null;
                // Always passed as false from this page.
                bool isOfflineAdvSearch = false;

                if (!String.IsNullOrEmpty(searchQuery))
                {
                    try
                    {
                        // A bad filter expression comes back as an error text in err, which is
                        // shown; ds then has no table and the grid shows no rows.
                        ds = _controller.GetWhereResultSet(itemName, searchQuery, ref err,  isOfflineAdvSearch);
                    }
                    catch (InvalidExpressionException)
                    {
                    }
                    // An InvalidExpressionException is swallowed. ds then keeps the empty DataSet
                    // made at the top of the method, so the table check below leaves dv empty.
                    if (!String.IsNullOrEmpty(err))
                        ShowMessage(err, WebAsyncRefreshPanel2);

                    // Show All is enabled only when the where query produced at least one table.
                    if (ds != null)
                    {
                        if (ds.Tables.Count != 0)
                        {
                            dv = new DataView(ds.Tables[0]);
                            QuickSearch1.ShowAllButtonEnabled = true;
                        }
                    }                   
                }
                else
                {
                    // An empty advanced-search string falls back to the full grid data.
                    ds = _controller.GetGridData();
                    dv = new DataView(ds.Tables[0]);
                }

                break;

            case DeviceSearchType.None:
                ds = _controller.GetGridData();
                dv = new DataView(ds.Tables[0]);
                QuickSearch1.ShowAllButtonEnabled = false;
                break;
        }
        // The grid always receives a DataView, never the DataSet itself.
        pnlGrid.DataSet = dv;

    }

    protected void pnlGrid_SelectedRowsChange(object sender, EventArgs e)
    {
    }

    protected void pnlGrid_ActiveRowChange(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Hides caObjectId and ShuntID on every row as it is initialised. The Edit and New handlers
    /// still read ShuntID from the row's cells by column index.
    /// </summary>
    protected void pnlGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        pnlGrid.HideColumn("caObjectId", e.Row);
        pnlGrid.HideColumn("ShuntID", e.Row);

        pnlGrid.MakeEqualSizeColumun(e.Row);
    }

    protected void pnlGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        WebDataGrid grid = pnlGrid.ConfigGrid;

        // always resets to the first page on new page database eg after an add or insert
        grid.Behaviors.Paging.PageIndex = 0;

        SetDataBindings();
    }

    /// <summary>
    /// Takes the first element of the selected row's DataKey array as the object's Guid. If no row
    /// is selected, the key is not an array, or the element is not a Guid, the code throws inside
    /// the try and shows the refresh message without leaving the page.
    /// </summary>
    protected void pnlToolbar_btnEdit_Click(object sender, EventArgs e)
    {
        Guid g = Guid.Empty;
        GridRecord record = pnlGrid.SelectedRow;

        try
        {
            object key = ((object[])((GridRecord)record).DataKey)[0];
            g = (Guid)key;
        }
        catch (Exception)
        {
            ShowMessage("Selected Key Cannot be Parsed!. Please refresh the Page and Try Again", WebAsyncRefreshPanel2);
            return;
        }

        // ShuntID comes from the row's cell text and defaults to "1" when the column index is -1.
        // For a row with ShuntID 3, the target page gets caObjectID set to the row's Guid and
        // ShuntID=3.
        int index = GetIndexofColumn("ShuntID", record);
        string shuntId = "1";

        if (index > -1)
            shuntId = record.Items[index].Text;

        RedirectFromRefreshPanel(string.Format("ShuntGroupsInsertUpdate.aspx?caObjectID={0}&&ShuntID={1}", g, shuntId), WebAsyncRefreshPanel2);
    }

    /// <summary>
    /// Opens the insert page without a caObjectID, which puts that page on its new-object path.
    /// With a row selected, that row's ShuntID is passed along. With none, the URL has no query
    /// string and the insert page falls back to ShuntID 1.
    /// </summary>
    protected void btnNew_Click(object sender, EventArgs e)
    {
        GridRecord record = pnlGrid.SelectedRow;
        string url = "ShuntGroupsInsertUpdate.aspx";

        if (record != null)
        {
            int index = GetIndexofColumn("ShuntID", record);
            string shuntId = "1";

            if (index > -1)
                shuntId = record.Items[index].Text;

            url = string.Format("ShuntGroupsInsertUpdate.aspx?ShuntID={0}", shuntId);
        }

        RedirectFromRefreshPanel(url, WebAsyncRefreshPanel2);
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        string key = string.Empty;
        GridRecord record = pnlGrid.SelectedRow;

        // The key is turned into a string here and back into a Guid below with GuidConverter. An
        // empty string means no row was selected.
        if (record != null)
            key = ((object[])((GridRecord)record).DataKey)[0].ToString();

        if (string.IsNullOrEmpty(key))
        {
            ShowMessage("Please Select A Device First And Click Delete", WebAsyncRefreshPanel2);
            return;
        }

        Guid gKey = (Guid)new System.ComponentModel.GuidConverter().ConvertFromString(key);
        // DeleteItem reports failure as message text; null or empty means the delete succeeded.
        string errMsg = Controller.DeleteItem(gKey);

        if (!string.IsNullOrEmpty(errMsg))
        {
            ShowMessage(errMsg, WebAsyncRefreshPanel2);
        }
        else
        {
            ShowMessage("Device Deleted Successfully", WebAsyncRefreshPanel2);
        }
    }

    #region Advanced Search

    /// <summary>
    /// The search handlers only record the mode; SetDataBindings applies it the next time the grid
    /// binds.
    /// </summary>
    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.AdvancedSearch;
    }

    #endregion

    #region QuickSearch

    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickApplySearch;
    }

    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickShowAll;
    }

    #endregion

    /// <summary>
    /// Describes the fields offered by the advanced search, one row per field. Name is the column
    /// name and Type is the SearchCategoryType member name as text; for example, ShuntID is offered
    /// as Numeric and LastUpdated as Date.
    /// </summary>
    private DataTable BuildFieldColumnDataTable()
    {
        DataTable table = new DataTable();
        // Column 1: Name
        DataColumn dtcName = new DataColumn("Name", typeof(string));
        // Column 2: Type
        DataColumn dtcType = new DataColumn("Type", typeof(string));
        table.Columns.Add(dtcName);
        table.Columns.Add(dtcType);
          DataRow dr = table.NewRow();
        dr["Name"] = "Active";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        table.Rows.Add(dr);
        dr = table.NewRow();
        dr["Name"] = "Description";
        dr["Type"] = SearchCategoryType.Text.ToString();
        table.Rows.Add(dr);
        dr = table.NewRow();
        dr["Name"] = "LastUpdated";
        dr["Type"] = SearchCategoryType.Date.ToString();
        table.Rows.Add(dr);
        dr = table.NewRow();
        dr["Name"] = "ShuntID";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        table.Rows.Add(dr);
        dr = table.NewRow();
        dr["Name"] = "ShuntName";
        dr["Type"] = SearchCategoryType.Text.ToString();
        table.Rows.Add(dr);

        return table;
    }

    private DeviceSearchType GetDeviceSearchType { get; set; }
}
