/***************** Microsoft Namespaces **************************/
using System;
using System.Data;
using System.Web;

/***************** Product Namespaces *************************/
using VelriRex.KnownObjects;
using Obmelor.Web.Controllers;
using Obmelor.Web.Enums;

/***************** Infragistic Product Namespaces ****************/
using Infragistics.Web.UI.GridControls;



public partial class Configuration_Modems_ModemsBrowser : BasePage
{
    //Encapsulates browser controller communication exhibited in the Hardware Device Controller
  
    private NodesController _controller;

    /// <summary>
    /// Searching Method
    /// </summary>
    private DeviceSearchType GetDeviceSearchType 
    { 
        get; 
        set; 
    }

    /// <summary>
    /// Gets/sets an instance of the DeviceGrid Controller
    /// </summary>
    public NodesController Controller
    {
        // Creates the controller through SetUpData, so the rebind handler is attached whenever the
        // controller is first used.
        get 
        {
            if (_controller == null)
                SetUpData();

            return _controller;

        }
        set { _controller = value; }
    }

    /// <summary>
    /// Sets Up data and adds an event handler
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
            this._controller = new NodesController();

        if (_controller != null)
        {
            // Lets the controller trigger a grid rebind. Each call adds another subscription.
            _controller.setDataBindings += new NodesController.SetDataBindingsType(SetDataBindings);
        }
    }
    
    /// <summary>
    /// Get the Delete Prompt
    /// </summary>
    /// <returns></returns>
    public override string DeletePrompt()
    {
        return VelriRex.Languages.LanguageLoader.GetText("String_DeletePrompt");
    }
    
    /// <summary>
    /// Page Load
    /// </summary>
    /// <param name="sender">The object that invoked the event</param>
    /// <param name="e">Events Informations</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        //Find the Page Label Control
        System.Web.UI.WebControls.Label LabelControl = this.Page.Master.FindControl("pageName") as System.Web.UI.WebControls.Label;

        LabelControl.Text = "Modems Browser";

        // Runs on every request so the controller exists before postback events fire.
        SetUpData();
        

        // Do This on First Page Load Only
        if (!IsPostBack)
            ucAdvancedSearch.AdvancedSearchFields = BuildFieldColumnDataTable();

    }
    
    /// <summary>
    /// Sets up the datagrid
    /// </summary>
    private void SetDataBindings()
    {
        // A fresh controller replaces the one from SetUpData for each rebind. It carries no
        // setDataBindings subscription.
        _controller = new NodesController();
        DataSet modems = new DataSet();
        DataView ResultSetView = new DataView();
        string mq = string.Empty;  // Where Clause

        #region SetUPBindings
        
        // The search mode comes from session and is set by the search handlers below. Without an
        // entry it defaults to None, which shows the full list with Show All disabled. The mode
        // stays in session, so later loads of this page in the same session reuse it.
        switch (Session["DeviceSearchType"] != null ? (DeviceSearchType)(Session["DeviceSearchType"]) : DeviceSearchType.None)
        {
            case DeviceSearchType.QuickApplySearch:
                modems = _controller.GetGridData();
                formatedResultSet(modems);
                GetData();
                ResultSetView = new DataView(modems.Tables[0]);
                // The quick search text is applied directly as a DataView RowFilter. It must
                // follow DataColumn expression syntax, or assigning it throws.
                mq = QuickSearch1.QuickSearchString;
                if (!string.IsNullOrEmpty(mq))
                {
                    ResultSetView.RowFilter = mq;
                    if (ResultSetView != null)
                    {
                        QuickSearch1.ShowAllButtonEnabled = true;// show all Button
                        QuickSearch1.SearchButtonEnabled = true;// search button
                        QuickSearch1.SearchButtonText = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Search");
                    }
                    else
                    {
                    }
                }
                break;
            case DeviceSearchType.QuickShowAll:
                modems = _controller.GetGridData();
                formatedResultSet(modems);
                GetData();
                ResultSetView = new DataView(modems.Tables[0]);
                //Check if the Users is trying to search for nothing
                if (string.IsNullOrEmpty(QuickSearch1.DeviceID) && string.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = VelriRex.Languages.LanguageLoader.GetText("Web_EnterSearchCriteria");
                }
                else
                {
                }
                break;
            case DeviceSearchType.AdvancedSearch:
                mq = ucAdvancedSearch.AdvancedSearchString; // Where Clause
                string DataItemName = _controller.GetDataItemName;
                string error = null;
                bool useIndex = false;
                if (!string.IsNullOrEmpty(mq))
                {
                    try
                    {
                        // A search the server cannot run comes back as an error text in error,
                        // which is shown; modems then has no tables, so the grid gets an empty
                        // view.
                        modems = _controller.GetWhereResultSet(DataItemName, mq, ref error, useIndex);
                    }
                    catch (InvalidExpressionException) { ;}
                    if (!string.IsNullOrEmpty(error))
                        ShowMessage(error, WebAsyncRefreshPanel2);
                    //Take The first Table in the Dataset which is the results Table
                    if (modems != null && modems.Tables.Count != 0)
                    {
                        formatedResultSet(modems);
                        GetData();
                        ResultSetView = new DataView(modems.Tables[0]);
                        QuickSearch1.ShowAllButtonEnabled = true;// show all Button

                    }
                }
                else
                {
                    // An empty advanced search string falls back to the full unfiltered list.
                    modems = _controller.GetGridData();
                    formatedResultSet(modems);
                    GetData();
                    ResultSetView = new DataView(modems.Tables[0]);
                }
                break;
            case DeviceSearchType.None:
                modems = _controller.GetGridData();
                formatedResultSet(modems);
                GetData();
                ResultSetView = new DataView(modems.Tables[0]);
                QuickSearch1.ShowAllButtonEnabled = false;// show all Button
                break;
            default:
                break;
        }
        pnlGrid.DataSet = ResultSetView;
        #endregion

    }

    /// <summary>
    /// Adds a UTCTime column to the first table and caches the DataSet in session for GetData.
    /// Adding the column twice to the same table throws DuplicateNameException, so call this once
    /// per freshly fetched DataSet.
    /// </summary>
    private void formatedResultSet(DataSet ds)
    {
        DataColumn ColumnUpdated = new DataColumn("UTCTime", typeof(DateTime));
        ds.Tables[0].Columns.Add(ColumnUpdated);

        foreach (DataRow oRow in ds.Tables[0].Rows )
        {

        }
        Session["ModemTime"] = ds;
    

    }

    /// <summary>
    /// Applies the quick search time format and client UTC offset to the DataSet cached by
    /// formatedResultSet. It must run after that call, or it formats the data cached by an earlier
    /// request.
    /// </summary>
    private void GetData()
    {
        if (Session["ModemTime"] != null)
        {
            DataSet ds = (DataSet)Session["ModemTime"];
            DoSetTimeFormat(ds.Tables[0],
                            QuickSearch1.TimeFormatSelectedValue,
                            QuickSearch1.ClientUTCOffset);
        }
    }

    /// <summary>
    /// Time format change handler of the quick search control
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void QuickSearch1_TimeFormat(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Selection Row Change Handlers
    /// </summary>
    protected void pnlGrid_SelectedRowsChange(object sender, EventArgs e)
    {

    }

    protected void pnlGrid_ActiveRowChange(object sender, EventArgs e)
    {

    }
    ///<summary>
    /// Implement this Method in your Child Class to perform page specfic Grid Row binding.
    /// </summary>
    protected void pnlGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        //Hide Redundant Colmuns
        pnlGrid.HideColumn("caObjectId", e.Row);
        pnlGrid.HideColumn("NodeId", e.Row);

        //then make each column the same width so it doesn't look 'cluttered'
        pnlGrid.MakeEqualSizeColumun(e.Row);

    }
    
    protected void pnlGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        //Set Initial Paging Index before setting up data sources
        WebDataGrid grdObj = pnlGrid.ConfigGrid;
        // Paging is reset to the first page before rebinding, since the result set may have changed.
        grdObj.Behaviors.Paging.PageIndex = 0;

        SetDataBindings();
    }
    
    protected void pnlToolbar_btnEdit_Click(object sender, EventArgs e)
    {
        Guid caObjectID = Guid.Empty;

        GridRecord oRecord = pnlGrid.SelectedRow;
        // Nothing happens when no row is selected.
        if (oRecord != null)
        {
            try
            {
                //Get the Key
                object obj = ((object[])((ControlDataRecord)oRecord).DataKey)[0];
                caObjectID = (Guid)obj;
            }
            catch (Exception)
            {
                ShowMessage("Selected Key Cannot be Parsed!. Please refresh the Page and Try Again", WebAsyncRefreshPanel2);
                return;
            }
            // NodeID falls back to "1" when the column is not found in the row.
            int index = this.GetIndexofColumn("NodeID", oRecord);
            string NodeID = "1";
            if (index > -1)
                NodeID = oRecord.Items[index].Text;
            RedirectFromRefreshPanel(string.Format("ModemsInsertUpdate.aspx?caObjectID={0}&&NodeID={1}", caObjectID,NodeID), WebAsyncRefreshPanel2);
        }
    }

    protected void btnNew_Click(object sender, EventArgs e)
    {
        GridRecord oRecord = pnlGrid.SelectedRow;
        string requestString = "ModemsInsertUpdate.aspx";
        if (oRecord != null)
        {
            //Get the ZENMEZO
            int index = this.GetIndexofColumn("NodeID", oRecord);
            string NodeID = "1";

            if (index > -1)
                NodeID = oRecord.Items[index].Text;

            requestString = string.Format("ModemsInsertUpdate.aspx?NodeID={0}", NodeID);
        }
        RedirectFromRefreshPanel(requestString, WebAsyncRefreshPanel2);
    }

    /// <summary>
    /// Deletes a Node
    /// </summary>
    /// <param name="sender">Object that invokes the event</param>
    /// <param name="e">Button information</param>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        string caObjectId= string.Empty;
        GridRecord oRecord = pnlGrid.SelectedRow;
        if (oRecord != null)
        {
            caObjectId = ((object[])((ControlDataRecord)oRecord).DataKey)[0].ToString();
        }

        if(string.IsNullOrEmpty(caObjectId))
        {
            ShowMessage("Please Select A Device First And Click Delete", WebAsyncRefreshPanel2);
            return;
        }

        Guid Id = (Guid)(new System.ComponentModel.GuidConverter()).ConvertFromString(caObjectId);

        // Uses the Controller property, which creates and wires the controller if it does not
        // exist yet.
        string Result = Controller.DeleteItem(Id);
        
        if(!string.IsNullOrEmpty(Result))
        {
           ShowMessage(Result, WebAsyncRefreshPanel2);
           return;
        }

        ShowMessage("Device Deleted Successfully", WebAsyncRefreshPanel2);
    }

    /// <summary>
    /// Event handler for the advanced search control
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        // Only records the mode. Filtering happens in SetDataBindings on the next grid rebind.
        Session["DeviceSearchType"] = DeviceSearchType.AdvancedSearch;
    }

    /// <summary>
    /// ApplySearch Specific to this Browser :Sets the search type in the session
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        // Only records the mode. The filter string is read in SetDataBindings.
        Session["DeviceSearchType"] = DeviceSearchType.QuickApplySearch;
    }
    /// <summary>
    /// Sets Up Quick Search ShowAll from This Page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        // Only records the mode. The empty-criteria check runs in SetDataBindings.
        Session["DeviceSearchType"] = DeviceSearchType.QuickShowAll;
    }
   
    #region Private Methods

    /// <summary>
    /// Each row pairs a field name offered by advanced search with its SearchCategoryType name,
    /// stored as a string.
    /// </summary>
    private DataTable BuildFieldColumnDataTable()
    {
        DataTable Fields = new DataTable();
        DataColumn columnName = new DataColumn("Name", typeof(string));
        DataColumn columnType = new DataColumn("Type", typeof(string));

        Fields.Columns.Add(columnName);
        Fields.Columns.Add(columnType);

        DataRow newRow = Fields.NewRow();

        newRow["Name"] = "Description";
        newRow["Type"] = SearchCategoryType.Text.ToString();
        Fields.Rows.Add(newRow);

        newRow = Fields.NewRow();
        newRow["Name"] = "DevIdIn";
        newRow["Type"] = SearchCategoryType.Numeric.ToString();
        Fields.Rows.Add(newRow);

        newRow = Fields.NewRow();
        newRow["Name"] = "DevIdOut";
        newRow["Type"] = SearchCategoryType.Numeric.ToString();
        Fields.Rows.Add(newRow);

        newRow = Fields.NewRow();
        newRow["Name"] = "Flag";
        newRow["Type"] = SearchCategoryType.Boolean.ToString();
        Fields.Rows.Add(newRow);

        newRow = Fields.NewRow();
        newRow["Name"] = "Frequency";
        newRow["Type"] = SearchCategoryType.Numeric.ToString();
        Fields.Rows.Add(newRow);

        newRow = Fields.NewRow();
        newRow["Name"] = "ZENMEZONo";
        newRow["Type"] = SearchCategoryType.Numeric.ToString();
        Fields.Rows.Add(newRow);

        newRow = Fields.NewRow();
        newRow["Name"] = "HostPhone1";
        newRow["Type"] = SearchCategoryType.Text.ToString();
        Fields.Rows.Add(newRow);

        newRow = Fields.NewRow();
        newRow["Name"] = "HostPhone2";
        newRow["Type"] = SearchCategoryType.Text.ToString();
        Fields.Rows.Add(newRow);

        newRow = Fields.NewRow();
        newRow["Name"] = "LastUpdated";
        newRow["Type"] = SearchCategoryType.Date.ToString();
        Fields.Rows.Add(newRow);
        
        newRow = Fields.NewRow();
        newRow["Name"] = "NodeID";
        newRow["Type"] = SearchCategoryType.Numeric.ToString();
        Fields.Rows.Add(newRow);

        newRow = Fields.NewRow();
        newRow["Name"] = "NodeName";
        newRow["Type"] = SearchCategoryType.Text.ToString();
        Fields.Rows.Add(newRow);

        newRow = Fields.NewRow();
        newRow["Name"] = "Phone";
        newRow["Type"] = SearchCategoryType.Text.ToString();
        Fields.Rows.Add(newRow);
        
        newRow = Fields.NewRow();
        newRow["Name"] = "Schedule";
        newRow["Type"] = SearchCategoryType.Numeric.ToString();
        Fields.Rows.Add(newRow);

        newRow = Fields.NewRow();
        newRow["Name"] = "SetUp1";
        newRow["Type"] = SearchCategoryType.Text.ToString();
        Fields.Rows.Add(newRow);

        newRow = Fields.NewRow();
        newRow["Name"] = "SetUp2";
        newRow["Type"] = SearchCategoryType.Text.ToString();
        Fields.Rows.Add(newRow);

        newRow = Fields.NewRow();
        newRow["Name"] = "Status";
        newRow["Type"] = SearchCategoryType.Numeric.ToString();
        Fields.Rows.Add(newRow);

        return Fields;
    }

    #endregion

}
