/*
 * Edits one node record with dial-up settings (node name and number, station, phone numbers, init
 * strings, dial frequency, dial-in and dial-out lines, and the panels shown for its station). The
 * record is either an existing one named by the caObjectID query value or a new one created on the
 * first request. OnInit fills the station and schedule drop-downs, and Page_Load hooks
 * SetDataBindings to the controller's setDataBindings event before it loads or creates the device.
 * SetDataBindings pushes the Nodes row into the controls and keeps the controller's WriteData in
 * session. The save handler fills that session copy from the controls, validates it with
 * CheckAllRules, saves it and, for a new device, adds it to a partition.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Web.UI.WebControls;
using Obmelor.Web.Controllers;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Telratix.Common;

public partial class Configuration_Modems_ModemsInsertUpdate : BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Created lazily by whichever runs first: an OnInit combo filler, SetUpData or the Controller
    /// getter. Most methods below read it without a null check.
    /// </summary>
    private NodesController _controller;
    /// <summary>
    /// caobjectID and guid last for this request only. They come from the query string or from
    /// CreateNewDevice, and guid stays Guid.Empty on a postback that adds a new device.
    /// </summary>
    private string caobjectID = string.Empty;
    private Guid guid = Guid.Empty;

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Filled on every request, postbacks included, so both combos have items before Page_Load
        // and the save handler read their selection.
        cboTimeSchedule_InitializeDataSource(cboTimeSchedule, EventArgs.Empty);
        cboStation_InitializeDataSource(cboStation, EventArgs.Empty);
    }

    private void cboStation_InitializeDataSource(object sender, EventArgs e)
    {
        Infragistics.Web.UI.ListControls.WebDropDown combo = sender as Infragistics.Web.UI.ListControls.WebDropDown;
        if (_controller == null)
            _controller = new NodesController();
        DataSet stations = _controller.GetPagingChunkSet(8, 1, "mcomlookup", "");
        // Only the first table of the lookup set is used. Description is shown, and ZENMEZONo
        // becomes the item value that CheckAllRules, SetupPanelCheckList and the save handler
        // convert back to an int.
        BasePage.DoComboEditor(stations.Tables[0], "Description", "ZENMEZONo", combo);
    }

    private void cboTimeSchedule_InitializeDataSource(object sender, EventArgs e)
    {
        Infragistics.Web.UI.ListControls.WebDropDown combo = sender as Infragistics.Web.UI.ListControls.WebDropDown;
        if (_controller == null)
            _controller = new NodesController();
        DataSet schedules = _controller.GetPagingChunkSet(8, 1, "mtimezonlookup", "");
        // TzNum is the item value that the save handler later writes into the Schedule column.
        BasePage.DoComboEditor(schedules.Tables[0], "Description", "TzNum", combo);
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // Captions are set only on the first request, and postbacks rely on the controls keeping
        // that text.
        if (!Page.IsPostBack)
            SetLanguageResource();
    }

    private void SetLanguageResource()
    {
        editorTab.Tabs[0].Text = LanguageLoader.GetText("String_General");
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
        rbModemLine1.Text = LanguageLoader.GetText("NodesView_ModemLine1");
        rbModemLine2.Text = LanguageLoader.GetText("NodesView_ModemLine2");
        // The dial-in buttons reuse the dial-out line captions, and rbBothModemLines has no
        // dial-out counterpart.
        rbModemLine1Freq.Text = LanguageLoader.GetText("NodesView_ModemLine1");
        rbModemLine2Freq.Text = LanguageLoader.GetText("NodesView_ModemLine2");
        rbBothModemLines.Text = LanguageLoader.GetText("NodesView_BothModemLines");
    }

    /// <summary>
    /// The getter creates a controller and subscribes SetDataBindings only when none exists. The
    /// setter replaces it without subscribing, so only a later SetUpData call, as in Page_Load,
    /// hooks the new one.
    /// </summary>
    public NodesController Controller
    {
        get
        {
            if (_controller == null)
            {
                _controller = new NodesController();
                SetUpData();
            }
            return _controller;
        }
        set { _controller = value; }
    }

    private void SetUpData()
    {
        if (_controller == null)
            _controller = new NodesController();
        if (_controller != null)
        {
            // Each call adds another handler, so two calls for the same controller make each event
            // run SetDataBindings twice.
            _controller.setDataBindings += SetDataBindings;
        }
    }

    /// <summary>
    /// Pushes the loaded Nodes row into the controls, records whether the device is new, and parks
    /// WriteData in session for the save handler. It expects bc.WriteData to hold the node's
    /// tables.
    /// </summary>
    private void SetDataBindings()
    {
        BusinessLayerClass bc = _controller.bc;
        string mainTable = bc.WriteData.MainTable;

        BasePage.SetUpControls(txtDeviceName, bc, "Nodes", "NodeName");
        BasePage.SetUpControls(seNodeNumber, bc, "Nodes", "NodeId");

        cboStation.PageSize = 8;
        DataSet stations = _controller.GetPagingChunkSet(8, 1, "mcomlookup", "");
        // Unlike the list-only fill in OnInit, this overload also receives bc, the target column
        // ZENMEZONo, the main table and the nodelookupjoin1 / ZENMEZONoText names.
        BasePage.DoComboEditor(bc, stations.Tables[0], "Description", "ZENMEZONo", "ZENMEZONo", cboStation, mainTable, "nodelookupjoin1", "ZENMEZONoText");

        BasePage.SetUpControls(txtTelephoneNoLine1, bc, "Nodes", "HostPhone1");
        BasePage.SetUpControls(txtTelephoneNoLine2, bc, "Nodes", "HostPhone2");
        BasePage.SetUpControls(txtTelephoneNo, bc, "Nodes", "Phone");
        BasePage.SetUpControls(txtModemInitStrings1, bc, "Nodes", "Setup1");
        BasePage.SetUpControls(txtModemInitStrings2, bc, "Nodes", "Setup2");

        DataSet schedules = _controller.GetPagingChunkSet(8, 1, "mtimezonlookup", "");
        cboTimeSchedule.PageSize = 8;
        BasePage.DoComboEditor(bc, schedules.Tables[0], "Description", "TzNum", "Schedule", cboTimeSchedule, mainTable, "nodelookupjoin1", "ScheduleText");

        SetupRadioButtons();

        // The flag is copied to the page and then cleared on the controller, so only the first
        // binding after creation sees the device as new. The node number is made editable in that
        // case.
        AddingNew = _controller.AddingNew;
        if (AddingNew)
        {
            seNodeNumber.ReadOnly = false;
            _controller.AddingNew = false;
        }

        // The save handler reads this exact object back, and without it the save stops with a
        // message.
        Session["NodesInsertUpdate"] = bc.WriteData;

        // The panel list has to follow the station binding because it filters by cboStation's
        // selection. The checking step comes after it because it works on the items just added.
        SetupPanelCheckList();
        CheckPanelCheckList();
    }

    public void GetPrimaryKeys()
    {
        // NodeId is -1 when NodeID is absent but 0 when it is present and not a number, because
        // int.TryParse writes 0 on failure. For example, NodeID=abc gives 0 and NodeID=7 gives 7.
        int nodeId = -1;
        if (Request.QueryString["NodeID"] != null)
            int.TryParse(Request.QueryString["NodeID"].ToString(), out nodeId);
        _controller.NodeId = nodeId;
    }

    private bool CheckAllRules(BusinessLayerDataClass writeData)
    {
        // Only the line check can make this return false. It needs one dial-out line and one
        // dial-in choice, while the station check only warns.
        bool valid = true;

        if ((!rbModemLine1.Checked && !rbModemLine2.Checked) ||
            (!rbModemLine1Freq.Checked && !rbModemLine2Freq.Checked && !rbBothModemLines.Checked))
        {
            valid = false;
            ShowMessage(LanguageLoader.GetText("NodesView_NoModemLinesSelected"));
        }

        // For an existing node, the station as loaded (the Original row version) is compared with
        // the combo. Original 3 and selected 5 shows the two-part warning but still returns true,
        // and a missing original (-1) against no selection (0) also warns.
        if (!AddingNew)
        {
            DataRow row = writeData.Data.Tables[writeData.MainTable].Rows[0];
            if (row["ZENMEZONo"] != DBNull.Value)
            {
                int originalStation = -1;
                if (row["ZENMEZONo", DataRowVersion.Original] != DBNull.Value)
                    originalStation = Convert.ToInt32(row["ZENMEZONo", DataRowVersion.Original]);

                int selectedStation = 0;
                if (cboStation.SelectedItem != null)
                    selectedStation = Convert.ToInt32(cboStation.SelectedValue);

                if (!originalStation.Equals(selectedStation))
                {
                    StringBuilder message = new StringBuilder();
                    message.Append(LanguageLoader.GetText("NodesView_PollingStationChanged1"));
                    message.Append(Environment.NewLine);
                    message.Append(LanguageLoader.GetText("NodesView_PollingStationChanged2"));
                    ShowMessage(message.ToString());
                }
            }
        }

        return valid;
    }

    private void SetupRadioButtons()
    {
        DataSet data = _controller.bc.WriteData.Data;
        // Does nothing when the main table has no row. Codes outside the listed cases leave that
        // button group as it was.
        if (data.Tables[_controller.bc.WriteData.MainTable].Rows.Count > 0)
        {
            DataRow row = data.Tables[_controller.bc.WriteData.MainTable].Rows[0];

            // Frequency codes 0 to 3 map to by schedule, on the hour, twice daily and daily. For
            // example, a stored 2 checks rbTwiceDaily.
            switch (MiscUtils.CheckIntNull("Frequency", row))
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

            switch (MiscUtils.CheckIntNull("DevIdOut", row))
            {
                case 0:
                    rbModemLine1.Checked = true;
                    break;
                case 1:
                    rbModemLine2.Checked = true;
                    break;
            }

            switch (MiscUtils.CheckIntNull("DevIdIn", row))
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
            }
        }
    }

    /// <summary>
    /// Does the reverse of SetupRadioButtons: it writes the code of the first checked button in
    /// each group into row 0, which must exist, or -1 when none is checked. A Frequency of -1 still
    /// passes CheckAllRules, which looks only at the two line groups.
    /// </summary>
    public void SetRadioButtons(BusinessLayerDataClass writeData)
    {
        int value = -1;
        if (rbBySchedule.Checked)
            value = 0;
        else if (rbOnTheHour.Checked)
            value = 1;
        else if (rbTwiceDaily.Checked)
            value = 2;
        else if (rbDaily.Checked)
            value = 3;
        writeData.Data.Tables[writeData.MainTable].Rows[0]["Frequency"] = value;

        value = -1;
        if (rbModemLine1.Checked)
            value = 0;
        else if (rbModemLine2.Checked)
            value = 1;
        writeData.Data.Tables[writeData.MainTable].Rows[0]["DevIdOut"] = value;

        value = -1;
        if (rbModemLine1Freq.Checked)
            value = 0;
        else if (rbModemLine2Freq.Checked)
            value = 1;
        else if (rbBothModemLines.Checked)
            value = 2;
        writeData.Data.Tables[writeData.MainTable].Rows[0]["DevIdIn"] = value;
    }

    private void SetupPanelCheckList()
    {
        // Lists only rows of nodespanellookup1 whose ZENMEZONo equals the selected station, or
        // station 0 when nothing is selected.
        int station = 0;
        if (cboStation.SelectedItem != null)
            station = Convert.ToInt32(cboStation.SelectedValue);

        // Cleared first so that a second binding does not append duplicate items.
        clbPanels.Items.Clear();
        foreach (DataRow row in _controller.bc.StaticData.Data.Tables["nodespanellookup1"].Rows)
        {
            if (Convert.ToInt32(row["ZENMEZONo"]).Equals(station))
            {
                Guid objectId = Guid.Empty;
                if (row["caObjectId"] != DBNull.Value)
                    objectId = new Guid(row["caObjectId"].ToString());
                // The item value is "PnlNo,objectId", for example panel 12 gives "12," followed by
                // its caObjectId, with Guid.Empty when that column is null. CheckPanelCheckList
                // reads only the part before the comma.
                string value = string.Format("{0},{1}", row["PnlNo"], objectId);
                ListItem item = new ListItem(row["PanelName"].ToString(), value);
                clbPanels.Items.Add(item);
            }
        }
    }

    private void CheckPanelCheckList()
    {
        UnCheckAll();
        DataTable panelsByNode = _controller.bc.StaticData.Data.Tables["panelsbynode1"];
        // Selects each listed panel whose PnlNo appears in panelsbynode1. When that table is
        // missing or empty, every item stays unchecked.
        if (panelsByNode != null && !panelsByNode.Rows.Count.Equals(0))
        {
            for (int i = 0; i <= clbPanels.Items.Count - 1; i++)
            {
                string[] parts = clbPanels.Items[i].Value.Split(',');
                // The PnlNo text goes straight into a DataTable.Select filter, such as "PnlNo=12".
                DataRow[] found = panelsByNode.Select("PnlNo=" + parts[0]);
                if (found.Length > 0)
                    clbPanels.Items[i].Selected = true;
            }
        }
    }

    private void UnCheckAll()
    {
        for (int i = 0; i <= clbPanels.Items.Count - 1; i++)
            clbPanels.Items[i].Selected = false;
    }

    protected void chkAlphaSort_CheckedChanged(object sender, EventArgs e)
    {
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Label pageName = Page.Master.FindControl("pageName") as Label;
        pageName.Text = "Modems Insert/Update";

        // Runs on every request so the controller's setDataBindings event is hooked before any
        // load. The caObjectID query value then chooses between edit and add.
        SetUpData();

        if (Request.QueryString["caObjectID"] != null)
        {
            caobjectID = Request.QueryString["caObjectID"].ToString();
            guid = (Guid)new GuidConverter().ConvertFromString(caobjectID);
            // In edit mode, NodeId defaults to 1 when NodeID is absent and becomes 0 when it does
            // not parse.
            int nodeId = 1;
            if (Request.QueryString["NodeID"] != null)
                int.TryParse(Request.QueryString["NodeID"].ToString(), out nodeId);
            _controller.NodeId = nodeId;
        }
        else
        {
            // In add mode, a device is created and its controls are bound directly only on the
            // first request. On postbacks guid stays empty, so nothing is loaded below.
            AddingNew = true;
            int nodeId = 1;
            if (Request.QueryString["NodeID"] != null)
                int.TryParse(Request.QueryString["NodeID"].ToString(), out nodeId);
            _controller.NodeId = nodeId;
            if (!IsPostBack)
            {
                guid = _controller.CreateNewDevice();
                caobjectID = guid.ToString();
                SetDataBindings();
            }
        }

        // Loads the device on the first request only. For a new device, NodeId is then taken from
        // the loaded row, while edit mode keeps the query value.
        if (!IsPostBack && guid != Guid.Empty && _controller.LoadObjectFromId(guid))
        {
            DataTable mainTable = _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable];
            if (mainTable.Rows.Count > 0 && Request.QueryString["caObjectID"] == null)
                _controller.NodeId = Convert.ToInt32(mainTable.Rows[0]["NodeId"]);
        }
    }

    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        // Fills the session copy of WriteData from the controls, writes the radio codes, and
        // validates. It then saves and goes to ModemsBrowser.aspx, and on any failure the page
        // stays and shows a message.
        BusinessLayerDataClass writeData = (BusinessLayerDataClass)Session["NodesInsertUpdate"];
        if (writeData == null)
        {
            ShowMessage("Data is Null. Close this page and try again later");
            return;
        }

        string errorMessage = null;
        // Blank combos leave ZENMEZONo and Schedule at their stored values. The name is written to
        // both NodeName and Description.
        DataRow row = writeData.Data.Tables["Nodes"].Rows[0];
        row["NodeName"] = txtDeviceName.Text;
        row["Description"] = txtDeviceName.Text;
        row["NodeId"] = seNodeNumber.Value;
        if (cboStation.SelectedItem != null)
            row["ZENMEZONo"] = cboStation.SelectedValue;
        row["HostPhone1"] = txtTelephoneNoLine1.Text;
        row["HostPhone2"] = txtTelephoneNoLine2.Text;
        row["Phone"] = txtTelephoneNo.Text;
        row["Setup1"] = txtModemInitStrings1.Text;
        row["Setup2"] = txtModemInitStrings2.Text;
        if (cboTimeSchedule.SelectedItem != null)
            row["Schedule"] = cboTimeSchedule.SelectedValue;

        // row["NodeID"] finds the NodeId column because DataTable column lookup falls back to a
        // case-insensitive match. The (int) unboxing cast needs the stored value to be a boxed
        // int.
        _controller.NodeId = (int)row["NodeID"];
        SetRadioButtons(writeData);

        if (CheckAllRules(writeData))
        {
            // EndEdit is called before SaveChanges, and errorMessage is passed by ref and shown
            // when SaveChanges returns false.
            _controller.EndEdit();
            if (_controller.SaveChanges(writeData, ref errorMessage))
            {
                // The session copy is dropped only after a successful save, so after a failed save
                // the same data stays available for another attempt.
                Session.Remove("NodesInsertUpdate");
                if (AddingNew)
                {
                    // Only new devices are added to a partition. A message from that step is
                    // shown, and the page stays.
                    Guid objectId = (Guid)writeData.Data.Tables[writeData.MainTable].Rows[0]["caObjectID"];
                    string partitionMessage = AddToPartitionNoId(objectId);
                    if (!string.IsNullOrEmpty(partitionMessage))
                    {
                        ShowMessage(partitionMessage);
                        return;
                    }
                }
                Response.Redirect("ModemsBrowser.aspx");
                return;
            }
            ShowMessage(errorMessage);
        }
    }

    /// <summary>
    /// Passes Guid.Empty as the partition id, together with the object's id and the current
    /// operator, to BaseController.AddToPartition and returns its message. The caller treats null
    /// or empty as success.
    /// </summary>
    protected string AddToPartitionNoId(Guid g)
    {
        Guid partitionId = Guid.Empty;
        return BaseController.AddToPartition(partitionId, g, _controller.CurrentOperatorId);
    }
}
