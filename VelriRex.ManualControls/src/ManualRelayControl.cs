/*
 * Shows the relays the current operator may control, lets the user check some, choose an action
 * and an optional energize time, and sends one manual relay command per checked relay. After
 * construction the caller must call SetupManualControl, which loads texts, the relay list and the
 * partition combo; the Load handler then applies field security. The relay list comes from the
 * server into clbRelay, with a snapshot kept in registrationsList that the text filter rebuilds
 * from. newPanel, a count of checked relays whose panel type is in RelayItem's NewType set,
 * decides whether the time override slider and the mixed-panel warning are shown, and
 * energizeOverride carries the slider's value in seconds to execute.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;
using Infragistics.Win.Misc;
using Telratix.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace VelriRex.ManualControls
{
    public partial class ManualRelayControl : Form
    {
        #region "Declarations"

        /// <summary>
        /// Override duration in seconds sent with each command; 0 means no override. Set only by
        /// trbEnergize_Scroll.
        /// </summary>
        private int energizeOverride = 0;
        /// <summary>
        /// Number of checked relays whose NewType is true; recomputed from CheckedItems by
        /// CheckedChanged and the select/clear handlers.
        /// </summary>
        private int newPanel = 0;
        private string seconds = string.Empty;
        private string minutes = string.Empty;
        private string strikeWarn = string.Empty;
        /// <summary>
        /// True when built with a panel and relay number; LoadRelayChecks then queries a single
        /// relay instead of the partition lookups.
        /// </summary>
        private bool _IsSingle;
        /// <summary>
        /// Set while SetupManualControl runs so chkAlphaSort_CheckedChanged does not reload the
        /// list mid-setup.
        /// </summary>
        private bool InLoadingData;
        private int _PnlRef;
        private int _RelayNo;
        /// <summary>
        /// Guid.Empty selects the all-partitions query in LoadRelayChecks; any other value adds it
        /// as the PartitionID parameter.
        /// </summary>
        Guid PartitionID = Guid.Empty;
        /// <summary>
        /// Full list of loaded relays, refilled after every LoadRelayChecks; the filter shows a
        /// subset of it without going back to the server.
        /// </summary>
        private List<object> registrationsList;
        /// <summary>
        /// Remembers checked items across filter changes. RelayItem does not override Equals, so
        /// entries match by reference and are not matched to the new objects created by a reload.
        /// </summary>
        private HashSet<object> checkedRelays = new HashSet<object>();

        #endregion


        #region "Constructor"

        public ManualRelayControl()
        {
            InitializeComponent();
            Load+=new System.EventHandler(this.ManualRelayControl_Load);
            
        }

        #endregion

        /// <summary>
        /// Security is applied here, after SetupManualControl has already enabled buttons;
        /// rerunning the enabler only when the execute button's level is the default recomputes its
        /// state from the checked items after security is applied.
        /// </summary>
        private void ManualRelayControl_Load(object sender, EventArgs e)
        {
            fieldSecurityComponent.ApplySecurity();
            if(fieldSecurityComponent.GetFieldSecurityLevelForControl(this.btnExecuteRelayAction)== default(FieldSecurityLevel) )
            {
               this.ExecuteButtonEnabler();
            }
            
        }

        /// <summary>
        /// Must be called before the form is shown; the constructors only build controls. The
        /// InLoadingData flag spans every step so control events raised during loading skip the
        /// alpha-sort reload.
        /// </summary>
        public void SetupManualControl()
        {
            InLoadingData = true;
            SetLanguageResource();
            lblWarn.Visible = false;
            lblUnlockTime.Visible = false;
            lblUnlockTime.Text = null;
            lblWarn.Text = null;
            Text = LanguageLoader.GetText("ManualRelayView_ManualRelayControl");
            clbRelay.DisplayMember = "DisplayMember";
            // Loads relays before the partition combo exists, so this first load uses PartitionID
            // as it stands (Guid.Empty unless set earlier); the partition selection handler
            // reloads for the chosen partition.
            LoadRelayChecks();
            ShowOverrideTime(false);
            ExecuteButtonEnabler();
            LoadPartitionToCombo();
            InLoadingData = false;
        }

        /// <summary>
        /// Single-relay mode: the list will hold at most the one relay matching this panel and
        /// relay number, checked on load.
        /// </summary>
        public ManualRelayControl(int pPnlRef, int pRelayNo)
            : this()
        {

            _IsSingle = true;
            _PnlRef = pPnlRef;
            _RelayNo = pRelayNo;
        }

        #region "Private Methods"

        /// <summary>
        /// Load the checkbox list of relays 
        /// </summary>
        private void LoadRelayChecks()
        {

            // res receives an error text only from the two partition queries; the single-relay
            // query has no out text, so in that mode errors are not shown here.
            DataSet ds;
            string res = string.Empty;
            if (_IsSingle == true)
            {
                QueryParamList p = new QueryParamList();
                p.Add(new QueryParamObj("PnlRef", _PnlRef));
                p.Add(new QueryParamObj("RelNo", _RelayNo));
                p.AddParam("OperatorId", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
                ds = ClientData.GetResultSet("singlerelayenabledlookup", p);
            }
            else
            {
                QueryParamList p = new QueryParamList();
                p.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);

                if (PartitionID.Equals(Guid.Empty))
                    ds = ClientData.GetResultSet("relayprivenabledlookup", p, ref res);
                else
                {
                    p.AddParam("PartitionID", DbType.Guid, PartitionID);
                    ds = ClientData.GetResultSet("relayprivPartitionenabledlookup", p, ref res);
                }
            }

            // Clearing the items drops all check states; the snapshot below is rebuilt from
            // whatever is added.
            clbRelay.Items.Clear();
            // A server message takes precedence and leaves the list empty.
            if (string.IsNullOrEmpty(res) == false)
            {
                PluginBase.ShowMessage(res);
            }
            else if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                RelayItem r = null;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (_IsSingle == true)
                    {
                        // Rows are filtered again on the client, so only a row whose pnlref and
                        // deviceno both match the requested relay is kept.
                        if ((MiscUtils.CheckIntNull("pnlref", dr)) == _PnlRef && (MiscUtils.CheckIntNull("deviceno", dr)) == _RelayNo)
                        {
                            r = new RelayItem(MiscUtils.CheckIntNull("pnlref", dr), MiscUtils.CheckIntNull("deviceno", dr), dr["Description"].ToString(), MiscUtils.CheckIntNull("PanelType", dr));
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        r = new RelayItem(MiscUtils.CheckIntNull("pnlref", dr), MiscUtils.CheckIntNull("deviceno", dr), dr["Description"].ToString(), MiscUtils.CheckIntNull("PanelType", dr));
                    }

                    if (r != null)
                        this.clbRelay.Items.Add(r);
                }
                // In single mode the one listed relay starts checked so it can be executed at
                // once.
                if (_IsSingle == true && this.clbRelay.Items.Count > 0)
                {
                    clbRelay.SetItemCheckState(0, CheckState.Checked);
                }
            }
            // Runs even after an error, so registrationsList becomes empty and the filter then
            // shows nothing.
            if (clbRelay != null && clbRelay.Items != null)
            {
                registrationsList = new List<object>();
                foreach (var item in clbRelay.Items)
                {
                    registrationsList.Add(item);
                }
            }
        }

        /// <summary>
        /// Sets the language resource.
        /// </summary>
        private void SetLanguageResource()
        {
            btnExecuteRelayAction.Text = LanguageLoader.GetText("ManualRelayView_ExecuteRelayAction");
            gboRelayAction.Text = LanguageLoader.GetText("ManualRelayView_RelayAction");
            rbMomentaryON.Text = LanguageLoader.GetText("ManualRelayView_MomentaryON");
            rbHoldEnergized.Text = LanguageLoader.GetText("ManualRelayView_HoldEnergized");
            rbDeEnergize.Text = LanguageLoader.GetText("ManualRelayView_DeEnergize");
            lblRelayEnergizeTimeOverride.Text = LanguageLoader.GetText("ManualRelayView_RelayEnergizeTimeOverride");
            this.chkAlphaSort.Text = LanguageLoader.GetText("String_AlphaSort");
            lblRelays.Text = LanguageLoader.GetText("String_Relays");
            btnSelectAll.Text = LanguageLoader.GetText("String_SelectAll");
            btnClearAll.Text = LanguageLoader.GetText("String_ClearAllAmp");
            btnDone.Text = LanguageLoader.GetText("String_Done");
            // Unit words and the warning text are cached in fields because the slider handler and
            // ShowOverride build label text from them later.
            seconds = LanguageLoader.GetText("String_Seconds");
            minutes = LanguageLoader.GetText("String_Minutes");
            strikeWarn = LanguageLoader.GetText("ManualRelayView_StrikeWarn");
            ultraLabel3.Text = LanguageLoader.GetText("String_Partitions");

        }

        #endregion

        #region "Private Event Handlers"

        /// <summary>
        /// Close the dialog on Done button click
        /// </summary>

        private void btnDone_Click(object sender, EventArgs e)
        {

            Close();
        }

        /// <summary>
        /// Loop through these relays given to this view setting all to be checked/selected
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Checking all items recounts newPanel from CheckedItems so ShowOverride reflects the
            // new selection.
            ToggleAll(true);
            newPanel = this.clbRelay.CheckedItems.Count;
            newPanel = 0;
            foreach(RelayItem i in this.clbRelay.CheckedItems)
            {
                if (i.NewType) newPanel++;
            }
            ExecuteButtonEnabler();
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            ToggleAll(false);
            newPanel = 0;
            ExecuteButtonEnabler();
        }

        private void ToggleAll(bool pChecked)
        {
            for (int i = 0; i < clbRelay.Items.Count; i++)
            {
                clbRelay.SetItemChecked(i, pChecked);
            }
        }
        /// <summary>
        /// Sends one command per checked relay in list order and stops at the first non-empty
        /// result; relays sent before that one are not rolled back. Checks are cleared whether or
        /// not a command failed.
        /// </summary>
        private void btnExecuteRelayAction_Click(object sender, EventArgs e)
        {
            String res = null;
            foreach (var item in this.clbRelay.CheckedItems)
            {
                RelayItem obj = item as RelayItem;
                int pnlRef = obj.PnlRef;
                int relNo = obj.RelNo;
                ManualRelayControlType actionType = default(ManualRelayControlType);
                if (this.rbMomentaryON.Checked)
                {
                    // A non-zero slider value turns the pulse into EnergizeTimeOverride with that
                    // many seconds. HoldEnergized and Deenergized ignore the value.
                    if (energizeOverride > 0) 
                        actionType = ManualRelayControlType.EnergizeTimeOverride;
                    else
                        actionType = ManualRelayControlType.MomentaryOn;
                }
                else if (this.rbHoldEnergized.Checked)
                    actionType = ManualRelayControlType.HoldEnergized;
                else if (this.rbDeEnergize.Checked)
                    actionType = ManualRelayControlType.Deenergized;

                // energizeOverride is passed for every action type, in seconds after the slider's
                // minute conversion.
                res = ClientData.ManualRelayControl(pnlRef, relNo, actionType, energizeOverride,obj.Displaymember);
                if (string.IsNullOrEmpty(res) == false)
                    break;
            }
            ToggleAll(false);
            newPanel = 0;
            ExecuteButtonEnabler();
            if (string.IsNullOrEmpty(res) == false)
            {
                PluginBase.ShowMessage(res, LanguageLoader.GetText("String_Error"));
                return;
            }
            PluginBase.ShowInformationMessage(LanguageLoader.GetText("ManualRelayView_ManualRelay"), LanguageLoader.GetText("String_Information"));
        }

       
        /// <summary>
        /// Setting Sorted to true sorts the items in place. Setting it back to false keeps the
        /// current order, so the list is reloaded from the server to restore it, which also clears
        /// all checks.
        /// </summary>
        private void chkAlphaSort_CheckedChanged(object sender, EventArgs e)
        {
            if (!InLoadingData)
            {
                clbRelay.Sorted = chkAlphaSort.Checked;
                if (chkAlphaSort.Checked == false)
                    LoadRelayChecks();
                CheckedChanged();
            }
        }

        /// <summary>
        /// Maps the slider to a duration. With Maximum 120, middle is 60: values 1 to 59 are
        /// seconds, and values from 60 upward are minutes equal to value minus 59, capped at 60.
        /// Example: slider 75 gives 75 - 59 = 16 minutes, stored as 960 seconds; slider 120 gives
        /// 61, capped to 60 minutes, or 3600 seconds.
        /// </summary>
        private void trbEnergize_Scroll(object sender, EventArgs e)
        {
            lblUnlockTime.Visible = true;
            // Slider runs 0 to trbEnergize.Maximum (120). Zero means no override, and execute then
            // sends a plain MomentaryOn pulse.
            energizeOverride = Convert.ToInt32(trbEnergize.Value);
            if (energizeOverride.Equals(0))
            {
                lblUnlockTime.Text = null;
                return;
            }
            int rem = 0;
            int middle = Math.DivRem(trbEnergize.Maximum, 2,out rem);
            if (energizeOverride < middle)
            {
                lblUnlockTime.Text = energizeOverride.ToString() + ' ' + seconds;
            }
            else
            {
                // At the midpoint, value 60 becomes 1 minute, so the minute range starts right
                // after 59 seconds.
                energizeOverride = energizeOverride - (middle - 1);
                if (energizeOverride > 60) energizeOverride = 60;
                lblUnlockTime.Text = energizeOverride.ToString() + ' ' + minutes;
                // The label shows minutes while the stored value is converted to seconds for the
                // command.
                energizeOverride = energizeOverride * 60;
            }
        }

        private void clbRelay_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckedChanged();
        }

        /// <summary>
        /// Recounts new-type relays among the checked items, then refreshes button states and the
        /// override controls.
        /// </summary>
        private void CheckedChanged()
        {
                  newPanel = 0;
                 foreach(RelayItem i in  this.clbRelay.CheckedItems)
                 {
                    if (i.NewType) newPanel++;
                 }
               ExecuteButtonEnabler();
        }

        /// <summary>
        /// Execute needs at least one checked relay and a default security level for its button.
        /// lblWarn is cleared here so ShowOverride only sets it when the selection is still mixed.
        /// </summary>
        private void ExecuteButtonEnabler()
        {
            btnExecuteRelayAction.Enabled = this.clbRelay.CheckedItems.Count > 0
                && fieldSecurityComponent.GetFieldSecurityLevelForControl(this.btnExecuteRelayAction) == default(FieldSecurityLevel) ? true : false;
            btnSelectAll.Enabled = this.clbRelay.Items.Count > 0 ? true : false;
            btnClearAll.Enabled = this.clbRelay.Items.Count > 0 ? true : false;
            lblWarn.Text = null;
            ShowOverride();
        }

        /// <summary>
        /// The override slider appears only when at least one new-type relay is checked and
        /// Momentary ON is chosen. If the checked set mixes new-type and other relays, the warning
        /// text is set; it is visible only while the override controls are shown.
        /// </summary>
        private void ShowOverride()
        {
            if (this.newPanel > 0)
            {
                if (this.rbMomentaryON.Checked)
                {
                        ShowOverrideTime(true);
                }
                else
                {
                        ShowOverrideTime(false);
                }
                if (this.newPanel != clbRelay.CheckedItems.Count)
                {
                    lblWarn.Text = strikeWarn;
                }
            }
            else
            {
                ShowOverrideTime(false);
            }


        }

        /// <summary>
        /// Shows or hides the slider, its label, the duration and warning labels and the divider
        /// panel together. Hiding does not reset energizeOverride or the slider value.
        /// </summary>
        private void ShowOverrideTime(bool pShow)
        {
            lblRelayEnergizeTimeOverride.Visible =                     pShow;
            trbEnergize.Visible = pShow;
            lblWarn.Visible = pShow;
            lblUnlockTime.Visible = pShow;
            this.panel2.Visible =                      pShow;
        }

        private void clbRelay_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.CheckedChanged();
        }

        /// <summary>
        /// Radio changes only affect the override controls; the execute logic reads the radio state
        /// again when it runs.
        /// </summary>
        private void rbMomentaryON_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowOverride();
        }

        /// <summary>
        /// Screen Manual Control must have a partition filter, same as the event monitor.
        /// </summary>
        private void LoadPartitionToCombo()
        {
            DataSet ds = new DataSet();
            QueryParamList p = new QueryParamList();
            p.AddParam("TableName", DbType.String, "Relay");
            p.AddParam("DeviceType", DbType.Int32, (int)PartitionDevices.RELAY);
            p.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            ds = ClientData.GetResultSet("OperatorAssignPartition", p);
            if (MiscUtils.GotData(ds))
            {
                DataTable dtPartition = ds.Tables[0];
                LanguageHelper.SetLookupDisplayMember(ref dtPartition, "PartitionID", "PartitionName", "0");

                cboRelayPartition.DataSource = dtPartition;
                cboRelayPartition.DisplayMember = "PartitionName";
                cboRelayPartition.ValueMember = "PartitionID";
                cboRelayPartition.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Assumes the selected item's value is a Guid. Changing the partition reloads the relay
        /// list from the server, which clears all checks, then recounts.
        /// </summary>
        private void cboRelayPartition_SelectionChanged(object sender, EventArgs e)
        {
            PartitionID = (Guid)cboRelayPartition.SelectedItem.DataValue;
            LoadRelayChecks();
            CheckedChanged();
        }

        /// <summary>
        /// Rebuilds the visible list from registrationsList. Checks on the visible items are saved
        /// into checkedRelays first, because clearing Items loses them, and items that are filtered
        /// out keep their entry. BeginUpdate and EndUpdate keep the list from redrawing during the
        /// rebuild.
        /// </summary>
        private void txtEditorFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (registrationsList != null)
                {
                    clbRelay.BeginUpdate();
                    for (int i = 0; i < clbRelay.Items.Count; i++)
                    {
                        if (clbRelay.GetItemChecked(i))
                            checkedRelays.Add(clbRelay.Items[i]);
                        else
                            checkedRelays.Remove(clbRelay.Items[i]);
                    }
                    clbRelay.Items.Clear();
                    // The match is a case-insensitive substring on Displaymember. An empty filter
                    // restores the full snapshot. Check states are kept across filter changes.
                    if (!string.IsNullOrEmpty(txtEditorFilter.Text))
                    {
                        foreach (var item in registrationsList)
                        {
                            var x = item as RelayItem;
                            if (x != null && x.Displaymember.ToLower().Contains(txtEditorFilter.Text.ToLower()))
                                this.clbRelay.Items.Add(item);
                        }
                    }
                    else
                    {
                        this.clbRelay.Items.AddRange(registrationsList.ToArray());
                    }
                    // Restores checks by reference on the items that survived the filter.
                    for (int i = 0; i < clbRelay.Items.Count; i++)
                    {
                        if (checkedRelays.Contains(clbRelay.Items[i]))
                            clbRelay.SetItemChecked(i, true);
                    }
                    clbRelay.EndUpdate();
                    CheckedChanged();
                }
            }
            catch
            {
                // On any exception the full unfiltered snapshot is shown, without restoring its
                // check states.
                clbRelay.BeginUpdate();
                clbRelay.Items.Clear();
                clbRelay.Items.AddRange(registrationsList.ToArray());
                clbRelay.EndUpdate();
            }
        }

        #endregion

        /// <summary>
        /// One list entry per relay, keyed by panel reference and relay number, with the
        /// description as its display text.
        /// </summary>
        private class RelayItem
        {
            private string displaymember;
            public int PnlRef;
            public int RelNo;
            /// <summary>
            /// True when the relay's panel type is one of the listed panel types; only these relays
            /// count toward newPanel and so can show the override slider.
            /// </summary>
            public bool NewType;

            public RelayItem(int pPnlRef, int pRelNo, string pDescription, int pPanelType)
            {
                PnlRef = pPnlRef;
                RelNo = pRelNo;
                displaymember = pDescription;
                NewType = (pPanelType.Equals((int)PanelTypes.NOWprime) || (pPanelType.Equals((int)PanelTypes.M2Prime)) || (pPanelType.Equals((int)PanelTypes.NCompass)) 
                    || (pPanelType.Equals((int)PanelTypes.NSpire)) || (pPanelType.Equals((int)PanelTypes.NIO8Out)) || (pPanelType.Equals((int)PanelTypes.NV6)) || (pPanelType.Equals((int)PanelTypes.NW6))
                    || (pPanelType.Equals((int)PanelTypes.NIO12In4Out)) || (pPanelType.Equals((int)PanelTypes.HX2V)) || (pPanelType.Equals((int)PanelTypes.NAXIS)) || (pPanelType.Equals((int)PanelTypes.NEO1In)))
                    || (pPanelType.Equals((int)PanelTypes.HX2VW10))||(pPanelType.Equals((int)PanelTypes.NVCOMPASS));
            }

            /// <summary>
            /// Used both as the list's display text and as the text the filter matches against; it
            /// is also passed to ClientData.ManualRelayControl with each command.
            /// </summary>
            public string Displaymember
            {
                get
                {
                    return displaymember;
                }
                set
                {
                    displaymember = value;
                }
            }
        }

    }
}
