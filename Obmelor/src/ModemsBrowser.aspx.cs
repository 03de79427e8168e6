using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obmelor.Web.Controllers;
using Obmelor.Web.Enums;
using Infragistics.Web.UI.NavigationControls;
using Infragistics.Web.UI.GridControls;

using VelriRex.Languages;

using System.ComponentModel;

public partial class Configuration_Modems_ModemsBrowser : BasePage
{
    protected UpdatePanel WebAsyncRefreshPanel2;
    protected Configuration_UserControl_ConfigurationToolbar pnlToolbar;
    protected Configuration_UserControl_QuickSearch QuickSearch1;
    protected Configuration_UserControl_AdvancedSearch ucAdvancedSearch;
    protected WebExplorerBar SearchPanel;
    protected WebExplorerBar WebPanel1;
    protected UpdatePanel WARPGrid;
    protected Literal litMsg;
    protected Configuration_UserControl_BaseItemDisplayGrid pnlGrid;

    #region Properties
    /// <summary>
    /// The controller
    /// </summary>
    private NodesController _controller;
    /// <summary>
    /// Gets or sets the controller.
    /// </summary>
    /// <value>The controller.</value>
    public NodesController Controller
    {
        get
        {
            if (_controller == null)
            {
                SetUpData();
            }
            return _controller;
        }
        set { _controller = value; }
    }

    private void SetUpData()
    {
        if (_controller == null)
        {
            _controller = new NodesController();
        }
        if (_controller != null)
        {
            _controller.setDataBindings = _controller.setDataBindings + new Obmelor.Web.Controllers.BaseController.SetDataBindingsType(SetDataBindings);
        }
    }
    #endregion
    #region Overrides Methods

    public override string DeletePrompt()
    {
        return LanguageLoader.GetText("String_DeletePrompt");
    }

    #endregion
    #region Events

    /// <summary>
    /// Handles the Load event of the Page control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        (this.Page.Master.FindControl("pageName") as Label).Text = "Modems Browser";
        
        SetUpData();

        if (!IsPostBack)
        {
            ucAdvancedSearch.AdvancedSearchFields = BuildFieldColumnDataTable();     
        }        
    }
    /// <summary>
    /// Sets the data bindings this method will call when custom data binding grid
    /// </summary>
    private void SetDataBindings()
    {
        _controller = new NodesController();
        DataSet originalResultSet = new DataSet();
        DataView dv = new System.Data.DataView();
        string whereClause = string.Empty;
        DeviceSearchType sessionSearchType = Session["DeviceSearchType"] == null ? DeviceSearchType.None : (DeviceSearchType)Session["DeviceSearchType"];
        switch (sessionSearchType)
        {
            case DeviceSearchType.QuickApplySearch:
                originalResultSet = _controller.GetGridData();
                formatedResultSet(originalResultSet);
                GetData();
                dv = new DataView(originalResultSet.Tables[0]);

                #region Deal with search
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
                #endregion
                break;
            
            case DeviceSearchType.QuickShowAll:
                originalResultSet = _controller.GetGridData();
                formatedResultSet(originalResultSet);
                GetData();
                dv = new DataView(originalResultSet.Tables[0]);
                if (string.IsNullOrEmpty(QuickSearch1.DeviceID) && string.IsNullOrEmpty(QuickSearch1.Description))
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = LanguageLoader.GetText("Web_EnterSearchCriteria");
                }
                break;

            case DeviceSearchType.AdvancedSearch:
                whereClause = ucAdvancedSearch.AdvancedSearchString;
                string dataName = _controller.GetDataItemName;
                string errMsg = null;
                bool gettingDeleted = false;
                
                if (!string.IsNullOrEmpty(whereClause))
                {
                    try
                    {
                        originalResultSet = _controller.GetWhereResultSet(dataName, whereClause, ref errMsg, gettingDeleted);
                    }
                    catch (InvalidExpressionException)
                    {
                    }
                    if (!string.IsNullOrEmpty(errMsg))
                        ShowMessage(errMsg, WebAsyncRefreshPanel2);

                    if (originalResultSet != null && originalResultSet.Tables.Count > 0)
                    {
                        formatedResultSet(originalResultSet);
                        GetData();
                        dv = new DataView(originalResultSet.Tables[0]);
                        QuickSearch1.ShowAllButtonEnabled = true;
                    }
                }
                else
                {
                    originalResultSet = _controller.GetGridData();
                    formatedResultSet(originalResultSet);
                    GetData();
                    dv = new DataView(originalResultSet.Tables[0]);
                }
                break;
            
            case DeviceSearchType.None:
                originalResultSet = _controller.GetGridData();
                formatedResultSet(originalResultSet);
                GetData();
                dv = new DataView(originalResultSet.Tables[0]);
                QuickSearch1.ShowAllButtonEnabled = false;

                break;
        }
        
        pnlGrid.DataSet = dv;
    }
    /// <summary>
    /// Formateds the result set.
    /// </summary>
    /// <param name="ds">The ds.</param>
    private void formatedResultSet(DataSet ds)
    {
        DataColumn languageName = new DataColumn("UTCTime", typeof(DateTime));
        ds.Tables[0].Columns.Add(languageName);
        foreach (DataRow Node in ds.Tables[0].Rows)
        {
        }
        Session["ModemTime"] = ds;
    }
    /// <summary>
    /// Gets the data.
    /// </summary>
    private void GetData()
    {
        if (Session["ModemTime"] != null)
        {
            DataSet ds = (DataSet)Session["ModemTime"];
            DoSetTimeFormat(ds.Tables[0], QuickSearch1.TimeFormatSelectedValue, QuickSearch1.ClientUTCOffset);
        }
    }
    /// <summary>
    /// Handles the TimeFormat event of the QuickSearch1 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void QuickSearch1_TimeFormat(object sender, EventArgs e)
    {
    }
   #endregion
    #region Griding Speicific
    /// <summary>
    /// Handles the SelectedRowsChange event of the pnlGrid control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void pnlGrid_SelectedRowsChange(object sender, EventArgs e)
    {
        
    }
    /// <summary>
    /// Handles the ActiveRowChange event of the pnlGrid control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void pnlGrid_ActiveRowChange(object sender, EventArgs e)
    {
        
    }

    protected void pnlGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        //This lets the base grid do stuff like hiding the caObjectId column and making all the column the equal size.

        pnlGrid.HideColumn("caObjectId", e.Row);
        pnlGrid.HideColumn("NodeId", e.Row);
        pnlGrid.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// Handles the customdata binding event event of the pnlGrid control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void pnlGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        pnlGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
        SetDataBindings();        
    }
    #endregion
    #region ToolBar Events
    /// <summary>
    /// Handles the Click event of the pnlToolbar_btnEdit control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void pnlToolbar_btnEdit_Click(object sender, EventArgs e)
    {   
        Guid ActiveItemGUID = Guid.Empty;
        GridRecord row = pnlGrid.SelectedRow;       
        if (row != null) 
        {
            try
            {
                ActiveItemGUID = (Guid)((object[])row.DataKey)[0];
            }
            catch(Exception)
            {
                ShowMessage("Selected Key Cannot be Parsed!. Please refresh the Page and Try Again", WebAsyncRefreshPanel2);
                return;
            }

            int idx = GetIndexofColumn("NodeID", row);
            string nodeID = "1";
            if(idx >-1)
            {
                nodeID = row.Items[idx].Text;
            }
            RedirectFromRefreshPanel(string.Format("ModemsInsertUpdate.aspx?caObjectID={0}&&NodeID={1}", ActiveItemGUID, nodeID),WebAsyncRefreshPanel2);
        }
    }
    /// <summary>
    /// Handles the Click event of the btnNew control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void btnNew_Click(object sender, EventArgs e)
    {
        GridRecord row = pnlGrid.SelectedRow;
        string rediredtURL = "ModemsInsertUpdate.aspx";
        if (row != null)
        {
            int idx = GetIndexofColumn("NodeID", row);
            string nodeID = "1";
            if(idx >-1)
            {
            nodeID = row.Items[idx].Text;
            }
            rediredtURL = string.Format("ModemsInsertUpdate.aspx?NodeID={0}", nodeID);
        }
        RedirectFromRefreshPanel(rediredtURL, WebAsyncRefreshPanel2);
     
    }
    /// <summary>
    /// Handles the Click event of the btnDelete control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        string key = string.Empty;
        GridRecord row = pnlGrid.SelectedRow;
        if(row !=null)
        {
            key = ((object[])row.DataKey)[0].ToString();
        }
         if (string.IsNullOrEmpty(key))
         {
 			ShowMessage("Please Select A Device First And Click Delete", WebAsyncRefreshPanel2);   
             return;
         }
         Guid selectedGuid = (Guid)new GuidConverter().ConvertFromString(key);
         string message = Controller.DeleteItem(selectedGuid);
         if(!string.IsNullOrEmpty(message))
         {
             ShowMessage(message, WebAsyncRefreshPanel2);
             return;
         }
       ShowMessage("Device Deleted Successfully", WebAsyncRefreshPanel2);
    }

    #endregion

    #region Query Events
    /// <summary>
    /// Handles the ApplyFilter event of the ucAdvancedSearch control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.AdvancedSearch;
    }
    /// <summary>
    /// Handles the ApplySearch event of the QuickSearch1 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickApplySearch;
    }

    /// <summary>
    /// Handles the ShowAllData event of the QuickSearch1 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        Session["DeviceSearchType"] = DeviceSearchType.QuickShowAll;
    }

    #endregion

    private DataTable BuildFieldColumnDataTable()
    {
        DataTable dt = new DataTable();
        DataColumn name = new DataColumn("Name", typeof(string));
        DataColumn type = new DataColumn("Type", typeof(string));

        dt.Columns.Add(name);
        dt.Columns.Add(type);

        DataRow dr = dt.NewRow();

        dr["Name"] = "Description";
        dr["Type"] = SearchCategoryType.Text.ToString();
        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "DevIdIn";
        dr["Type"] = SearchCategoryType.Numeric.ToString();

        dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["Name"] = "DevIdOut";
        dr["Type"] = SearchCategoryType.Numeric.ToString();

        dt.Rows.Add(dr);
        dr = dt.NewRow();

        dr["Name"] = "Flag";
        dr["Type"] = SearchCategoryType.Boolean.ToString();
        dt.Rows.Add(dr);
        dr = dt.NewRow();

        dr["Name"] = "Frequency";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);
        dr = dt.NewRow();

        dr["Name"] = "ZENMEZONo";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);
        dr = dt.NewRow();

        dr["Name"] = "HostPhone1";
        dr["Type"] = SearchCategoryType.Text.ToString();
        dt.Rows.Add(dr);
        dr = dt.NewRow();

        dr["Name"] = "HostPhone2";
        dr["Type"] = SearchCategoryType.Text.ToString();
        dt.Rows.Add(dr);
        dr = dt.NewRow();

        dr["Name"] = "LastUpdated";
        dr["Type"] = SearchCategoryType.Date.ToString();
        dt.Rows.Add(dr);
        dr = dt.NewRow();

        dr["Name"] = "NodeID";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);
        dr = dt.NewRow();

        dr["Name"] = "NodeName";
        dr["Type"] = SearchCategoryType.Text.ToString();
        dt.Rows.Add(dr);
        dr = dt.NewRow();

        dr["Name"] = "Phone";
        dr["Type"] = SearchCategoryType.Text.ToString();
        dt.Rows.Add(dr);
        dr = dt.NewRow();

        dr["Name"] = "Schedule";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);
        dr = dt.NewRow();

        dr["Name"] = "SetUp1";
        dr["Type"] = SearchCategoryType.Text.ToString();
        dt.Rows.Add(dr);
        dr = dt.NewRow();

        dr["Name"] = "SetUp2";
        dr["Type"] = SearchCategoryType.Text.ToString();
        dt.Rows.Add(dr);
        dr = dt.NewRow();

        dr["Name"] = "Status";
        dr["Type"] = SearchCategoryType.Numeric.ToString();
        dt.Rows.Add(dr);

        return dt;
    }
    /// <summary>
    /// Gets or sets the get device search type.
    /// </summary>
    /// <value>The get device search type.</value>
    private DeviceSearchType GetDeviceSearchType { get; set;}
}
