/*
 * Drives a configuration page that lists activity links in a grid and lets the user search, open,
 * create and delete them. Page_Load wires the controller's data-binding event on every request. On
 * the first load only, it also binds the grid and gives the advanced-search control its field
 * list. SetDataBindings chooses the result set from a search mode kept in session under
 * "DeviceSearchType", and the search event handlers only write that mode, so the grid reflects it
 * on the next binding pass. Edit, double-click and New send the selected row's key and its
 * PnlRef/ProgNo values to the insert/update page in the query string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.GridControls;
using System.Web.SessionState;
using VelriRex.Languages;
using VelriRex.Paging;
using VelriRex.Settings;
using ExtendedControls;
using Obmelor.Web.Controllers;
using Obmelor.Web.Models;
using Obmelor.Web.Enums;
using Infragistics.Web.UI.NavigationControls;

public partial class Configuration_ActivityLinks_ActivityLinksBrowser : BasePage, IRequiresSessionState
{
    /// <summary>
    /// Every message and redirect in this page goes through WebAsyncRefreshPanel2, whichever
    /// control raised the event.
    /// </summary>
    protected Configuration_UserControl_ConfigurationToolbar pnlToolbar;
    protected UpdatePanel WebAsyncRefreshPanel2;
    protected Configuration_UserControl_AdvancedSearch ucAdvancedSearch;
    protected WebExplorerBar SearchPanel;
    protected Configuration_UserControl_QuickSearch QuickSearch1;
    protected WebExplorerBar WebPanel1;
    protected Literal litMsg;
    protected Configuration_UserControl_BaseItemDisplayGrid pnlGrid;
    protected UpdatePanel WARPGrid;

    #region Properties

    private ActivityLinksController _controller;
    /// <summary>
    /// The first read creates the controller through SetUpData, which also subscribes
    /// SetDataBindings; the setter stores a new instance without subscribing anything.
    /// </summary>
    public ActivityLinksController Controller
    {
        get
        {
            if (_controller == null)
                SetUpData();
            return _controller;
        }
        set { _controller = value; }
    }

    #endregion

    #region Private Methods
    /// <summary>
    /// A controller is created only when none exists, but the SetDataBindings handler is added on
    /// every call, including when the controller already existed.
    /// </summary>
    void SetUpData()
    {
        if (_controller == null)
            _controller = new ActivityLinksController();

        if (_controller != null)
            _controller.setDataBindings += new BaseController.SetDataBindingsType(SetDataBindings);
    }

    public override String DeletePrompt()
    {
        String sDeleteTenant;
        // The format string holds a backslash followed by n, two characters rather than a newline,
        // so the two localized texts come back separated by that sequence.
        sDeleteTenant = String.Format("{0}\\n{1}", LanguageLoader.GetText("ACLinkView_DeletePrompt1"),
                LanguageLoader.GetText("ACLinkView_DeletePrompt2"));
        return sDeleteTenant;
    }

    #endregion

    protected void Page_Load(object sender, System.EventArgs e)
    {
        Label lblPageUHeading;
        // The master page must contain a Label with ID "pageName"; otherwise the as-cast yields
        // null and the next line throws NullReferenceException.
        lblPageUHeading = this.Page.Master.FindControl("pageName") as Label;
        lblPageUHeading.Text = "Activity Links Browser";

        SetUpData();
        // On postbacks the grid is not bound here; rebinding comes through CustomDataBinding or
        // the controller's setDataBindings event.
        if (IsPostBack == false)
        {
            SetDataBindings();
            ucAdvancedSearch.AdvancedSearchFields = BuildFieldColumnDataTable();
        }

    }

    protected void pnlGrid_DblClick(object sender, EventArgs e)
    {
        GridRecord row;
        row = pnlGrid.SelectedRow;
        Object currKey;
        // The first element of the row's DataKey array is the record key; it must unbox to a Guid,
        // or the user gets the message below and no redirect happens.
        currKey = ((object[])row.DataKey)[0];

        Guid caActivityLinkID = Guid.Empty;
        try
        {
            caActivityLinkID = (Guid)currKey;
        }
        catch (Exception ex)
        {
            ShowMessage("Selected Key Cannot be Parsed!. Please refresh the Page and Try Again", WebAsyncRefreshPanel2);
            return;
        }

        // GetIndexofColumn returns a negative index when the column is absent, and then the
        // default "1" is kept; for example, a row without ProgNo still redirects with ProgNo=1.
        int panelColumn = GetIndexofColumn("PnlRef", row);
        String pnl = "1";
        String prog = "1";
        if (panelColumn > -1)
            pnl = row.Items[panelColumn].Text;
        panelColumn = GetIndexofColumn("ProgNo", row);
        if (panelColumn > -1)
            prog = row.Items[panelColumn].Text;

        RedirectFromRefreshPanel(String.Format("ActivityLinksInsertUpdate.aspx?caObjectID={0}&&PnlRef={1}&&ProgNo={2}", caActivityLinkID, pnl, prog), WebAsyncRefreshPanel2);
    }

    private void SetDataBindings()
    {
        // Assigning through the setter replaces _controller without calling SetUpData, and every
        // later _controller use in this method refers to this new instance.
        Controller = new ActivityLinksController();
        DataSet results = new DataSet();
        DataView resultsView = new DataView();
        String searchStr = String.Empty;
        // A missing session value means None; any other non-null object stored under this key must
        // unbox to DeviceSearchType or the cast throws InvalidCastException.
        DeviceSearchType searchType = (Session["DeviceSearchType"] == null) ? DeviceSearchType.None : (DeviceSearchType)Session["DeviceSearchType"];
        switch (searchType)
        {
            case DeviceSearchType.QuickApplySearch:
                results = _controller.GetGridResultSet();
                resultsView = new DataView(results.Tables[0]);
                searchStr = QuickSearch1.QuickSearchString;
                if (!String.IsNullOrEmpty(searchStr))
                {
                    // The quick search string is used directly as a DataView filter expression, so
                    // it must follow DataColumn expression syntax; setting an invalid one throws
                    // here.
                    resultsView.RowFilter = searchStr;
                    if ((resultsView != null))
                    {
                        QuickSearch1.ShowAllButtonEnabled = true;
                        QuickSearch1.SearchButtonEnabled = true;
                        QuickSearch1.SearchButtonText = LanguageLoader.GetText("String_Toolbar_Search");
                    }
                }
                break;
            case DeviceSearchType.QuickShowAll:
                results = Controller.GetGridResultSet();
                resultsView = new DataView(results.Tables[0]);
                // The search and show-all buttons are disabled and the prompt text is shown only
                // when both the DeviceID and Description criteria are empty.
                if (String.IsNullOrEmpty(QuickSearch1.DeviceID) && String.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");
                }
                break;
            case DeviceSearchType.AdvancedSearch:
                searchStr = ucAdvancedSearch.AdvancedSearchString;
                // A malformed advanced search comes back from the server as an error text in
                // found, which is shown to the user; results then hold no table.
                string itemName = _controller.GetDataItemName;
                string found = null;
                bool getUDL = false;
                if ((!String.IsNullOrEmpty(searchStr)))
                {
                    try
                    {
                        // If InvalidExpressionException is raised, results stay the empty DataSet
                        // created above, so the table check below fails and the grid gets an empty
                        // DataView.
                        results = _controller.GetWhereResultSet(itemName, searchStr, ref found, getUDL);
                    }
                    catch (System.Data.InvalidExpressionException invExp)
                    { }
                    if (!String.IsNullOrEmpty(found))
                        ShowMessage(found, WebAsyncRefreshPanel2);
                    // Show All is enabled only when at least one table came back.
                    if ((results != null) && (results.Tables.Count > 0))
                    {
                        resultsView = new DataView(results.Tables[0]);
                        QuickSearch1.ShowAllButtonEnabled = true;
                    }
                }
                else
                {
                    // An empty advanced search string falls back to the full result set, as in the
                    // None case.
                    results = Controller.GetGridResultSet();
                    resultsView = new DataView(results.Tables[0]);
                }
                break;
            case DeviceSearchType.None:
                results = Controller.GetGridResultSet();
                resultsView = new DataView(results.Tables[0]);
                QuickSearch1.ShowAllButtonEnabled = false;
                break;
        }
        // Every branch ends with a DataView; a mode outside these four cases leaves the empty
        // DataView created at the start.
        pnlGrid.DataSet = resultsView;

    }

    protected void pnlGrid_SelectedRowsChange(object sender, System.EventArgs e)
    {
    }

    protected void pnlGrid_ActiveRowChange(object sender, System.EventArgs e)
    {
    }

    #region Hide Columns & Cutomize Grid Page and Sort Indexes

    protected void pnlGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        // The key and routing columns are hidden from display, but the edit, double-click and New
        // handlers still read PnlRef and ProgNo from the row.
        pnlGrid.HideColumn("caObjectID", e.Row);
        pnlGrid.HideColumn("PnlRef", e.Row);
        pnlGrid.HideColumn("ProgNo", e.Row);
        pnlGrid.MakeEqualSizeColumun(e.Row);
    }

    #endregion

    protected void pnlGrid_CustomDataBinding(object sender, Infragistics.Web.UI.GridControls.DataBindingEventArgs e)
    {
        WebDataGrid grid = pnlGrid.ConfigGrid;
        // Paging is reset to the first page before rebinding on a custom data-binding request.
        grid.Behaviors.Paging.PageIndex = 0;
        // Rebinding reads the session mode again, so the grid keeps the last applied search.
        SetDataBindings();
    }

    /// <summary>
    /// This handler follows the same steps as the double-click handler, but it does nothing when no
    /// row is selected. Both the cast of DataKey to an array and the Guid unboxing are inside the
    /// try, so a failure in either shows the message.
    /// </summary>
    protected void pnlToolbar_btnEdit_Click(object sender, EventArgs e)
    {
        GridRecord row;
        row = pnlGrid.SelectedRow;
        Guid caObjectID = Guid.Empty;
        if (row != null)
        {
            Object currKey;
            try
            {
                currKey = ((object[])row.DataKey)[0];
                caObjectID = (Guid)currKey;
            }
            catch (Exception ex)
            {
                ShowMessage("Selected Key Cannot be Parsed!. Please refresh the Page and Try Again", WebAsyncRefreshPanel2);
                return;
            }

            int panelColumn = GetIndexofColumn("PnlRef", row);
            String pnl = "1";
            String prog = "1";
            if (panelColumn > -1)
                pnl = row.Items[panelColumn].Text;
            panelColumn = GetIndexofColumn("ProgNo", row);
            if (panelColumn > -1)
                prog = row.Items[panelColumn].Text;

            RedirectFromRefreshPanel(String.Format("ActivityLinksInsertUpdate.aspx?caObjectID={0}&&PnlRef={1}&&ProgNo={2}", caObjectID, pnl, prog), WebAsyncRefreshPanel2);
        }
    }

    protected void btnNew_Click(object sender, EventArgs e)
    {
        GridRecord row;
        row = pnlGrid.SelectedRow;
        String newUrl = "ActivityLinksInsertUpdate.aspx";
        // With a selected row, its PnlRef is carried over, or "-1" if that column is absent; with
        // no selection the page opens with no query string at all.
        if (row != null)
        {
            int panelColumn = GetIndexofColumn("PnlRef", row);
            String pnl = "-1";
            if (panelColumn > -1)
                pnl = row.Items[panelColumn].Text;
            newUrl = String.Format("ActivityLinksInsertUpdate.aspx?PnlRef={0}", pnl);
        }
        RedirectFromRefreshPanel(newUrl, WebAsyncRefreshPanel2);

    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        string currKey = String.Empty;
        GridRecord row;
        row = pnlGrid.SelectedRow;
        if (row != null)
            currKey = ((object[])row.DataKey)[0].ToString();
        // An empty key covers both no selection and a key whose text is empty.
        if (String.IsNullOrEmpty(currKey))
        {
            ShowMessage("Please Select A Device First And Click Delete", WebAsyncRefreshPanel2);
            return;
        }

        // GuidConverter parses the key's text form; a string that is not a Guid throws here, and
        // this method does not catch it.
        Guid caObjectID = (Guid)(new System.ComponentModel.GuidConverter().ConvertFromString(currKey));

        string result = Controller.DeleteItem(caObjectID);
        // DeleteItem reports failure as non-empty text, which is shown as is; an empty or null
        // result is treated as success.
        if (!String.IsNullOrEmpty(result))
        {
            ShowMessage(result, WebAsyncRefreshPanel2);
            return;
        }
        else
            ShowMessage("Device Deleted Successfully", WebAsyncRefreshPanel2);
    }

    /// <summary>
    /// This handler and the two below only record the mode in session; the filtering itself happens
    /// when SetDataBindings next runs.
    /// </summary>
    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.AdvancedSearch;
    }

    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickApplySearch;
    }

    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickShowAll;
    }

    /// <summary>
    /// Builds the field list for the advanced-search control as a two-column table. Each row holds
    /// a field name and its SearchCategoryType enum name, for example "Numeric" for Priority and
    /// "Date" for LastUpdated. The table gets eleven rows in a fixed order, and the values are
    /// plain strings rather than enum values.
    /// </summary>
    private DataTable BuildFieldColumnDataTable()
    {
        DataTable results = new DataTable();
        DataColumn name = new DataColumn("Name", typeof(System.String));
        DataColumn types = new DataColumn("Type", typeof(System.String));

        results.Columns.Add(name);
        results.Columns.Add(types);

        DataRow tempRow = results.NewRow();
        tempRow["Name"] = ("Category");
        tempRow["Type"] = (SearchCategoryType.Numeric).ToString();
        results.Rows.Add(tempRow);

        tempRow = results.NewRow();
        tempRow["Name"] = ("Description");
        tempRow["Type"] = (SearchCategoryType.Text).ToString();
        results.Rows.Add(tempRow);

        tempRow = results.NewRow();
        tempRow["Name"] = ("Device");
        tempRow["Type"] = (SearchCategoryType.Numeric).ToString();
        results.Rows.Add(tempRow);

        tempRow = results.NewRow();
        tempRow["Name"] = ("EventCode");
        tempRow["Type"] = (SearchCategoryType.Numeric).ToString();
        results.Rows.Add(tempRow);

        tempRow = results.NewRow();
        tempRow["Name"] = ("LastUpdated");
        tempRow["Type"] = (SearchCategoryType.Date).ToString();
        results.Rows.Add(tempRow);

        tempRow = results.NewRow();
        tempRow["Name"] = ("PnlRef");
        tempRow["Type"] = (SearchCategoryType.Numeric).ToString();
        results.Rows.Add(tempRow);

        tempRow = results.NewRow();
        tempRow["Name"] = ("Priority");
        tempRow["Type"] = (SearchCategoryType.Numeric).ToString();
        results.Rows.Add(tempRow);

        tempRow = results.NewRow();
        tempRow["Name"] = ("ProgNo");
        tempRow["Type"] = (SearchCategoryType.Numeric).ToString();
        results.Rows.Add(tempRow);

        tempRow = results.NewRow();
        tempRow["Name"] = ("Schedule");
        tempRow["Type"] = (SearchCategoryType.Numeric).ToString();
        results.Rows.Add(tempRow);

        tempRow = results.NewRow();
        tempRow["Name"] = ("UnDO");
        tempRow["Type"] = (SearchCategoryType.Boolean).ToString();
        results.Rows.Add(tempRow);

        tempRow = results.NewRow();
        tempRow["Name"] = ("UnDoProgNo");
        tempRow["Type"] = (SearchCategoryType.Numeric).ToString();
        results.Rows.Add(tempRow);

        return results;
    }
}
