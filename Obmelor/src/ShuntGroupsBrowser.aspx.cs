/*
 * Shows all shunt groups in a grid and lets the user search, edit, create and delete them. The
 * quick and advanced search handlers only store a DeviceSearchType in Session. SetDataBindings
 * runs on the first load and from the grid's CustomDataBinding event. It reads that stored mode
 * and builds the DataView the grid shows. The Edit, New and Delete handlers read the selected
 * row's data key and its hidden ShuntID column, then redirect to ShuntGroupsInsertUpdate.aspx or
 * call the controller.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using Obmelor.Web.Controllers;
using Obmelor.Web.Enums;
using VelriRex.Languages;
using Infragistics.Web.UI.GridControls;
using VelriRex.KnownObjects;

public partial class Configuration_ShuntGroups_ShuntGroupsBrowser : BasePage
{
    DeviceSearchType GetDeviceSearchType
    {
        get;
        set;
    }

    #region Controller properties

    #region SetupController

    /// <summary>
    /// Created lazily either by the Controller property or by SetUpData, whichever runs first.
    /// </summary>
    private ShuntGroupsController _controller = null;

    /// <summary>
    /// The getter creates a controller without subscribing SetDataBindings to it. Only SetUpData
    /// adds that subscription.
    /// </summary>
    public ShuntGroupsController Controller
    {
        get
        {
            if (_controller == null)
            {
                _controller = new ShuntGroupsController();
            }
            return _controller;
        }
        set { _controller = value; }
    }
    /// <summary>
    /// Each call adds one more setDataBindings subscription. Page_Load calls it once per request on
    /// a new page instance, so the handler is attached once.
    /// </summary>
    private void SetUpData()
    {
        //Setup Local Controller
        if (_controller == null)
        {
            _controller = new ShuntGroupsController();
        }
        if (_controller != null)
        {
            _controller.setDataBindings += new ShuntGroupsController.SetDataBindingsType(SetDataBindings);
        }
    }

    #endregion

    #endregion

    #region Utility Methods

    #region DeletePrompt

    /// <summary>
    /// Returns the localized confirmation text that the page shows before a delete.
    /// </summary>
    public override String DeletePrompt()
    {
        return LanguageLoader.GetText("String_DeletePrompt");
    }
    #endregion

    #endregion

    #region Event Routines

    #region Page.Load

    protected void Page_Load(object sender, EventArgs e)
    {
        (Page.Master.FindControl("pageName") as Label).Text = "Shunt Groups Browser";
        // Session["DeviceSearchType"] is not cleared on a fresh load, so a search mode chosen
        // earlier in the same session still applies to the first binding.
        SetUpData();

        if (!this.IsPostBack)
        {
            Session["ShuntGrdView"] = null;

            SetDataBindings(); // Launch data retrival
            ucAdvancedSearch.AdvancedSearchFields = BuildFieldColumnDataTable();
        }
    }

    #endregion

    #region Controller.SetDataBindings

    private void SetDataBindings()
    {
        // Each binding works on a fresh controller instance, which replaces the one made in
        // SetUpData.
        _controller = new ShuntGroupsController();
        DataSet ds = new DataSet();
        DataView dv = new DataView();

        string whereClause = string.Empty;
        // With no mode stored yet, the mode is None, so the whole grid is loaded. Any later search
        // handler changes this for the rest of the session.
        DeviceSearchType deviceSearchType = (Session["DeviceSearchType"] == null ? DeviceSearchType.None : (DeviceSearchType)Session["DeviceSearchType"]);
        // Any mode outside the four cases leaves dv as the empty, tableless view created above.
        switch (deviceSearchType)
        {
            case DeviceSearchType.QuickApplySearch:
                {
                    ds = _controller.GetGridData();
                    dv = new DataView(ds.Tables[0]);
                    // The quick search text is used directly as DataView RowFilter syntax. When it
                    // is empty, the view stays unfiltered and the buttons are left as they were.
                    whereClause = QuickSearch1.QuickSearchString;
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        dv.RowFilter = whereClause;
                        if (dv != null)
                        {
                            QuickSearch1.ShowAllButtonEnabled = true;
                            QuickSearch1.SearchButtonEnabled = true;
                            QuickSearch1.SearchButtonText = LanguageLoader.GetText("String_Toolbar_Search");
                        }
                    }
                    break;
                }
            case DeviceSearchType.QuickShowAll:
                {
                    ds = _controller.GetGridData();
                    dv = new DataView(ds.Tables[0]);
                    // Show All always returns the unfiltered data. Both buttons are disabled only
                    // when neither DeviceID nor Description holds any text.
                    if (string.IsNullOrEmpty(QuickSearch1.DeviceID) && string.IsNullOrEmpty(QuickSearch1.Description))
                    {
                        // disable the show all button cause no search criteria has been entered
                        QuickSearch1.SearchButtonEnabled = false;
                        QuickSearch1.ShowAllButtonEnabled = false;
                        QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");
                    }
                    break;
                }
            case DeviceSearchType.AdvancedSearch:
                {
                    // get the advanced search string
                    whereClause = ucAdvancedSearch.AdvancedSearchString;
                    // uses this device's main table as the first table to query
                    string searchTarget = _controller.GetDataItemName;
                    string findError = null;
                    // False is passed through to GetWhereResultSet as its last argument.
                    bool permitTables = false;
                    // build the advanced search resultset
                    if (!String.IsNullOrEmpty(whereClause))
                    {
                        try
                        {
                            // An invalid advanced search expression comes back as an error text in
                            // findError, which is shown; ds then has no table, and the grid is
                            // bound to an empty view.
                            ds = _controller.GetWhereResultSet(searchTarget, whereClause, ref findError, permitTables);
                        }
                        catch (InvalidExpressionException)
                        { // just eat it.
                        }
                        if (!String.IsNullOrEmpty(findError))
                            ShowMessage(findError, WebAsyncRefreshPanel2);
                        // When the query yields no table, dv remains the empty view from the start
                        // of the method, so the grid shows nothing.
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dv = new DataView(ds.Tables[0]);
                            QuickSearch1.ShowAllButtonEnabled = true;
                        }
                    }
                    else
                    {
                        // An empty advanced search string falls back to the full, unfiltered grid
                        // data.
                        ds = _controller.GetGridData();
                        dv = new DataView(ds.Tables[0]);
                    }
                    break;
                }
            case DeviceSearchType.None:
                ds = _controller.GetGridData();
                dv = new DataView(ds.Tables[0]);
                // Show All is disabled because the None mode already shows every row.
                QuickSearch1.ShowAllButtonEnabled = false;
                break;
        }

        // The grid takes whichever view the chosen case left in dv.
        pnlGrid.DataSet = dv;
    }

    #endregion


    protected void pnlGrid_SelectedRowsChange(object sender, EventArgs e)
    {

    }

    protected void pnlGrid_ActiveRowChange(object sender, EventArgs e)
    {

    }

    protected void pnlGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        // The key columns stay in the row but are hidden. The Edit and New handlers still read
        // ShuntID through GetIndexofColumn.
        pnlGrid.HideColumn("caObjectId", e.Row);
        pnlGrid.HideColumn("ShuntID", e.Row);
        pnlGrid.MakeEqualSizeColumun(e.Row);
    }
    #region Controller.GridControls.Grid.CustomDataBinding
    protected void pnlGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        // Resets to the first page before rebuilding, so a newly filtered view is shown from its
        // start.
        pnlGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;

        SetDataBindings();
    }
    #endregion Controller.GridControls.Grid.CustomDataBinding

    #region Edit Click
    protected void pnlToolbar_btnEdit_Click(object sender, EventArgs e)
    {
        Guid deviceObjectId = Guid.Empty;
        GridRecord selectedRow = pnlGrid.SelectedRow;
        try
        {
            // The row's DataKey is an object array whose first element is the group's Guid. With
            // no selected row or a key of another type, this throws, and the catch reports it
            // instead.
            deviceObjectId = (Guid)((object[])((ControlDataRecord)selectedRow).DataKey)[0];
        }
        catch (Exception)
        {
            ShowMessage("Selected Key Cannot be Parsed!. Please refresh the Page and Try Again", WebAsyncRefreshPanel2);
            return;
        }

        // Get Shunt Id
        int iId = GetIndexofColumn("ShuntID", selectedRow);
        // Falls back to "1" when the grid has no ShuntID column.
        string ShuntId = "1";
        if (iId > -1)
        {
            ShuntId = selectedRow.Items[iId].Text;
        }

        // Passes both the object Guid and the ShuntID to the editor page.
        RedirectFromRefreshPanel(String.Format("ShuntGroupsInsertUpdate.aspx?caObjectID={0}&&ShuntID={1}", deviceObjectId, ShuntId), WebAsyncRefreshPanel2);

    }
    #endregion Edit Click

    #region New Click
    protected void btnNew_Click(object sender, EventArgs e)
    {
        // With a selected row, the new group takes that row's ShuntID. With none, the editor page
        // is opened without a query string.
        GridRecord selectedRow = pnlGrid.SelectedRow;
        string page = "ShuntGroupsInsertUpdate.aspx";
        if (selectedRow != null)
        {
            // Get Shunt Id
            int iId = GetIndexofColumn("ShuntID", selectedRow);
            string shuntId = "1";
            if (iId > -1)
            {
                shuntId = selectedRow.Items[iId].Text;
            }
            page = String.Format("ShuntGroupsInsertUpdate.aspx?ShuntID={0}", shuntId);
        }
        RedirectFromRefreshPanel(page, WebAsyncRefreshPanel2);
    }
    #endregion New Click

    #region Delete Click
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        String deviceIDString = String.Empty;
        GridRecord selectedRow = pnlGrid.SelectedRow;
        if (selectedRow != null)
        {
            // With no selected row, deviceIDString stays empty, and the check below reports that.
            deviceIDString = ((object[])((ControlDataRecord)selectedRow).DataKey)[0].ToString();
        }

        if (String.IsNullOrEmpty(deviceIDString))
        {
            ShowMessage("Please Select A Device First And Click Delete", WebAsyncRefreshPanel2);
            return;
        }

        // Turns the key text back into a Guid for the controller.
        Guid deviceObjectID = (Guid)new System.ComponentModel.GuidConverter().ConvertFromString(deviceIDString);

        // DeleteItem returns error text. A null or empty result is treated as success.
        string errorMessage = Controller.DeleteItem(deviceObjectID);

        if (!String.IsNullOrEmpty(errorMessage))
        {
            ShowMessage(errorMessage, WebAsyncRefreshPanel2);
            return;
        }

        ShowMessage("Device Deleted Successfully", WebAsyncRefreshPanel2);
    }
    #endregion Delete Click

    #region Advanced Search Handler
    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        // Only records the mode. The filter itself is applied later, when SetDataBindings runs.
        Session["DeviceSearchType"] = DeviceSearchType.AdvancedSearch;
    } // end ucAdvancedSearch_ApplyFilter

    #endregion

    #region Quick Search Handler
    /// <summary>
    /// Only records the mode. SetDataBindings later reads QuickSearch1.QuickSearchString as a
    /// RowFilter.
    /// </summary>
    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickApplySearch;
    } // end QuickSearch1_ApplySearch

    /// <summary>
    /// Only records the mode. SetDataBindings later binds the unfiltered data.
    /// </summary>
    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickShowAll;
    } // end QuickSearch1_ShowAllData

    #endregion


    #endregion

    #region private methods
    /// <summary>
    /// Builds the advanced search field list as Name and Type rows. Each Type is the name of a
    /// SearchCategoryType value, such as "Boolean" for Active.
    /// </summary>
    private DataTable BuildFieldColumnDataTable()
    {
        DataTable dt = new DataTable();
        // ADD FIELDS TO ADVANCED SEARCH; add names and search types of fields in each data table this type of search will involve
        DataColumn colName = new DataColumn("Name", typeof(System.String));
        DataColumn colType = new DataColumn("Type", typeof(System.String));
        dt.Columns.Add(colName);
        dt.Columns.Add(colType);

        // Shunt Groups - this type of search is for for schema table MShunt
        DataRow newRow = dt.NewRow();
        newRow["Name"] = "Active";
        newRow["Type"] = SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(newRow);

        newRow = dt.NewRow();
        newRow["Name"] = "Description";
        newRow["Type"] = SearchCategoryType.Text.ToString();
        dt.Rows.Add(newRow);

        newRow = dt.NewRow();
        newRow["Name"] = "LastUpdated";
        newRow["Type"] = SearchCategoryType.Date.ToString();
        dt.Rows.Add(newRow);

        newRow = dt.NewRow();
        newRow["Name"] = "ShuntID";
        newRow["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(newRow);

        newRow = dt.NewRow();
        newRow["Name"] = "ShuntName";
        newRow["Type"] = SearchCategoryType.Text.ToString();
        dt.Rows.Add(newRow);

        return dt;
    }
    #endregion
}
