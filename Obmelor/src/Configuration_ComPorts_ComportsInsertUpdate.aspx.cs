/*
 * Edits one comport server and its COM port rows. The server is either loaded by the caObjectID in
 * the query string or created as a new device when no id is given. The controller's
 * BusinessLayerClass is kept in Session["ComportData"] between requests. SetDataBindings restores
 * it, normalizes the COM rows, fills the text boxes and grid, and stores it back, and each row
 * button changes that dataset and stores it again. Save copies the controls into the main row and
 * the matching COM rows, saves through the controller, adds a new server to a partition and
 * returns to the browser page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Data;
using VelriRex.KnownObjects;
using Infragistics.Web.UI.ListControls;
using Obmelor.Web.Controllers;
using Telratix.Common;
using Infragistics.Web.UI.GridControls;
using System.Linq;

using VelriRex.Languages;

public partial class Configuration_ComPorts_ComportsInsertUpdate : BasePage, ICallbackEventHandler
{
    #region Fields (5)

    /// <summary>
    /// Id of the edited server from the query string, or in adding mode the id from
    /// CreateNewDevice, which is Guid.Empty on postbacks.
    /// </summary>
    string caobjectID = string.Empty;
    private ComportsController _controller = null;

    /// <summary>
    /// Set to 1 when the first request in adding mode has already bound the newly created device,
    /// so Page_Load skips LoadObjectFromId for it.
    /// </summary>
    private int m_addflag = 0;
    protected string sDeleteMsg = "Confirm delete this template?";

    /// <summary>
    /// Input number sent by the last client callback; RaiseCallbackEvent sets it before
    /// GetCallbackResult reads it in the same request.
    /// </summary>
    private int callback_inputno;


    #endregion Fields

    #region Properties (1)

    #region Properties (1)

    // Public Properties (1) 

    public ComportsController Controller
    {
        // Write-only; a controller set here before Page_Load is kept, since SetUpData creates one
        // only when the field is null.
        set { this._controller = value; }
    }

    #endregion Properties

    #endregion Properties

    #region Methods (15)

    // Private Methods (4) 


    private void SetUpData()
    {
        if (_controller == null)
        {
            _controller = new ComportsController();
        }

        if (_controller != null)
        {
            // Each call adds one more handler; Page_Load calls this once per request on a fresh
            // controller.
            _controller.setDataBindings += SetDataBindings;
        }
    }

    private void SetDataBindings()
    {

        // On a new request the controller has no data loaded, so the dataset saved in session is
        // used; with neither, nothing is bound.
        if(_controller.bc == null || _controller.bc.WriteData == null)
        {
            if (Session["ComportData"] != null)
                _controller.bc = (BusinessLayerClass)Session["ComportData"];
            else
                return;
        }

        //Internal data processing
        Internalprocessing();

        BusinessLayerClass bc = _controller.bc;

        DataSet ds = _controller.bc.WriteData.Data;
        string sTable = _controller.bc.WriteData.MainTable;

        //set up the comport server description
        SetUpControls(txtComServerDescription, bc, sTable, "Description");
        SetUpControls(txtUNCName, bc, sTable, "UNCName");

        SetUpControls(neWorkstationnumber, bc, sTable, "ZENMEZONo");

        SetupComPortsGrid("Com");

        // The page's AddingNew is overwritten from the controller. When it is true, the
        // workstation number is unlocked and the controller's flag is cleared, so later binds on
        // this controller lock the field.
        AddingNew = _controller.AddingNew;
        if (AddingNew == true)
        {
            neWorkstationnumber.ReadOnly = false;
            neWorkstationnumber.Enabled = true;
            _controller.AddingNew = false;
        }
        else
        {
            neWorkstationnumber.ReadOnly = true;
        }
        // The normalized dataset goes back to session for the next postback.
        Session["ComportData"] = _controller.bc;

    }

    /// <summary>
    /// Do intermediate data processing
    /// </summary>
    protected void Internalprocessing()
    {
        // Runs only when editing an existing server; a new device is left as created.
        if (Request.QueryString["caObjectID"] != null)
        {
            //Get the data table to display the last change
            DataTable workTable = _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable];
            if (workTable.Rows.Count > 0)
            {
                // The last change comes from the first main row and falls back to the current time
                // when LastUpdated is null.
                object lastchange = workTable.Rows[0]["LastUpdated"];
                if (lastchange != null && lastchange != DBNull.Value)
                {                    
                    SetLastChange((DateTime)lastchange);
                }
                else
                {
                    SetLastChange(DateTime.Now);
                }

            }



            DataTable comTableInDs = _controller.bc.WriteData.Data.Tables["Com"];
            for (int i = 0; i < comTableInDs.Rows.Count; i++)
            {
                // Type 3 ports get a default baud of 9600 when CheckIntNull yields 0, and ports of
                // any other type have their IPAddress cleared; for example, a Type 1 row holding
                // an address ends with an empty one.
                if ((int)comTableInDs.Rows[i]["Type"] == 3)
                {
                    if (MiscUtils.CheckIntNull("Baud", comTableInDs.Rows[i]).Equals(0))
                    {
                        comTableInDs.Rows[i]["Baud"] = 9600;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(comTableInDs.Rows[i]["IPAddress"].ToString()))
                    {
                        comTableInDs.Rows[i]["IPAddress"] = string.Empty;
                    }
                }
            }
        } //end if for caObjectID
    }


    protected void SetLastChange(DateTime lastChange)
    {
        string lastWriteText;
        string tdText = lastChange.ToShortDateString();

        if (lastChange.Date == DateTime.Today)
        {
            lastWriteText = LanguageLoader.GetText("String_Today");
        }

        if (lastChange.Date == DateTime.Today.AddDays(-1))
        {
            lastWriteText = LanguageLoader.GetText("String_Yesterday");
        }
    }

    /// <summary>
    /// This method will create the required Grid for Comports
    /// </summary>
    /// <param name="tableName"></param>
    public void SetupComPortsGrid(string tableName)
    {
        // Column widths are fractions of one eighth of the grid width. With an 800 pixel grid the
        // base is 100, giving 60, 120, 150, 70, 100, 100, 60 and 75 pixels; that is 735 in all,
        // because the factors add up to 7.35 of 8.
        int columns = 8;
        double width = (GridComportDetail.Width.Value / columns);
        Unit u = new Unit(width*(0.6), UnitType.Pixel);
        Unit u1 = new Unit(width* (1.2), UnitType.Pixel);
        Unit u2 = new Unit(width*(1.5), UnitType.Pixel);
        Unit u3 = new Unit(width*(0.7), UnitType.Pixel);
        Unit u4 = new Unit(width, UnitType.Pixel);
        Unit u5 = new Unit(width*(0.6), UnitType.Pixel);
        Unit u6 = new Unit(width*(0.75), UnitType.Pixel);

        GridComportDetail.Columns[0].Width = u;
        GridComportDetail.Columns[1].Width = u1;
        GridComportDetail.Columns[2].Width = u2;
        GridComportDetail.Columns[3].Width = u3;
        GridComportDetail.Columns[4].Width = u4;
        GridComportDetail.Columns[5].Width = u4;
        GridComportDetail.Columns[6].Width = u5;
        GridComportDetail.Columns[7].Width = u6;




        // The grid binds to the named table of the working dataset; Save later matches grid rows
        // back to that table by ComPort.
        GridComportDetail.DataSource = _controller.bc.WriteData.Data;
        GridComportDetail.DataMember = tableName;

        GuiFieldObj gf = null;
        GridComportDetail.Columns[0].Header.Text = "ComPort";
        GridComportDetail.Columns[1].Header.Text = "Type";
        GridComportDetail.Columns[2].Header.Text = "Baud";
        GridComportDetail.Columns[3].Header.Text = "IPAddress";
        GridComportDetail.Columns[4].Header.Text = "ZoneId";
        GridComportDetail.Columns[5].Header.Text = "BinaryMode";
        GridComportDetail.Columns[6].Header.Text = "NoPolling";
        GridComportDetail.Columns[7].Header.Text = "Passwrd";


        DataTable dt = null;



        DropDownProvider ddp = null;
        // Each lookup column gets its choices from the StaticData table named by the field's
        // LookUp; a missing field definition or editor provider leaves that drop-down unbound.
        gf = _controller.bc.StaticData.GuiFieldList.Item("Type", tableName);
        if (gf != null)
        {
            dt = _controller.bc.StaticData.Data.Tables[gf.LookUp];
            ddp = (DropDownProvider)GridComportDetail.EditorProviders["ddlType"];
            if (ddp != null)
            {
                BindDropDownProvider(ddp, dt);
            }

        }


        gf = _controller.bc.StaticData.GuiFieldList.Item("Baud", tableName);
        if (gf != null)
        {
            dt = _controller.bc.StaticData.Data.Tables[gf.LookUp];
            ddp = (DropDownProvider)GridComportDetail.EditorProviders["ddlBaud"];
            if (ddp != null)
            {
                BindDropDownProvider(ddp, dt);
            }

        }


        gf = _controller.bc.StaticData.GuiFieldList.Item("ZoneId", tableName);
        if (gf != null)
        {
            dt = _controller.bc.StaticData.Data.Tables[gf.LookUp];
            ddp = (DropDownProvider)GridComportDetail.EditorProviders["ddlZoneId"];
            if (ddp != null)
            {
                BindDropDownProvider(ddp, dt);
            }

        }


        // BinaryMode and NoPolling share one two-row False/True table.
        dt = GetBinaryTable();

        ddp = (DropDownProvider)GridComportDetail.EditorProviders["ddlBinaryMode"];
        if (ddp != null)
        {
            BindDropDownProvider(ddp, dt);
        }


        ddp = (DropDownProvider)GridComportDetail.EditorProviders["ddlNoPolling"];
        if (ddp != null)
        {
            BindDropDownProvider(ddp, dt);
        }


        // Bound last, after the editor drop-downs have their data.
        GridComportDetail.DataBind();
    }

    #region Overriden event handlers


    protected void Page_Load(object sender, EventArgs e)
    {
        (Page.Master.FindControl("pageName") as Label).Text = "Comport Insert/Update";
        Page.ClientScript.GetCallbackEventReference(this, "Client", "ClientCallback", "null");
        SetUpData();

        Guid id = Guid.Empty;
        // A caObjectID in the query string means editing; HCSNO, when present, must be an integer
        // and sets the controller's workstation number.
        if (Request.QueryString["caObjectID"] != null)
        {
            caobjectID = Request.QueryString["caObjectID"].ToString();
            id = (Guid)new GuidConverter().ConvertFromString(caobjectID);

            if (Request.QueryString["HCSNO"] != null)
            {
                _controller.ZENMEZONo = Convert.ToInt32(Request.QueryString["HCSNO"].ToString());
            }
        }
        else //Adding
        {
            AddingNew = true;
            // The ViewState flag makes CreateNewDevice run only on the first request of this page;
            // on postbacks id stays Guid.Empty.
            if (ViewState["AddNewFlag"] == null)
            {
                id = _controller.CreateNewDevice();
            }
            ViewState["AddNewFlag"] = true;
            caobjectID = id.ToString();
            if (!Page.IsPostBack)
            {
                SetDataBindings();
                m_addflag = 1;
            }
        }

        // Page_Load does not call SetDataBindings itself in edit mode; binding there is left to
        // the setDataBindings handler subscribed in SetUpData.
        if (!IsPostBack)
        {
            if (id != Guid.Empty)
            {
                if (m_addflag == 0)
                {
                    _controller.LoadObjectFromId(id);
                }
            }
        }
    }


    #endregion Overriden event handlers

    #endregion Methods

    #region Methods (11)


    #region ICallbackEventHandler Members

    public int callback_panelref
    {
        get
        {
            // A panel never stored (this page stores none) reads as 0 instead of throwing.
            return Convert.ToInt32(ViewState["callback_panelref"]);
        }
        set
        {
            ViewState["callback_panelref"] = value;
        }
    }

    public void RaiseCallbackEvent(string eventArgument)
    {
        // A null argument converts to 0; a non-numeric one throws.
        callback_inputno = Convert.ToInt32(eventArgument);
    }

    public string GetCallbackResult()
    {
        // ASP.NET calls this after RaiseCallbackEvent in the same callback, and the client
        // receives the text "true" or "false".
        if (neInputNo_Check())
            return "true";
        else
            return "false";
    }

    protected bool neInputNo_Check()
    {
        // Only in adding mode is the number checked against the inputs of panel callback_panelref;
        // when editing the answer is always false.
        if (AddingNew)
        {
            int input = callback_inputno;

            if (InputController.InputExists(callback_panelref, input))
                return true;
            return false;
        }
        return false;
    }
    #endregion

    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        // Saves the copy kept in session rather than a freshly loaded one, so the row additions
        // and deletions made on this page are included.
        BusinessLayerClass bc = (BusinessLayerClass)Session["ComportData"];

        if (bc == null)
        {
            ShowMessage("Data is Null. Close this page and try again later", WARPGrid);
            return;
        }
        string errorString = null;

        //bind data from controls
        string sTable = bc.WriteData.MainTable;
        // The main table holds the server as its first row.
        bc.WriteData.Data.Tables[sTable].Rows[0]["Description"] = txtComServerDescription.Text;
        bc.WriteData.Data.Tables[sTable].Rows[0]["UNCName"] = txtUNCName.Text;
        bc.WriteData.Data.Tables[sTable].Rows[0]["ZENMEZONo"] = neWorkstationnumber.Value;


        //now update the datset

        foreach (GridRecord row in GridComportDetail.Rows)
        {
            // Each grid row is matched to the COM row with the same port number, and the inner
            // loop stops at the first match; DataTableCollection's case-insensitive fallback lets
            // "COM" find the "Com" table when no table is named exactly "COM".
            foreach (DataRow comRow in bc.WriteData.Data.Tables["COM"].Rows)
            {

                if (Convert.ToInt32(row.Items[0].Text.ToString()) == Convert.ToInt32(comRow["ComPort"].ToString()))
                {
                    comRow["Type"] = row.Items[1].Value == null ? null : row.Items[1].Value.ToString();
                    comRow["Baud"]= row.Items[2].Value == null ? null : row.Items[2].Value.ToString();
                    comRow["IPAddress"]= row.Items[3].Value == null ? null : row.Items[3].Value.ToString();
                    comRow["ZoneId"]= row.Items[4].Value == null ? null : row.Items[4].Value.ToString();
                    comRow["BinaryMode"]= row.Items[5].Value == null ? null : row.Items[5].Value.ToString();
                    comRow["NoPolling"]= row.Items[6].Value == null ? null : row.Items[6].Value.ToString();
                    comRow["Passwrd"]= row.Items[7].Value == null ? null : row.Items[7].Value.ToString();
                    // ZENMEZONo is copied onto each port row only for a new server; existing rows keep
                    // their stored workstation.
                    if (!AddingNew)
                        break;
                    comRow["ZENMEZONo"] = neWorkstationnumber.Text.ToString();
                    break;
                }
            }
        }



        // SaveChanges reports failure by returning false and setting errorString, which is then
        // shown while the session copy is kept for another attempt.
        if (_controller.SaveChanges(bc.WriteData, ref errorString))
        {
            // Dropping the session copy makes the next visit start from stored data.
            Session.Remove("ComportData");

            if (AddingNew)
            {
                
                //Getting the Guid Value
                Guid newId = (Guid)bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"];


                // A new server is added to a partition under the id it was saved with; any
                // non-empty text from this call is shown and the redirect is skipped.
                string sResult = AddToPartitionNoId(newId);

                if (!string.IsNullOrEmpty(sResult))
                {
                    ShowMessage(sResult);
                    return;
                }

            }
            Response.Redirect("ComportsBrowser.aspx");
        }
        else
        {
            ShowMessage(errorString, WARPGrid);
        }
    }

    protected string AddToPartitionNoId(Guid g)
    {
        // Guid.Empty is passed as the first argument, together with the new id and the current
        // operator.
        return BaseController.AddToPartition(Guid.Empty, g, _controller.CurrentOperatorId);
    }

    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
    }

    protected void ConfigurationEditorToolBar1_OnCancel(object sender, EventArgs e)
    {
        // Clears only the visible controls; the session dataset is untouched, so the next bind
        // shows it again.
        GridComportDetail.Rows.Clear();
        txtComServerDescription.Text = "";
        txtUNCName.Text = "";
    }

    protected void btnNewBlock_Click(object sender, EventArgs e)
    {
        // A new request has no data on the controller, so the session copy is used; if that is
        // also missing, the button does nothing.
        if (_controller.bc == null)
        {
            _controller.bc = (BusinessLayerClass)Session["ComportData"];
        }
        if (_controller.bc != null)
        {
            DataTable newComport = _controller.bc.WriteData.Data.Tables["Com"];
            DataRow newRow = newComport.NewRow();
            newRow["LastUpdated"] = DateTime.Now;
            newRow["ZENMEZONo"] = neWorkstationnumber.Value;
            int index = 1;
            if(GridComportDetail.Rows.Count > 0)
            {
                // The new port number is one past the last grid row's port, raised to
                // GetNextPrimary when that is higher; for example, last port 4 and GetNextPrimary
                // 3 give 5, while an empty grid and GetNextPrimary 7 give 7.
                index = Convert.ToInt32(GridComportDetail.Rows[GridComportDetail.Rows.Count-1].Items[0].Value)+1;
            }
            index = Math.Max(index, _controller.GetNextPrimary());
            newRow["ComPort"] = index;
            // Defaults are type 1, 19200 baud, an empty address and password, both flags off, a
            // fresh key and the controller's time zone.
            newRow["Type"] = 1;
            newRow["Baud"] = 19200;
            newRow["IPAddress"] = "";
            newRow["BinaryMode"] = 0;
            newRow["NoPolling"] = 0;
            newRow["Passwrd"] = "";
            newRow["caObjectId"] = Guid.NewGuid();
            newRow["ZoneId"] = _controller.GetTimeZoneId();


            newComport.Rows.Add(newRow);

            // Stored before rebinding so the new row survives the next postback.
            Session["ComportData"] = _controller.bc;
            SetDataBindings();
        }
    }

    protected void btnDeleteBlock_Click(object sender, EventArgs e)
    {
        // When no row is selected, the else branch asks the user to select one.
        if (GridComportDetail.Behaviors.Selection.SelectedRows.Count > 0 && GridComportDetail.Behaviors.Selection.SelectedRows[0] != null)
        {
            String deleteId = null;
            if (_controller.bc == null)
            {
                _controller.bc = (BusinessLayerClass)Session["ComportData"];
            }

            DataTable comportTable = _controller.bc.WriteData.Data.Tables["Com"];

            // The selected grid row's index is used to index the Com table, so grid rows and table
            // rows must stay in the same order.
            _controller.ComPort = Convert.ToInt32(comportTable.Rows[GridComportDetail.Behaviors.Selection.SelectedRows[0].Index]["ComPort"]);
            deleteId = _controller.DeleteChildItem();

            if (!string.IsNullOrEmpty(deleteId))
                ShowMessage(deleteId, WARPGrid);
            else
            {
                // The row is removed only after DeleteChildItem returns no error text;
                // AcceptChanges on that row alone then drops it from the table at once instead of
                // leaving a pending delete; other added or edited rows stay pending for the save.
                DataRow deletedRow = comportTable.Rows[GridComportDetail.Behaviors.Selection.SelectedRows[0].Index];
                deletedRow.Delete();
                // A row added on this page and never saved is already detached by Delete, so the
                // check skips AcceptChanges for it; with no deleted rows left behind, table
                // indices keep matching the grid's.
                if (deletedRow.RowState == DataRowState.Deleted)
                    deletedRow.AcceptChanges();
                SetDataBindings();
                ShowMessage("Selected Row Deleted Successfully.", WARPGrid);
            }

            // Stored even when the delete failed, keeping session and controller on the same
            // dataset.
            Session["ComportData"] = _controller.bc;

        }
        else
        {
            ShowMessage("Please Select a Row.", WARPGrid);
        }
    }

    protected void btnAssignAsThisPC_Click(object sender, EventArgs e)
    {
        if(_controller.bc == null || _controller.bc.WriteData == null)
        {
            if (Session["ComportData"] != null)
                _controller.bc = (BusinessLayerClass)Session["ComportData"];
            else
                return;
        }
        if (_controller.bc != null)
        {
            // The controller's LocalMachineUNCName setting is written to both the text box and the
            // main row, then kept in session.
            txtUNCName.Text = _controller.Settings.LocalMachineUNCName;
            _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["UNCName"] = txtUNCName.Text;
            Session["ComportData"] = _controller.bc;
        }
    }

    private void BindDropDownProvider(DropDownProvider ddp, DataTable dt)
    {
        ddp.EditorControl.DataSource = dt;
        // Lookup tables must have DisplayMember and ValueMember columns.
        ddp.EditorControl.TextField = "DisplayMember";
        ddp.EditorControl.ValueField = "ValueMember";
        ddp.EditorControl.DataBind();
    }


    private DataTable GetBinaryTable()
    {
        DataTable retVal = new DataTable();
        retVal.Columns.Add("DisplayMember");
        retVal.Columns.Add("ValueMember");
        DataRow newRow = retVal.NewRow();

        // Both text and value are the strings "False" and "True", so these editors store string
        // values.
        newRow[0] = "False";
        newRow[1] = "False";
        retVal.Rows.Add(newRow);

        newRow = retVal.NewRow();
        newRow[0] = "True";
        newRow[1] = "True";
        retVal.Rows.Add(newRow);

        return retVal;
    }

    #endregion Methods
}
