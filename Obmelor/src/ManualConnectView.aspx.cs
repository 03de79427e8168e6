/*
 * Lets the user pick a node and a modem line, then dial or hang up that modem through a
 * ManualConnectController, after which the browser window is closed. On the first request,
 * Page_Load fills the node dropdown from the controller's node lookup and the modem dropdown from
 * a locally built two-row table. PreRender applies localized captions, also only on the first
 * request. Dial and HangUp each convert both selected values to integers before calling the
 * controller.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Runtime.Remoting;
using Infragistics.WebUI.WebDataInput;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.NavigationControls;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.WebUI.Misc;
using VelriRex.KnownObjects;
using Obmelor.Web.Controllers;




public partial class Configuration_Modems_ManualConnectView : BasePage
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
     protected WebGroupBox WebGroupBox1;
    protected Label lblModemConnections;
    protected Label lblNode;
    protected WebDropDown cboNode;
    protected Label lblModem;
    protected UpdatePanel WebAsyncRefreshPanel1;
    protected WebDropDown cboModem;
    protected CheckBox chkStayConnected;
    protected WebImageButton btnDial;
    protected WebImageButton btnHangUp;
    protected WebImageButton btnCancel;

    /// <summary>
    /// Backing field for Controller; the getter creates it on first use unless a caller has
    /// assigned one through the setter.
    /// </summary>
    private ManualConnectController _controller;
    /// <summary>
    /// Starts null, so the first call to SetupModemTableList builds the table and later calls reuse
    /// it.
    /// </summary>
    private DataTable modemTable;

    #region Private Methods

    private void SetLanguageResource()
    {
        btnCancel.Text = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Cancel");
        btnHangUp.Text = VelriRex.Languages.LanguageLoader.GetText("ManualConnectView_HangUp");
        btnDial.Text = VelriRex.Languages.LanguageLoader.GetText("ManualConnectView_Dial");

        lblNode.Text = VelriRex.Languages.LanguageLoader.GetText("ManualConnectView_Node");
        lblModem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Modem");

        chkStayConnected.Text = VelriRex.Languages.LanguageLoader.GetText("ManualConnectView_StayConnected");
    }

    #endregion

    #region Page Event Handlers

    protected void Page_PreRender(object sender, EventArgs e)
    {
       // Captions are set only when the page is not a postback; postback renders skip this step.
       if (!this.Page.IsPostBack)
       {
            SetLanguageResource();
       }
    }

    #endregion

    #region Public Methods

    public ManualConnectController Controller
    {
        get
        {
            if (_controller == null)
            {
                _controller = new ManualConnectController();
            }
            return _controller;
        }
        set { _controller = value; }
    }

    /// <summary>
    /// The node lookup's first table must contain DisplayMember and ValueMember columns, the same
    /// names used for the modem table.
    /// </summary>
    public void SetupManualConnect()
    {
        SetupModemTableList();
        DoComboEditor(Controller.NodesLookup().Tables[0], "DisplayMember", "ValueMember", cboNode);
    }

    /// <summary>
    /// Builds a table keyed by ValueMember with two rows: 1 for the "NodesView_ModemLine1" text and
    /// 2 for "NodesView_ModemLine2". These integers are the modem numbers later passed to DialModem
    /// and HangUpModem.
    /// </summary>
    private void SetupModemTableList()
    {
        if ( modemTable == null )
        {
            modemTable = new DataTable( "ModemTable" );
            DataColumn dc = new DataColumn();

            dc.DataType = Type.GetType( "System.Int32" );
            dc.ColumnName = "ValueMember";
            dc.ReadOnly = false;
            modemTable.Columns.Add( dc );

            dc = new DataColumn();
            dc.DataType = Type.GetType( "System.String" );
            dc.ColumnName = "DisplayMember";
            dc.ReadOnly = false;
            modemTable.Columns.Add( dc );

            DataColumn[] keys = new DataColumn[1];
            keys[0] = modemTable.Columns[ "ValueMember" ];
            // The primary key makes ValueMember unique, so adding another row with value 1 or 2
            // would throw a ConstraintException.
            modemTable.PrimaryKey = keys;

            DataRow row = modemTable.NewRow();
            row[ "ValueMember" ] = 1;
            row[ "DisplayMember" ] = VelriRex.Languages.LanguageLoader.GetText( "NodesView_ModemLine1" );
            modemTable.Rows.Add( row );

            row = modemTable.NewRow();
            row[ "ValueMember" ] = 2;
            row[ "DisplayMember" ] = VelriRex.Languages.LanguageLoader.GetText( "NodesView_ModemLine2" );
            modemTable.Rows.Add( row );
        }

        DoComboEditor( modemTable, "DisplayMember", "ValueMember", cboModem );
    }

    #endregion

	#region ButtonClick

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SetupManualConnect();
        }
    }
    protected void btnCancel_Click(object sender, ButtonEventArgs e)
    {
        DoClose();
    }
    protected void btnHangUp_Click(object sender, ButtonEventArgs e)
    {
        // Both dropdowns need a selection; otherwise the click does nothing and the window stays
        // open. A selected value of "2" converts to 2, and a non-numeric value makes
        // Convert.ToInt32 throw FormatException.
        if (cboNode.SelectedValue != null && cboModem.SelectedValue !=null)
        {
            Controller.HangUpModem(Convert.ToInt32(cboNode.SelectedValue), Convert.ToInt32(cboModem.SelectedValue));
            DoClose();
        }
    }
    protected void btnDial_Click(object sender, ButtonEventArgs e)
    {
        if (cboNode.SelectedValue != null && cboModem.SelectedValue !=null)
        {
            // DialModem takes node, stay-connected flag, then modem, while HangUpModem takes only
            // node then modem.
            Controller.DialModem(Convert.ToInt32(cboNode.SelectedValue), chkStayConnected.Checked, Convert.ToInt32(cboModem.SelectedValue));
            DoClose();
        }
    }
    private void DoClose()
    {
        // Writes an inline script into the response so the browser closes the window once the
        // reply arrives.
        Response.Write("<script>window.close();</script>");
    }
    #endregion

    #region SelectedigrChanges

    protected void cboModem_SelectedRowChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        if (cboModem.SelectedItem != null)
        {
            int modemNumber = Convert.ToInt32(cboModem.SelectedValue);
        }
    }

    #endregion
}
