/*
 * Handles a page where an operator manually energizes or de-energizes access-control relays. On
 * the first request, Page_Load reads an optional single relay from the query string, fills the
 * partition combo and calls SetupData, which loads the relay checkbox list. Each checkbox value is
 * "PnlRef,RelNo,NewType". FindNewPanelAndSelectedRelays counts the checked items and the new-type
 * checked items into ViewState, and ExecuteButtonEnabler uses those counts to enable buttons, show
 * the energize-time override and warn about mixed selections. The execute handler sends one
 * controller call per checked relay and stops at the first error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obmelor.Web.Controllers;
using VelriRex.KnownObjects;
using Telratix.Common;
using VelriRex.Languages;
using Infragistics.Web.UI.ListControls;
using Infragistics.WebUI.WebDataInput;

public partial class ManualControl_ManualRelayControl : BasePage
{
    /// <summary>
    /// Created on demand by SetupData or Page_Load when nothing has assigned it through the
    /// Controller property.
    /// </summary>
    private ManualRelayController _controller;
    /// <summary>
    /// _IsSingle, _PnlRef and _RelayNo are plain fields set only from the query string on the first
    /// request, so on postbacks they revert to false and 0 and any reload uses the multi-relay
    /// lookups.
    /// </summary>
    private bool _IsSingle;
    private int _PnlRef;
    private int _RelayNo;

    public string Seconds { get; set; }

    public string Minutes { get; set; }

    public ManualRelayController Controller
    {
        get
        {
            return _controller;
        }
        set
        {
            _controller = value;
        }
    }

    /// <summary>
    /// Loads the full relay list without a partition filter, then recounts the selection. In single
    /// mode the only item comes back checked. The order matters: the counts must exist before
    /// ExecuteButtonEnabler decides which controls to show.
    /// </summary>
    public void SetupData()
    {
        if (_controller == null)
        {
            _controller = new ManualRelayController();
        }

        if (_controller != null)
        {
            // fill tables in case of multi-panels
            LoadRelayChecks(Guid.Empty);
            FindNewPanelAndSelectedRelays();
            ShowOverrideTime(false);
            ExecuteButtonEnabler();
        }
    }


    /// <summary>
    /// Despite its name, this holds the number of checked items whose NewType flag is True. It is
    /// kept in ViewState so it survives postbacks, and it reads as 0 until first set.
    /// </summary>
    private int newPanel
    {
        set { ViewState["newPanel"] = value; }
        get
        {
            if(ViewState["newPanel"] != null)
                return Convert.ToInt32(ViewState["newPanel"]);
            return 0;
            }
        
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (_controller == null)
            _controller = new ManualRelayController();

        var masterPage = (MasterPage)Master;
        masterPage.PageName.Text = Title = LanguageLoader.GetText("ManualRelayView_ManualRelayControl");
        masterPage.ImagePageName.ImageUrl = ResolveClientUrl("Images/relay.ico");
        
        if (!IsPostBack)
        {
            txtUnlockTime.Value = 0;
            ControlUnlockTimeLabel.Text = LanguageLoader.GetText("String_SecondsUpperCase");
            // load partition combo ..
            LoadPartitionToCombo();
            
            // All three parameters must be present for single-relay mode; otherwise the page lists
            // every permitted relay. Non-numeric or non-boolean values make the Convert calls
            // throw.
            if (Request.QueryString["pnlNo"] != null &&
                Request.QueryString["deviceNo"] != null &&
                Request.QueryString["isSingleItem"] != null)
            {
                _PnlRef = Convert.ToInt32(Request.QueryString["pnlNo"].ToString());
                _RelayNo = Convert.ToInt32(Request.QueryString["deviceNo"].ToString());
                _IsSingle = Convert.ToBoolean((Request.QueryString["isSingleItem"].ToString()));
            }

            SetupData();


            // Picks up the FieldSecurity object that SetSecurityKeys stored during OnInit and
            // applies it, on the first request only.
            FieldSecurity fs = ViewState["fieldSecurity"] as FieldSecurity;

            if (fs != null)
                fs.ApplySecurity();
        }

        // Runs on every request because seconds, minutes and strikeWarn are plain fields. Control
        // events fire after Page_Load, so ExecuteButtonEnabler in those handlers sees strikeWarn
        // already filled.
        SetText();
    }



    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        if (!IsPostBack)
            SetSecurityKeys();
    }
    
    /// <summary>
    /// Sends one controller call per checked relay, in list order. If a call returns a non-empty
    /// result, the loop stops, but relays earlier in the list have already been actioned.
    /// </summary>
    protected void btnExecuteRelayAction_Click(object sender, EventArgs e)
    {
        string result = null;

        for (int i = 0; i < clbRelay.Items.Count; i++)
        {
            if (clbRelay.Items[i].Selected)
            {
                string[] tmp = clbRelay.Items[i].Value.Split(',');
                int PnlRef = Convert.ToInt32(tmp[0]);
                int RelNo = Convert.ToInt32(tmp[1]);

                string tempTimeFrameASqlDataSourceValue = HiddenField1.Value.ToString();

                // The override is read even when its panel is hidden. With the hidden field at
                // "Minutes", an entry of 5 becomes 5 × 60 = 300 seconds.
                energizeOverride = Convert.ToInt32(txtUnlockTime.Text);

                if (tempTimeFrameASqlDataSourceValue == "Minutes")
                {
                    energizeOverride = energizeOverride * 60;
                }

                // The first radio item sends a timed override only when the seconds value is above
                // zero; otherwise it is a momentary on. If no radio item is selected, the enum's
                // zero value is sent.
                ManualRelayControlType actionNo = 0;
                if (rdoRelayAction.Items[0].Selected)
                {
                    if (energizeOverride > 0)
                    {
                        actionNo = ManualRelayControlType.EnergizeTimeOverride;
                    }
                    else
                    {
                        actionNo = ManualRelayControlType.MomentaryOn;
                    }
                }

                else if (rdoRelayAction.Items[1].Selected)
                    actionNo = ManualRelayControlType.HoldEnergized;
                else if (rdoRelayAction.Items[2].Selected)
                    actionNo = ManualRelayControlType.Deenergized;

                result = ManualRelayController.ManualRelayControl(PnlRef, RelNo, actionNo, energizeOverride, clbRelay.Items[i].Text);

                if (!string.IsNullOrEmpty(result))
                    break;
            }
        }

        // Afterwards every checkbox is cleared and newPanel is zeroed, so the execute button turns
        // off and the override panel hides.
        ToggleAll(false);

        newPanel = 0;

        ExecuteButtonEnabler();

        if (!string.IsNullOrEmpty(result))
            ShowMessage(LanguageLoader.GetText("String_Error"), WebAsyncRefreshPanel1);
        else
            ShowMessage(LanguageLoader.GetText("ManualRelayView_ManualRelay"), WebAsyncRefreshPanel1);
    }

    protected void chkRelayAction_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Rebuilds the list either by description or numerically by panel and then relay, keeping each
    /// item's checked state. The dictionary is keyed by item value, so duplicate values would make
    /// Add throw.
    /// </summary>
    protected void chkAlphaSort_CheckedChanged(object sender, EventArgs e)
    {
        // Save the current values to keep..
        var curValues = new Dictionary<string, bool>();
        
        // Create a datatable to sort . easiest way to get access to DataView's sort method.
        var myDataTable = new DataTable();
        myDataTable.Columns.Add("Key");
        myDataTable.Columns.Add("Description");
        myDataTable.Columns.Add("PnlNo", typeof(int));
        myDataTable.Columns.Add("RelNo", typeof(int));

        foreach (var li in clbRelay.Items)
        {
            var dr = myDataTable.NewRow();
            // Key is "PnlRef,RelNo,NewType". Its panel and relay numbers are sorted on as
            // numbers, so "2,…" comes before "10,…".
            dr["Key"] = ((ListItem)li).Value;
            dr["Description"] = ((ListItem)li).Text;
            var keyParts = ((ListItem)li).Value.Split(',');
            dr["PnlNo"] = Convert.ToInt32(keyParts[0]);
            dr["RelNo"] = Convert.ToInt32(keyParts[1]);
            myDataTable.Rows.Add(dr);
            curValues.Add(((ListItem)li).Value.ToString(), ((ListItem)li).Selected);
        }

        var view = myDataTable.DefaultView;
        // Checked sorts by description text; unchecked restores the numeric panel-and-relay order.
        if (((CheckBox)sender).Checked)
            view.Sort = "Description";
        else
            view.Sort = "PnlNo, RelNo";

        // Binding the sorted view replaces all the items, which is why the selections are restored
        // from curValues afterwards.
        clbRelay.DataSource = view;
        clbRelay.DataTextField = "Description";
        clbRelay.DataValueField = "Key";
        clbRelay.DataBind();

        // restore status..
        foreach (var li in clbRelay.Items)
        {
            ((ListItem)li).Selected = curValues[((ListItem)li).Value.ToString()];
        }
    }
    
    /// <summary>
    /// An alternative sort. When unchecked, it reloads from the database without a partition filter
    /// and loses all selections. When checked, it sorts the current items in place by text, keeping
    /// their checked state.
    /// </summary>
    protected void chkAlphaSort_CheckedChanged_(object sender, EventArgs e)
    {
        if (!chkAlphaSort.Checked)
        {
            LoadRelayChecks(Guid.Empty);
            return;
        }
        
        var myList = new List<AlphasortListItem>();
        for (var i = 0; i < clbRelay.Items.Count; i++)
        {
            var al = new AlphasortListItem();
            al.text = clbRelay.Items[i].Text;
            al.value = clbRelay.Items[i].Value;
            al.chk = clbRelay.Items[i].Selected;
            myList.Add(al);
        }
        
        // This instance only supplies the comparer; its own fields are never read.
        var ss = new AlphasortListItem();
        myList.Sort(ss);
        
        clbRelay.Items.Clear();
        
        for (var i = 0; i < myList.Count; i++)
        {
            var li = new ListItem();
            li.Text = myList[i].text;
            li.Value = myList[i].value;
            li.Selected = myList[i].chk;
            clbRelay.Items.Add(li);
        }
    }


    /// <summary>
    /// Serves both as a copy of one list item and as the comparer that orders such copies.
    /// </summary>
    private class AlphasortListItem : IComparer<AlphasortListItem>
    {
        public string text;
        public string value;
        public bool chk;

        /// <summary>
        /// Compares by text with String.Compare, which is culture-sensitive, and normalizes the
        /// result to -1, 0 or 1. Items with equal text may end up in either order, because
        /// List.Sort is not stable.
        /// </summary>
        public int Compare(AlphasortListItem x, AlphasortListItem y)
        {
            if (String.Compare(x.text, y.text) < 0)
                return -1;
            else if ((String.Compare(x.text, y.text) > 0))
                return 1;
            else
                return 0;
        }
    }

    /// <summary>
    /// The selected value must parse as a Guid, or Guid.Parse throws. The reload clears the list,
    /// so nothing is checked and execute is turned off directly.
    /// </summary>
    protected void cboPartitons_SelectedRowChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        var ctrl = ((WebDropDown)sender);
        var partitionId = Guid.Parse(ctrl.SelectedValue);
        LoadRelayChecks(partitionId: partitionId);
        btnExecuteRelayAction.Enabled = false;
    }
    
    /// <summary>
    /// Binds the PartitionName column as the visible text and the PartitionID column as the value
    /// that cboPartitons_SelectedRowChanged parses.
    /// </summary>
    private void LoadPartitionToCombo()
    {
        // load partition names here..
        var partitionNames = GetPartitionsList("Relay", 4);
        cboPartitons.DataSource = partitionNames.DefaultView;
        cboPartitons.TextField = "PartitionName";
        cboPartitons.ValueField = "PartitionID";
        cboPartitons.DataBind();
    }


    /// <summary>
    /// Pairs with newPanel: the count of all checked items, kept in ViewState and read as 0 when
    /// absent.
    /// </summary>
    private int selectedRelays
    {
        get
        {
            if(ViewState["selectedRelays"] != null)
                return Convert.ToInt32(ViewState["selectedRelays"]);
            return 0;
        }
        set { ViewState["selectedRelays"] = value; }
    }
        

    protected void clbRelay_SelectedIndexChanged(object sender, EventArgs e)
    {
        FindNewPanelAndSelectedRelays();
        
        ExecuteButtonEnabler();
    }

    /// <summary>
    /// Recounts from zero on each call. The third value part is the bool's ToString, "True" or
    /// "False". For example, three checked relays, two of them new-type, give selectedRelays 3 and
    /// newPanel 2.
    /// </summary>
    private void FindNewPanelAndSelectedRelays()
    {
        newPanel = 0;
        selectedRelays = 0;
        
        for (int i = 0; i < clbRelay.Items.Count; i++)
        {
            if (clbRelay.Items[i].Selected)
            {
                selectedRelays++;
                if (clbRelay.Items[i].Value.Split(',')[2] == "True")
                {
                    newPanel = newPanel + 1;
                }
            }
        }
    }

    
    /// <summary>
    /// Short-lived holder used only while building checkbox items in LoadRelayChecks.
    /// </summary>
    private class RelayItem
    {
        private string displaymember;
        public int PnlRef;
        public int RelNo;
        public bool NewType;

        public RelayItem(int pPnlRef, int pRelNo, string pDescription, int pPanelType)
        {
            this.PnlRef = pPnlRef;
            this.RelNo = pRelNo;
            this.displaymember = pDescription;
            // Flags the panel as new-type only when its type is one of the listed values; any
            // other value gives false.
            NewType = (pPanelType.Equals(3) || pPanelType.Equals(6) || pPanelType.Equals(8) || pPanelType.Equals(9) || pPanelType.Equals(10) || pPanelType.Equals(11) || pPanelType.Equals(12));
        }

        public string Displaymember
        {
            get { return this.displaymember; }

            set { this.displaymember = value; }
        }
    }

    protected void rdoRelayAction_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The override time is offered only for the first action (momentary on) and only when at
        // least one new-type relay is checked.
        if (rdoRelayAction.SelectedIndex == 0 & newPanel > 0)
        {
            ShowOverrideTime(true);
        }
        else
        {
            ShowOverrideTime(false);
        }
    }

    /// <summary>
    /// Captions are set only on the first request; later postbacks rely on the controls keeping
    /// their text through view state.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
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

    void SetText()
    {
        seconds = LanguageLoader.GetText("String_Seconds");
        minutes = LanguageLoader.GetText("String_Minutes");
        strikeWarn = LanguageLoader.GetText("ManualRelayView_StrikeWarn");
    }


    /// <summary>
    /// Picks one of three lookups: single relay, all permitted relays, or permitted relays in one
    /// partition. Each lookup is scoped by the operator id, so a CurrentOperator must be in Session
    /// or the cast's result dereference fails.
    /// </summary>
    private void LoadRelayChecks(Guid partitionId)
    {
        // load single relay or multi relays in a single or multi panels 
        DataSet relays;

        // if a single relay called load only the single..
        if (_IsSingle)
        {
            var parameters = new QueryParamList
            {
                new QueryParamObj("PnlRef", _PnlRef), 
                new QueryParamObj("RelNo", _RelayNo)
            };
            parameters.AddParam("OperatorId", DbType.Guid, ((CurrentOperatorClass)Session["CurrentOperator"]).OperatorId);
            relays = ManualRelayController.GetResultSet("singlerelayenabledlookup", parameters);
        }
        else
        {
            var parameters = new QueryParamList();
            parameters.AddParam("OperatorId", DbType.Guid, ((CurrentOperatorClass)Session["CurrentOperator"]).OperatorId);
            if (partitionId.Equals(Guid.Empty))
                relays = ManualRelayController.GetResultSet("relayprivenabledlookup", parameters);
            else
            {
                parameters.AddParam("PartitionID", DbType.Guid, partitionId);
                relays = ManualRelayController.GetResultSet("relayprivPartitionenabledlookup", parameters);
            }
        }
        // The list is cleared before every load, so items from an earlier load do not stay on
        // screen.
        clbRelay.Items.Clear();
        if (relays.Tables.Count > 0)
        {
            if (relays.Tables[0].Rows.Count > 0)
            {
                RelayItem l = null;
                foreach (DataRow permit in relays.Tables[0].Rows)
                {
                    if (_IsSingle)
                    {
                        // Rows from the single lookup are filtered again so that only the
                        // requested panel and relay are added.
                        if (MiscUtils.CheckIntNull("pnlref", permit) !=_PnlRef || MiscUtils.CheckIntNull("deviceno", permit) !=_RelayNo)
                            continue;
                        l = new RelayItem(MiscUtils.CheckIntNull("pnlref", permit), MiscUtils.CheckIntNull("deviceno", permit), permit["Description"].ToString(), MiscUtils.CheckIntNull("PanelType", permit));
                    }
                    else
                    {
                        l = new RelayItem(MiscUtils.CheckIntNull("pnlref", permit), MiscUtils.CheckIntNull("deviceno", permit), permit["Description"].ToString(), MiscUtils.CheckIntNull("PanelType", permit));
                    }

                    if (l != null)
                    {
                        clbRelay.Items.Add(l.Displaymember);
                        // This value format is what the execute handler,
                        // FindNewPanelAndSelectedRelays and both sort handlers split on commas.
                        clbRelay.Items[clbRelay.Items.Count - 1].Value = l.PnlRef + "," + l.RelNo + "," + l.NewType;
                    }

                    // In single mode every item is checked after each add, so the requested relay
                    // starts out selected.
                    if (_IsSingle)
                    {
                        foreach (ListItem item in clbRelay.Items)
                        {
                            item.Selected = true;
                        }
                    }
                }
            }
        }

        if (relays.Tables[0].Rows.Count > 0)
        {
            // Reports the number of items actually added, which after single-mode filtering can be
            // fewer than the rows returned.
            pnlChkReaders.Text = string.Format("{0} " + LanguageLoader.GetText("Web_RelayAvailableMessage"), clbRelay.Items.Count);
        }
        else
        {
            pnlChkReaders.Text = LanguageLoader.GetText("PersonnelView_No") + " " + LanguageLoader.GetText("Web_RelayAvailableMessage");
        }
    }

    /// <summary>
    /// Resets the time unit to "Seconds" on every call, including when the panel is shown. Any
    /// selection change therefore puts an entered override back into seconds.
    /// </summary>
    private void ShowOverrideTime(bool pShow)
    {
        lblWarn.Visible = pShow;
        pnlUnlockTime.Visible = pShow;
        HiddenField1.Value = "Seconds";
    }

    /// <summary>
    /// SelectedIndex above -1 means at least one box is checked. The warning is cleared first and
    /// set again only when the checked relays mix new-type and other units.
    /// </summary>
    private void ExecuteButtonEnabler()
    {
        btnExecuteRelayAction.Enabled = clbRelay.SelectedIndex > -1;
        btnSelectAll.Enabled = clbRelay.Items.Count > 0;
        btnClearAll.Enabled = clbRelay.Items.Count > 0;
        lblWarn.Text = null;
        
        if (newPanel > 0)
        {
            if (rdoRelayAction.Items[0].Selected)
            {
                ShowOverrideTime(true);
            }
            else
            {
                ShowOverrideTime(false);
            }

            // This is the case where both new and old type units are selected
            if (newPanel != selectedRelays)
            {
                lblWarn.Text = strikeWarn;
            }
        }
        else
        {
            ShowOverrideTime(false);
        }
    }
    
    protected void btnSelectAll_Click(object sender, EventArgs e)
    {
        // After checking every box, the counts must be rebuilt before the enabler reads them.
        ToggleAll(true);

        FindNewPanelAndSelectedRelays();

        ExecuteButtonEnabler();
    }

    protected void btnClearAll_Click(object sender, EventArgs e)
    {
        ToggleAll(false);

        // Everything is unchecked, so both counts are simply zeroed instead of recounted.
        newPanel = 0;
        selectedRelays = 0;

        ExecuteButtonEnabler();
    }

    protected void ToggleAll(bool pChecked)
    {
        for (int i = 0; i < clbRelay.Items.Count; i++)
        {
            clbRelay.Items[i].Selected = pChecked;
        }
    }



    private static string SecreenName
    {
        get { return "Manual Relay Control"; }
    }

    /// <summary>
    /// Several controls share one key so that they are secured as a group. The object is stored in
    /// ViewState for Page_Load to apply.
    /// </summary>
    private void SetSecurityKeys()
    {
        var fs = new FieldSecurity();
        fs.ScreenKey = SecreenName;
        fs.SetSecurityKey(gbRAParent, "Relay Action Group");
        fs.SetSecurityKey(gbRelayAction, "Relay Action Group");
        fs.SetSecurityKey(rdoRelayAction, "Relay Action Group");
        fs.SetSecurityKey(gbExecuteRelayAction, "Execute Relay Action");
        fs.SetSecurityKey(btnExecuteRelayAction, "Execute Relay Action");
        fs.SetSecurityKey(chkAlphaSort, "Alpha Sort");
        fs.SetSecurityKey(lblRelayEnergizeTimeOverride, "Relay Energize Time Override");
        fs.SetSecurityKey(txtUnlockTime, "Relay Energize Time Override");
        fs.SetSecurityKey(ControlUnlockTimeLabel, "Relay Energize Time Override");
        fs.SetSecurityKey(clbRelay, "Relays");
        fs.SetSecurityKey(pnlChkReaders, "Relays");
        fs.SetSecurityKey(btnSelectAll, "Select All");
        fs.SetSecurityKey(btnClearAll, "Clear All");
        

        ViewState["fieldSecurity"] = fs;
    }

/// <summary>
/// Override length in seconds. It is recalculated for each checked relay inside the execute loop.
/// </summary>
private int energizeOverride;

private string seconds;

private string minutes;

/// <summary>
/// Text shown in lblWarn when new-type and other relays are checked together. Like seconds and
/// minutes, it is refilled by SetText on every request.
/// </summary>
private string strikeWarn;
}
