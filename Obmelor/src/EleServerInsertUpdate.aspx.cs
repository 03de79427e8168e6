/*
 * Edits one elevator server record through an EleServerController that is kept in Session across
 * postbacks. On the first GET the page either loads the record named by the caObjectID query value
 * or creates a new one. It then binds combos, text boxes, PIN flags and a floor tree from the
 * controller's WriteData and StaticData tables. Door choices live in the tree, whose door nodes
 * carry values such as "5FrontDoor", and their checks are folded into a dictionary of floor number
 * to door bitmask kept in ViewState under DEFAULT_ARRAY. On save, control values, the PIN bitmask
 * and that dictionary are written back into WriteData, the controller saves, partitions are added
 * or updated, and on success the page redirects to the browser list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;


using System.Web.UI.WebControls;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Infragistics.Web.UI.EditorControls;
using Telratix.Common;
using VelriRex.Languages;

/// <summary>
/// UI class for EleServerInsertUpdate.aspx
/// </summary>
public partial class Administration_Floors_EleServerInsertUpdate : BasePage
{
    #region Class Variables

    /// <summary>
    /// Set in SetUpData during OnInit: a new instance on the first request and the Session copy on
    /// postbacks, so every handler works on the same DataSet until clearSessions drops it.
    /// </summary>
    private EleServerController _controller;
    /// <summary>
    /// These four texts are filled by SetLanguageResource on the first request only.
    /// </summary>
    public string Cancel { get; set; }
    public string ElevatorFacility { get; set; }
    public string ServerNameRequired { get; set; }
    public string Save { get; set; }
    public EleServerController Controller
    {
        get { return _controller; }

    }

    /// <summary>
    /// Maps floor number text to a door bitmask (1 front, 2 rear, 3 both). A new empty instance
    /// exists on each request; only CheckFloors on the first request and the check-changed handler
    /// fill it, and each also copies it into ViewState.
    /// </summary>
    private Dictionary<String, int> DefaultArray = new Dictionary<String, int>();
    #endregion

    #region Event handlers

    /// <summary>
    /// Runs before Page_Load, so _controller exists when Page_Load and the event handlers use it.
    /// The redirect is checked only on the first request, and Response.Redirect ends the request by
    /// default, so the setup below does not run after it.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        if (!IsPostBack && !HasConfiguredSoftwareElevCtrl())
        {

            Response.Redirect("../../Access/Personnel/PersonnelSearch.aspx");

        }

        SetUpData();
        if (!IsPostBack)
        {
            // Security keys are built here because Page_Load reads ViewState["fieldSecurity"]
            // later in this same first request.
            SetSecurityKeys();
        }
    }


    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            SetLanguageResource();
        }
    }
    /// <summary>
    /// Sets the title on every request, while the load or create and the floor setup run only on
    /// the first request, with caObjectID choosing editing over adding.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        ((MasterPage)Master).PageName.Text = Title = LanguageLoader.GetText("String_Elevator_Server_Insert_Update");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Setting2.ico");
        // Attached on every request so that posted check changes are handled; CheckFloors detaches
        // it and attaches it again around its own check setting.
        trvFloor.TreeNodeCheckChanged += new TreeNodeEventHandler(trvFloor_TreeNodeCheckChanged);
        ScreenDeviceType = 57;

        if (!IsPostBack)
        {
            FieldSecurity security = ViewState["fieldSecurity"] as FieldSecurity;
            string strError = string.Empty;
            //caObjectId = Elevator Facility
            if (Request.QueryString["caObjectID"] != null)
            {
                // serverId stays 1 when ServerID is absent, but int.TryParse writes 0 when
                // ServerID is present and not a number, so ServerID=abc gives ServerId 0.
                int serverId = 1;
                // new Guid throws FormatException when caObjectID is not a valid GUID.
                Controller.CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());
                CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());

                if (Request.QueryString["ServerID"] != null)
                    int.TryParse(Request.QueryString["ServerID"].ToString(), out serverId);

                _controller.ServerId = serverId;


                _controller.LoadObjectFromId(CurrentObjectId);

                if (security != null)
                    security.AddingNew = false;
            }
            else
            {
                if (security != null)
                    security.AddingNew = true;

                int serverId = 1;
                AddingNew = true;

                if (Request.QueryString["ServerID"] != null)
                    int.TryParse(Request.QueryString["ServerID"].ToString(), out serverId);


                // For a new record, the controller creates the device, its id becomes the current
                // id for both page and controller, and the bindings are applied directly.
                Controller.CurrentObjectId = CurrentObjectId = Controller.CreateNewDevice();
                SetDataBindings();
            }

            // The tree must exist before CheckFloors, which checks its door nodes from the default
            // floors.
            SetupFloorCheckList();
            CheckFloors();
            SetPinSecurity();
        }
        // Runs on postbacks too, so the toolbar buttons are disabled again on each request while
        // the level is 4 or 99.
        int securityLevel = GetSecurityLevel(CurrentObjectId.ToString(), ScreenDeviceType);


        if (securityLevel == 4 || securityLevel == 99)
        {
            ConfigurationEditorToolBar1.EnableDisableButton(false);
        }
       
    }

    /// <summary>
    /// Only the tree is rebuilt; the ViewState floor dictionary keeps what it held, so floors
    /// chosen under the old facility stay in it until a check change rebuilds it.
    /// </summary>
    protected void cboElevServerFacilities_SelectionChanged(object sender, EventArgs e)
    {
        SetupFloorCheckList();
    }
    /// <summary>
    /// Reads EnabledPinSecurity from row 0 of the main write table as a bitmask, where bit 1 checks
    /// PIN code and bit 2 checks security audit; for example 3 checks both and 2 checks only audit.
    /// GetPinSecurity writes the same encoding back.
    /// </summary>
    private void SetPinSecurity()
    {
        chkEnablePinCode.Enabled = true;
        chkSecurityAudit.Enabled = true;

        int pinSecurityBool = MiscUtils.CheckIntNull("EnabledPinSecurity", _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]);

        chkEnablePinCode.Checked = ((pinSecurityBool & 1) == 1);
        chkSecurityAudit.Checked = ((pinSecurityBool & 2) == 2);

    }
    // Populates the floor tree with rows from the floor lookup where ElevFacilityId matches the selected facility
    private void SetupFloorCheckList()
    {
        trvFloor.Nodes.Clear();
        DataTable floorLookup = Controller.bc.StaticData.Data.Tables["elevfloorlookup2"];
        if (floorLookup != null && floorLookup != null && floorLookup.Rows.Count > 0)
        {
            if (cboElevServerFacilities.SelectedItem != null)
            {
                int facilityId = Convert.ToInt32(cboElevServerFacilities.SelectedValue);
                DataTable dtParent = new DataTable();
                // The filter is a DataTable expression, so facility 4 gives "ElevFacilityId=4".
                // CopyToDataTable throws on an empty row set, so with no matching floors dtParent
                // stays an empty table and the tree stays empty.
                DataRow[] dr = floorLookup.Select("ElevFacilityId=" + facilityId + "");
                if (dr.Length != 0)
                {
                    dtParent = dr.CopyToDataTable<DataRow>();
                }
                PopulateTreeView(dtParent, 0, null);
            }
        }
        trvFloor.ExpandAll();
    }

    /// <summary>
    /// Builds the bitmask from zero, with PIN adding 1 and audit adding 2, so both checked stores 3
    /// and neither stores 0. OnSave calls it only after all validation passes.
    /// </summary>
    private void GetPinSecurity()
    {
        int pinSecurityBool = 0;

        if (chkEnablePinCode.Checked)
            pinSecurityBool++;
        if (chkSecurityAudit.Checked)
            pinSecurityBool += 2;

        _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["EnabledPinSecurity"] = pinSecurityBool;
    }
    /// <summary>
    /// Adds one top-level, non-selectable node per row, valued by ValueMember, plus a checkable
    /// Front Door and/or Rear Door child when those flags are set. Child values are the floor value
    /// with "FrontDoor" or "RearDoor" appended, so floor "5" gives "5FrontDoor", the form that the
    /// check handler and SetDefaultFloorCheckBoxes match on. The front child is added before the
    /// rear one.
    /// </summary>
    private void PopulateTreeView(DataTable dtParent, int parentId, TreeNode treeNode)
    {
        foreach (DataRow row in dtParent.Rows)
        {

            TreeNode child = new TreeNode
            {
                Text = row["DisplayMember"].ToString(),
                Value = row["ValueMember"].ToString()
            };
            if (parentId == 0)
            {
                child.SelectAction = TreeNodeSelectAction.None;
                this.trvFloor.Nodes.Add(child);

                if (MiscUtils.CheckBooleanNull("FrontDoor", row))
                {
                    TreeNode child1 = new TreeNode
                    {
                        Text = "Front Door",
                        Value = child.Value + "FrontDoor".ToString(),
                        ShowCheckBox = true
                    };
                    child1.SelectAction = TreeNodeSelectAction.None;
                    child.ChildNodes.Add(child1);
                }
                if (MiscUtils.CheckBooleanNull("RearDoor", row))
                {
                    TreeNode child1 = new TreeNode
                    {
                        Text = "Rear Door",
                        Value = child.Value + "RearDoor".ToString(),
                        ShowCheckBox = true
                    };
                    child1.SelectAction = TreeNodeSelectAction.None;
                    child.ChildNodes.Add(child1);
                }
            }
        }
    }
    /// <summary>
    /// Loads the default floors from elevDefaultfloorlookup1 into DefaultArray, keyed by floor
    /// number text, mirrors the dictionary into ViewState and applies it to the tree. Two rows with
    /// the same FloorNumber make Dictionary.Add throw. When the table is missing or empty,
    /// DefaultArray and ViewState stay untouched and every door node ends up unchecked.
    /// </summary>
    private void CheckFloors()
    {
        trvFloor.TreeNodeCheckChanged -= new TreeNodeEventHandler(trvFloor_TreeNodeCheckChanged);

        DataTable deflooks = Controller.bc.StaticData.Data.Tables["elevDefaultfloorlookup1"];

        if (deflooks != null && deflooks.Rows.Count > 0)
        {
            DefaultArray.Clear();
            foreach (DataRow datarow in deflooks.Rows)
            {
                DefaultArray.Add(MiscUtils.CheckIntNull("FloorNumber", datarow).ToString(), MiscUtils.CheckIntNull("DoorType", datarow));
            }
            ViewState["DEFAULT_ARRAY"] = DefaultArray;
        }

        SetDefaultFloorCheckBoxes();

        trvFloor.TreeNodeCheckChanged += new TreeNodeEventHandler(trvFloor_TreeNodeCheckChanged);


    }


    /// <summary>
    /// Rebuilds the whole dictionary from the tree rather than from the changed node alone, so
    /// firing once per changed node gives the same result. Per floor, a checked front door sets 1
    /// and a checked rear door adds 2, and floors with neither are left out; floor 7 with both
    /// checked gives {"7": 3}. Setting 1 for front relies on the front child coming before the rear
    /// one, as PopulateTreeView adds them.
    /// </summary>
    private void trvFloor_TreeNodeCheckChanged(Object sender, TreeNodeEventArgs e)
    {
        Dictionary<string, int> checklist = new Dictionary<string, int>();

        for (int i = 0; i < trvFloor.Nodes.Count; i++)
        {
            int checkValue = 0;
            foreach (TreeNode node in trvFloor.Nodes[i].ChildNodes)
            {

                if (node.Value == trvFloor.Nodes[i].Value + "FrontDoor" && (node.Checked == true))
                {
                    checkValue = 1;
                }

                if (node.Value == trvFloor.Nodes[i].Value + "RearDoor" && (node.Checked == true))
                {
                    checkValue += 2;
                }
            }

            if(checkValue > 0)
                checklist.Add(trvFloor.Nodes[i].Value.ToString(), checkValue);
        }

        DefaultArray.Clear();
        DefaultArray = checklist;
        // Kept in ViewState because SaveDefaultFloor reads it from there on a later postback.
        ViewState["DEFAULT_ARRAY"] = DefaultArray;
    }

    /// <summary>
    /// Unchecks every door node, then checks the front and rear children named by each DefaultArray
    /// entry.
    /// </summary>
    private void SetDefaultFloorCheckBoxes()
    {
        UnCheckAllDefaultFloors();

        if (DefaultArray != null)
        {
            foreach (KeyValuePair<string, int> floor in DefaultArray)
            {
                if (!string.IsNullOrEmpty(floor.ToString()))
                {

                    // KeyValuePair.ToString gives "[key, value]", such as "[7, 3]". Stripping the
                    // brackets and splitting on the comma gives "7" and " 3", and Convert.ToInt32
                    // accepts the leading space.
                    string floorValue = floor.ToString().Replace("[", "").Replace("]", "");
                    string[] floorArray;
                    floorArray = floorValue.Split(',');

                    // The key passes through int, so a key of "07" matches nodes named
                    // "7FrontDoor", not "07FrontDoor"; a key that is not an integer makes
                    // Convert.ToInt32 throw.
                    int floorId = Convert.ToInt32(floorArray[0]);

                    // A value of 3 sets both flags, 1 sets only front and 2 sets only rear.
                    bool isFrontDoor = (Convert.ToInt32(floorArray[1]) & 1) == 1;
                    bool isRearDoor = (Convert.ToInt32(floorArray[1]) & 2) == 2;

                    for (int i = 0; i < trvFloor.Nodes.Count; i++)
                    {
                        foreach (TreeNode node in trvFloor.Nodes[i].ChildNodes)
                        {
                            if (((node.Value == floorId + "FrontDoor") & (isFrontDoor)))
                                node.Checked = true;

                            if (((node.Value == floorId + "RearDoor") & (isRearDoor)))
                                node.Checked = true;

                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// Clears only the door children; floor nodes are left as they are.
    /// </summary>
    private void UnCheckAllDefaultFloors()
    {
        for (int i = 0; i < trvFloor.Nodes.Count; i++)
        {
            foreach (TreeNode node in trvFloor.Nodes[i].ChildNodes)
            {
                node.Checked = false;
            }
        }
    }


    /// <summary>
    /// Replaces the server's default floors by marking every existing ElevDefaultFloors row
    /// deleted, then adding one row per dictionary entry whose door value is above zero, stamped
    /// with the controller's ServerId. Nothing changes when the elevfloorlookup2 static table is
    /// missing, and when the dictionary is null or empty the existing rows stay deleted with none
    /// added.
    /// </summary>
    private void SaveDefaultFloor()
    {
        if (_controller.bc.StaticData.Data.Tables["elevfloorlookup2"] != null)
        {
            //Delete any existing elevator default floors from ElevDefaultFloors
            for (int i = 0; i <= _controller.bc.WriteData.Data.Tables["ElevDefaultFloors"].Rows.Count - 1; i++)
            {
                _controller.bc.WriteData.Data.Tables["ElevDefaultFloors"].Rows[i].Delete();
            }
            Dictionary<string, int> checklist = null;

            // The checked floors come from ViewState, not from DefaultArray, because DefaultArray
            // is rebuilt as an empty field on each request. If no check changed on this visit, the
            // ViewState entry still holds the default floors loaded with the page.
            if (ViewState["DEFAULT_ARRAY"] != null)
                checklist = ViewState["DEFAULT_ARRAY"] as Dictionary<string, int>;

            if (checklist != null && checklist.Values.Count > 0)
            {
                foreach (KeyValuePair<string, int> floor in checklist)
                {
                    if (!string.IsNullOrEmpty(floor.ToString()))
                    {
                        // Parses the "[floor, doors]" text the same way as
                        // SetDefaultFloorCheckBoxes, so "[7, 3]" stores FloorNumber 7 and DoorType
                        // 3.
                        string floorValue = floor.ToString().Replace("[", "").Replace("]", "");
                        string[] floorArray;
                        floorArray = floorValue.Split(',');

                        if (Convert.ToInt32(floorArray[1]) > 0)
                        {
                            DataRow datarow = _controller.bc.WriteData.Data.Tables["ElevDefaultFloors"].NewRow();
                            datarow["ServerId"] = _controller.ServerId;
                            datarow["FloorNumber"] = Convert.ToInt32(floorArray[0]);
                            datarow["DoorType"] = Convert.ToInt32(floorArray[1]);
                            _controller.bc.WriteData.Data.Tables["ElevDefaultFloors"].Rows.Add(datarow);
                        }
                    }
                }


            }
        }
    }
    /// <summary>
    /// Runs checks in order, and each failure shows a message and stops: missing write data, no
    /// workstation, no partition checked, a binding error, then, for new records only, an existing
    /// server with the same IP, workstation and type. PIN bits and default floors enter WriteData
    /// only after every check passes, just before SaveChanges.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        string strError = null;
        BusinessLayerDataClass writeData = _controller.bc.WriteData;

        if (_controller.bc.WriteData == null)
        {
            ShowMessage(LanguageLoader.GetText("String_TryLater"));
            return;
        }

        if (cboWorkstation.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("SystemSettings_Workstation_NameCannotBeBlank"));
            return;
        }

        // ValidateFieldsNotBlank - make sure at least one partition was checked
        if (cboPartitionGroup.SelectedItems.Count == 0)
        {
            ShowMessage(LanguageLoader.GetText("String_At_Least_One_Partition_Must_Be_Checked_While_Edit"));
            return;
        }

        if (!BindDataFromControls(writeData))
        {
            return;
        }


        if (AddingNew && Controller.ElevatorSvrExists(((WebTextEditor)txtServerIP).Text, cboWorkstation.SelectedValue, Convert.ToInt32(cboServerType.SelectedValue)))
        {
            ShowMessage(LanguageLoader.GetText("ElevatorServerView_ServerExists"));
            return;
        }

        GetPinSecurity();

        //Save Default Floor
        SaveDefaultFloor();


        if (_controller.SaveChanges(ref strError))
        {
            string errorMsg = string.Empty;
            // Partitions are handled only after a successful save. New records are added to the
            // checked partitions, and existing ones are updated against the ids loaded at binding
            // time, which are kept on the Session controller.
            List<Guid> partitionIDsChecked = GetCheckedPartitionIDs(cboPartitionGroup);

            if (AddingNew)
            {
                errorMsg = BaseController.AddToPartition(Controller.CurrentObjectId, partitionIDsChecked);

                if (!string.IsNullOrEmpty(errorMsg))
                {
                    ShowMessage(errorMsg);
                    return;
                }
            }
            else
            {
                BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, partitionIDsChecked, Controller.LoadedCheckedPartitionIds);
            }

            // The Session controller is dropped and IU is set before moving to the browser page.
            clearSessions();
            Session["IU"] = true;
            Response.Redirect("EleServerBrowser.aspx");
        }
        else
        {
            ShowMessage(strError);
        }
    }
    /// <summary>
    /// Dropping the Session controller and redirecting to the same URL makes the next request a
    /// first visit, so SetUpData builds a new controller and the record is loaded again, which
    /// discards the edits.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        clearSessions();
        Response.Redirect(Page.Request.Url.ToString());
    }

    /// <summary>
    /// On postbacks the controller must already be in Session, or the master page sends the user to
    /// login. On the first visit SetDataBindings is subscribed to the controller's setDataBindings
    /// event.
    /// </summary>
    private void SetUpData()
    {
        if (Page.IsPostBack)
        {
            if (Session["Controller"] != null && Session["Controller"] is EleServerController)
            {
                _controller = (EleServerController)Session["Controller"];
            }
            else
            {
                ((MasterPage)Master).redirectToLogin();
            }
        }
        else
        {
            _controller = new EleServerController();
            Session["Controller"] = _controller;
            _controller.setDataBindings += SetDataBindings;
        }
    }

    private void clearSessions()
    {
        Session["Controller"] = null;
    }
    /// <summary>
    /// Copies control values into row 0 of the main write table. Combos with no selection leave
    /// their columns unchanged, while server IP, name and UTC offset are always written. Any
    /// exception is shown as a message and yields false, and when the write DataSet has no tables
    /// nothing is written.
    /// </summary>
    private bool BindDataFromControls(BusinessLayerDataClass writeData)
    {
        bool result = true;
        if (_controller.bc == null)
        {
            result = false;
        }
        if (_controller.bc.WriteData.Data.Tables.Count > 0)
        {
            try
            {

                if (cboWorkstation.SelectedItem != null)
                {
                    writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["WorkstationName"] = cboWorkstation.SelectedValue;
                }
                if (cboServerType.SelectedItem != null)
                {
                    writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ServerType"] = cboServerType.SelectedValue;
                }

                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ServerIP"] = ((WebTextEditor)txtServerIP).Text;
                if (cboElevServerFacilities.SelectedItem != null)
                {
                    writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ElevFacilityId"] = cboElevServerFacilities.SelectedValue;
                }

                if (cboDecMode.SelectedItem != null)
                {
                    writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["DecMode"] = cboDecMode.SelectedValue;
                }

                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ServerName"] = txtServerName.Text;


                writeData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;

            }
            catch (Exception x)
            {
                ShowMessage(x.Message);
                result = false;
            }
        }
        return result;
    }
    #endregion

    #region Private Functions and Methods
    /// <summary>
    /// Called from Page_PreRender on the first request only.
    /// </summary>
    private void SetLanguageResource()
    {

        ServerNameRequired = LanguageLoader.GetText("ElevatorServerView_ServerNameCanNoBlank");
        ElevatorFacility = LanguageLoader.GetText("String_ElevatorFacilityCanNoBlank");
        Save = LanguageLoader.GetText("String_Toolbar_Save");
        Cancel = LanguageLoader.GetText("String_Toolbar_Cancel");

        tbFloor.Tabs[0].Text = LanguageLoader.GetText("String_General");

        lblWorkstationName.Text = LanguageLoader.GetText("SystemSettings_Workstation_Name");
        lblServerType.Text = LanguageLoader.GetText("Elevator_ServerType");
        lblServerIP.Text = LanguageLoader.GetText("Elevator_ServerIP");
        lblServerName.Text = LanguageLoader.GetText("Elevator_ServerName");
        lblElevServerFacilities.Text = LanguageLoader.GetText("String_ElevatorFacility");
        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
        DECConfiguration.GroupingText = LanguageLoader.GetText("Elevator_DECConfiguration");
        lblDecMode.Text = LanguageLoader.GetText("String_DEC_Mode");
        chkEnablePinCode.Text = LanguageLoader.GetText("String_Enable_PIN_Code");
        chkSecurityAudit.Text = LanguageLoader.GetText("String_Enable_Security_Audit");
    }
    /// <summary>
    /// Binds each editor to the main write table and the static lookups, then loads partitions and
    /// applies field security, returning early when there is no controller or write data. It is
    /// called directly for new records and is also subscribed to the controller's setDataBindings
    /// event in SetUpData.
    /// </summary>
    private void SetDataBindings()
    {
        if (_controller == null || (object)_controller.bc.WriteData == null)
            return;

        ScreenDeviceType = 57;
        VelriRex.KnownObjects.BusinessLayerClass bc = _controller.bc;
        DataSet ds = _controller.bc.WriteData.Data;

        string majorTable = _controller.bc.WriteData.MainTable;

        const string vMember = "WorkstationName";

        DataTable dtWorkstations = PopulateConfiguredEleSoftwareCtl();

        DoComboEditor(bc, dtWorkstations, majorTable, vMember, cboWorkstation);


        DoComboEditor(bc, PopulateElevatorServerType(), majorTable, "ServerType", cboServerType);
        SetUpControls(txtServerIP, bc, majorTable, "ServerIP");
        try
        {
            string serverIP = ds.Tables[majorTable].Rows[0]["ServerIP"].ToString();
            string[] serverIPArray = serverIP.Split(".".ToCharArray());

            serverIP = string.Empty;

            foreach (string SubIPAddress in serverIPArray)
            {
                if (SubIPAddress.Length == 2)
                {
                    serverIP = serverIP + SubIPAddress + " ";
                }
                else if (SubIPAddress.Length == 1)
                {
                    serverIP = serverIP + SubIPAddress + "  ";
                }
                else serverIP = serverIP + SubIPAddress;
                serverIP += (".");

            }

            ((WebTextEditor)txtServerIP).Text = serverIP;
        }
        catch (Exception)
        {

        }
        SetUpControls(txtServerName, bc, majorTable, "ServerName");

        DataTable dt = _controller.bc.StaticData.Data.Tables["elevatorfacilitylookup1"];

        SetDropDownPagingSetting(cboElevServerFacilities);
        DoComboEditor(bc, dt, "DisplayMember", "ValueMember", "ElevFacilityId", cboElevServerFacilities, majorTable, "readerlookupjoin1", "ElevFacilityIdText");
        // Paging is turned on only when the facility list spans more than one page.
        cboElevServerFacilities.EnablePaging = (cboElevServerFacilities.PageCount > 1);

        DoComboEditor(bc, PopulateDECMode(), majorTable, "DecMode", cboDecMode);
        cboDecMode.DropDownContainerWidth = new Unit(250);

        LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);

        // Copied to the controller so that OnSave, on a later postback, can pass the originally
        // checked partitions to UpdatePartitionNoIds.
        _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;

        FieldSecurity security = ViewState["fieldSecurity"] as FieldSecurity;

        // Security is applied after every control is bound, and the checked partition list is set
        // before the sub-privilege rules run.
        if (security != null)
        {
            security.ApplySecurity();
            security.CheckedPartitionList = LoadedCheckedPartitionList;
            security.ApplySubPrivilegeLevelSecurity();
        }

        // The floor list panel is hidden when the controller reports no DEC mode.
        if (!_controller.GetElvCtrlDecMode())
            FloorLIst.Visible = false;
    }

    /// <summary>
    /// Two fixed choices, value 0 and value 1, each with localized display text.
    /// </summary>
    private DataTable PopulateElevatorServerType()
    {
        DataTable dt = new DataTable() { Columns = { new DataColumn("ValueMember") , new DataColumn("DisplayMember") } };
        DataRow dr = dt.NewRow();
        dr["ValueMember"] = "0";
        dr["DisplayMember"] = LanguageLoader.GetText("String_None");
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["ValueMember"] = "1";
        dr["DisplayMember"] = LanguageLoader.GetText("PanelView_OTIS");
        dt.Rows.Add(dr);

        return dt;
    }
    /// <summary>
    /// Returns the first table of the GetConfiguredSoftwareElevCtrl result set, or null when
    /// MiscUtils.GotData reports no data.
    /// </summary>
    private DataTable PopulateConfiguredEleSoftwareCtl()
    {
        DataSet ds = ClientData.GetResultSet("GetConfiguredSoftwareElevCtrl");

        if (MiscUtils.GotData(ds))
        {
            return ds.Tables[0];
        }

        return null;
    }
    /// <summary>
    /// Returns the DecMode static table, or null when it is missing or has no rows.
    /// </summary>
    private DataTable PopulateDECMode()
    {
        DataTable dtDecMode = new DataTable();

        dtDecMode = null;
        dtDecMode = Controller.GetStaticTable("DecMode");

        if (dtDecMode != null && dtDecMode.Rows.Count > 0)
        {
            return dtDecMode;
        }
        return null;
    }
    /// <summary>
    /// Screen key shared by SetSecurityKeys and GetSecurityLevel, so both must use the same text.
    /// </summary>
    private static String SecreenName
    {
        get { return "Elevator Servers"; }
    }

    /// <summary>
    /// Each label and its editor get the same key so that one field rule covers both. The object is
    /// kept in ViewState so that Page_Load and SetDataBindings can read it on the same first
    /// request.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity security = new FieldSecurity();
        security.ScreenKey = SecreenName;


        security.SetSecurityKey(lblWorkstationName, "Workstation Name");
        security.SetSecurityKey(cboWorkstation, "Workstation Name");
        security.SetSecurityKey(lblServerType, "Server Type");
        security.SetSecurityKey(cboServerType, "Server Type");
        security.SetSecurityKey(lblServerIP, "Server IP");
        security.SetSecurityKey(txtServerIP, "Server IP");
        security.SetSecurityKey(lblElevServerFacilities, "Elevator Facility");
        security.SetSecurityKey(cboElevServerFacilities, "Elevator Facility");
        security.SetSecurityKey(lblServerName, "Server Name");
        security.SetSecurityKey(txtServerName, "Server Name");
        security.SetSecurityKey(chkSecurityAudit, "Enable Security Audit");
        security.SetSecurityKey(chkEnablePinCode, "Enable PIN Code");
        security.SetSecurityKey(lblDecMode, "DEC Mode");
        security.SetSecurityKey(cboDecMode, "DEC Mode");

        security.SetSecurityKey(FloorLIst, "Allowed Floors List");
        security.SetSecurityKey(DECConfiguration, "DEC Configuration");
        security.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        security.SetSecurityKey(cboPartitionGroup, "Partition Groups");

        ViewState["fieldSecurity"] = security;
    }

    /// <summary>
    /// Starts from the screen-wide level for SecreenName. When an object id is given and its
    /// restriction level for the screen device type is above zero, SecurityExceptionLevel replaces
    /// that level.
    /// </summary>
    private static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int securityLevel = BasePage.GetSecurityLevel(SecreenName);

        if (caObjectId != null && !string.IsNullOrEmpty(caObjectId))
        {
            if (BasePage.GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
            {
                securityLevel = SecurityExceptionLevel;
            }
        }

        return securityLevel;
    }
    #endregion
}
