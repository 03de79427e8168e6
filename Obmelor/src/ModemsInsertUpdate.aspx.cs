/*
 * Code-behind for a web form that creates or edits one modem node record and assigns control
 * panels to it. Page_Load reads caObjectID and NodeID from the query string, then either loads the
 * existing record or creates a new one. SetDataBindings fills the text editors, lookup combos,
 * radio buttons and panel checklist from the controller's data, and stores the write data and the
 * panels-by-node table in session. On the save postback the toolbar handler reads both back,
 * copies the form into row 0 of the Nodes table, checks the rules and saves. It then moves panels
 * between nodes and redirects to the browser page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using VelriRex.Languages;
using Telratix.Common;
using Infragistics.WebUI.WebDataInput;
using Obmelor.Web.Controllers;
using VelriRex.KnownObjects;

public class Configuration_Modems_ModemsInsertUpdate : BasePage
{
    protected UpdatePanel WebAsyncRefreshPanel2;
    /// <summary>
    /// Set in Page_Load, either from the caObjectID query value or from the Guid returned for a new
    /// device; guid drives the record load on the first request and caobjectID holds its string
    /// form.
    /// </summary>
    private string caobjectID = string.Empty;
    private Guid guid = Guid.Empty;
    /// <summary>
    /// Created lazily by whichever combo initializer, SetUpData or the Controller getter runs
    /// first; OnInit creates it before Page_Load, so SetUpData then only subscribes.
    /// </summary>
    private Obmelor.Web.Controllers.NodesController _controller;

    protected System.Web.UI.WebControls.Label lblDeviceName;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtDeviceName;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected Infragistics.Web.UI.LayoutControls.WebTab editorTab;
    protected System.Web.UI.WebControls.Label lblNodeNumber;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor seNodeNumber;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnManualConnect;
    protected Infragistics.WebUI.Misc.WebGroupBox gbWorkstationsIncoming;
    protected System.Web.UI.WebControls.Label lblStation;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboStation;
    protected System.Web.UI.WebControls.Label lblTelephoneNoLine1;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtTelephoneNoLine1;
    protected System.Web.UI.WebControls.Label lblTelephoneNoLine2;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtTelephoneNoLine2;
    protected Infragistics.WebUI.Misc.WebGroupBox gbPanels;
    protected System.Web.UI.WebControls.Label lblTelephoneNo;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtTelephoneNo;
    protected System.Web.UI.WebControls.Label lblModemInitStrings;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtModemInitStrings1;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtModemInitStrings2;
    protected Infragistics.WebUI.Misc.WebGroupBox gbDialOutSchedule;
    protected Infragistics.WebUI.Misc.WebGroupBox gbDialFrequency;
    protected System.Web.UI.WebControls.RadioButton rbBySchedule;
    protected System.Web.UI.WebControls.RadioButton rbOnTheHour;
    protected System.Web.UI.WebControls.RadioButton rbTwiceDaily;
    protected System.Web.UI.WebControls.RadioButton rbDaily;
    protected System.Web.UI.WebControls.Label lblTimeSchedule;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboTimeSchedule;
    protected System.Web.UI.WebControls.Label lblPanels;
    protected System.Web.UI.WebControls.CheckBox chkAlphaSort;
    protected System.Web.UI.WebControls.CheckBoxList clbPanels;
    protected Infragistics.WebUI.Misc.WebGroupBox gbDialInLine;
    protected System.Web.UI.WebControls.RadioButton rbModemLine1Freq;
    protected System.Web.UI.WebControls.RadioButton rbModemLine2Freq;
    protected System.Web.UI.WebControls.RadioButton rbBothModemLines;
    protected Infragistics.WebUI.Misc.WebGroupBox gbDialOutLine;
    protected System.Web.UI.WebControls.RadioButton rbModemLine1;
    protected System.Web.UI.WebControls.RadioButton rbModemLine2;
    protected Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        // Intialize Combo Data Source Events
        this.cboTimeSchedule_InitializeDataSource(this.cboTimeSchedule, EventArgs.Empty);
        // Both combo boxes bind their lookup data here at Init, so items exist before
        // view state and postback values are applied.
        this.cboStation_InitializeDataSource(this.cboStation, EventArgs.Empty);
        
    }

    void cboStation_InitializeDataSource(object sender, EventArgs e)
    {
        // The sender is cast back to the dropdown so the same handler shape serves the call from
        // OnInit; the lookup chunk is fetched with the same arguments 8 and 1 used in
        // SetDataBindings, where the combo's PageSize is also set to 8.
        Infragistics.Web.UI.ListControls.WebDropDown dropdown = sender as Infragistics.Web.UI.ListControls.WebDropDown;
        if (_controller == null) _controller = new Obmelor.Web.Controllers.NodesController();
        // Description is shown as text and ZENMEZONo is the item value, which SetupPanelCheckList
        // and the save handler read back as an integer station number.
        DoComboEditor(_controller.GetPagingChunkSet(8, 1, "mcomlookup", "").Tables[0], "Description", "ZENMEZONo",  dropdown);
    }

    void cboTimeSchedule_InitializeDataSource(object sender, EventArgs e)
    {
        Infragistics.Web.UI.ListControls.WebDropDown dropdown = sender as Infragistics.Web.UI.ListControls.WebDropDown;
        if (_controller == null) _controller = new Obmelor.Web.Controllers.NodesController();
        // Same pattern for the schedule combo: TzNum is the item value that the save handler
        // copies into the Nodes Schedule column.
        DoComboEditor(
                        _controller.GetPagingChunkSet(8, 1, "mtimezonlookup", "").Tables[0],
                        "Description",
                        "TzNum", 
                        dropdown);
    }
    protected void Page_PreRender(object sender, System.EventArgs e)
    {
        // Captions are set only on the first request and are not reassigned on postbacks.
        if (!Page.IsPostBack)
        {
            SetLanguageResource();
        }
    }

    private void SetLanguageResource()
    {
        // Assumes editorTab has at least two tabs; the String_Panels text labels the group box,
        // tab 1 and lblPanels.
        editorTab.Tabs[0].Text = VelriRex.Languages.LanguageLoader.GetText("String_General");

        lblDeviceName.Text = LanguageLoader.GetText("NodesView_NodeName");
        lblNodeNumber.Text = LanguageLoader.GetText("NodesView_NodeNumber");
        lblStation.Text = LanguageLoader.GetText("NodesView_Station");
        lblTelephoneNoLine1.Text = LanguageLoader.GetText("NodesView_TelephoneNoLine1");
        lblTelephoneNoLine2.Text = LanguageLoader.GetText("NodesView_TelephoneNoLine2");

        gbPanels.Text = LanguageLoader.GetText("String_Panels");
        editorTab.Tabs[1].Text = LanguageLoader.GetText("String_Panels");
        lblTelephoneNo.Text = LanguageLoader.GetText("NodesView_TelephoneNo");

        lblModemInitStrings.Text = LanguageLoader.GetText("String_ModemInitStrings");
        btnManualConnect.Text = LanguageLoader.GetText("NodesView_ManualConnect");

        gbDialOutSchedule.Text = LanguageLoader.GetText("NodesView_DialOutSchedule");
        gbDialFrequency.Text = LanguageLoader.GetText("NodesView_Dial_Frequency");
        rbBySchedule.Text = LanguageLoader.GetText("NodesView_BySchedule");
        rbOnTheHour.Text = LanguageLoader.GetText("NodesView_OnTheHour");
        rbTwiceDaily.Text = LanguageLoader.GetText("NodesView_TwiceDaily");
        rbDaily.Text = LanguageLoader.GetText("String_Daily");
        lblTimeSchedule.Text = LanguageLoader.GetText("String_TimeSchedule");

        lblPanels.Text = LanguageLoader.GetText("String_Panels");
        chkAlphaSort.Text = LanguageLoader.GetText("String_AlphaSort");

        gbDialOutLine.Text = LanguageLoader.GetText("NodesView_DialOutLine");
        gbDialInLine.Text = LanguageLoader.GetText("NodesView_DialInLine");
        // Both radio groups reuse the ModemLine1 and ModemLine2 texts; only the dial-in group has
        // a both-lines option.
        rbModemLine1.Text = LanguageLoader.GetText("NodesView_ModemLine1");
        rbModemLine2.Text = LanguageLoader.GetText("NodesView_ModemLine2");
        rbModemLine1Freq.Text = LanguageLoader.GetText("NodesView_ModemLine1");
        rbModemLine2Freq.Text = LanguageLoader.GetText("NodesView_ModemLine2");
        rbBothModemLines.Text = LanguageLoader.GetText("NodesView_BothModemLines");
    }

    public NodesController Controller
    {
        get
        {
            // The getter creates the controller and subscribes SetDataBindings only when none
            // exists yet; the setter stores a supplied controller without subscribing anything.
            if (_controller == null)
            {
                _controller = new Obmelor.Web.Controllers.NodesController();
                SetUpData();
            }
            return _controller;
        }
        set { _controller = value; }
    }

    private void SetUpData()
    {
        // The second check always passes after the first line, so each call adds one more
        // SetDataBindings handler to the controller's setDataBindings event; Page_Load calls this
        // on every request.
        if (_controller == null) _controller = new Obmelor.Web.Controllers.NodesController();
        if (_controller != null)
        {
            _controller.setDataBindings += new BaseController.SetDataBindingsType(SetDataBindings);
        }
    }

    private void SetDataBindings()
    {
        // Reads everything from the controller's bc, so it needs the record already loaded or
        // created; Page_Load calls it directly for a new device, and it is also attached to the
        // controller's setDataBindings event.
        DataSet ds = _controller.bc.WriteData.Data;

        VelriRex.KnownObjects.BusinessLayerClass bc = _controller.bc;
        string tTNodes = bc.WriteData.MainTable;

        SetUpControls(this.txtDeviceName, bc, "Nodes", "NodeName");
        SetUpControls(this.seNodeNumber, bc, "Nodes", "NodeId");
        // Rounds the row count up to whole pages of 8; for example 17 Nodes rows give ceiling(17 /
        // 8.0) = 3.
        int nMaxItems = Convert.ToInt32(Math.Ceiling(
                     (double)_controller.GetTotalPagingRows(
                                        "Nodes.caObjectID",
                                        "Nodes") / (double)8.0d));

        this.cboStation.PageSize = 8;
        DataSet dsTemp = _controller.GetPagingChunkSet(8, 1, "mcomlookup", "");
        // This overload binds the station combo against both the lookup chunk and the main table
        // tTNodes, passing ZENMEZONo as both the value column and the bound column, along with the
        // nodelookupjoin1 and ZENMEZONoText names.
        DoComboEditor(
            bc,
            dsTemp.Tables[0],
            "Description",
            "ZENMEZONo",
            "ZENMEZONo",
            this.cboStation,
            tTNodes,
            "nodelookupjoin1",
            "ZENMEZONoText");

        SetUpControls(this.txtTelephoneNoLine1, bc, "Nodes", "HostPhone1");
        SetUpControls(this.txtTelephoneNoLine2, bc, "Nodes", "HostPhone2");
        SetUpControls(this.txtTelephoneNo, bc, "Nodes", "Phone");
        SetUpControls(this.txtModemInitStrings1, bc, "Nodes", "Setup1");
        SetUpControls(this.txtModemInitStrings2, bc, "Nodes", "Setup2");

        nMaxItems = Convert.ToInt32(Math.Ceiling(
                     (double)_controller.GetTotalPagingRows(
                                        "MTimezon.caObjectID",
                                        "MTimezon") / (double)8.0d));
        DataSet dsTemp2 = _controller.GetPagingChunkSet(8, 1, "mtimezonlookup", ""); 
        this.cboTimeSchedule.PageSize = 8;
        // Here the lookup value column TzNum is bound to the Nodes Schedule column, unlike the
        // station combo, where both names are ZENMEZONo.
        DoComboEditor(
            bc,
            dsTemp2.Tables[0],
            "Description",
            "TzNum",
            "Schedule",
            this.cboTimeSchedule,
            tTNodes,
            "nodelookupjoin1",
            "ScheduleText");

        // Sets the radio buttons from Frequency, DevIdOut and DevIdIn of the loaded row;
        // SetRadioButtons does the reverse on save.
        SetupRadioButtons();

        // The controller's flag is copied to the page and then cleared on the controller; when
        // set, the node number editor is made writable, and nothing here sets ReadOnly back to
        // true.
        AddingNew = _controller.AddingNew;
        if (AddingNew)
        {
            this.seNodeNumber.ReadOnly = false;
            _controller.AddingNew = false;
        }

        // ---- Save objecdts to session to prevent postback issues
        Session["NodesInsertUpdate"] = bc.WriteData;
        // The panels' nodes as loaded are kept too: the save postback has no loaded controller.
        Session["NodesPanelsByNode"] = bc.StaticData.Data.Tables["panelsbynode1"];
        // The list is built before it is ticked: SetupPanelCheckList fills items for the selected
        // station, so it runs after the station combo is bound, and CheckPanelCheckList then ticks
        // those whose PnlNo appears in panelsbynode1.
        SetupPanelCheckList();
        CheckPanelCheckList();
    }


    public void GetPrimaryKeys()
    {
        // Defaults to -1 when NodeID is absent, but Int32.TryParse sets nId to 0 when the value
        // does not parse; Page_Load uses a default of 1 instead.
        int nId = -1;
        if (Request.QueryString["NodeID"] != null)
        {
            Int32.TryParse(Request.QueryString["NodeID"].ToString(), out nId);
        }
        _controller.NodeId = nId;
    }

    private bool CheckAllRules(BusinessLayerDataClass writeData)
    {
        // Returns false only for rule 1; rule 2 shows a warning but leaves bGoodSave true, so the
        // save still goes ahead.
        bool bGoodSave = true;
        // Rule #1, a Dial Out line and a Dial In line must be selected
        if (((!rbModemLine1.Checked) && (!rbModemLine2.Checked)) ||
             ((!rbModemLine1Freq.Checked) && (!rbModemLine2Freq.Checked) && (!rbBothModemLines.Checked)))
        {
             bGoodSave = false;
             ShowMessage(LanguageLoader.GetText("NodesView_NoModemLinesSelected"));
        }
        // Rule #2 Warn when the ZENMEZO Number / Station has been changed
        if (!AddingNew)
        {
            // Runs after the save handler has copied the form into row 0, so the current ZENMEZONo
            // follows the combo while the Original version keeps the loaded value; for example,
            // Original 3 with combo 5 shows the warning.
            DataRow drNodes = writeData.Data.Tables[writeData.MainTable].Rows[0];
            if (drNodes["ZENMEZONo"] != DBNull.Value)
            {
                // Stays -1 when the loaded value was null, so any selected station, or 0 for no
                // selection, counts as a change once this block is entered.
                int nIncomingStation = -1;
                if (drNodes["ZENMEZONo", DataRowVersion.Original] != DBNull.Value)
                {
                    nIncomingStation = Convert.ToInt32(drNodes["ZENMEZONo", DataRowVersion.Original]);
                }

                int nCurrentStation = 0;
                if (cboStation.SelectedItem != null)
                {
                    nCurrentStation = Convert.ToInt32(cboStation.SelectedValue);
                }
                if (!nCurrentStation.Equals(nIncomingStation))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(LanguageLoader.GetText("NodesView_PollingStationChanged1"));
                    sb.Append(Environment.NewLine);
                    sb.Append(LanguageLoader.GetText("NodesView_PollingStationChanged2"));
                    ShowMessage(sb.ToString());
                }
            }
        }

        return bGoodSave;
    }

    private void SetupRadioButtons()
    {
        DataSet writeData = _controller.bc.WriteData.Data;
        // Does nothing when the main table has no rows; otherwise only row 0 is read.
        if (writeData.Tables[_controller.bc.WriteData.MainTable].Rows.Count > 0)
        {
            // Schedule
            int iFrequency = MiscUtils.CheckIntNull("Frequency", writeData.Tables[_controller.bc.WriteData.MainTable].Rows[0]);
            // Values other than 0 to 3 leave all four frequency buttons as they were.
            switch (iFrequency)
            {
                case 0:
                    rbBySchedule.Checked = true;
                    break;
                case 1:
                    rbOnTheHour.Checked = true;
                    break;
                case 2:
                    rbTwiceDaily.Checked = true;
                    break;
                case 3:
                    rbDaily.Checked = true;
                    break;
            }

            // Device IdOut - DevIdOut; Value = 0 for Modem Line 1, = 1 for Modem Line 2
            int iDevIdOut = MiscUtils.CheckIntNull("DevIdOut", writeData.Tables[_controller.bc.WriteData.MainTable].Rows[0]);
            // Any value other than 0 or 1 leaves both dial-out buttons unchanged.
            switch (iDevIdOut)
            {
                case 0:
                    rbModemLine1.Checked = true;
                    break;
                case 1:
                    rbModemLine2.Checked = true;
                    break;
                default:
                    break;
            }

            // Device Id In - DevIdIn; 
            int iDevIdIn = MiscUtils.CheckIntNull("DevIdIn", writeData.Tables[_controller.bc.WriteData.MainTable].Rows[0]);
            // The value 2 selects both lines; other unmapped values leave the dial-in group
            // unchanged.
            switch (iDevIdIn)
            {
                case 0:
                    rbModemLine1Freq.Checked = true;
                    break;
                case 1:
                    rbModemLine2Freq.Checked = true;
                    break;
                case 2:
                    rbBothModemLines.Checked = true;
                    break;
                default:
                    break;
            }
        }
    }

    public void SetRadioButtons(BusinessLayerDataClass writeData)
    {
        //Frequency - integer; 0 = By Schedule, 1 = On The Hour, 2 = Twice Daily, 3 = Daily
        int iFreq = -1;
        // The else-if chain takes the first checked button; with none checked, -1 is written, and
        // the same applies to the two line columns below.
        if (rbBySchedule.Checked)
        {
            iFreq = 0;
        }
        else if (rbOnTheHour.Checked)
        {
            iFreq = 1;
        }
        else if (rbTwiceDaily.Checked)
        {
            iFreq = 2;
        }
        else if (rbDaily.Checked)
        {
            iFreq = 3;
        }
        // Writes straight into row 0 of the main table, so that row must exist.
        writeData.Data.Tables[writeData.MainTable].Rows[0]["Frequency"] = iFreq;

        // Device IdOut - DevIdOut; Value = 0 for Modem Line 1, = 1 for Modem Line 2
        iFreq = -1;
        if (rbModemLine1.Checked)
        {
            iFreq = 0;
        }
        else if (rbModemLine2.Checked)
        {
            iFreq = 1;
        }
        writeData.Data.Tables[writeData.MainTable].Rows[0]["DevIdOut"] = iFreq;

        // Device Id In - DevIdIn; Value = 0 for Modem Line 1, = 1 for Modem Line 2, = 2 for Both Modem Lines
        iFreq = -1;
        if (rbModemLine1Freq.Checked)
        {
            iFreq = 0;
        }
        else if (rbModemLine2Freq.Checked)
        {
            iFreq = 1;
        }
        else if (rbBothModemLines.Checked)
        {
            iFreq = 2;
        }
        // CheckAllRules runs after this and rule 1 rejects a missing line choice, so a -1 in
        // DevIdOut or DevIdIn never reaches SaveChanges.
        writeData.Data.Tables[writeData.MainTable].Rows[0]["DevIdIn"] = iFreq;
    }

    private void SetupPanelCheckList()
    {
        // Station 0 is used when nothing is selected, so only lookup rows whose ZENMEZONo is 0 are
        // then listed.
        int nCurrentStation = 0;
        if (this.cboStation.SelectedItem != null)
        {
            nCurrentStation = Convert.ToInt32(this.cboStation.SelectedValue);
        }

        // Items are rebuilt from scratch, so earlier ticks are lost until CheckPanelCheckList
        // runs.
        this.clbPanels.Items.Clear();
        foreach (DataRow row in _controller.bc.StaticData.Data.Tables["nodespanellookup1"].Rows)
        {
            // ZENMEZONo must be non-null for every lookup row, or the conversion throws.
            if (Convert.ToInt32(row["ZENMEZONo"]).Equals(nCurrentStation))
            {
                Guid g = Guid.Empty;
                if (row["caObjectId"] != DBNull.Value)
                {
                    g = new Guid(row["caObjectId"].ToString());
                }

                // Each item value packs the panel number and its caObjectId as "PnlNo,Guid"; panel
                // 12, for example, gives "12," followed by the Guid text. CheckPanelCheckList and
                // SavePanelCheckList split it at the comma, and a null caObjectId becomes
                // Guid.Empty.
                string nValue = string.Format("{0},{1}",row["PnlNo"],g);
                ListItem li = new ListItem(row["PanelName"].ToString(), nValue);
                this.clbPanels.Items.Add(li);
            }
        }
    }

    private void CheckPanelCheckList()
    {
        // Ticks are cleared first, so a panel with no match below is shown unticked.
        UnCheckAll();

        // If panelsbynode1 is missing or empty, every item stays unticked.
        DataTable dtPanels = _controller.bc.StaticData.Data.Tables["panelsbynode1"];
        if (dtPanels != null)
        {
            if (!dtPanels.Rows.Count.Equals(0))
            {
                for (int i = 0; i <= this.clbPanels.Items.Count - 1; i++)
                {
                    string[] valueParts = this.clbPanels.Items[i].Value.Split(','); 
                    // The filter is built from the first part of the value, so "12,..." becomes
                    // "PnlNo=12"; any matching row ticks the item.
                    DataRow[] foundRows = dtPanels.Select("PnlNo=" + valueParts[0].ToString());
                    if (foundRows.Length != 0)
                    {
                        this.clbPanels.Items[i].Selected = true;
                    }
                }
            }
        }
    }

    private void UnCheckAll()
    {
        for (int i = 0; i <= this.clbPanels.Items.Count - 1; i++)
        {
            this.clbPanels.Items[i].Selected = false;
        }
    }

    /// <summary>
    /// Loops through panel list and updates the node of any panel whose assignment changed
    /// </summary>
    private void SavePanelCheckList()
    {
        // The node number entered on the form is the target node; it is -1 when the editor is
        // empty.
        int nMasterNodeId = -1;
        if (this.seNodeNumber.Value != null)
        {
            nMasterNodeId = Convert.ToInt32(this.seNodeNumber.Value);
        }

        ListItemCollection lic = this.CheckedItems(this.clbPanels);
        // Uses the table stored in session by SetDataBindings, holding each panel's node as
        // loaded, because this runs on the save postback.
        DataTable dtPanels = Session["NodesPanelsByNode"] as DataTable;

        if (dtPanels != null)
        {
            // Nothing is updated when the table is missing or empty, and items whose PnlNo has no
            // row in it are skipped, whether ticked or not.
            if (!dtPanels.Rows.Count.Equals(0))
            {
                int nPanelNode = -1;
                for (int i = 0; i <= this.clbPanels.Items.Count - 1; i++)
                {
                    string[] valueParts = this.clbPanels.Items[i].Value.Split(',');

                    // The second part of the item value is the panel's Guid passed to
                    // UpdatePanelNode; this local shadows the page's guid field.
                    Guid guid = (Guid)new GuidConverter().ConvertFromString(valueParts[1]);

                    DataRow[] foundRows = dtPanels.Select("PnlNo=" + valueParts[0].ToString());
                    if (foundRows.Length != 0)
                    {
                        // Grab the panel's node
                        nPanelNode = Convert.ToInt32(foundRows[0]["Node"]);

                        // Contains uses ListItem equality, which compares text and value. A ticked
                        // panel moves to this node unless it is already there, and an unticked
                        // panel moves to node 0 unless it is already on 0. With node number 7, for
                        // example, a ticked panel on node 4 goes to 7 and an unticked panel on
                        // node 7 goes to 0.
                        if (lic.Contains(clbPanels.Items[i]))
                        {
                            // See if we have to update
                            if (!nMasterNodeId.Equals(nPanelNode))
                            {
                                _controller.UpdatePanelNode(guid, nMasterNodeId);
                            }
                        }
                        else
                        {
                            // Only if this Control Panel has not already been assigned to Node 0 should Node update be checked
                            if (!nPanelNode.Equals(0))
                            {
                                _controller.UpdatePanelNode(guid, 0);
                            }
                        }
                    }
                }
            }
        }
    }

    private ListItemCollection CheckedItems(CheckBoxList clb)
    {
        // Collects the items whose Selected flag is set, in list order.
        ListItemCollection checkedItems = new ListItemCollection();
        foreach (ListItem li in clb.Items)
        {
            if (li.Selected)
            {
                checkedItems.Add(li);
            }
        }
        return checkedItems;
    }

    /// <summary>
    /// Rebuilds and re-ticks the panel list for the station now selected.
    /// </summary>
    private void cboStation_Leave(object sender, System.EventArgs e)
    {
        SetupPanelCheckList();
        CheckPanelCheckList();
    }

    #region Event Handlers

    protected void chkAlphaSort_CheckedChanged(object sender, EventArgs e)
    {

    }

    private void mnuShowTimeSchedule_Click(object sender, System.EventArgs e)
    {
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Label pageName;
        // Assumes the master page has a Label named pageName; its text is set on every request.
        pageName = this.Page.Master.FindControl("pageName") as Label;
        pageName.Text = "Modems Insert/Update";

        // Runs before the caObjectID check, so SetDataBindings is subscribed to the controller
        // before any load or save.
        SetUpData();

        // With caObjectID present the page edits that record; without it the page handles a new
        // record.
        if (Request.QueryString["caObjectID"] != null)
        {
            caobjectID = Request.QueryString["caObjectID"].ToString();
            // ConvertFromString throws when caObjectID is not a valid Guid string.
            guid = (Guid)new GuidConverter().ConvertFromString(caobjectID);

            // NodeID defaults to 1 when absent and becomes 0 when it does not parse.
            int nId = 1;
            if (Request.QueryString["NodeID"] != null)
            {
                Int32.TryParse(Request.QueryString["NodeID"].ToString(), out nId);
            }
            _controller.NodeId = nId;
        }
        else
        {
            // Set on every request without caObjectID, so on the save postback CheckAllRules skips
            // the station warning and the save handler calls AddToPartitionNoId.
            this.AddingNew = true;

            int nId = 1;
            if (Request.QueryString["NodeID"] != null)
            {
                Int32.TryParse(Request.QueryString["NodeID"].ToString(), out nId);
            }
            _controller.NodeId = nId;

            if (!IsPostBack)
            {
                // A new device is created only on the first request, and SetDataBindings is then
                // called directly to bind it and store it in session.
                guid = _controller.CreateNewDevice();
                caobjectID = guid.ToString();
                SetDataBindings();
            }
        }

        if (!IsPostBack)
        {
            // LoadObjectFromId runs only on the first request, for both new and existing records;
            // on postbacks the save handler works from the session copy instead.
            if ((guid != Guid.Empty) && _controller.LoadObjectFromId(guid))
            {
                DataTable dt = _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable];
                if (dt.Rows.Count > 0)
                {
                    // When the record was created here rather than named in the query, the
                    // controller's NodeId is taken from the loaded row.
                    if (Request.QueryString["caObjectID"] == null)
                    {
                        _controller.NodeId = Convert.ToInt32(dt.Rows[0]["NodeId"]);
                    }

                    object oDate = dt.Rows[0]["lastUpdated"];
                }
            }
        }
    }

    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        // Read from session because the controller on this postback has not loaded the record; it
        // is null when the session no longer holds it.
        BusinessLayerDataClass writeData = (BusinessLayerDataClass)Session["NodesInsertUpdate"];
        if (writeData == null)
        {
            this.ShowMessage("Data is Null. Close this page and try again later");
            return;
        }

        String Msg = null;

        //----- Assign values to type dataset values from aspx form
        writeData.Data.Tables["Nodes"].Rows[0]["NodeName"] = this.txtDeviceName.Text;
        // The device name is stored in both NodeName and Description.
        writeData.Data.Tables["Nodes"].Rows[0]["Description"] = this.txtDeviceName.Text;
        writeData.Data.Tables["Nodes"].Rows[0]["NodeId"] = this.seNodeNumber.Value;
        // Station and schedule are overwritten only when an item is selected, so an empty combo
        // keeps the loaded value.
        if (cboStation.SelectedItem != null)
        {
            writeData.Data.Tables["Nodes"].Rows[0]["ZENMEZONo"] = this.cboStation.SelectedValue;
        }
        writeData.Data.Tables["Nodes"].Rows[0]["HostPhone1"] = this.txtTelephoneNoLine1.Text;
        writeData.Data.Tables["Nodes"].Rows[0]["HostPhone2"] = this.txtTelephoneNoLine2.Text;
        writeData.Data.Tables["Nodes"].Rows[0]["Phone"] = this.txtTelephoneNo.Text;
        writeData.Data.Tables["Nodes"].Rows[0]["Setup1"] = this.txtModemInitStrings1.Text;
        writeData.Data.Tables["Nodes"].Rows[0]["Setup2"] = this.txtModemInitStrings2.Text;
        if (cboTimeSchedule.SelectedItem != null)
        {
            writeData.Data.Tables["Nodes"].Rows[0]["Schedule"] = this.cboTimeSchedule.SelectedValue;
        }

        // DataTable column names are looked up case-insensitively, so NodeID reads the NodeId
        // value written above; the cast is an unboxing to int.
        _controller.NodeId = (int)writeData.Data.Tables["Nodes"].Rows[0]["NodeID"];
        // The radio values are copied before the rules run, but CheckAllRules reads the buttons
        // directly, not these columns.
        SetRadioButtons(writeData);

        //----- Now check all rules before asking the businesslayer to save object
        if (CheckAllRules(writeData))
        {
            // EndEdit is called before SaveChanges; when the save fails, Msg receives the
            // controller's message and it is shown.
            _controller.EndEdit();
            if (_controller.SaveChanges(writeData, ref Msg))
            {
                // The session copy is removed only after a successful save, so a failed save can
                // be retried from the same page; panel nodes are updated after the node row is
                // saved.
                Session.Remove("NodesInsertUpdate");

                SavePanelCheckList();

                if (AddingNew)
                {
                    Guid guid = (Guid)writeData.Data.Tables[writeData.MainTable].Rows[0]["caObjectID"];
                    // For a new record the saved row's caObjectID is passed on; a non-empty result
                    // is shown and the redirect is skipped, leaving the user on this page.
                    string result = AddToPartitionNoId(guid);
                    if (!string.IsNullOrEmpty(result))
                    {
                        ShowMessage(result);
                        return;
                    }
                }

                // Response.Redirect ends the response here and returns to the modem list.
                Response.Redirect("ModemsBrowser.aspx");
            }
            else
            {
                ShowMessage(Msg);
            }
        }
    }


    protected string AddToPartitionNoId(Guid g)
    {
        // Passes Guid.Empty as the first argument, then the record's Guid and the current operator
        // id, and returns the resulting text, which the save handler treats as a message when
        // non-empty.
        return NodesController.AddToPartition(Guid.Empty, g, _controller.CurrentOperatorId);
    }

    #endregion
}
