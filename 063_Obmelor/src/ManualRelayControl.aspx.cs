/*
 * Web page where an operator picks relays from a checkbox list and sends one manual action to
 * every relay picked. On the first request it fills the partition drop-down, reads an optional
 * single relay from the query string, and loads the relay list through stored lookups. Each list
 * item's value holds "panel,relay,flag" as text, and the later handlers split it to recover those
 * numbers. Two view-state counters, one for the selected items and one for the selected items
 * whose flag is True, let ExecuteButtonEnabler decide whether to show the energize-time override
 * and the mixed-selection warning. Executing sends the action to each selected relay in list order
 * and stops at the first relay whose call returns a message.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using Infragistics.Web.UI.LayoutControls;
using System.Collections.Generic;
using Telratix.Common;
using Infragistics.WebUI.UltraWebGrid;
using System.Data.SqlClient;
using Obmelor.Web.Controllers;
using CardAccess.Settings;


public partial class ManualControl_ManualRelayControl : BasePage
{
    #region Controls

    protected System.Web.UI.WebControls.RadioButtonList rdoRelayAction;
    protected Infragistics.WebUI.Misc.WebGroupBox gbRelayAction;
    protected Infragistics.WebUI.Misc.WebGroupBox gbRAParent;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnExecuteRelayAction;
    protected Infragistics.WebUI.Misc.WebGroupBox gbExecuteRelayAction;
    protected System.Web.UI.WebControls.Label lblRelayEnergizeTimeOverride;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor txtUnlockTime;
    protected System.Web.UI.WebControls.Label ControlUnlockTimeLabel;
    protected System.Web.UI.WebControls.HiddenField HiddenField1;
    protected System.Web.UI.WebControls.Label lblDoorStrikeWarn;
    protected System.Web.UI.WebControls.Label lblWarn;
    protected System.Web.UI.HtmlControls.HtmlTable tblUnlockTime;
    protected Infragistics.WebUI.Misc.WebGroupBox pnlUnlockTime;
    protected System.Web.UI.WebControls.Label lblPartitions;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboPartitons;
    protected System.Web.UI.HtmlControls.HtmlTable Table1;
    protected Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;
    protected System.Web.UI.WebControls.CheckBox chkAlphaSort;
    protected System.Web.UI.WebControls.CheckBoxList clbRelay;
    protected Infragistics.WebUI.Misc.WebGroupBox pnlChkReaders;
    protected System.Web.UI.HtmlControls.HtmlTable Table3;
    protected Infragistics.WebUI.Misc.WebGroupBox WebGroupBox3;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnSelectAll;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnClearAll;
    protected Infragistics.WebUI.Misc.WebGroupBox btnGroup;
    protected System.Web.UI.HtmlControls.HtmlTable tblManualDoor;
    protected Infragistics.WebUI.Misc.WebGroupBox grpMain;
    protected System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;
    #endregion

    #region Private and Protected Properties

    /// <summary>
    /// Typed view of the request's profile, cast to the default profile class.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    /// <summary>
    /// Typed view of the application instance, cast to the generated global application class.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    public String Seconds { get; set; }
    public String Minutes { get; set; }

    #endregion

    #region Public Properties

    private ManualRelayController _controller;
    /// <summary>
    /// Created lazily in both Page_Load and SetupData when still null. The action itself is sent
    /// through a static call on the controller class, not through this instance.
    /// </summary>
    public ManualRelayController Controller
    {
        get { return this._controller; }
        set { this._controller = value; }
    }

    /// <summary>
    /// Used on the first request to load the relay list without a partition filter, hide the
    /// override-time controls and set the buttons for a list with nothing selected.
    /// </summary>
    public void SetupData()
    {
        if (this._controller == null)
            this._controller = new ManualRelayController();

        
        if (this._controller != null)
        {
            LoadRelayChecks(Guid.Empty);

            ShowOverrideTime(false);

            ExecuteButtonEnabler();
        }
    }

    /// <summary>
    /// Number of selected relays whose encoded flag is True. It is kept in view state so it
    /// survives postbacks, and reads as 0 before anything has been stored.
    /// </summary>
    private int newPanel
    {
        get
        {
            if (this.ViewState["newPanel"] != null)
                return Convert.ToInt32(this.ViewState["newPanel"]);
            return 0;
        }
        set { this.ViewState["newPanel"] = value; }
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// The title and icon are set on every request, while the controls are set up on the first
    /// request only. Postbacks rely on view state to keep the list and the selections.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (this._controller == null)
            this._controller = new ManualRelayController();

        ((MasterPage)this.Master).PageName.Text = this.Title = LanguageLoader.GetText("ManualRelayView_ManualRelayControl");
        ((MasterPage)this.Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/relay.ico");

        if (!IsPostBack)
        {
            txtUnlockTime.Value = 0;
            ControlUnlockTimeLabel.Text = LanguageLoader.GetText("String_SecondsUpperCase");
            LoadPartitionToCombo();

            // All three query-string values must be present, otherwise the page lists every
            // permitted relay. Convert throws if pnlNo or deviceNo is not an integer, or if
            // isSingleItem is not a boolean.
            if ((Request.QueryString["pnlNo"] != null) && (Request.QueryString["deviceNo"] != null) && (Request.QueryString["isSingleItem"] != null))
            {
                _PnlRef = Convert.ToInt32(Request.QueryString["pnlNo"].ToString());
                _RelayNo = Convert.ToInt32(Request.QueryString["deviceNo"].ToString());
                _IsSingle = Convert.ToBoolean(Request.QueryString["isSingleItem"].ToString());
            }
            SetupData();

            // Applies the security object that OnInit built and stored in view state during this
            // same first request.
            FieldSecurity fSec = this.ViewState["fieldSecurity"] as FieldSecurity;
            if (fSec != null)
                fSec.ApplySecurity();
        }

        // Runs on every request because the localized seconds, minutes and warning strings are
        // plain fields, not view state.
        SetText();
    }

    /// <summary>
    /// Security keys are built in OnInit, so they exist before Page_Load reads them.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (!(IsPostBack))
            SetSecurityKeys();
    }



    /// <summary>
    /// Plain instance fields, so they keep the query-string values only during the first request.
    /// On postbacks they are back to false and 0, so later reloads use the non-single lookups.
    /// </summary>
    private Boolean _IsSingle;
    private int _PnlRef;
    private int _RelayNo;

    protected void btnExecuteRelayAction_Click(object sender, EventArgs e)
    {

        String Msg = null;

        for (int I = 0; I < clbRelay.Items.Count; I++)
        {
            if (clbRelay.Items[I].Selected)
            {
                // The value was built by LoadRelayChecks as "panel,relay,flag". For example,
                // "5,3,True" sends the action to relay 3 on panel 5.
                string[] ex = clbRelay.Items[I].Value.Split(',');
                int panelRefNo = Convert.ToInt32(ex[0]);
                int relayNo = Convert.ToInt32(ex[1]);


                string unit = HiddenField1.Value.ToString();

                // The entered time is converted on each pass through the loop. If the field is
                // empty or not an integer, Convert throws.
                energizeOverride = Convert.ToInt32(txtUnlockTime.Text);

                // The hidden field holds the unit. "Minutes" turns the value into seconds, so 2
                // becomes 120, and any other value leaves it as seconds.
                if (unit == "Minutes")
                    energizeOverride = energizeOverride * 60;

                // Stays None when no action radio button is selected.
                ManualRelayControlType controlType = ManualRelayControlType.None;

                // The first action depends on the time. A positive time holds the relay on for
                // that many seconds, while 0 gives a momentary pulse.
                if (rdoRelayAction.Items[0].Selected)
                {
                    if (energizeOverride > 0)
                        controlType = ManualRelayControlType.EnableforTime;
                    else
                        controlType = ManualRelayControlType.MomentaryOnAndOff;
                }

                else if (rdoRelayAction.Items[1].Selected)
                    controlType = ManualRelayControlType.ManualControlPointON;

                else if (rdoRelayAction.Items[2].Selected)
                    controlType = ManualRelayControlType.ManualControlPointOFF;

                // A non-empty message means that relay failed. The loop then breaks, so the
                // selected relays after it in list order are not sent.
                Msg = ManualRelayController.ManualRelayControl(panelRefNo, relayNo, controlType, energizeOverride, clbRelay.Items[I].Text);

                if (!String.IsNullOrEmpty(Msg))
                {
                    break;
                }
            }
        }
        // All boxes are cleared after executing and the flagged count is reset, so the button
        // state is recomputed for an empty selection.
        ToggleAll(false);
        newPanel = 0;


        ExecuteButtonEnabler();

        //Show confirmation of implementation or failure
        if (!String.IsNullOrEmpty(Msg))
        {
            ShowMessage(LanguageLoader.GetText("String_Error"), WebAsyncRefreshPanel1);
        }
        else
        {
            ShowMessage(LanguageLoader.GetText("ManualRelayView_ManualRelay"), WebAsyncRefreshPanel1);
        }
    }

    protected void chkRelayAction_CheckedChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Re-sorts the list without reloading it from the database, keeping each item's checked state.
    /// Sorting is by description when the box is checked, otherwise by panel and then relay number.
    /// </summary>
    protected void chkAlphaSort_CheckedChanged(object sender, EventArgs e)
    {
        Dictionary<string, bool> selected = new Dictionary<string, bool>();
        

        DataTable dt = new DataTable();
        dt.Columns.Add("Key");
        dt.Columns.Add("Description");
        // Integer columns make the unsorted order numeric. With them panel 9 comes before panel
        // 10, which a text sort on the key would reverse.
        dt.Columns.Add("PnlNo", typeof(int));
        dt.Columns.Add("RelNo", typeof(int));
        DataRow dr = null;
        foreach (ListItem Item in clbRelay.Items)
        {
            dr = dt.NewRow();
            dr["Key"] = Item.Value;
            dr["Description"] = Item.Text;
            string[] keyParts = Item.Value.Split(',');
            dr["PnlNo"] = Convert.ToInt32(keyParts[0]);
            dr["RelNo"] = Convert.ToInt32(keyParts[1]);
            dt.Rows.Add(dr);
            // Item values must be unique, because Dictionary.Add throws on a repeated key.
            selected.Add(Item.Value.ToString(), Item.Selected);
        }
        DataView dv = dt.DefaultView;
        if (((CheckBox)sender).Checked)
            dv.Sort = "Description";
        else
            dv.Sort = "PnlNo, RelNo";
        clbRelay.DataSource = dv;
        clbRelay.DataTextField = "Description";
        clbRelay.DataValueField = "Key";
        clbRelay.DataBind();

        // DataBind rebuilds the items, so the selections are restored by looking up each value in
        // the saved dictionary.
        foreach (ListItem Item in clbRelay.Items) Item.Selected = selected[Item.Value.ToString()];
    }



    protected void chkAlphaSort_CheckedChanged_(object sender, EventArgs e)
    {
        if (chkAlphaSort.Checked == false)
        {
            LoadRelayChecks(Guid.Empty);
            return;
        }

        List<AlphasortListItem> list = new List<AlphasortListItem>();
        for (int i = 0; i < clbRelay.Items.Count; i++)
        {
            AlphasortListItem item = new AlphasortListItem();
            item.text = clbRelay.Items[i].Text;
            item.value = clbRelay.Items[i].Value;
            item.chk = clbRelay.Items[i].Selected;
            list.Add(item);
        }
        AlphasortListItem obj = new AlphasortListItem();
        list.Sort(obj);
        clbRelay.Items.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            ListItem Item = new ListItem();
            Item.Text = list[i].text;
            Item.Value = list[i].value;
            Item.Selected = list[i].chk;
            clbRelay.Items.Add(Item);

        }
    }

    class AlphasortListItem : System.Collections.Generic.IComparer<AlphasortListItem>
    {
        public string text;
        public string value;
        public bool chk;


        public int Compare(AlphasortListItem x, AlphasortListItem y)
        {
            if (string.Compare(x.text, y.text) < 0)
                return -1;
            else if (string.Compare(x.text, y.text) > 0)
                return 1;
            else
                return 0;
        }
    }



    #endregion



    #region Methods

    /// <summary>
    /// Guid.Parse requires the drop-down value to be a GUID, which holds for values bound from the
    /// PartitionID column. The reload replaces the items, so the execute button is disabled until a
    /// new selection is made.
    /// </summary>
    protected void cboPartitons_SelectedRowChanged(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        Guid pPartitionId = Guid.Parse(cboPartitons.SelectedValue);
        LoadRelayChecks(pPartitionId);
        btnExecuteRelayAction.Enabled = false;
    }

    /// <summary>
    /// Only partitions that the relay privilege allows are listed, with the name shown and the ID
    /// used as the value.
    /// </summary>
    private void LoadPartitionToCombo()
    {
        DataTable dtPartitionItems = GetPartitionsList("Relay", (int)AccessPrivilege.Relay);
        cboPartitons.DataSource = dtPartitionItems.DefaultView;
        cboPartitons.TextField = "PartitionName";
        cboPartitons.ValueField = "PartitionID";
        cboPartitons.DataBind();
    }

    /// <summary>
    /// Total number of checked relays, stored in view state alongside newPanel and reading as 0
    /// when unset.
    /// </summary>
    private int selectedRelays
    {
        get
        {
            if (this.ViewState["selectedRelays"] != null)
                return Convert.ToInt32(this.ViewState["selectedRelays"]);
            return 0;
        }
        set { this.ViewState["selectedRelays"] = value; }
    }

    protected void clbRelay_SelectedIndexChanged(object sender, EventArgs e)
    {
        FindNewPanelAndSelectedRelays();
        ExecuteButtonEnabler();
    }

    /// <summary>
    /// Recounts both counters from scratch. For example, three checked items with one flag of True
    /// give selectedRelays 3 and newPanel 1. The check compares against the exact text "True"
    /// written by bool.ToString.
    /// </summary>
    private void FindNewPanelAndSelectedRelays()
    {
        newPanel = 0;
        selectedRelays = 0;
        for (int I = 0; I < clbRelay.Items.Count; I++)
        {
            if (clbRelay.Items[I].Selected)
            {
                selectedRelays += 1;
                string[] ex = clbRelay.Items[I].Value.Split(',');
                if (ex[2] == "True")
                    newPanel += 1;
            }

        }
    }

    /// <summary>
    /// Holds one lookup row until it is turned into a list item.
    /// </summary>
    class RelayItem
    {
        private string displaymember;
        public int PnlRef;
        public int RelNo;
        public bool NewType;

        public RelayItem(int pPnlRef, int pRelNo, string pDescription, int pPanelType)
        {
            PnlRef = pPnlRef;
            RelNo = pRelNo;
            displaymember = pDescription;
            // The flag is true only for type codes 3, 6, 8, 9, 10, 11 and the XR550 value of
            // PanelType2. It becomes the third part of the item value.
            this.NewType = (pPanelType.Equals(3) || pPanelType.Equals(6) || pPanelType.Equals(8) || pPanelType.Equals(9) || pPanelType.Equals(10) || pPanelType.Equals(11) || pPanelType.Equals((int)PanelType2.XR550)) ? true : false;
        }

        public string Displaymember
        {
            get { return displaymember; }
            set { displaymember = value; }
        }
    }
    /// <summary>
    /// Same rule as ExecuteButtonEnabler: the override time is shown only for the first action, and
    /// only when at least one flagged relay is selected.
    /// </summary>
    protected void rdoRelayAction_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rdoRelayAction.SelectedIndex == 0 && (newPanel > 0))
            ShowOverrideTime(true);
        else
            ShowOverrideTime(false);
    }
    /// <summary>
    /// Localized texts are set on the first request only, and the controls keep them across
    /// postbacks through view state.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            Minutes = LanguageLoader.GetText("String_MinutesUpperCase");
            Seconds = LanguageLoader.GetText("String_SecondsUpperCase");
            btnExecuteRelayAction.Text = LanguageLoader.GetText("ManualRelayView_ExecuteRelayAction");
            gbRelayAction.Text = LanguageLoader.GetText("ManualRelayView_RelayAction");
            rdoRelayAction.Items[0].Text = LanguageLoader.GetText("ManualRelayView_MomentaryON");
            rdoRelayAction.Items[1].Text = LanguageLoader.GetText("ManualRelayView_HoldEnergized");
            rdoRelayAction.Items[2].Text = LanguageLoader.GetText("ManualRelayView_DeEnergize");
            chkAlphaSort.Text = LanguageLoader.GetText("String_AlphaSort");
            btnSelectAll.Text = LanguageLoader.GetText("String_SelectAll");
            btnClearAll.Text = LanguageLoader.GetText("String_ClearAll");
            lblRelayEnergizeTimeOverride.Text = LanguageLoader.GetText("ManualRelayView_RelayEnergizeTimeOverride");
            lblPartitions.Text = LanguageLoader.GetText("String_Partitions");
        }
    }

    /// <summary>
    /// Filled by SetText on every request. strikeWarn is the text ExecuteButtonEnabler shows for a
    /// mixed selection.
    /// </summary>
    string seconds, minutes, strikeWarn;

    private void SetText()
    {

        seconds = LanguageLoader.GetText("String_Seconds");
        minutes = LanguageLoader.GetText("String_Minutes");
        strikeWarn = LanguageLoader.GetText("ManualRelayView_StrikeWarn");

    }

    /// <summary>
    /// Picks the lookup. Single mode asks for one panel and relay, an empty GUID means every
    /// permitted relay, and any other GUID limits the list to that partition. All three lookups are
    /// filtered by the signed-in operator, so Session must hold a CurrentOperatorClass.
    /// </summary>
    private void LoadRelayChecks(Guid partitionId)
    {
        DataSet ds;
        if (_IsSingle)
        {
            QueryParamList p = new QueryParamList();
            p.Add(new QueryParamObj("PnlRef", _PnlRef));
            p.Add(new QueryParamObj("RelNo", _RelayNo));
            p.AddParam("OperatorId", DbType.Guid, ((CurrentOperatorClass)Session["CurrentOperator"]).OperatorId);
            ds = BaseController.GetResultSet("singlerelayenabledlookup", p);
        }
        else
        {
            QueryParamList queryParams = new QueryParamList();
            queryParams.AddParam("OperatorId", DbType.Guid, ((CurrentOperatorClass)Session["CurrentOperator"]).OperatorId);
            if (partitionId.Equals(Guid.Empty))
                ds =
                    BaseController.GetResultSet("relayprivenabledlookup",
                                                queryParams);
            else
            {
                queryParams.AddParam("PartitionID", DbType.Guid, partitionId);
                ds = BaseController.GetResultSet("relayprivPartitionenabledlookup", queryParams);
            }
        }

        // The list is cleared before loading, so with no rows it stays empty.
        clbRelay.Items.Clear();
        if ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
        {
            RelayItem d = null;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (_IsSingle)
                {
                    // In single mode, rows for other relays are skipped, so only the requested
                    // relay is listed.
                    if (MiscUtils.CheckIntNull("pnlref", dr) != _PnlRef || MiscUtils.CheckIntNull("deviceno", dr) != _RelayNo)
                        continue;

                    d = new RelayItem(MiscUtils.CheckIntNull("pnlref", dr), MiscUtils.CheckIntNull("deviceno", dr), dr["Description"].ToString(), MiscUtils.CheckIntNull("PanelType", dr));
                }
                else
                    d = new RelayItem(MiscUtils.CheckIntNull("pnlref", dr), MiscUtils.CheckIntNull("deviceno", dr), dr["Description"].ToString(), MiscUtils.CheckIntNull("PanelType", dr));

                if (d != null)
                {
                    this.clbRelay.Items.Add(d.Displaymember);
                    // The value encodes panel, relay and flag separated by commas. For example,
                    // panel 5, relay 3 with the flag set gives "5,3,True".
                    this.clbRelay.Items[this.clbRelay.Items.Count - 1].Value = d.PnlRef.ToString() + "," + d.RelNo + "," + d.NewType.ToString();
                }

                // In single mode, every listed item is checked and the counters are recomputed, so
                // the relay is ready to execute without any clicks.
                if (_IsSingle)
                {
                    foreach (ListItem Item in this.clbRelay.Items) Item.Selected = true;
                    FindNewPanelAndSelectedRelays();
                }
            }
        }

        if (ds.Tables[0].Rows.Count > 0)
        {
            // The caption shows how many items were actually added. In single mode this can be
            // fewer than the rows returned.
            pnlChkReaders.Text = String.Format("{0} " + LanguageLoader.GetText("Web_RelayAvailableMessage"), this.clbRelay.Items.Count.ToString());
        }
        else
        {
            pnlChkReaders.Text = LanguageLoader.GetText("PersonnelView_No") + " " + LanguageLoader.GetText("Web_RelayAvailableMessage");
        }


    }

    /// <summary>
    /// Showing or hiding the override time always resets the unit to seconds.
    /// </summary>
    private void ShowOverrideTime(bool pShow)
    {
        lblWarn.Visible = pShow;
        pnlUnlockTime.Visible = pShow;
        HiddenField1.Value = "Seconds";
    }

    /// <summary>
    /// Execute needs at least one checked relay, and the select and clear buttons need a non-empty
    /// list. The warning text is cleared first, so it appears only when set again below.
    /// </summary>
    private void ExecuteButtonEnabler()
    {

        btnExecuteRelayAction.Enabled = clbRelay.SelectedIndex > -1;
        btnSelectAll.Enabled = clbRelay.Items.Count > 0;
        btnClearAll.Enabled = clbRelay.Items.Count > 0;

        lblWarn.Text = null;

        // The override time is offered only when a flagged relay is selected and the first action
        // is chosen.
        if (newPanel > 0)
        {
            if (rdoRelayAction.Items[0].Selected)
                ShowOverrideTime(true);
            else
                ShowOverrideTime(false);

            // A mismatch means flagged and unflagged relays are mixed. For example, 3 selected
            // with 1 flagged shows the warning.
            if (newPanel != selectedRelays)
            {
                lblWarn.Text = strikeWarn;
                return;
            }
        }
        else
            ShowOverrideTime(false);
    }

    /// <summary>
    /// ToggleAll changes only the checkboxes, so the counters are recomputed before the buttons are
    /// updated.
    /// </summary>
    protected void btnSelectAll_Click(object sender, EventArgs e)
    {
        ToggleAll(true);
        FindNewPanelAndSelectedRelays();
        ExecuteButtonEnabler();
    }

    /// <summary>
    /// Clearing makes both counts 0 by definition, so they are reset directly instead of recounted.
    /// </summary>
    protected void btnClearAll_Click(object sender, EventArgs e)
    {
        ToggleAll(false);
        newPanel = 0;
        selectedRelays = 0;
        ExecuteButtonEnabler();
    }

    /// <summary>
    /// Sets the checked state of every item and leaves both counters unchanged, so each caller
    /// updates them itself.
    /// </summary>
    protected void ToggleAll(bool pChecked)
    {
        for (int I = 0; I < clbRelay.Items.Count; I++)
            clbRelay.Items[I].Selected = pChecked;
    }

    static string SecreenName
    {
        get { return "Manual Relay Control"; }
    }

    /// <summary>
    /// Controls that share a key are governed together. For example, the label, the numeric editor
    /// and the unit label all fall under the energize-time override key.
    /// </summary>
    void SetSecurityKeys()
    {
        FieldSecurity fSec = new FieldSecurity();
        fSec.ScreenKey = SecreenName;

        fSec.SetSecurityKey(gbRAParent, "Relay Action Group");
        fSec.SetSecurityKey(gbRelayAction, "Relay Action Group");
        fSec.SetSecurityKey(rdoRelayAction, "Relay Action Group");
        fSec.SetSecurityKey(gbExecuteRelayAction, "Execute Relay Action");
        fSec.SetSecurityKey(btnExecuteRelayAction, "Execute Relay Action");
        fSec.SetSecurityKey(chkAlphaSort, "Alpha Sort");
        fSec.SetSecurityKey(lblRelayEnergizeTimeOverride, "Relay Energize Time Override");
        fSec.SetSecurityKey(txtUnlockTime, "Relay Energize Time Override");
        fSec.SetSecurityKey(ControlUnlockTimeLabel, "Relay Energize Time Override");
        fSec.SetSecurityKey(clbRelay, "Relays");
        fSec.SetSecurityKey(pnlChkReaders, "Relays");
        fSec.SetSecurityKey(btnSelectAll, "Select All");
        fSec.SetSecurityKey(btnClearAll, "Clear All");

        this.ViewState["fieldSecurity"] = fSec;
    }

    /// <summary>
    /// Seconds to energize, recomputed for each selected relay in the execute loop and passed along
    /// with the action.
    /// </summary>
    private int energizeOverride;
    #endregion
}
