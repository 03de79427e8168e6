/*
 * Lets an operator choose panel areas in a checked list and send arm or disarm commands to them.
 * The parameterless constructor fills the panel combo, the area list and the partition combo.
 * LoadControlChecks picks one of several lookup queries based on single-area mode, the All box and
 * PartitionID, refills clbControl and copies its items into registrationsList. The text filter
 * rebuilds the list from that copy and carries check states across rebuilds in checkedItems.
 * Execute merges the checked areas into one bitmask per panel and sends one command per panel.
 * ExecuteButtonEnabler runs after almost every change, and the security check at Load decides
 * executeAllowed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Telratix.Common;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Plugin.Common;
using VelriRex.KnownObjects;
using System.Data;
using Infragistics.Win.UltraWinEditors;
using VelriRex.Messaging;

namespace VelriRex.ManualControls
{
    public partial class TELRATIXArmDisarmView : System.Windows.Forms.Form
    {
        #region declaration
        /// <summary>
        /// Set true while the parameterless constructor loads, so chkAlphaSort_CheckedChanged
        /// neither changes sorting nor reloads the list during that time.
        /// </summary>
        private bool InloadingData = false;
        /// <summary>
        /// Set only by the two-argument constructor. It makes LoadControlChecks query a single
        /// panel area and pre-check it.
        /// </summary>
        private bool _IsSingle = false;
        private int pnlRef = 0;
        private int areaNo = 0;
        /// <summary>
        /// Copy of every item in clbControl after the last load. The filter rebuilds the list from
        /// this copy, so items a filter hides come back when the text is cleared.
        /// </summary>
        private List<Object> registrationsList;
        /// <summary>
        /// Guid.Empty means no partition restriction and selects the query names without
        /// "Partition". Any other value is also passed as a query parameter.
        /// </summary>
        private Guid PartitionID = Guid.Empty;
        /// <summary>
        /// True until Load runs the security check. When false, ExecuteButtonEnabler keeps the
        /// execute button disabled whatever is checked.
        /// </summary>
        private bool executeAllowed = true;
        /// <summary>
        /// Holds items that were checked before a filter rebuild. ControlItem does not override
        /// Equals, so an entry matches only the same instance, and items created by a later
        /// LoadControlChecks never match older entries.
        /// </summary>
        private HashSet<Object> checkedItems = new HashSet<Object>();
      
        #endregion

        #region Constructor
        public TELRATIXArmDisarmView()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                // The panel combo must be filled before LoadControlChecks, because that method
                // reads the combo's value when All is unchecked. On this first load All is checked
                // by default, so the all-panels query runs.
                InloadingData = true;
                SetLanguageResource();
                this.Text = LanguageLoader.GetText("String_TelratixArmDisarmControl");
                LoadTelratixPanel();
                LoadControlChecks();
                ExecuteButtonEnabler();
                LoadPartitionToCombo();
                InloadingData = false;

            }
        }
        /// <summary>
        /// This constructor first runs the full parameterless load, then switches to single mode
        /// and reloads. The list then holds only the requested panel area, already checked.
        /// </summary>
        public TELRATIXArmDisarmView(int pPnlRef, int pAreaNo)
            : this()
        {
            _IsSingle = true;
            pnlRef = pPnlRef;
            areaNo = pAreaNo;
            LoadControlChecks();
            ExecuteButtonEnabler();
        }
        #endregion
        #region Property
        public string SecurityScreenName
        {
            get
            {

                return "TELRATIX Arm/Disarm";
            }

        }
        public DataTable TelratixPanelLookupTable
        {
            get
            {
                // The lookup runs again every time the getter is read. It returns null when the
                // result set has no data.
                DataTable dt = null;
                DataSet ds = null;
                QueryParamList Qparam = new QueryParamList();
                Qparam.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
                ds = ClientData.GetResultSet("napcopanelactivelookup", Qparam);
                if (MiscUtils.GotData(ds))
                {
                    dt = ds.Tables[0];
                }
                return dt;
            }
        }
        #endregion

        /// <summary>
        /// One area of one alarm panel. PnlRef and AreaNo build the command bitmask in
        /// btnExecuteControlAction_Click, and Displaymember is the text the filter matches against.
        /// </summary>
        private class ControlItem
        {
            string displaymember;
            public int PnlRef;
            public int AreaNo;
            public bool Arm;

            public ControlItem(int pPnlRef, int pAreaNo, string pDescription)
            {
                this.PnlRef = pPnlRef;
                this.AreaNo = pAreaNo;
                this.displaymember = pDescription;
            }

            public string Displaymember
            {
                get { return this.displaymember; }
                set { this.displaymember = value; }
            }

        }
        #region Event
        #region Load
        private void LoadControlChecks()
        {
            DataSet controls;
            string strMessage=string.Empty;
            // Single mode: the query is narrowed by panel id and area number, and no error message
            // is collected, so strMessage stays empty.
            if (_IsSingle)
            {
                QueryParamList Qparam = new QueryParamList();
                Qparam.Add(new QueryParamObj("AlarmPanelId", pnlRef));
                Qparam.Add(new QueryParamObj("AreaNumber", areaNo));
             controls   = ClientData.GetResultSet("napcoareaspecificlookup", Qparam);
            }
            else
            {
                var cmdName=string.Empty;
                QueryParamList Qparam = new QueryParamList();
                // All checked: areas of every active panel visible to the operator. Unchecked:
                // only areas of the panel selected in cboTELRATIXPanel.
                if (chkAll.Checked)
                {
                    Qparam.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    if (PartitionID.Equals(Guid.Empty))
                    {
                        cmdName = "napcoareasprivactivepanelslookup";
                    }
                    else
                    {
                        Qparam.AddParam("PartitionID", DbType.Guid, PartitionID);
                        cmdName="napcoareasprivPartitionactivepanelslookup";
                    }
                 
                    controls = ClientData.GetResultSet(cmdName, Qparam, ref strMessage);
                }
                else
                {
       
                    // Convert.ToInt32 of a null combo value yields 0, so with no panel selected
                    // the query runs for panel id 0.
                    Qparam.Add(new QueryParamObj("AlarmPanelId", Convert.ToInt32(cboTELRATIXPanel.Value)));
                    Qparam.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    if (PartitionID.Equals(Guid.Empty))
                    {
                        cmdName = "napcoareasprivonepanelslookup";
                    }
                    else
                    {
                        Qparam.AddParam("PartitionID", DbType.Guid, PartitionID);
                        cmdName = "napcoareasprivonePartitionpanelslookup";
                    }
                   
                    controls = ClientData.GetResultSet(cmdName, Qparam, ref strMessage);
                }
                if (!string.IsNullOrEmpty(strMessage))
                {
                    PluginBase.ShowMessage(strMessage);
                }
               
            }
            // The list is cleared and refilled only when no message came back and a table exists.
            // Otherwise the previous items and their checks stay in place.
            if (string.IsNullOrEmpty(strMessage) && MiscUtils.GotTable(controls))
            {
                clbControl.Items.Clear();
                if (MiscUtils.GotData(controls))
                {
                    ControlItem ctlItem = null;
                    foreach (DataRow drPanel in controls.Tables[0].Rows)
                    {
                        if (_IsSingle)
                        {
                            // Rows are filtered again against pnlRef and areaNo, so rows for other
                            // areas are skipped even if the query returns them.
                            if (MiscUtils.CheckIntNull("AlarmPanelId", drPanel) == pnlRef && MiscUtils.CheckIntNull("AreaNumber", drPanel) == areaNo)
                            {
                                ctlItem = new ControlItem(MiscUtils.CheckIntNull("AlarmPanelId", drPanel), MiscUtils.CheckIntNull("AreaNumber", drPanel), drPanel["AreaName"].ToString());
                            }
                            else
                                continue;
                        }
                        else
                        {
                            ctlItem = new ControlItem(MiscUtils.CheckIntNull("AlarmPanelId", drPanel), MiscUtils.CheckIntNull("AreaNumber", drPanel), drPanel["AreaName"].ToString());
                        }

                        if (ctlItem != null)
                        {
                            clbControl.Items.Add(ctlItem);
                        }

                    }
                    // Pre-checking the only area in single mode lets the user execute without
                    // clicking.
                    if (_IsSingle)
                    {
                        if (clbControl.Items.Count > 0)
                            clbControl.SetItemCheckState(0, CheckState.Checked);
                    }
                }
            }
            if (clbControl != null && clbControl.Items != null)
            {
                // The copy is rebuilt even when the list was not refilled, so it always mirrors
                // what is shown at this point.
                registrationsList = new List<Object>();

                foreach (Object obj in clbControl.Items)
                {
                    registrationsList.Add(obj);
                }
            }
        }
        private void SetLanguageResource()
        {
            this.btnExecuteTELRATIXAlarmAction.Text = LanguageLoader.GetText("TELRATIXArmDisarmView_ExecuteTELRATIXAlarmAction");
            this.lblTELRATIXPanel.Text = LanguageLoader.GetText("TELRATIXArmDisarmView_TELRATIXPanel");
            this.gboTELRATIXPanelAction.Text = LanguageLoader.GetText("TELRATIXArmDisarmView_TELRATIXPanelAction");
            this.rbArm.Text = LanguageLoader.GetText("TELRATIXArmDisarmView_Arm");
            this.rbDisarm.Text = LanguageLoader.GetText("TELRATIXArmDisarmView_Disarm");
            this.btnSelectAll.Text = LanguageLoader.GetText("String_SelectAll");
            this.btnClearAll.Text = LanguageLoader.GetText("String_ClearAll");
            this.btnDone.Text = LanguageLoader.GetText("String_Done");
            this.chkAlphaSort.Text = LanguageLoader.GetText("String_AlphaSort");
            this.ultraLabel3.Text = LanguageLoader.GetText("String_Partitions");
        }
        #endregion
        #region Button Clicks
        private void btnDone_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            ToggleAll(true);
            ExecuteButtonEnabler();
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            ToggleAll(false);
            ExecuteButtonEnabler();
        }

        private void ToggleAll(bool pChecked)
        {
            for (int i = 0; i < clbControl.Items.Count; i++)
            {
                clbControl.SetItemChecked(i, pChecked);
            }
        }
        #endregion
        #region Button/List Click
        private void btnExecuteControlAction_Click(object sender, EventArgs e)
        {

            // Each checked area adds 2^(AreaNo-1) to its panel's mask. For example, areas 1 and 3
            // on panel 5 give 1 + 4 = 5, so panel 5 is sent a single command with mask 5. Only
            // checked items that are currently visible are read, so items hidden by the filter are
            // not sent.
            Dictionary<int, Double> panel = new Dictionary<int, double>();
           string retVal = null;
            foreach (object obj in this.clbControl.CheckedItems)
            {
                ControlItem item = obj as ControlItem;
                if (!panel.ContainsKey(item.PnlRef))
                {
                    panel.Add(item.PnlRef, Math.Pow(2, item.AreaNo - 1));
                }
                else
                {
                    panel[item.PnlRef] += Math.Pow(2, item.AreaNo - 1);
                }
            }
            foreach (KeyValuePair<int, double> areas in panel)
            {
                string panelText = LanguageLoader.GetText("TelratixPanelView_Panel_Number");
                // The arm flag comes from rbArm, so disarm is sent whenever Disarm is selected. A
                // non-empty return value stops the loop, and panels later in the dictionary then
                // receive no command.
                retVal = ClientData.TelratixArmDisarm(areas.Key, (int)(areas.Value), this.rbArm.Checked, panelText + ": " + areas.Key);
                if (!string.IsNullOrEmpty(retVal))
                {
                    break;
                }
            }
                // Checks are cleared whether or not a panel failed. Then either the error text is
                // shown, or the success message is shown and the server is notified.
                ToggleAll(false);
                ExecuteButtonEnabler();
                if (!string.IsNullOrEmpty(retVal))
                {
                    PluginBase.ShowMessage(retVal, LanguageLoader.GetText("String_Error"));
                }
                else
                {
                    PluginBase.ShowInformationMessage(LanguageLoader.GetText("TELRATIXArmDisarmView_ArmDisarm"), LanguageLoader.GetText("String_Information"));
                    NotifyScriptServer("Telratix Command", 1);
                }
            
        }
        // this code is to notify telratix server that arm/disarm action has been performed
        private void NotifyScriptServer(string commandText, Object DataObject )
        {
           
            //build a subscriber context
            var subscriber = new SubscriberObject("BelmeTro_ArmDisarm_View") { Active = true };
            //Send a context to the server(integration developer must know this eventtype)
            const int eventType = 888888;

            // The subscriber is active only for this one send and is switched off right after it.
            subscriber.SendToServer(eventType, commandText, DataObject);
            subscriber.Active = false;
        }
        private void clbControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Recomputes button states after a click in the list changes selection or, through
            // CheckOnClick, a check.
            ExecuteButtonEnabler();
        }
        #endregion
        #region Helper Methods
        private void ExecuteButtonEnabler()
        {
            // Called after every load, filter, toggle or execute, so the enabled states track both
            // the list contents and the security result from Load.
            this.btnExecuteTELRATIXAlarmAction.Enabled = executeAllowed && (this.clbControl.CheckedItems.Count > 0);
            this.btnSelectAll.Enabled = (this.clbControl.Items.Count>0);
            this.btnClearAll.Enabled = (this.clbControl.Items.Count > 0);
         }
        private void clbControl_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ExecuteButtonEnabler();
        }
        #endregion
        #region Checkbox/cbo/rad events
        private void chkAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unchecking All lets the user choose one panel; the list reloads at once for the new
            // mode.
            cboTELRATIXPanel.Enabled = !chkAll.Checked;
            LoadControlChecks();
            ExecuteButtonEnabler();
        }
        private void cboTELRATIXPanel_ValueChanged(object sender, EventArgs e)
        {
            // A null value is ignored, so rebinding or clearing the combo does not trigger a
            // reload with panel 0.
            if (this.cboTELRATIXPanel.Value != null)
            {
                LoadControlChecks();
                ExecuteButtonEnabler();
            }
        }
        #endregion
        private void chkAlphaSort_CheckedChanged(object sender, EventArgs e)
        {
            if (!InloadingData)
            {
                // Turning Sorted off does not restore the previous order of a CheckedListBox, so
                // the list is reloaded from the query instead. That reload creates new items, so
                // earlier checks are lost.
                clbControl.Sorted = chkAlphaSort.Checked;
                if (!chkAlphaSort.Checked)
                {
                    LoadControlChecks();
                }
            }
            ExecuteButtonEnabler();
        }
        #region Form Events
        private void TELRATIXArmDisarmView_Load(object sender, EventArgs e)
        {
            fieldSecurityComponent.ScreenKey = SecurityScreenName;
            fieldSecurityComponent.ApplySecurity();
            FieldSecurityLevel securityLevel = fieldSecurityComponent.GetFieldSecurityLevelForControl(btnExecuteTELRATIXAlarmAction);
            // Any level other than full access sets this false. From then on every
            // ExecuteButtonEnabler call keeps the execute button disabled.
            executeAllowed = (securityLevel == FieldSecurityLevel.FullAccess);
            // The button states are recomputed only when the security level for the execute button
            // has full access.
            if (securityLevel == FieldSecurityLevel.FullAccess)
            {
                ExecuteButtonEnabler();
            }
        }
        #endregion

        #endregion
        #region Partition and Filter
        private void cboTelratixPartition_SelectionChanged(object sender, System.EventArgs e)
        {
            // The selected row's value is cast straight to Guid. The panel combo and the area list
            // are then reloaded for the new partition.
            PartitionID = (Guid)cboTelratixPartition.SelectedItem.DataValue;
            LoadTelratixPanel();
            LoadControlChecks();
        }
        /// <summary>
        /// Load partition combo with the partitions assigned to the operator.
        /// </summary>
        private void LoadPartitionToCombo()
        {
            var partitionDs = new DataSet();
            var qParams = new QueryParamList();

            //load data
            qParams.AddParam("TableName", DbType.String, "telratixPanelAreas");
            // These three values select which partitions the operator-assignment query returns for
            // this screen.
            qParams.AddParam("DeviceType", DbType.Int32, 31);
            qParams.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            partitionDs = ClientData.GetResultSet("OperatorAssignPartition", qParams);
            if (MiscUtils.GotData(partitionDs))
            {
                var table = partitionDs.Tables[0];

                //Update language
               LanguageHelper.SetLookupDisplayMember(ref table, "PartitionID", "PartitionName", "0");
                this.cboTelratixPartition.DataSource = table;
                cboTelratixPartition.DisplayMember = "PartitionName";
                cboTelratixPartition.ValueMember = "PartitionID";
                // Selecting the first row makes a partition current as soon as the combo loads.
                // With no data the combo stays empty and PartitionID stays Guid.Empty.
                this.cboTelratixPartition.SelectedIndex = 0;
            }
        }
        private void RestoreCheckStates()
        {
            // Only sets checks and never clears them. This is enough because the items were just
            // re-added unchecked.
            for (int i = 0; i < clbControl.Items.Count; i++)
            {
                if (checkedItems.Contains(clbControl.Items[i]))
                    clbControl.SetItemChecked(i, true);
            }
        }
        private void LoadTelratixPanel()
        {
            // Each call reruns the panel lookup query and rebinds the combo to the new table.
            this.cboTELRATIXPanel.DataSource = this.TelratixPanelLookupTable;
            this.cboTELRATIXPanel.DisplayMember = "DisplayMember";
            this.cboTELRATIXPanel.ValueMember = "ValueMember";
            this.clbControl.DisplayMember = "DisplayMember";
        }
        private void txtEditorFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (registrationsList != null)
                {
                    clbControl.BeginUpdate();
                    // Check states of the items visible now are saved before clearing. Items
                    // already hidden are not visited, so their saved state survives several filter
                    // changes.
                    for (int i = 0; i < clbControl.Items.Count; i++)
                    {
                        if (clbControl.GetItemChecked(i))
                            checkedItems.Add(clbControl.Items[i]);
                        else
                            checkedItems.Remove(clbControl.Items[i]);
                    }
                    clbControl.Items.Clear();
                    if (!string.IsNullOrEmpty(txtEditorFilter.Text))
                    {
                        foreach (Object item in registrationsList)
                        {
                            ControlItem ctrlItem = item as ControlItem;
                            // Matching is a case-insensitive substring test, so filter "door"
                            // keeps an item named "Back Door".
                            if (ctrlItem != null && ctrlItem.Displaymember.ToLower().Contains(txtEditorFilter.Text.ToLower()))
                            {
                                clbControl.Items.Add(item);
                            }


                        }
                    }
                    else
                    {
                        clbControl.Items.AddRange(registrationsList.ToArray()); 
                    }
                    RestoreCheckStates();
                    clbControl.EndUpdate();
                    ExecuteButtonEnabler();
                }


            }
            catch
            {
                // On any exception the full copy is shown again without restoring checks, and
                // button states are not recomputed.
                clbControl.BeginUpdate();
                clbControl.Items.Clear();
                clbControl.Items.AddRange(registrationsList.ToArray()); 
                clbControl.EndUpdate();
            }
        }
        #endregion

    }
}
