/*
 * Lists the readers the current operator may control and sends door, reader or keypad commands to
 * the readers the user ticks. On the first request, OnInit stores field security keys in
 * ViewState. Page_Load then reads the optional pnlNo, deviceNo and isSingleItem query values,
 * fills the partition combo and the reader list, and applies that security. Each reader item
 * carries a "panel,device,panelType" value that the handlers split apart again.
 * ViewState["newPanel"] remembers how many selected readers have a panel type accepted by
 * IsNewPanel, and that count decides whether the unlock time override is shown. The execute
 * handler applies the keypad change first, then the door and reader actions item by item, and
 * finally clears the selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obmelor.Web.Controllers;

using Infragistics.Web.UI.EditorControls;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using Telratix.Common;


public partial class ManualControl_ManualDoorControl : BasePage
{

    #region "Local Variables"
    /// <summary>
    /// Created on demand in Page_Load and SetupData and exposed through Controller.
    /// </summary>
    private ManualDoorController _controller = null;
    /// <summary>
    /// Set from the query string on the first request only; as instance fields, these three revert
    /// to their defaults on every postback.
    /// </summary>
    private bool _IsSingleItem = false;
    private int _PnlRef = 0;
    private int _RdrNo = 0;
    /// <summary>
    /// Count of selected readers whose panel type passes IsNewPanel. It starts at 0 on each request
    /// and is carried between requests through ViewState["newPanel"].
    /// </summary>
    private int newPanel;
    /// <summary>
    /// Holds the last non-empty error from KeyPadEnableDidable; it stays null when every keypad
    /// update succeeds.
    /// </summary>
    private string _keypadErrMessage = null;
    /// <summary>
    /// Lowercase localized unit texts, set in Page_PreRender on the first request; they are
    /// separate from the Seconds and Minutes properties.
    /// </summary>
    protected string seconds = string.Empty;
    protected string minutes = string.Empty;
    #endregion

    /// <summary>
    /// Set to the uppercase seconds text on every request; ShowOverrideTime writes it into
    /// HiddenField1 to reset the chosen unit.
    /// </summary>
    public string Seconds { get; set; }

    /// <summary>
    /// When HiddenField1 equals this text, the execute handler treats the entered unlock time as
    /// minutes.
    /// </summary>
    public string Minutes { get; set; }

    #region "Properties"

    public ManualDoorController Controller
    {
        get { return _controller; }
        set { _controller = value; }
    }

    #endregion

    #region "Methods"

    /// <summary>
    /// Guid.Empty selects the unfiltered lookup in LoadDoorChecks, so this loads every reader the
    /// operator may use and then sets the button states from the fresh list.
    /// </summary>
    public void SetupData()
    {
        if (_controller == null)
        {
            _controller = new ManualDoorController();
        }

        if (_controller != null)
        {
            LoadDoorChecks(Guid.Empty);
            ExecuteButtonEnabler();
        }

    }

   
    #endregion

    /// <summary>
    /// Captions are assigned only on the first request; on postbacks the controls keep their text
    /// through view state, and SetExecuteButtonText may change the execute button's caption
    /// afterwards.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            Seconds = LanguageLoader.GetText("String_SecondsUpperCase");
            btnExecuteDoorAction.Text = LanguageLoader.GetText("ManualDoorView_ExecuteDoorAction");
            chkDoorAction.Text = LanguageLoader.GetText("ManualDoorView_DoorAction");
            chkReaderAction.Text = LanguageLoader.GetText("ManualDoorView_ReaderAction");
            chkReaderKeypad.Text = LanguageLoader.GetText("PanelView_Keypad_Option");

            rdoLock.Text = LanguageLoader.GetText("String_Lock");
            rdoUnlock.Text = LanguageLoader.GetText("String_Unlock");
            rdoUnlockHold.Text = LanguageLoader.GetText("ManualDoorView_UnlockHold");
            rdoReaderActionEnable.Text = LanguageLoader.GetText("String_Enable");
            rdoReaderActionDisable.Text = LanguageLoader.GetText("String_Disable");
            rdoKeypadActionEnable.Text = LanguageLoader.GetText("String_Enable");
            rdoKeypadActionDisable.Text = LanguageLoader.GetText("String_Disable");

            lblDoorEnergizeTimeOverride.Text = LanguageLoader.GetText("ManualDoorView_DoorStrikeTimeOverride");
            chkAlphaSort.Text = LanguageLoader.GetText("String_AlphaSort");
            seconds = LanguageLoader.GetText("String_Seconds");
            minutes = LanguageLoader.GetText("String_Minutes");
            btnSelectAll.Text = LanguageLoader.GetText("String_SelectAll");
            btnClearAll.Text = LanguageLoader.GetText("String_ClearAll");
            lblPartitions.Text = LanguageLoader.GetText("String_Partitions");
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        ((MasterPage)Master).PageName.Text = Title = LanguageLoader.GetText("String_ManualDoorControl");
        ((MasterPage)Master).ImagePageName.ImageUrl = base.ResolveClientUrl("Images/door.png");

        if (_controller == null)
        {
            _controller = new ManualDoorController();
        }
        // Properties are not persisted, so they are reloaded on every request before the event
        // handlers compare HiddenField1 against them.
        Minutes = LanguageLoader.GetText("String_MinutesUpperCase");
        Seconds = LanguageLoader.GetText("String_SecondsUpperCase");

        if (!IsPostBack)
        {
            // Starting at 0 means no override flag is sent unless the user enters a positive time.
            txtUnlockTime.Value = 0;
            LoadPartitionToCombo();
            
            ControlUnlockTimeLabel.Text = LanguageLoader.GetText("String_SecondsUpperCase");
            // All three values must be present, or the full reader list is shown. Convert throws a
            // FormatException for a non-numeric number or a boolean other than "true" or "false".
            if (Request.QueryString["pnlNo"] != null && Request.QueryString["deviceNo"] != null && Request.QueryString["isSingleItem"] != null)
            {
                _PnlRef = System.Convert.ToInt32(Request.QueryString["pnlNo"].ToString());
                _RdrNo = System.Convert.ToInt32(Request.QueryString["deviceNo"].ToString());
                _IsSingleItem = System.Convert.ToBoolean(Request.QueryString["isSingleItem"].ToString());
            }

            // Must run after the query string is parsed, because LoadDoorChecks branches on
            // _IsSingleItem, _PnlRef and _RdrNo.
            SetupData();
            // SetSecurityKeys, called from OnInit on the first request, leaves this object here.
            // Its levels are cached in ViewState["SecurityLevels"] for the else branch, which
            // copes with a null dictionary.
            FieldSecurity securityObject = ViewState["fieldSecurity"] as FieldSecurity;
            if (securityObject != null)
            {
                securityObject.ApplySecurity();

                // The three door action radio buttons get extra handling so that a hidden level
                // also removes them from the layout.
                ApplySecurity2groupItems(securityObject.SecurityLevels);

                ViewState["SecurityLevels"] = securityObject.SecurityLevels;
            }

            else
            {
                Dictionary<string, FieldSecurityLevel> securityLevels = ViewState["SecurityLevels"] as Dictionary<string, FieldSecurityLevel>;

                this.ApplySecurity2groupItems(securityLevels);
            }

        }

        if (Page.IsPostBack)
        {
            if (!string.IsNullOrEmpty(HiddenField1.Value))
            {
                // HiddenField1 is posted back from the client, so its text is HTML-encoded before
                // it is written into the label.
                ControlUnlockTimeLabel.Text = HttpUtility.HtmlEncode(HiddenField1.Value);
            }
            // Queues a call to the client function setScrollAfterpostback on every postback.
            System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "CallJS", "setScrollAfterpostback();", true);
        }
        }

    /// <summary>
    /// ReadOnly disables the control. Hidden disables it and sets display:none, so the control
    /// stays in the page but is not shown. A missing key or any other level leaves the control as
    /// it is.
    /// </summary>
    private void ApplySecurityToListItem(Dictionary<string, FieldSecurityLevel> securityLevels, string key, WebControl c)
    {
        if (securityLevels.ContainsKey(key))
        {
            FieldSecurityLevel securityLevel = securityLevels[key];

            switch (securityLevel)
            {
                case FieldSecurityLevel.ReadOnly:

                    c.Enabled = false;

                    break;

                case FieldSecurityLevel.Hidden:

                    c.Enabled = false;

                    c.Attributes.CssStyle.Add("display", "none");

                    break;
            }
        }
    }

    /// <summary>
    /// A null dictionary means no levels were found in ViewState, and then nothing is changed.
    /// </summary>
    private void ApplySecurity2groupItems(Dictionary<string, FieldSecurityLevel> securityLevels)
    {
        if (securityLevels != null)
        {
            this.ApplySecurityToListItem(securityLevels, "Lock", rdoLock);

            this.ApplySecurityToListItem(securityLevels, "Unlock", rdoUnlock);

            this.ApplySecurityToListItem(securityLevels, "Unlock Hold", rdoUnlockHold);

        }
    }

    /// <summary>
    /// Keys are registered only on the first request; Page_Load reads them back from ViewState in
    /// the same request.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (!this.IsPostBack)
        {
            this.SetSecurityKeys();
        }
    }

    /// <summary>
    /// To populate controls
    /// </summary>
    private void LoadDoorChecks(Guid partitionId)
    {
        // Three lookups are possible. The single item lookup uses the panel and reader from the
        // query string and ignores partitionId. Otherwise Guid.Empty selects every permitted
        // reader, and any other id filters by partition.
        DataSet _readerResultset;
        if (_IsSingleItem)
        {
            QueryParamList queryParamsDict = new QueryParamList();
            queryParamsDict.Add(new QueryParamObj("PnlRef", _PnlRef));
            queryParamsDict.Add(new QueryParamObj("RdrNo", _RdrNo));
            queryParamsDict.AddParam("OperatorId", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
            _readerResultset = Obmelor.Web.Controllers.BaseController.GetResultSet("singlereaderenabledlookup", queryParamsDict);
        }
        else
        {
            QueryParamList queryParamsDict = new QueryParamList();
			queryParamsDict.AddParam("OperatorId", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
            if (partitionId.Equals(Guid.Empty))
            {
                _readerResultset = Obmelor.Web.Controllers.BaseController.GetResultSet("readerprivenabledlookup", queryParamsDict);
            }
            else
            {
                queryParamsDict.AddParam("PartitionID", System.Data.DbType.Guid, partitionId);
                _readerResultset = Obmelor.Web.Controllers.BaseController.GetResultSet("readerprivenabledPartitionlookup", queryParamsDict);
            }
        }

        // On a null result, the list and its caption keep whatever they showed before.
        if (_readerResultset == null)
        {
            return;
        }

        if (_readerResultset.Tables.Count > 0 && _readerResultset.Tables[0].Rows.Count > 0)
        {
            DataTable readerResultsetTable = _readerResultset.Tables[0];
            // Computed key column, for example PnlRef 2, deviceno 5 and PanelType 9 give "2,5,9".
            // Every handler that splits the value depends on this order.
            DataColumn column = new DataColumn("Key");
            column.Expression = "PnlRef + ',' + deviceno + ',' + PanelType";
            readerResultsetTable.Columns.Add(column);
           
            clbDoor.DataSource = readerResultsetTable;
            clbDoor.DataTextField = "Description";
            clbDoor.DataValueField = "Key";
            clbDoor.DataBind();


            // In single item mode each returned reader is pre-selected, so the action can be run
            // at once.
            if (_IsSingleItem)
            {
                foreach (ListItem item in clbDoor.Items)
                {
                    item.Selected = true;
                }
            }

            if (readerResultsetTable.Rows.Count > 0)
            {
                pnlChkReaders.Text = string.Format("{0} " + LanguageLoader.GetText("Web_ReaderAvailableMessage"), clbDoor.Items.Count);
            }
        }
        else
        {
            // An empty result clears the list and shows a "No ..." caption instead of a count.
            clbDoor.Items.Clear();
            pnlChkReaders.Text = LanguageLoader.GetText("PersonnelView_No") + " " + LanguageLoader.GetText("Web_ReaderAvailableMessage");
        }
    }

    

    /// <summary>
    /// Execute is enabled only when at least one reader is selected and at least one of the door,
    /// reader or keypad boxes is checked. Select All and Clear All need a non-empty list.
    /// </summary>
    private void ExecuteButtonEnabler()
    {
        btnExecuteDoorAction.Enabled = false;
        if (clbDoor.SelectedIndex > -1)
        {
            if (chkDoorAction.Checked || chkReaderAction.Checked || chkReaderKeypad.Checked)
            {
                btnExecuteDoorAction.Enabled = true;
            }
        }

        btnSelectAll.Enabled = (clbDoor.Items.Count > 0);
        btnClearAll.Enabled = (clbDoor.Items.Count > 0);

        lblWarn.Text = null;
        // The override time panel is shown only when the stored count is above 0 and Unlock is
        // checked.
        if (ViewState["newPanel"] != null)
        {
            ShowOverrideTime((System.Convert.ToInt32(ViewState["newPanel"]) > 0 && rdoUnlock.Checked));
        }
        else
        {
            ShowOverrideTime(false);
        }

        // Compares the count with the first selected index. For example, count 0 with nothing
        // selected (index -1) sets the warning text, but ShowOverrideTime controls whether lblWarn
        // is visible.
        if (newPanel != clbDoor.SelectedIndex)
        {
            lblWarn.Text = LanguageLoader.GetText("ManualDoorView_StrikeWarn");
        }
    }

    /// <summary>
    /// Index 1 is what rdoUnlock_CheckedChanged passes. The panel is shown only for that index when
    /// ViewState holds a count above 0.
    /// </summary>
    private void ShowOverrideTime(int selectedIndex)
    {
        int newPanelComboIndex = 0;
        if (ViewState["newPanel"] != null)
        {
            newPanelComboIndex = System.Convert.ToInt16(ViewState["newPanel"]);
        }

        if (selectedIndex == 1
            && newPanelComboIndex > 0)
        {
            ShowOverrideTime(true);
            return;
        }
        ShowOverrideTime(false);
    }

    /// <summary>
    /// Besides toggling visibility, this resets HiddenField1 to the seconds unit every time it
    /// runs, and ExecuteButtonEnabler runs it after each action.
    /// </summary>
    private void ShowOverrideTime(bool pShow)
    {
        pnlUnlockTime.Visible = pShow;
        lblWarn.Visible = pShow;
        HiddenField1.Value = Seconds;
    }

    /// <summary>
    /// The keypad option alone falls through to the generic Execute caption.
    /// </summary>
    private void SetExecuteButtonText()
    {
        if (chkDoorAction.Checked && chkReaderAction.Checked)
        {
            btnExecuteDoorAction.Text = LanguageLoader.GetText("ManualDoorView_ExecuteDoorAndReaderAction");
        }
        else if (chkDoorAction.Checked)
        {
            btnExecuteDoorAction.Text = LanguageLoader.GetText("ManualDoorView_ExecuteDoorAction");
        }
        else if (chkReaderAction.Checked)
        {
            btnExecuteDoorAction.Text = LanguageLoader.GetText("ManualDoorView_ExecuteReaderAction");
        }
        else
        {
            btnExecuteDoorAction.Text = LanguageLoader.GetText("String_Execute");
        }
    }

    private void CheckedChanged()
    {
        // The loop breaks at the first selected reader whose type passes IsNewPanel, so the stored
        // count ends as 0 or 1, unlike Select All, which counts every match.
        newPanel = 0;
        for (int i = 0; i < clbDoor.Items.Count; i++)
        {
            if (clbDoor.Items[i].Selected)
            {
                ListItem item = clbDoor.Items[i];
                // Panel type is the text after the last comma, so "2,5,9" gives 9.
                int panelType = System.Convert.ToInt32(item.Value.Substring(item.Value.LastIndexOf(",")+1));
                
                if (IsNewPanel(panelType))
                {
                    if (item.Selected)
                    {
                        newPanel++;
                        pnlUnlockTime.Visible = true;
                        break;
                    }
                    else
                    {
                        newPanel--;
                        if (newPanel < 0)
                        {
                            newPanel = 0;
                        }
                        pnlUnlockTime.Visible = false;
                    }
                }
            }
        }
        ViewState["newPanel"] = newPanel;
        ExecuteButtonEnabler();
    }

    /// <summary>
    /// Returns true only for the listed panel type codes; any other value, 0 included, gives false.
    /// </summary>
    private bool IsNewPanel(int PanelType)
    {
        switch (PanelType)
        {
            case 3:
            case 6:
            case 8:
            case 9:
            case 101:
            case 102:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
                return true;
        }
        return false;
    }
    
    /// <summary>
    /// Changes selection only; callers reset newPanel and ViewState themselves.
    /// </summary>
    private void ToggleAll(bool pChecked)
    {
        for (int i = 0; i < clbDoor.Items.Count; i++)
        {
            clbDoor.Items[i].Selected = pChecked;
        }

    }

    #region Event Handlers

    protected void chkAlphaSort_CheckedChanged(object sender, EventArgs e)
    {
        // The list is rebuilt from its current items rather than queried again. The dictionary
        // keeps each item's selection by value, and Add throws if two items share a value.
        Dictionary<string, bool> SelectionDictionary = new Dictionary<string, bool>();
        DataTable readerTable = new DataTable();
        readerTable.Columns.Add("Key");
        readerTable.Columns.Add("Description");
        readerTable.Columns.Add("PnlNo", typeof(int));
        readerTable.Columns.Add("RdrNo", typeof(int));

        foreach (ListItem item in clbDoor.Items)
        {
            DataRow readerRow = readerTable.NewRow();
            readerRow["Key"] = item.Value;
            readerRow["Description"] = item.Text;
            string[] keyParts = item.Value.Split(',');
            // Typed int columns make the "PnlNo, RdrNo" sort numeric rather than textual.
            readerRow["PnlNo"] = System.Convert.ToInt32(keyParts[0]);
            readerRow["RdrNo"] = System.Convert.ToInt32(keyParts[1]);
            readerTable.Rows.Add(readerRow);

            SelectionDictionary.Add(item.Value.ToString(), item.Selected);
        }

        DataView _dv = readerTable.DefaultView;
        if (((CheckBox)sender).Checked)
        {
            _dv.Sort = "Description";
        }
        else
        {
            // Unchecking sorts by the key's panel and reader numbers, as numbers, so "2,1,3"
            // sorts before "10,1,3".
            _dv.Sort = "PnlNo, RdrNo";
        }

        clbDoor.DataSource = _dv;
        clbDoor.DataTextField = "Description";
        clbDoor.DataValueField = "Key";
        clbDoor.DataBind();

        // Rebinding drops the selection, so each item's earlier state is restored from the
        // dictionary.
        foreach (ListItem item in clbDoor.Items)
        {
            item.Selected = SelectionDictionary[item.Value.ToString()];
        }
    }

    
    protected void cboPartitons_SelectedRowChanged(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        // Guid.Parse throws if the selected value is not a GUID. On a postback _IsSingleItem is
        // false again, so this always uses a partition or full lookup.
        Guid partitionID= Guid.Parse(cboPartitons.SelectedValue);
        LoadDoorChecks(partitionID);
        // The rebound list has nothing selected, so execute is disabled directly.
        btnExecuteDoorAction.Enabled = false;

    }
  

    private void LoadPartitionToCombo()
    {
        DataTable partitionCollection = GetPartitionsList("Reader", 2);
        cboPartitons.DataSource = partitionCollection.DefaultView;
        cboPartitons.TextField = "PartitionName";
        cboPartitons.ValueField = "PartitionID";
        cboPartitons.DataBind();
    }

    /// <summary>
    /// Counts every selected item with a matching panel type. For example, three readers of which
    /// two match give 2.
    /// </summary>
    protected void btnSelectAll_Click(object sender, EventArgs e)
    {
        newPanel = 0;
        ToggleAll(true);
        foreach (ListItem listItem in clbDoor.Items)
        {
            listItem.Selected = true;
            int panelType = System.Convert.ToInt32(listItem.Value.Substring(listItem.Value.LastIndexOf(",") + 1));
            if (IsNewPanel(panelType))
            {
                newPanel++;
            }

        }

        ViewState["newPanel"] = newPanel;
        ExecuteButtonEnabler();
    }

    /// <summary>
    /// Clears the selection and both copies of the count, so the override panel hides.
    /// </summary>
    protected void btnClearAll_Click(object sender, EventArgs e)
    {
        ToggleAll(false);
        newPanel = 0;
        ViewState["newPanel"] = 0;
        ExecuteButtonEnabler();
    }

    protected void rdoLock_CheckedChanged(object sender, EventArgs e)
    {
        // Clears all three door radios and then re-checks this one, so on the server only the
        // clicked option stays checked.
        ShowOverrideTime(0);
        SetUncheckAllDoorAction();
        rdoLock.Checked = true;
    }

    protected void rdoUnlock_CheckedChanged(object sender, EventArgs e)
    {
        // Passing 1 is the case ShowOverrideTime treats as Unlock.
        ShowOverrideTime(1);
        SetUncheckAllDoorAction();
        rdoUnlock.Checked = true;
    }

    protected void rdoUnlockHold_CheckedChanged(object sender, EventArgs e)
    {
        ShowOverrideTime(2);
        SetUncheckAllDoorAction();
        rdoUnlockHold.Checked = true;
    }

    /// <summary>
    /// Checking the door action clears the keypad option; unchecking it leaves the keypad box
    /// unchanged.
    /// </summary>
    protected void chkDoorAction_CheckedChanged(object sender, EventArgs e)
    {
        pnlDoorAction.Enabled = chkDoorAction.Checked;
        
        if (chkReaderKeypad.Checked)
        {
            chkReaderKeypad.Checked = !chkDoorAction.Checked;
        }

        SetExecuteButtonText();
        ExecuteButtonEnabler();
    }

    protected void chkReaderAction_CheckedChanged(object sender, EventArgs e)
    {
        pnlReaderActionGroup.Enabled = chkReaderAction.Checked;
        if (chkReaderKeypad.Checked)
        {
            chkReaderKeypad.Checked = !chkReaderAction.Checked;
        }
        SetExecuteButtonText();
        ExecuteButtonEnabler();
    }

    /// <summary>
    /// Checking the keypad option clears both door and reader actions, keeping keypad commands
    /// apart from the others.
    /// </summary>
    protected void chkKeypadAction_CheckedChanged(object sender, EventArgs e)
    {
        pnlKeypadAction.Enabled = chkReaderKeypad.Checked;
        if (chkDoorAction.Checked)
        {
            chkDoorAction.Checked = !chkReaderKeypad.Checked;
        }
        if (chkReaderAction.Checked)
        {
            chkReaderAction.Checked = !chkReaderKeypad.Checked;
        }
        SetExecuteButtonText();
        ExecuteButtonEnabler();
    }

    protected void btnExecuteDoorAction_Click(object sender, EventArgs e)
    {
        string errMessage = null;
        int actionType = 0;

        // Keypad updates run over all selected readers before any door or reader command.
        if (chkReaderKeypad.Checked)
        {
            KeyPadEnableDidable();
            errMessage = _keypadErrMessage;
        }
        if (chkDoorAction.Checked || chkReaderAction.Checked)
        {


            for (int i = 0; i < clbDoor.Items.Count; i++)
            {

                if (clbDoor.Items[i].Selected)
                {
                    int shortlocktime;
                    int unlockTime = int.MinValue;
                    // TryParse leaves 0 when the text is not a number, so the int.MinValue start
                    // value is never used.
                    int.TryParse(txtUnlockTime.Value.ToString(), out unlockTime);

                    // For example, 2 with the minutes unit becomes 120.
                    if (HiddenField1.Value.ToString() == Minutes)
                        unlockTime = unlockTime * 60;

                    int locktime = unlockTime;

                    // The panel number is the text before the first comma, and the next value is
                    // the text between the first and second commas. For "2,5,9" these are 2 and 5.
                    int panelNumber = System.Convert.ToInt32(clbDoor.Items[i].Value.Substring(0, clbDoor.Items[i].Value.IndexOf(",")));
                    shortlocktime = System.Convert.ToInt32(clbDoor.Items[i].Value.Substring(clbDoor.Items[i].Value.IndexOf(",") + 1, clbDoor.Items[i].Value.IndexOf(",", clbDoor.Items[i].Value.IndexOf(",") + 1) - (clbDoor.Items[i].Value.IndexOf(",") + 1)));

                    // The door code comes from the chosen ManualDoorControlType value. Reader
                    // enable then adds 1 and disable adds 2 to it.
                    actionType = 0;
                    ManualDoorControlType doorAction = 0;
                    if (chkDoorAction.Checked)
                    {
                        if (rdoLock.Checked)
                        {
                            actionType = (int)ManualDoorControlType.Lock;
                            doorAction = ManualDoorControlType.Lock;
                        }
                        if (rdoUnlock.Checked)
                        {
                            actionType = (int)ManualDoorControlType.Unlock;
                            doorAction = ManualDoorControlType.Unlock;
                        }
                        if (rdoUnlockHold.Checked)
                        {
                            actionType = (int)ManualDoorControlType.UnlockHold;
                            doorAction = ManualDoorControlType.UnlockHold;
                        }
                    }

                    ManualReaderControlType readerAction = 0;
                    if (chkReaderAction.Checked)
                    {
                        if (rdoReaderActionEnable.Checked)
                        {
                            actionType += 1; ;
                            readerAction = ManualReaderControlType.Enable;
                        }
                        if (rdoReaderActionDisable.Checked)
                        {
                            actionType += 2;
                            readerAction = ManualReaderControlType.Disable;
                        }
                    }

                    // The override flag is OR-ed in only for Unlock with a positive time. locktime
                    // itself is passed in every case.
                    if (chkDoorAction.Checked && rdoUnlock.Checked)
                    {
                        if (locktime > 0)
                        {
                            actionType |= (int)ManualDoorControlType.OVERRIDE_UNLOCK_TIME_FLAG;
                        }
                    }

                    // Each selected reader gets its own call. errMessage is replaced on each pass,
                    // and the loop stops at the first reader that returns an error.
                    errMessage = Obmelor.Web.Controllers.ManualDoorController.ManualDoorControl(panelNumber,
                                                                         shortlocktime,
                                                                         actionType,
                                                                         locktime,
                                                                         doorAction,
                                                                         readerAction,
                                                                         clbDoor.Items[i].Text);
                    if (!string.IsNullOrEmpty(errMessage))
                        break;
                }
            }
        }

        // Selection and count are cleared whatever the outcome, then either the error or the
        // success text is shown.
        ToggleAll(false);
        newPanel = 0;
        ViewState["newPanel"] = 0;
        ExecuteButtonEnabler();

        if (!string.IsNullOrEmpty(errMessage))
            this.ShowMessage(errMessage, WebAsyncRefreshPanel1);
        else
            this.ShowMessage(LanguageLoader.GetText("ManualDoorView_ManualDoor"), WebAsyncRefreshPanel1);
    }

    /// <summary>
    /// For each selected reader this looks up its caObjectID, loads its Reader data, sets the
    /// Keypad column and writes it back. A failure on one reader does not stop the loop.
    /// </summary>
    private void KeyPadEnableDidable()
    {
        for (int i = 0; i < clbDoor.Items.Count; i++)
        {
            if (clbDoor.Items[i].Selected)
            {
                int panelNumber = System.Convert.ToInt32(clbDoor.Items[i].Value.Substring(0, clbDoor.Items[i].Value.IndexOf(",")));
                int shortlocktime = System.Convert.ToInt32(clbDoor.Items[i].Value.Substring(clbDoor.Items[i].Value.IndexOf(",") + 1, clbDoor.Items[i].Value.IndexOf(",", clbDoor.Items[i].Value.IndexOf(",") + 1) - (clbDoor.Items[i].Value.IndexOf(",") + 1)));

                string errString = string.Empty;
                QueryParamList queryParamsDict = new QueryParamList();
                queryParamsDict.AddParam("PnlRef", DbType.Int32, panelNumber);
                queryParamsDict.AddParam("RdrNo", DbType.Int32, shortlocktime);

                DataSet _readerResultset = ClientData.GetResultSet("APIGetReaderObject", queryParamsDict);
                // A reader with no object row is skipped without a message. Errors from
                // GetReaderInfo or SetData are kept so the execute handler can show them.
                if (MiscUtils.GotData(_readerResultset))
                {
                    // Guid.Parse throws if the returned caObjectID is not a GUID.
                    Guid caObjectID = Guid.Parse(MiscUtils.CheckNull("caObjectID", _readerResultset.Tables[0].Rows[0]));
                    BusinessLayerClass _readerInstance = GetReaderInfo(panelNumber, shortlocktime, caObjectID, ref errString);
                    if (_readerInstance != null && string.IsNullOrEmpty(errString))
                    {

                        // Keypad becomes true only when Enable is checked; Disable or no choice
                        // writes false.
                        _readerInstance.WriteData.Data.Tables["Reader"].Rows[0]["Keypad"] = rdoKeypadActionEnable.Checked;
                        errString = ClientData.SetData(_readerInstance.WriteData);
                    }
                    if (!string.IsNullOrEmpty(errString))
                        _keypadErrMessage = errString;
                }
            }
        }
    }

    /// <summary>
    /// The reader number is sent as both RdrNo and RdrRef. The result may be null, and any error
    /// comes back through errString.
    /// </summary>
    private BusinessLayerClass GetReaderInfo(int PnlNo, int ReaderNo, Guid caObjectID, ref string errString)
    {

        BusinessLayerClass funcReturnValue = null;
        QueryParamList queryParamsDict = new QueryParamList();
        queryParamsDict.AddParam("PnlRef", DbType.Int32, PnlNo);
        queryParamsDict.AddParam("RdrNo", DbType.Int32, ReaderNo);
        queryParamsDict.AddParam("RdrRef", DbType.Int32, ReaderNo);
        queryParamsDict.AddParam("caObjectID", DbType.Guid, caObjectID);
        funcReturnValue = ClientData.GetData("Reader", queryParamsDict, ref errString, true);


        return funcReturnValue;
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// A double click and a selection change both recompute the count and the button states.
    /// </summary>
    protected void clbDoor_DoubleClick(object sender, EventArgs e)
    {
        CheckedChanged();
    }

    protected void clbDoor_SelectedIndexChanged(object sender, EventArgs e)
    {
        CheckedChanged();
    }
    #endregion



    /// <summary>
    /// Screen key under which SetSecurityKeys registers this page's controls.
    /// </summary>
    private static string SecreenName
    {
        get { return "Manual Door Control"; }
    }


    private void SetUncheckAllDoorAction()
    {
        // Chained assignment clears all three door action radios in one statement.
        rdoUnlockHold.Checked =
        rdoUnlock.Checked =
        rdoLock.Checked = false;

    }

    /// <summary>
    /// Several controls share one key so that a single level governs them together: the label,
    /// editor and unit label use "Door Strike Time Override", and the keypad controls reuse the
    /// reader keys. The object is kept in ViewState for Page_Load to apply.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity securityManager = new FieldSecurity();
        securityManager.ScreenKey = SecreenName;

        securityManager.SetSecurityKey(btnExecuteDoorAction, "Execute Door Action");

        securityManager.SetSecurityKey(pnlDoorAction, "Door Action Group");

        securityManager.SetSecurityKey(rdoLock, "Lock");
        securityManager.SetSecurityKey(rdoUnlock, "Unlock");
        securityManager.SetSecurityKey(rdoUnlockHold, "Unlock Hold");

        securityManager.SetSecurityKey(lblDoorEnergizeTimeOverride, "Door Strike Time Override");
        securityManager.SetSecurityKey(txtUnlockTime, "Door Strike Time Override");
        securityManager.SetSecurityKey(ControlUnlockTimeLabel, "Door Strike Time Override");

        securityManager.SetSecurityKey(clbDoor, "Doors");
        securityManager.SetSecurityKey(pnlChkReaders, "Doors");

        securityManager.SetSecurityKey(btnClearAll, "Clear All");
        securityManager.SetSecurityKey(btnSelectAll, "Select All");

        securityManager.SetSecurityKey(chkDoorAction, "Door Action");
        securityManager.SetSecurityKey(chkReaderAction, "Reader Action");

        securityManager.SetSecurityKey(pnlReaderActionGroup, "Reader Action Group");

        securityManager.SetSecurityKey(rdoReaderActionEnable, "Enable");
        securityManager.SetSecurityKey(rdoReaderActionDisable, "Disable");
        securityManager.SetSecurityKey(chkReaderKeypad, "Reader Action");

        securityManager.SetSecurityKey(pnlKeypadAction, "Reader Action Group");
        securityManager.SetSecurityKey(rdoKeypadActionEnable, "Enable");
        securityManager.SetSecurityKey(rdoKeypadActionDisable, "Disable");
        securityManager.SetSecurityKey(chkAlphaSort, "Alpha Sort");

        ViewState["fieldSecurity"] = securityManager;
    }
}
