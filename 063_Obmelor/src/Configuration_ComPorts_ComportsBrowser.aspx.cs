/*******************  Microsoft Namespaces **************************/
using System;
using System.Web;

/*******************  Infragistic Product Namespaces ****************/
using Infragistics.Web.UI.GridControls;

/******************* Product Namespaces ***************/
using VelriRex.KnownObjects;
using Obmelor.Web.Controllers;

//Encapsulates browser controller communication exhibited in the Hardware Device Controller

public partial class Configuration_ComPorts_ComportsBrowser : BasePage
{

    /// <summary>
    /// A new page instance serves each request, so SetUpData recreates this every time.
    /// </summary>
    private ComportsController _controller;

    /// <summary>
    /// Page Load Event. Fills the comport grid
    /// </summary>
    /// <param name="sender">Object that invoked the event</param>
    /// <param name="e">Event informtion</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        //Find the Page Label Control
        System.Web.UI.WebControls.Label LabelControl = this.Page.Master.FindControl("pageName") as System.Web.UI.WebControls.Label;
        LabelControl.Text = "Comport Browser";

        // Runs on every request, postbacks included, so the controller and its rebind handler
        // exist before any click handler uses them.
        SetUpData();

        if (!IsPostBack)
        {
            // Clears the grid state held in session from an earlier visit before the first
            // binding.
            Session["comPortGrdView"] = null;
            SetDataBindings();
        }
    }

    /// <summary>
    /// Get the Delete Prompt
    /// </summary>
    /// <returns></returns>
    public override string DeletePrompt()
    {
        return VelriRex.Languages.LanguageLoader.GetText("ComPorts_DeletePrompt");
    }

    /// <summary>
    /// Sets Up data and adds an event handler
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
            this._controller = new ComportsController();
        
        if (_controller != null)
        {
            // Lets the controller ask the page to rebind the grid by raising setDataBindings.
            _controller.setDataBindings += new ComportsController.SetDataBindingsType(SetDataBindings);
        }
    }


    /// <summary>
    /// Sets up all the Datasources
    /// </summary>
    private void SetDataBindings()
    {
      comportGrid.DataSet = _controller.GetGridData();      
    }

    protected void comportGrid_ActiveRowChange(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Comport the Grid Object
    /// </summary>
    /// <param name="sender">Not Used</param>
    /// <param name="e">Not Used</param>
    protected void comportGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        // caObjectID stays out of view but is still read from the row's DataKey by edit and
        // delete.
        comportGrid.HideColumn("caObjectID", e.Row);
    
        // Do Grid Specific UI Stuff
        comportGrid.MakeEqualSizeColumun(e.Row);
    }
    /// <summary>
    /// ComPorts Browser Grid data binding
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void comportGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        //Set Initial Paging Index before setting up data sources
        WebDataGrid grdObj =comportGrid.ConfigGrid;
        // Paging is reset to the first page before the data source is replaced.
        grdObj.Behaviors.Paging.PageIndex = 0;
        SetDataBindings();
    }

    /// <summary>
    /// To view and Edit comport devices
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void comportToolbar_btnEdit_Click(object sender, EventArgs e)
    {
        Object ZENMEZONo = null;
        GridRecord oRecord = comportGrid.SelectedRow;
        if (oRecord != null)
        {
            // The first cell of the row is taken as the ZENMEZO number, so that column must stay
            // first.
            ZENMEZONo = ((ControlDataItem)oRecord.Items[0]).Value.ToString();
        }
        Guid caObjectID = Guid.Empty;
        // With no row selected, oRecord is null and reading DataKey throws. The catch then shows
        // the parse message instead of redirecting.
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
        RedirectFromRefreshPanel(string.Format("ComportsInsertUpdate.aspx?caObjectID={0}&&HCSNO={1}", caObjectID,ZENMEZONo), WebAsyncRefreshPanel2);
    }

    protected void btnNew_Click(object sender, EventArgs e)
    {
        GridRecord oRecord = comportGrid.SelectedRow;
        string requestString = "ComportsInsertUpdate.aspx";
        // Without a selected row the insert page opens with no parameters. With one, workstation
        // and port are prefilled, each falling back to "1" when its column is not found.
        if(oRecord !=null)
        {
            //Get the ZENMEZO
      
            int index = this.GetIndexofColumn("Workstation", oRecord);
            string ZENMEZONo = "1";

            string comPort = "1";

            if (index > -1)
                ZENMEZONo = oRecord.Items[index].Text;

            index = this.GetIndexofColumn("ComPort", oRecord);
            if (index > -1)
                comPort = oRecord.Items[index].Text;

            requestString = string.Format("ComportsInsertUpdate.aspx?ZENMEZONo={0}&&ComPort={1}",ZENMEZONo,comPort);
        }

        RedirectFromRefreshPanel( requestString,WebAsyncRefreshPanel2);
    }
    /// <summary>
    /// Deletes a Comport
    /// </summary>
    /// <param name="sender">Object that invokes the event</param>
    /// <param name="e">Button information</param>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        if(_controller ==null)
             _controller = new ComportsController();

        string caObjectId = string.Empty;
            GridRecord oRecord = comportGrid.SelectedRow;
            if (oRecord != null)
            {
                _controller.ZENMEZONo = Convert.ToInt32(((ControlDataItem)oRecord.Items[0]).Value); 
                caObjectId = ((object[])((ControlDataRecord)oRecord).DataKey)[0].ToString();
            }

        // An empty id means no row was selected.
        if(string.IsNullOrEmpty(caObjectId))
        {
            ShowMessage("Please Select A Device First And Click Delete",WebAsyncRefreshPanel2);
            return;
        }

        // The key text must be a GUID. Other text makes the converter throw.
        Guid Id = (Guid)(new System.ComponentModel.GuidConverter()).ConvertFromString(caObjectId);

        string Result = _controller.DeleteItem(Id);
        
        // A non-empty result from DeleteItem is an error text shown to the user. An empty result
        // means the delete succeeded.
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
    }

    /// <summary>
    /// Event handler for the basic search control
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
       
    }

    /// <summary>
    /// Event handler for the show all button of the basic search control
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
      
    }

}
