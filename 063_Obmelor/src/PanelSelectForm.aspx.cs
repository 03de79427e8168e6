using Obmelor.Web.Controllers;
using System;
using System.Data;

using Infragistics.Web.UI.GridControls;

public partial class Configuration_ActivityLinks_PanelSelectForm : BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region Our Private Variables

    ActivityLinksController _controller;
    private DataSet PanelLookup;

    #endregion

    #region Properties
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)(this.Context.Profile); }
    }


    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)(this.Context.ApplicationInstance); }
    }
    #endregion


    #region Our Custom Events
    /// <summary>
    /// Handles the Load event of the Page control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Pnls the select grid_ on initialize row.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="Infragistics.Web.UI.GridControls.RowEventArgs"/> instance containing the event data.</param>
    protected void pnlSelectGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        pnlSelectGrid.MakeEqualSizeColumun(e.Row);
    }

    protected void pnlSelectGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        WebDataGrid PastPagedGridPanel = pnlSelectGrid.ConfigGrid;
        {
            if (!IsPostBack)
                PastPagedGridPanel.Behaviors.Paging.PageIndex = 0;
            PastPagedGridPanel.Height = 100;
            PastPagedGridPanel.Width = 380;
        }

        SetDataBindings(); 
    }

    private void SetDataBindings()
    {
        if (_controller == null)
            _controller = new ActivityLinksController();
        PanelLookup = _controller.DelayLookup_DataSet("newpanellookup");
        pnlSelectGrid.DataSet = PanelLookup; 

    }

    #endregion

}
