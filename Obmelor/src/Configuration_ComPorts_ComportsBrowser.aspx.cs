/*
 * Lists comport servers in a grid and sends the user to the insert/update page, or deletes the
 * selected server. Page_Load runs on every request. It creates the controller and subscribes the
 * grid binding to the controller's setDataBindings event, but binds the grid directly only on the
 * first request. Edit and New pass values from the selected row in the query string. Delete sends
 * the row's key to the controller and reports either its error text or success through
 * WebAsyncRefreshPanel2.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using VelriRex.KnownObjects;
using System.ComponentModel;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.NavigationControls;
using Obmelor.Web.Controllers;
using Infragistics.WebUI.WebDataInput;
using Infragistics.Web.UI.ListControls;
using VelriRex.Languages;
using VelriRex.InfoLogger;


public partial class Configuration_ComPorts_ComportsBrowser : BasePage
{
    #region Fields (1)

    /// <summary>
    /// Created in SetUpData on each request, since page fields do not survive a postback.
    /// </summary>
    private ComportsController _controller = null;

    #endregion Fields

    #region Methods (13)

    // Protected Methods (9) 

    protected void Page_Load(object sender, EventArgs e)
    {
        (Page.Master.FindControl("pageName") as Label).Text = "Comport Browser";
        SetUpData();
        if (!IsPostBack)
        {
            // A fresh visit starts with no saved comPortGrdView entry in session.
            Session["comPortGrdView"] = null;
            SetDataBindings();                        
        }
    }

    public override string DeletePrompt()
    {
        return LanguageLoader.GetText("ComPorts_DeletePrompt");
    }

    private void SetUpData()
    {

        if (_controller == null)
        {
            _controller = new ComportsController();
        }


        if (_controller != null)
        {
            // Whenever the controller raises setDataBindings, the grid is reloaded from
            // GetGridData.
            _controller.setDataBindings += SetDataBindings;
        }
    }

    private void SetDataBindings()
    {
        DataSet ds = _controller.GetGridData();
        comportGrid.DataSet = ds;

    }
    protected void comportGrid_ActiveRowChange(object sender, EventArgs e)
    {
    }

    protected void comportGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        // The key column is hidden in each row; the handlers read the key through DataKey instead.
        comportGrid.HideColumn("caObjectID", e.Row);
        comportGrid.MakeEqualSizeColumun(e.Row);

    }

    /// <summary>
    /// Moves paging to the first page and rebinds, so a custom bind always restarts from it.
    /// </summary>
    protected void comportGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        //Set paging for grid
        comportGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;

        SetDataBindings();
    }

    protected void comportToolbar_btnEdit_Click(object sender, EventArgs e)
    {
        Object ZENMEZONoToEdit = null;
        GridRecord row = comportGrid.SelectedRow;
        if (row != null)
        {
            // The first cell's value is sent as HCSNO, which the insert page loads into the
            // controller's ZENMEZONo.
            ZENMEZONoToEdit = row.Items[0].Value.ToString();
        }
        Guid idToEdit = Guid.Empty;
        try
        {
            // With no selected row, row is null and this line throws, so the catch also reports
            // that case.
            idToEdit = (Guid)((ControlDataRecord)row).DataKey[0];
        }
        catch (Exception)
        {
            ShowMessage("Selected Key Cannot be Parsed!. Please refresh the Page and Try Again", WebAsyncRefreshPanel2);
            return;
        }

        string sModFileName = string.Format("ComportsInsertUpdate.aspx?caObjectID={0}&&HCSNO={1}", idToEdit,ZENMEZONoToEdit);
        RedirectFromRefreshPanel(sModFileName, WebAsyncRefreshPanel2);
    }

    protected void btnNew_Click(object sender, EventArgs e)
    {
        GridRecord row = comportGrid.SelectedRow;
        String sModFileName = "ComportsInsertUpdate.aspx";
        if (row != null)
        {
            //find the index of the required column
            int index = GetIndexofColumn("Workstation", row);
            // Defaults used when a column of that name is not found in the row.
            string ZENMEZONo = "1";
            string ComPort= "1";
            if (index > -1)
            {
                ZENMEZONo = row.Items[index].Text;
            }
            
            //find the index of the required column
            index = GetIndexofColumn("ComPort", row);
            if (index > -1)
            {
                ComPort = row.Items[index].Text;
            }


            // No caObjectID is passed, so the insert page opens in adding mode.
            sModFileName = string.Format("ComportsInsertUpdate.aspx?ZENMEZONo={0}&&ComPort={1}", ZENMEZONo, ComPort);
        }
        RedirectFromRefreshPanel(sModFileName, WebAsyncRefreshPanel2);
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        if (_controller == null)
        {
            _controller = new ComportsController();
        }

        String deleteId = string.Empty;

        GridRecord row = comportGrid.SelectedRow;
        if (row != null)
        {
            // The first cell is taken as the workstation number and must convert to an int.
            _controller.ZENMEZONo = Convert.ToInt32(row.Items[0].Value);
            deleteId = ((ControlDataRecord)row).DataKey[0].ToString();
        }

        if (string.IsNullOrEmpty(deleteId))
        {
            // if there is no comport selected to be edit, exit the workflow
            ShowMessage("Please Select A Device First And Click Delete", WebAsyncRefreshPanel2);
            return;
        }

        // The key string read from DataKey is turned back into a Guid for the controller.
        Guid toDelete = (Guid)new GuidConverter().ConvertFromString(deleteId);

        // DeleteItem returns error text; an empty or null result means the delete succeeded.
        string sOperResult = _controller.DeleteItem(toDelete);
        if (!string.IsNullOrEmpty(sOperResult))
        {
            ShowMessage(sOperResult, WebAsyncRefreshPanel2);
            return;
        }

        ShowMessage("Device Deleted Successfully", WebAsyncRefreshPanel2);
    }

    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
    }

    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
    }

    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
    }

    #endregion Methods
}
