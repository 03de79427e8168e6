/*****************  Generic Microsoft Headers **************************/
using System;
using System.Web;
using System.Data;

/**************** kNown objects **************************************************/
using VelriRex.KnownObjects;

/***** specific libraries used *********/
using Infragistics.WebUI.Misc;
using Infragistics.WebUI.WebDataInput;
using Infragistics.Web.UI.ListControls;

/**************** WebController and Panel Code **************************************************/
using Obmelor.Web.Controllers;


public partial class Configuration_Modems_ManualConnectView : BasePage
{
    /// <summary>
    /// Created lazily by the Controller property, so every handler shares one instance per request.
    /// </summary>
    private ManualConnectController _controller;
    /// <summary>
    /// A page field starts null on each request, so the null check in SetupModemTableList only
    /// prevents a rebuild within a single request.
    /// </summary>
    private DataTable modemTable;

    private void SetLanguageResource()
    {
        btnCancel.Text = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Cancel");
        btnHangUp.Text = VelriRex.Languages.LanguageLoader.GetText("ManualConnectView_HangUp");
        btnDial.Text = VelriRex.Languages.LanguageLoader.GetText("ManualConnectView_Dial");
        lblNode.Text = VelriRex.Languages.LanguageLoader.GetText("ManualConnectView_Node");
        lblModem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Modem");
        chkStayConnected.Text = VelriRex.Languages.LanguageLoader.GetText("ManualConnectView_StayConnected");
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // Labels and button texts are localized only on the first request, not on postbacks.
        if (!Page.IsPostBack)
            this.SetLanguageResource();
    }

    /// <summary>
    /// Shared Controller Instance
    /// </summary>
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
        set
        {
            _controller = value;
        }
    }

    /// <summary>
    /// Setup Data Bindings In Control
    /// </summary>
    public void SetupManualConnect()
    {
        //Setup the Editor Drop Downs
        SetupModemTableList();

        // SetupManualConnect runs only on the first request (see Page_Load). The first table
        // returned by NodesLookup must supply DisplayMember and ValueMember columns, the same
        // names the modem table uses.
        DataSet ds = Controller.NodesLookup();
        DoComboEditor(ds.Tables[0], "DisplayMember", "ValueMember", cboNode);
    }

    private void SetupModemTableList()
    {
        if (modemTable == null)
        {
            modemTable = new DataTable("ModemTable");
            //value Member
            DataColumn dtColumn = new DataColumn();
            dtColumn.DataType = System.Type.GetType("System.Int32");
            dtColumn.ColumnName = "ValueMember";
            dtColumn.ReadOnly = false;
            modemTable.Columns.Add(dtColumn);

            //Display Member
            dtColumn = new DataColumn();
            dtColumn.DataType = System.Type.GetType("System.String");
            dtColumn.ColumnName = "DisplayMember";
            dtColumn.ReadOnly = false;
            modemTable.Columns.Add(dtColumn);

            //Make the ID column the primary key column.
            DataColumn[] PrimaryKeyColumns = new DataColumn[1];
            PrimaryKeyColumns[0] = modemTable.Columns["ValueMember"];
            // With ValueMember as the primary key, adding a second row with an existing value
            // throws ConstraintException.
            modemTable.PrimaryKey = PrimaryKeyColumns;

            DataRow lastRow = modemTable.NewRow();
            // The two fixed lines get values 1 and 2, and that number is what dial and hang-up
            // send as the modem line.
            lastRow["ValueMember"] = 1;
            lastRow["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("NodesView_ModemLine1");
            modemTable.Rows.Add(lastRow);

            lastRow = modemTable.NewRow();
            lastRow["ValueMember"] = 2;
            lastRow["DisplayMember"] = VelriRex.Languages.LanguageLoader.GetText("NodesView_ModemLine2");
            modemTable.Rows.Add(lastRow);
        }

        DoComboEditor(modemTable, "DisplayMember", "ValueMember", cboModem);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
            SetupManualConnect();
    }

    /// <summary>
    /// Btn Cancel_Click . Aborts The Operation and forwards the request to list Page
    /// </summary>
    /// <paramname="sender">Cancel Button</param>
    /// <paramname="e">Not Used</param>
    protected void btnCancel_Click(object sender, ButtonEventArgs e)
    {
        DoClose();
    }
  
    /// <summary>
    /// btnHangUp_Click
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">ButtonEventArgs</param>
    protected void btnHangUp_Click(object sender, ButtonEventArgs e)
    {
        // Both a node and a modem must be selected; otherwise the click does nothing and the
        // window stays open.
        if (cboNode.SelectedValue != null && cboModem.SelectedValue != null)
        {
            // The selected values are converted to integers; for example, choosing the second
            // modem line sends 2.
            Controller.HangUpModem(Convert.ToInt32(cboNode.SelectedValue),Convert.ToInt32(cboModem.SelectedValue));
            DoClose();
        }
    }
  
    /// <summary>
    /// btnDial_Click
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">ButtonEventArgs</param>
    protected void btnDial_Click(object sender, ButtonEventArgs e)
    {
        if (cboNode.SelectedValue != null && cboModem.SelectedValue != null)
        {
            // The stay-connected flag is passed between the node and the modem line arguments.
            Controller.DialModem(Convert.ToInt32(cboNode.SelectedValue), chkStayConnected.Checked,Convert.ToInt32(cboModem.SelectedValue));
            DoClose();
        }
    }

    /// <summary>
    /// Closes the window.
    /// </summary>
    private void DoClose()
    {
        // Writes a script into the response so the browser window closes on the client after the
        // action.
        Response.Write("<script>window.close();</script>");
    }

    /// <summary>
    /// cboModem_SelectedRowChanged
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event Args</param>
    protected void cboModem_SelectedRowChanged(object sender, DropDownSelectionChangedEventArgs e)
    {

        if (cboModem.SelectedItem != null)
        {
            Convert.ToInt32(cboModem.SelectedValue);

        }
    }
}
