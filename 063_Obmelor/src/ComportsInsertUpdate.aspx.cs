/*
 * Edits one communication-server record and its COM port rows, keeping the business-layer object
 * in session under "ComportData" between requests. Page_Load creates the controller, subscribes
 * SetDataBindings to its setDataBindings event, and then either loads the record named by
 * caObjectID or creates a new device. SetDataBindings tidies the port rows, fills the editors and
 * grid from the data, and writes the object back to session. The add, delete and assign-PC
 * handlers change that session copy and rebind; save copies editor and grid values into it, saves
 * through the controller and redirects. A client callback reports whether an input number exists
 * while a new record is being added.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using VelriRex.KnownObjects;
using Infragistics.Web.UI.GridControls;
using VelriRex.Languages;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using Obmelor.Web.Controllers;
using Infragistics.Web.UI.EditorControls;

public class Configuration_ComPorts_ComportsInsertUpdate : BasePage, System.Web.SessionState.IRequiresSessionState, System.Web.UI.ICallbackEventHandler
{
    #region "Controls Declaration"

    protected Configuration_UserControl_ConfigurationEditorToolbarForComport ConfigurationEditorToolBar1;
    protected System.Web.UI.UpdatePanel upConfigurationEditorToolbarForComport;

    protected System.Web.UI.WebControls.Label lblComServerDescription;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtComServerDescription;

    protected System.Web.UI.WebControls.Label lblUNCName;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtUNCName;
    
    protected System.Web.UI.WebControls.Button btnAssignPC;
    protected System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;
    
    protected System.Web.UI.WebControls.Label lblWorkstationNumber;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor neWorkstationnumber;
   
    protected System.Web.UI.WebControls.Label lblCommunicationChannelsAssignedtoWorkstation;

    protected Infragistics.Web.UI.GridControls.DropDownProvider ddlType;
    protected Infragistics.Web.UI.GridControls.DropDownProvider ddlBaud;
    protected Infragistics.Web.UI.GridControls.DropDownProvider ddlZoneId;
    protected Infragistics.Web.UI.GridControls.DropDownProvider ddlBinaryMode; 
    protected Infragistics.Web.UI.GridControls.DropDownProvider ddlNoPolling;    

    protected Infragistics.Web.UI.GridControls.WebDataGrid GridComportDetail;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnAddPort;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnDeletePort;
    protected System.Web.UI.UpdatePanel WARPGrid;
    #endregion

    #region "Class Variables"

    /// <summary>
    /// Holds the caObjectID query value, or the GUID of a newly created device in text form;
    /// Page_Load sets it on every request.
    /// </summary>
    private string caobjectID = string.Empty;
    private Obmelor.Web.Controllers.ComportsController _controller;
    /// <summary>
    /// Set to 1 when Page_Load has already bound a newly created device on the first request, so
    /// the LoadObjectFromId block at the end of Page_Load is skipped; it starts at 0 on each
    /// request because the page object is rebuilt.
    /// </summary>
    private int m_addflag = 0;
    
    #endregion

    #region "Other Declarations"

    protected string sDeleteMsg = "Confirm delete this template?";

    #endregion
    #region "Properties"

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
    /// <summary>
    /// Write-only, so a controller can be supplied from outside; SetUpData creates one only when
    /// none was supplied.
    /// </summary>
    public Obmelor.Web.Controllers.ComportsController Controller
    {
        set
        {
            _controller = value;
        }
    }

    #endregion

    #region "Methods"

    /// <summary>
    /// The page object is rebuilt on each request, so the subscription to setDataBindings must be
    /// renewed on each request, and Page_Load does this before any load or create call.
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
            _controller = new Obmelor.Web.Controllers.ComportsController();

        if (_controller != null)
        {
            _controller.setDataBindings += new BaseController.SetDataBindingsType(SetDataBindings);            
        }
    }


    /// <summary>
    /// When the controller holds no write data, the session copy is used instead; if that is also
    /// missing the method returns and leaves the controls as they are.
    /// </summary>
    private void SetDataBindings()
    {
        if (_controller.bc == null || _controller.bc.WriteData == null)
        {
            if (Session["ComportData"] != null)
                _controller.bc = (BusinessLayerClass)Session["ComportData"];
            else
                return;
        }

        Internalprocessing();

        BusinessLayerClass objlocalcopy = _controller.bc;
        DataSet poWriteData = _controller.bc.WriteData.Data;
        string sMainTable = _controller.bc.WriteData.MainTable;

        SetUpControls(txtComServerDescription, objlocalcopy, sMainTable, "Description");
        SetUpControls(txtUNCName, objlocalcopy, sMainTable, "UNCName");
        SetUpControls(neWorkstationnumber, objlocalcopy, sMainTable, "ZENMEZONo");
        SetupComPortsGrid("Com");
        // The controller's AddingNew flag is used up here: it is copied to the page and then
        // reset, so only the first binding after creation unlocks the workstation number, and any
        // later binding through the same controller sets it read-only.
        AddingNew = _controller.AddingNew;
        if (AddingNew)
        {
            neWorkstationnumber.ReadOnly = false;
            neWorkstationnumber.Enabled = true;
            _controller.AddingNew = false;
        }
        else
        {
            neWorkstationnumber.ReadOnly = true;
        }

        // Writing the object back lets the postback handlers, which read "ComportData", see the
        // tidied rows and the current grid data.
        Session["ComportData"] = (BusinessLayerClass)_controller.bc;
    }

    /// <summary>
    /// Runs only when caObjectID is present, that is when an existing record is edited; new devices
    /// skip it. It sets the last-change text from the first main row, then goes over every Com row:
    /// a Type 3 row whose Baud CheckIntNull reads as 0 gets 9600, and any other row has a non-empty
    /// IPAddress cleared.
    /// </summary>
    protected void Internalprocessing()
    {
        if (Request.QueryString["caObjectID"] != null)
        {
            DataTable commTable = _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable];
            if (commTable.Rows.Count > 0)
            {
                // A DBNull LastUpdated is not null, so the DateTime cast would throw. A null or
                // DBNull falls back to the current time.
                object lastUpdated = commTable.Rows[0]["LastUpdated"];
                if (lastUpdated != null && lastUpdated != DBNull.Value)
                    SetLastChange((DateTime)lastUpdated);
                else
                    SetLastChange(DateTime.Now);
            }

            commTable = _controller.bc.WriteData.Data.Tables["Com"];
            for (int iCounter = 0; iCounter < commTable.Rows.Count; iCounter++)
            {
                // The direct cast needs Type to hold a boxed int; any other value type in that
                // cell makes the cast throw.
                if ((int)commTable.Rows[iCounter]["Type"] == 3)
                {
                    if (MiscUtils.CheckIntNull("Baud", commTable.Rows[iCounter]).Equals(0))
                        commTable.Rows[iCounter]["Baud"] = 9600;
                }
                else
                {
                    if (!string.IsNullOrEmpty(commTable.Rows[iCounter]["IPAddress"].ToString()))
                        commTable.Rows[iCounter]["IPAddress"] = "";

                }
            }
        }
    }

    /// <summary>
    /// Picks the text form of the date: the short date by default, the localized "today" text when
    /// the date is today, and the "yesterday" text when it is one day earlier. For example, a
    /// change made on the day before today matches only the second test.
    /// </summary>
    protected void SetLastChange(DateTime lastChange)
    {
        string last = lastChange.ToShortDateString();
        if (lastChange.Date == DateTime.Today)
        {
            last = LanguageLoader.GetText("String_Today");
        }
        if (lastChange.Date == DateTime.Today.AddDays(-1))
        {
            last = LanguageLoader.GetText("String_Yesterday");
        }
    }

    /*This is the main function, All the Binding between data base 
     * and webGrid is done here*/
    public void SetupComPortsGrid(string tableName)
    {
        // The grid width is split into 8 equal shares, and each column gets a multiple of one
        // share. For an 800-pixel grid the share is 100, giving ComPort 60, Type 120, Baud 150,
        // IPAddress 70, ZoneId 100, BinaryMode 100, NoPolling 60 and Passwrd 75 pixels.
        int totalColumns = 8;

        Unit webGridWidth = GridComportDetail.Width;
        double columnWidth = (double)webGridWidth.Value / totalColumns;
        Unit smalWidth = new Unit((columnWidth * (double).6), UnitType.Pixel);
        Unit mediumWidth = new Unit((columnWidth * (double)1.2), UnitType.Pixel);
        Unit largeWidth = new Unit((columnWidth * (double)1.5), UnitType.Pixel);
        Unit mediumhalfWidth = new Unit((columnWidth * (double)0.7), UnitType.Pixel);
        Unit completeWidth = new Unit((columnWidth * (double)1.0), UnitType.Pixel);
        Unit portWidth = new Unit((columnWidth * (double).6), UnitType.Pixel);
        Unit looloWidth = new Unit((columnWidth * (double)0.75), UnitType.Pixel);
        //ComPort,Type,Baud,IpAddress,ZoneId,BinaryMode,NoPolling,Password
        GridComportDetail.Columns[0].Width = smalWidth;
        GridComportDetail.Columns[1].Width = mediumWidth;
        GridComportDetail.Columns[2].Width = largeWidth;
        GridComportDetail.Columns[3].Width = mediumhalfWidth;
        GridComportDetail.Columns[4].Width = completeWidth;
        GridComportDetail.Columns[5].Width = completeWidth;
        GridComportDetail.Columns[6].Width = portWidth;
        GridComportDetail.Columns[7].Width = looloWidth;

        //Set Data Source

        GridComportDetail.DataSource = _controller.bc.WriteData.Data;
        GridComportDetail.DataMember = tableName;

        GuiFieldObj _guiFieldObject = null;

        GridComportDetail.Columns[0].Header.Text = "ComPort";
        GridComportDetail.Columns[1].Header.Text = "Type";
        GridComportDetail.Columns[2].Header.Text = "Baud";
        GridComportDetail.Columns[3].Header.Text = "IPAddress";
        GridComportDetail.Columns[4].Header.Text = "ZoneId";
        GridComportDetail.Columns[5].Header.Text = "BinaryMode";
        GridComportDetail.Columns[6].Header.Text = "NoPolling";
        GridComportDetail.Columns[7].Header.Text = "Passwrd";

        // Reused for each drop-down in turn, so each block must assign it before binding.
        DataTable DynamicTable = null; //Only for DropDownProvider
        DropDownProvider ddp = null;      
               
        ///////////////////////////////////////////////////////////////////////
        //Type Column
        _guiFieldObject = _controller.bc.StaticData.GuiFieldList.Item("Type", tableName);
        if (_guiFieldObject != null)
        {
            DynamicTable = _controller.bc.StaticData.Data.Tables[_guiFieldObject.LookUp];
            ddp = (DropDownProvider)GridComportDetail.EditorProviders["ddlType"];
            if (ddp != null)
            {
                BindDropDownProvider(ddp, DynamicTable);
            }
        }
        ///////////////////////////////////////////////////////////////////////
        //Baud Column
        _guiFieldObject = _controller.bc.StaticData.GuiFieldList.Item("Baud", tableName);
        if (_guiFieldObject != null)
        {
            DynamicTable = _controller.bc.StaticData.Data.Tables[_guiFieldObject.LookUp];
            ddp = (DropDownProvider)GridComportDetail.EditorProviders["ddlBaud"];
            if (ddp != null)
            {
                BindDropDownProvider(ddp, DynamicTable);
            }
        }
        ///////////////////////////////////////////////////////////////////////
        //ZoneId Column
        _guiFieldObject = _controller.bc.StaticData.GuiFieldList.Item("ZoneId", tableName);
        if (_guiFieldObject != null)
        {
            DynamicTable = _controller.bc.StaticData.Data.Tables[_guiFieldObject.LookUp];
            ddp = (DropDownProvider)GridComportDetail.EditorProviders["ddlZoneId"];
            if (ddp != null)
            {
                BindDropDownProvider(ddp, DynamicTable);
            }
        }
        // One two-row table fills both BinaryMode and NoPolling, since both offer only "False" and
        // "True".
        DynamicTable = GetBinaryTable();

        //Binary Column
        ddp = (DropDownProvider)GridComportDetail.EditorProviders["ddlBinaryMode"];
        if (ddp != null)
            BindDropDownProvider(ddp, DynamicTable);

        ///////////////////////////////////////////////////////////////////////
        //NoPolling Column
        ddp = (DropDownProvider)GridComportDetail.EditorProviders["ddlNoPolling"];
        if (ddp != null)
            BindDropDownProvider(ddp, DynamicTable);

        // Binding comes last so the data source, data member and editor lists are all set before
        // rows are built.
        GridComportDetail.DataBind();
    }

    #endregion

    #region "Event Handlers"

    /// <summary>
    /// Names the page in the master's pageName label, which must exist or the Text assignment
    /// throws. It then sets up the controller and decides between edit mode (caObjectID present)
    /// and add mode.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        Label pageNameLabel = this.Page.Master.FindControl("pageName") as Label;
        pageNameLabel.Text = "Comport Insert/Update";

        // The returned script is not kept; the call registers the page for client callbacks
        // answered by RaiseCallbackEvent and GetCallbackResult.
        this.Page.ClientScript.GetCallbackEventReference(this, "Client", "ClientCallback", "null");

        SetUpData();

        Guid nValue = Guid.Empty;
        if (Request.QueryString["caObjectID"] != null)
        {
            caobjectID = Request.QueryString["caObjectID"].ToString();

            // get the strongly typed GUID.
            nValue = (Guid)new System.ComponentModel.GuidConverter().ConvertFromString(caobjectID);
            // HCSNO is optional; when present Convert.ToInt32 must parse it, or it throws.
            if (Request.QueryString["HCSNO"] != null)
                _controller.ZENMEZONo = Convert.ToInt32(Request.QueryString["HCSNO"].ToString());            
        }
        else
        {
            AddingNew = true;
            // The ViewState flag limits device creation to the first request in add mode. On
            // postbacks nValue stays Guid.Empty, so the load block below is not entered either.
            if (this.ViewState["AddNewFlag"] == null)
                nValue = _controller.CreateNewDevice();
            //This variable to set the Control value 
            this.ViewState["AddNewFlag"] = true;
            caobjectID = nValue.ToString();

            // On the first request the new device is bound at once, and m_addflag stops the load
            // block from running on the same request.
            if (!Page.IsPostBack)
            {
                SetDataBindings();
                m_addflag = 1;
            }
        }

        // Load the desired object in case it has not been loaded by the above AddingNew checks
        if (!IsPostBack
            && nValue != Guid.Empty
            && m_addflag == 0)
        {
            // Loading happens only on the first request in edit mode; postbacks work from the
            // session copy.
            _controller.LoadObjectFromId(nValue);
        }
    }

    /// <summary>
    /// Works on the session copy rather than on _controller.bc, so a missing session entry (for
    /// example after a timeout) stops the save with a message.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, System.EventArgs e)
    {
        BusinessLayerClass bc = (BusinessLayerClass)Session["ComportData"];
        if (bc == null)
        {
            ShowMessage("Data is Null. Close this page and try again later", WARPGrid);
            return;
        }

        string sErr = null;

        string mainTable = bc.WriteData.MainTable;

        bc.WriteData.Data.Tables[mainTable].Rows[0]["Description"] = txtComServerDescription.Text;
        bc.WriteData.Data.Tables[mainTable].Rows[0]["UNCName"] = txtUNCName.Text;
        bc.WriteData.Data.Tables[mainTable].Rows[0]["ZENMEZONo"] = neWorkstationnumber.Value;

        // Each grid row is matched to its Com row by port number, and the inner loop stops at the
        // first match. Tables["COM"] finds the "Com" table because a DataTableCollection lookup by
        // name falls back to a case-insensitive match when only one table fits.
        foreach (GridRecord record in GridComportDetail.Rows)
        {
            foreach (DataRow di in bc.WriteData.Data.Tables["COM"].Rows)
            {
                if (Convert.ToInt32(record.Items[0].Text.ToString()) == Convert.ToInt32(di["ComPort"].ToString()))
                {
                    // Grid cells 1 to 7 map in header order to Type, Baud, IPAddress, ZoneId,
                    // BinaryMode, NoPolling and Passwrd, and each value is written in its string
                    // form.
                    di["Type"] = (record.Items[1].Value == null ? null : record.Items[1].Value.ToString());
                    di["Baud"] = (record.Items[2].Value == null ? null : record.Items[2].Value.ToString());
                    di["IPAddress"] = (record.Items[3].Value == null ? null : record.Items[3].Value.ToString());
                    di["ZoneId"] = (record.Items[4].Value == null ? null : record.Items[4].Value.ToString());
                    di["BinaryMode"] = (record.Items[5].Value == null ? null : record.Items[5].Value.ToString());
                    di["NoPolling"] = (record.Items[6].Value == null ? null : record.Items[6].Value.ToString());
                    di["Passwrd"] = (record.Items[7].Value == null ? null : record.Items[7].Value.ToString());
                    
                    if (AddingNew == false)
                    {
                        break;
                    }
                    else
                    {
                        // ZENMEZONo is copied onto each port row only while adding new. In edit mode
                        // the workstation number is read-only, so the port rows keep their stored
                        // number.
                        di["ZENMEZONo"] = neWorkstationnumber.Text.ToString();// because neWorkstationnumber.value will not save in session variable                                       
                        break;
                    }
                }

            }
        }

        // After a successful save the session copy is dropped, so the next visit starts from fresh
        // data. A new record is then added to a partition; a non-empty message from that step is
        // shown and the redirect is skipped.
        if (_controller.SaveChanges(bc.WriteData, ref sErr))
        {
            Session.Remove("ComportData");
            if (AddingNew)
            {
                Guid comportGuid = (Guid)bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"];
                string returnMessage = AddToPartitionNoId(comportGuid);
                if (!string.IsNullOrEmpty(returnMessage))
                {
                    ShowMessage(returnMessage);
                    return;
                }
            }
            // Response.Redirect ends the request here, so a partition error returns above instead.
            Response.Redirect("ComportsBrowser.aspx");
        }
        else
        {
            ShowMessage(sErr, WARPGrid);
        }
    }
    /// <summary>
    /// Passes Guid.Empty as the partition along with the current operator id, and returns the
    /// message text from BaseController.AddToPartition, which OnSave treats as an error only when
    /// it is not empty.
    /// </summary>
    protected string AddToPartitionNoId(Guid g)
    {
        Guid partitionGuid = Guid.Empty;
        return BaseController.AddToPartition(partitionGuid, g, _controller.CurrentOperatorId);
    }

    /*Unused Function */
    protected void BindDataFromControls(BusinessLayerDataClass WriteData)
    {
    }



    /// <summary>
    /// Only the grid rows and the two text boxes are cleared; the session copy and the workstation
    /// number keep their values.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnCancel(object sender, System.EventArgs e)
    {
        GridComportDetail.Rows.Clear();
        txtComServerDescription.Text = "";
        txtUNCName.Text = ""; ;
    }

    #endregion

    #region "Grid Related functions"


    /// <summary>
    /// Appends a Com row with default values: Type 1, Baud 19200, BinaryMode and NoPolling 0, empty
    /// IPAddress and Passwrd, a fresh caObjectId and the controller's time zone. It then stores and
    /// rebinds the data so the grid shows the new row.
    /// </summary>
    protected void btnNewBlock_Click(object sender, EventArgs e)
    {
        if (_controller.bc == null)
            _controller.bc = (BusinessLayerClass)Session["ComportData"];

        if (_controller.bc != null)
        {
            DataTable COMTable = _controller.bc.WriteData.Data.Tables["Com"];
            DataRow COMTablerow = COMTable.NewRow();
            COMTablerow["LastUpdated"] = System.DateTime.Now;
            COMTablerow["ZENMEZONo"] = neWorkstationnumber.Value;
            int pGUID = 1;

            //get the new port number
            if (GridComportDetail.Rows.Count > 0)
                pGUID = Convert.ToInt32(((Infragistics.Web.UI.GridControls.ControlDataItem)GridComportDetail.Rows[GridComportDetail.Rows.Count - 1].Items[0]).Value) + 1;
            // The port is one past the last grid row's port (1 for an empty grid), raised to
            // GetNextPrimary when that is larger. For example, a last port of 4 with
            // GetNextPrimary returning 7 gives 7; with it returning 3 it gives 5.
            pGUID = Math.Max(pGUID, _controller.GetNextPrimary());//added the condtion btw the values of GridCombo Ports and COM Table

            COMTablerow["ComPort"] = pGUID;
            COMTablerow["Type"] = 1;
            COMTablerow["Baud"] = 19200;
            COMTablerow["IPAddress"] = "";
            COMTablerow["BinaryMode"] = 0;
            COMTablerow["NoPolling"] = 0;
            COMTablerow["Passwrd"] = "";
            COMTablerow["caObjectId"] = Guid.NewGuid();
            COMTablerow["ZoneId"] = _controller.GetTimeZoneId();
            COMTable.Rows.Add(COMTablerow);

            Session["ComportData"] = (BusinessLayerClass)_controller.bc;

            SetDataBindings();
        }
    }

    /// <summary>
    /// The selected grid row's index is used as an index into the Com table rows, so the grid and
    /// the table must list rows in the same order.
    /// </summary>
    protected void btnDeleteBlock_Click(object sender, EventArgs e)
    {
        if (GridComportDetail.Behaviors.Selection.SelectedRows.Count > 0
            && GridComportDetail.Behaviors.Selection.SelectedRows[0] != null)
        {
            string sErr = null;

            if (_controller.bc == null)
                _controller.bc = (BusinessLayerClass)Session["ComportData"];

            DataTable COMTable = _controller.bc.WriteData.Data.Tables["Com"];

            _controller.ComPort = Convert.ToInt32(COMTable.Rows[GridComportDetail.Behaviors.Selection.SelectedRows[0].Index]["ComPort"]);

            // DeleteChildItem works on the port set in _controller.ComPort and returns error text;
            // an empty or null result means success, and only then is the row removed here.
            sErr = _controller.DeleteChildItem();

            if (!string.IsNullOrEmpty(sErr))
            {
                ShowMessage(sErr, WARPGrid);
            }
            else
            {
                DataRow deletedRow = COMTable.Rows[GridComportDetail.Behaviors.Selection.SelectedRows[0].Index];
                deletedRow.Delete();
                // AcceptChanges on the deleted row alone removes it from Rows right away, so later
                // indexing and the rebind do not meet a row in the Deleted state.
                if (deletedRow.RowState == DataRowState.Deleted)
                    deletedRow.AcceptChanges();
                SetDataBindings();

                ShowMessage("Selected Row Deleted Successfully.", WARPGrid);
            }
            // The session is updated in both the error and the success branch, so it always
            // matches _controller.bc after a delete attempt.
            Session["ComportData"] = (BusinessLayerClass)_controller.bc;
        }
        else
            ShowMessage("Please Select a Row.", WARPGrid);
    }

    /// <summary>
    /// Puts the local machine's UNC name from the controller settings into both the text box and
    /// the first main row, so a later save keeps the value even if the text box is changed back.
    /// </summary>
    protected void btnAssignAsThisPC_Click(object sender, EventArgs e)
    {
        if (_controller.bc == null || _controller.bc.WriteData == null)
        {
            if (Session["ComportData"] != null)
                _controller.bc = (BusinessLayerClass)Session["ComportData"];
            else
                return;
        }

        if (_controller.bc != null)
        {
            txtUNCName.Text = _controller.Settings.LocalMachineUNCName;
            _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["UNCName"] = txtUNCName.Text;
            Session["ComportData"] = (BusinessLayerClass)_controller.bc;
        }
    }

    /// <summary>
    /// Every lookup table passed in must have DisplayMember and ValueMember columns, which give the
    /// shown text and the stored value.
    /// </summary>
    private void BindDropDownProvider(DropDownProvider ddp, DataTable dt)
    {
        ddp.EditorControl.DataSource = dt;
        ddp.EditorControl.TextField = "DisplayMember";
        ddp.EditorControl.ValueField = "ValueMember";
        ddp.EditorControl.DataBind();
    }

    /// <summary>
    /// Builds a new table on each call; text and value are the same "False"/"True" strings,
    /// matching the string forms that the save handler writes back.
    /// </summary>
    private DataTable GetBinaryTable()
    {
        DataTable dtbinary = new DataTable();
        dtbinary.Columns.Add("DisplayMember");
        dtbinary.Columns.Add("ValueMember");

        DataRow drd1 = dtbinary.NewRow();
        drd1[0] = "False";
        drd1[1] = "False";
        dtbinary.Rows.Add(drd1);

        DataRow drd2 = dtbinary.NewRow();
        drd2[0] = "True";
        drd2[1] = "True";
        dtbinary.Rows.Add(drd2);

        return dtbinary;
    }

    #endregion

    //to be used in the call back reference
    public int callback_panelref
    {
        // A panel never stored (this page stores none) reads as 0 instead of throwing.
        get { return System.Convert.ToInt32(ViewState["callback_panelref"]); }
        // Kept in ViewState so it survives postbacks.
        set { ViewState["callback_panelref"] = value; }
    }
    /// <summary>
    /// RaiseCallbackEvent sets this value and GetCallbackResult reads it during the same callback
    /// request; ASP.NET calls those two methods in that order.
    /// </summary>
    int callback_inputno = 0;//to hold the call back client value

    #region ICallbackEventHandler Members

    /// <summary>
    /// The client argument must be numeric text, or Convert.ToInt32 throws.
    /// </summary>
    public void RaiseCallbackEvent(string eventArgument)
    {
        callback_inputno = Convert.ToInt32(eventArgument);
    }

    /// <summary>
    /// Returns the check result as the string "true" or "false" to the client callback.
    /// </summary>
    public string GetCallbackResult()
    {
        if (neInputNo_Check() == true)
            return "true";
        else
            return "false";
    }

    #endregion

    /// <summary>
    /// In add mode this returns whether InputController.InputExists finds the panel and input
    /// number; in edit mode it always returns false.
    /// </summary>
    protected bool neInputNo_Check()
    {
        if (AddingNew == true)
        {
            int inputno = callback_inputno;
            int panel = callback_panelref;
            if (InputController.InputExists(panel, inputno))
                return true;
            else
                return false;
        }
        else
            return false;
    }
}
