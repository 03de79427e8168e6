using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obmelor.Web.Controllers;
using System.Data;
using Infragistics.Web.UI.GridControls;

public partial class Configuration_ActivityLinks_PanelSelectForm : BasePage
{
    #region Fields (2)

    private ActivityLinksController _controller = null;
    private DataSet PanelLookup = null;

    #endregion Fields

    #region Methods (3)

    // Protected Methods (3) 

    protected void Page_Load(object sender, EventArgs e)
    {
       
    }

    /// <summary>
    /// Runs for every row the grid initializes, so column sizing is reapplied each time rows are
    /// bound.
    /// </summary>
    protected void pnlSelectGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        pnlSelectGrid.MakeEqualSizeColumun(e.Row);
    }


    /// <summary>
    /// Sets paging to the first page on the first request and fixes the grid size before rebinding,
    /// so a page the user moves to is kept.
    /// </summary>
    protected void pnlSelectGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        var grid = pnlSelectGrid.ConfigGrid;
        //Set paging for grid
        if (!IsPostBack)
            grid.Behaviors.Paging.PageIndex = 0;
        grid.Height = Unit.Pixel(100);
        grid.Width = Unit.Pixel(380);
        SetDataBindings();
       
    }

    #endregion Methods

    #region Methods (1)

    // Private Methods (1) 

    private void SetDataBindings()
    {

        // The controller is created lazily and reused for later binds on the same request.
        if (_controller == null)
        {
            _controller = new ActivityLinksController();
        }

        PanelLookup = _controller.DelayLookup_DataSet("newpanellookup");


        //Set Grid DataBindings
        pnlSelectGrid.DataSet = PanelLookup;


    }
    #endregion Methods
}
