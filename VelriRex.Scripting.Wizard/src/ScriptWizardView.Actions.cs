/*
 * Builds the script wizard's action grids and turns the user's choices into script text and saved
 * link data. Each Setup method copies two cached tables into a new DataSet and relates parent
 * panel rows to child rows. It adds an Action column that defaults to the first drop-down entry,
 * then binds the result to a two-band grid. A matching CellListSelect handler pushes an action
 * picked on a parent row down to that parent's child rows. GenerateScriptText reads those grids'
 * DataSets back, along with the badge, message, report, lockdown and threat-level controls, and
 * splices the lines into a configured template. FillBizLayerDS copies form values into the first
 * rows of the write DataSet before a save, and lets the user reuse an existing script link.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using VelriRex.Languages;
using Infragistics.Win.UltraWinGrid;
using VelriRex.Scripting;

namespace VelriRex.Scripting
{
    /// <summary>
    /// This is the script wizard view
    /// </summary> 
    public partial class ScriptWizardView : System.Windows.Forms.Form
    {
        #region Private functions

        /// <summary>
        /// Unlike the relay and alarm setups, this one takes its source tables from the DataSet
        /// passed in rather than from bc.StaticData.
        /// </summary>
        private void SetupLinkActionGrid(DataSet dataSet)
        {
            // Pairs each LinkAction value with localized text. Item 0 (None) also serves as the
            // default value for new Action cells below.
            Infragistics.Win.ValueList dropdownlist = new Infragistics.Win.ValueList();
            dropdownlist.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
                    new Infragistics.Win.ValueListItem(LinkAction.None, LanguageLoader.GetText("String_None")),
                    new Infragistics.Win.ValueListItem(LinkAction.Activate, LanguageLoader.GetText("String_Activate")),
                    new Infragistics.Win.ValueListItem(LinkAction.Deactivate, LanguageLoader.GetText("String_Deactivate")),
                    new Infragistics.Win.ValueListItem(LinkAction.SetToNormal, LanguageLoader.GetText("ManualLinkView_SetToNormal"))                    
                });
            // ToTable copies the default views into new tables named Panel and Link. The Action
            // columns added later therefore go on these copies, and any view filter or sort is
            // baked into the rows the grid shows.
            DataSet ds = new DataSet();
            ds.Tables.Add(dataSet.Tables["ScriptWizard_Panel_GetALL1"].DefaultView.ToTable("Panel"));
            ds.Tables.Add(dataSet.Tables["ScriptWizard_Link_GetALL1"].DefaultView.ToTable("Link"));            
            // The relation is what gives the grid a second band, so Bands[1] below means the Link
            // table. Passing false creates no foreign-key constraint, so link rows whose PnlRef
            // matches no PnlNo are accepted rather than rejected.
            ds.Relations.Add("parentChild", ds.Tables["Panel"].Columns["PnlNo"], ds.Tables["Link"].Columns["PnlRef"], false);
            // Each table gets its own DataColumn instance because one DataColumn object can belong
            // to only one table.
            DataColumn dc1 = new DataColumn("Action", typeof(LinkAction)); //This is just to set the value list property.
            dc1.DefaultValue = dropdownlist.ValueListItems[0].DataValue;
            ds.Tables[0].Columns.Add(dc1);
            DataColumn dc2 = new DataColumn("Action", typeof(LinkAction)); //This is just to set the value list property.
            dc2.DefaultValue = dropdownlist.ValueListItems[0].DataValue;
            ds.Tables[1].Columns.Add(dc2);
            // Marks the copied rows and the new default Action values as unchanged, so the grid
            // starts without pending edits.
            ds.AcceptChanges();
            this.grdLinkAction.DataSource = ds;
            // MultiBand shows each panel as a parent row with its links as expandable child rows.
            // Band 0 is Panel and band 1 is Link.
            this.grdLinkAction.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grdLinkAction.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.MultiBand;
            this.grdLinkAction.DisplayLayout.Bands[0].ColHeadersVisible = false;
            this.grdLinkAction.DisplayLayout.Bands[1].ColHeadersVisible = false;
            this.grdLinkAction.DisplayLayout.Bands[0].Columns["PnlNo"].Hidden = true;
            this.grdLinkAction.DisplayLayout.Bands[0].Columns["DisplayMember"].Hidden = true;
            this.grdLinkAction.DisplayLayout.Bands[0].Columns["ValueMember"].Hidden = true;
            this.grdLinkAction.DisplayLayout.Bands[0].Columns["caObjectID"].Hidden = true;
            this.grdLinkAction.DisplayLayout.Bands[1].Columns["PnlRef"].Hidden = true;
            this.grdLinkAction.DisplayLayout.Bands[1].Columns["ProgNo"].Hidden = true;
            this.grdLinkAction.DisplayLayout.Bands[1].Columns["ValueMember"].Hidden = true;
            this.grdLinkAction.DisplayLayout.Bands[1].Columns["DisplayMember"].Hidden = true;
            this.grdLinkAction.DisplayLayout.Bands[1].Columns["caObjectID"].Hidden = true; 
            // Both bands share one value list, so a panel's chosen value is directly valid in its
            // link rows. grdLinkAction_CellListSelect relies on this when it copies the choice
            // down.
            this.grdLinkAction.DisplayLayout.Bands[0].Columns["Action"].ValueList = dropdownlist;
            this.grdLinkAction.DisplayLayout.Bands[1].Columns["Action"].ValueList = dropdownlist;
            this.grdLinkAction.DisplayLayout.Bands[0].Columns["Action"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            this.grdLinkAction.DisplayLayout.Bands[1].Columns["Action"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            // Clicking a name cell selects the whole row instead of placing the name into edit
            // mode.
            this.grdLinkAction.DisplayLayout.Bands[0].Columns["PanelName"].CellClickAction = CellClickAction.RowSelect;
            this.grdLinkAction.DisplayLayout.Bands[1].Columns["LinkName"].CellClickAction = CellClickAction.RowSelect;
        }

        /// <summary>
        /// Only a pick on a panel row (band 0) does anything. Every link row whose PnlRef equals
        /// that panel's PnlNo, compared as strings, gets the same action. For example, choosing
        /// Activate on panel 5 sets Action to Activate on each link with PnlRef 5. Picks made on
        /// link rows are left as they are.
        /// </summary>
        private void grdLinkAction_CellListSelect(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (e.Cell.Band.Index == 0)
            {
                // Enumerates the data rows of band 1 under all panels, not just this row's
                // children. The PnlRef test does the filtering, so the work grows with the total
                // number of links.
                foreach (UltraGridRow childRow in this.grdLinkAction.DisplayLayout.Bands[1].GetRowEnumerator(GridRowType.DataRow))
                {
                    if (e.Cell.Row.Cells["PnlNo"].Value.ToString() == childRow.Cells["PnlRef"].Value.ToString()) 
                    { 
                        // Reads the picked entry through the list's SelectedItemIndex and not from
                        // the edited cell.
                        childRow.Cells["Action"].Value = e.Cell.Column.ValueList.GetValue(e.Cell.Column.ValueList.SelectedItemIndex);
                        // Commits the new value to the underlying DataRow, so the DataSet that
                        // GenerateScriptText later reads from DataSource holds it.
                        childRow.Update();
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as SetupLinkActionGrid for relays. It uses RelayAction values,
        /// reads from bc.StaticData, and relates Panel.PnlNo to Relay.PnlRef.
        /// </summary>
        private void SetupRelayCommandGrid(VelriRex.KnownObjects.BusinessLayerClass bc)
        {
            Infragistics.Win.ValueList dropdownlist = new Infragistics.Win.ValueList();
            dropdownlist.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
                new Infragistics.Win.ValueListItem(RelayAction.None, LanguageLoader.GetText("String_None")),
                new Infragistics.Win.ValueListItem(RelayAction.MomentaryOn, LanguageLoader.GetText("ManualRelayView_MomentaryON")),
                new Infragistics.Win.ValueListItem(RelayAction.HoldEnergized, LanguageLoader.GetText("ManualRelayView_HoldEnergized")),
                new Infragistics.Win.ValueListItem(RelayAction.Deenergized, LanguageLoader.GetText("ManualRelayView_DeEnergize"))
            });
            DataSet ds = new DataSet();
            ds.Tables.Add(bc.StaticData.Data.Tables["ScriptWizard_Panel_GetALL1"].DefaultView.ToTable("Panel"));
            ds.Tables.Add(bc.StaticData.Data.Tables["ScriptWizard_Relay_GetALL1"].DefaultView.ToTable("Relay"));
            // No constraint is created, so relay rows without a matching panel do not raise an
            // error.
            ds.Relations.Add("parentChild", ds.Tables["Panel"].Columns["PnlNo"], ds.Tables["Relay"].Columns["PnlRef"], false);
            DataColumn dc1 = new DataColumn("Action", typeof(RelayAction)); //This is just to set the value list property.
            dc1.DefaultValue = dropdownlist.ValueListItems[0].DataValue;
            ds.Tables[0].Columns.Add(dc1);
            DataColumn dc2 = new DataColumn("Action", typeof(RelayAction)); //This is just to set the value list property.
            dc2.DefaultValue = dropdownlist.ValueListItems[0].DataValue;
            ds.Tables[1].Columns.Add(dc2);
            ds.AcceptChanges();
            this.grdRelayCommand.DataSource = ds;
            this.grdRelayCommand.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grdRelayCommand.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.MultiBand;
            this.grdRelayCommand.DisplayLayout.Bands[0].ColHeadersVisible = false;
            this.grdRelayCommand.DisplayLayout.Bands[1].ColHeadersVisible = false;
            this.grdRelayCommand.DisplayLayout.Bands[0].Columns["PnlNo"].Hidden = true;
            this.grdRelayCommand.DisplayLayout.Bands[0].Columns["DisplayMember"].Hidden = true;
            this.grdRelayCommand.DisplayLayout.Bands[0].Columns["ValueMember"].Hidden = true;
            this.grdRelayCommand.DisplayLayout.Bands[0].Columns["caObjectID"].Hidden = true; 
            this.grdRelayCommand.DisplayLayout.Bands[1].Columns["PnlRef"].Hidden = true;
            this.grdRelayCommand.DisplayLayout.Bands[1].Columns["RelNo"].Hidden = true;
            this.grdRelayCommand.DisplayLayout.Bands[1].Columns["ValueMember"].Hidden = true;
            this.grdRelayCommand.DisplayLayout.Bands[1].Columns["DisplayMember"].Hidden = true;
            this.grdRelayCommand.DisplayLayout.Bands[1].Columns["caObjectID"].Hidden = true;
            this.grdRelayCommand.DisplayLayout.Bands[0].Columns["Action"].ValueList = dropdownlist;
            this.grdRelayCommand.DisplayLayout.Bands[1].Columns["Action"].ValueList = dropdownlist;
            this.grdRelayCommand.DisplayLayout.Bands[0].Columns["Action"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            this.grdRelayCommand.DisplayLayout.Bands[1].Columns["Action"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            this.grdRelayCommand.DisplayLayout.Bands[0].Columns["PanelName"].CellClickAction = CellClickAction.RowSelect;
            this.grdRelayCommand.DisplayLayout.Bands[1].Columns["RelayName"].CellClickAction = CellClickAction.RowSelect;
        }

        /// <summary>
        /// Copies an action picked on a panel row to every relay row whose PnlRef matches the
        /// panel's PnlNo by string comparison. Picks on relay rows are not propagated.
        /// </summary>
        private void grdRelayCommand_CellListSelect(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (e.Cell.Band.Index == 0)
            {
                foreach (UltraGridRow childRow in this.grdRelayCommand.DisplayLayout.Bands[1].GetRowEnumerator(GridRowType.DataRow))
                {
                    if (e.Cell.Row.Cells["PnlNo"].Value.ToString() == childRow.Cells["PnlRef"].Value.ToString())
                    {
                        childRow.Cells["Action"].Value = e.Cell.Column.ValueList.GetValue(e.Cell.Column.ValueList.SelectedItemIndex);
                        childRow.Update();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the arm/disarm grid. Parent rows are alarm panels and child rows are their areas,
        /// and the choices come from TelratixCommand with None as the default.
        /// </summary>
        private void SetupAlarmArming(VelriRex.KnownObjects.BusinessLayerClass bc)
        {
            Infragistics.Win.ValueList dropdownlist = new Infragistics.Win.ValueList();
            dropdownlist.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
                new Infragistics.Win.ValueListItem(TelratixCommand.None, LanguageLoader.GetText("String_None")),
                new Infragistics.Win.ValueListItem(TelratixCommand.Arm, LanguageLoader.GetText("TELRATIXArmDisarmView_Arm")),
                new Infragistics.Win.ValueListItem(TelratixCommand.Disarm, LanguageLoader.GetText("TELRATIXArmDisarmView_Disarm"))
            });
            DataSet ds = new DataSet();
            ds.Tables.Add(bc.StaticData.Data.Tables["ScriptWizard_TelratixPanel_GetALL1"].DefaultView.ToTable("TelratixPanel"));
            ds.Tables.Add(bc.StaticData.Data.Tables["ScriptWizard_TelratixPanelArea_GetALL1"].DefaultView.ToTable("TelratixPanelArea"));
            // Parent and child are joined on columns that share the name AlarmPanelID. The handler
            // below compares that same column on both bands.
            ds.Relations.Add("parentChild", ds.Tables["TelratixPanel"].Columns["AlarmPanelID"], ds.Tables["TelratixPanelArea"].Columns["AlarmPanelID"], false);
            DataColumn dc1 = new DataColumn("Action", typeof(TelratixCommand)); //This is just to set the value list property.
            dc1.DefaultValue = dropdownlist.ValueListItems[0].DataValue;
            ds.Tables[0].Columns.Add(dc1);
            DataColumn dc2 = new DataColumn("Action", typeof(TelratixCommand)); //This is just to set the value list property.
            dc2.DefaultValue = dropdownlist.ValueListItems[0].DataValue;
            ds.Tables[1].Columns.Add(dc2);
            ds.AcceptChanges();
            this.grdAlarmArming.DataSource = ds;
            this.grdAlarmArming.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grdAlarmArming.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.MultiBand;
            this.grdAlarmArming.DisplayLayout.Bands[0].ColHeadersVisible = false;
            this.grdAlarmArming.DisplayLayout.Bands[1].ColHeadersVisible = false;
            this.grdAlarmArming.DisplayLayout.Bands[0].Columns["AlarmPanelID"].Hidden = true;
            this.grdAlarmArming.DisplayLayout.Bands[0].Columns["WorkstationID"].Hidden = true;
            this.grdAlarmArming.DisplayLayout.Bands[0].Columns["DisplayMember"].Hidden = true;
            this.grdAlarmArming.DisplayLayout.Bands[0].Columns["ValueMember"].Hidden = true;
            this.grdAlarmArming.DisplayLayout.Bands[0].Columns["PanelType"].Hidden = true;
            this.grdAlarmArming.DisplayLayout.Bands[0].Columns["caObjectID"].Hidden = true;
            this.grdAlarmArming.DisplayLayout.Bands[1].Columns["AlarmPanelID"].Hidden = true;
            this.grdAlarmArming.DisplayLayout.Bands[1].Columns["AreaNumber"].Hidden = true;
            this.grdAlarmArming.DisplayLayout.Bands[1].Columns["AreaConfigured"].Hidden = true;
            this.grdAlarmArming.DisplayLayout.Bands[1].Columns["ValueMember"].Hidden = true;
            this.grdAlarmArming.DisplayLayout.Bands[1].Columns["DisplayMember"].Hidden = true;
            this.grdAlarmArming.DisplayLayout.Bands[0].Columns["Action"].ValueList = dropdownlist;
            this.grdAlarmArming.DisplayLayout.Bands[1].Columns["Action"].ValueList = dropdownlist;
            this.grdAlarmArming.DisplayLayout.Bands[0].Columns["Action"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            this.grdAlarmArming.DisplayLayout.Bands[1].Columns["Action"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            this.grdAlarmArming.DisplayLayout.Bands[0].Columns["PanelName"].CellClickAction = CellClickAction.RowSelect;
            this.grdAlarmArming.DisplayLayout.Bands[1].Columns["AreaName"].CellClickAction = CellClickAction.RowSelect;
        }

        /// <summary>
        /// A command picked on an alarm panel row is copied to every area row with the same
        /// AlarmPanelID, for example Arm on panel 3 arms each area of panel 3.
        /// </summary>
        private void grdAlarmArming_CellListSelect(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (e.Cell.Band.Index == 0)
            {
                foreach (UltraGridRow childRow in this.grdAlarmArming.DisplayLayout.Bands[1].GetRowEnumerator(GridRowType.DataRow))
                {
                    if (e.Cell.Row.Cells["AlarmPanelID"].Value.ToString() == childRow.Cells["AlarmPanelID"].Value.ToString())
                    {
                        childRow.Cells["Action"].Value = e.Cell.Column.ValueList.GetValue(e.Cell.Column.ValueList.SelectedItemIndex);
                        childRow.Update();
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the panel combo's source table to match PanelType. If PanelType matches none of
        /// the four cases, the previous source stays in place. Every source table is expected to
        /// provide DisplayMember and ValueMember columns.
        /// </summary>
        private void _controller_PanelTypeChanged(object sender, EventArgs e)
        {
            if (PanelType == PanelTypes.AllPanels)
            {
                this.cmbPanel.DataSource = bc.StaticData.Data.Tables["ScriptWizard_Panel_GetALL1"];
            }
            else if (PanelType == PanelTypes.TallatraPanels)
            {
                this.cmbPanel.DataSource = bc.StaticData.Data.Tables["ScriptWizard_TallatraPanel_GetALL1"];
            }
            else if (PanelType == PanelTypes.LocksPanels)
            {
                this.cmbPanel.DataSource = bc.StaticData.Data.Tables["ScriptWizard_LockPanel_GetALL1"];
            }
            else if (PanelType == PanelTypes.TelratixPanels)
            {
                this.cmbPanel.DataSource = bc.StaticData.Data.Tables["ScriptWizard_TelratixPanel_GetALL1"];
            }
            // These members are set after DataSource on every path, so the combo rebinds against
            // the same column names whichever table was chosen.
            this.cmbPanel.DisplayMember = "DisplayMember";
            this.cmbPanel.ValueMember = "ValueMember";
        }

        /// <summary>
        /// Executed before saving the script, append changes in alarm linking info datasets
        /// </summary>
        private bool FillBizLayerDS()
        {
            // Works on row 0 of AlarmLink_Scripts and AlarmLink_ScriptLinks in bc.WriteData.Data,
            // so each table needs at least one row. Returns false whenever the save must not go
            // on. The result fields Cat, Status, PnlNo and the others are also set on the form.
            DataSet ds = bc.WriteData.Data;
            int ScriptID = Convert.ToInt32(ds.Tables["AlarmLink_Scripts"].Rows[0]["ScriptID"]);
            ds.Tables["AlarmLink_Scripts"].Rows[0]["ScriptName"] = txtScriptName.Text;
            ds.Tables["AlarmLink_Scripts"].Rows[0]["scriptText"] = GeneratedScript;
            // Clears the stored compiled form each time the script text is rewritten here.
            ds.Tables["AlarmLink_Scripts"].Rows[0]["compiledScript"] = null;

            // cmbScriptTypeStatus must be bound to a DataView and must have a selection. The
            // selected row supplies DeviceCode as Cat and EventClassID, both read by column
            // ordinal from the row's ItemArray. Status comes from the item's DataValue.
            int resultColIndex = (((DataView)cmbScriptTypeStatus.DataSource).Table).Columns["DeviceCode"].Ordinal;
            this.Cat = Convert.ToInt32(((DataRowView)cmbScriptTypeStatus.SelectedItem.ListObject).Row.ItemArray[resultColIndex]);
            resultColIndex = (((DataView)cmbScriptTypeStatus.DataSource).Table).Columns["EventClassID"].Ordinal;
            this.EventClassID = Convert.ToInt32(((DataRowView)cmbScriptTypeStatus.SelectedItem.ListObject).Row.ItemArray[resultColIndex]);
            this.Status = Convert.ToInt32(cmbScriptTypeStatus.SelectedItem.DataValue);

            // A system-wide script always stores 0 for both panel and device. Otherwise 0 is
            // stored only when the matching combo has no selection.
            if (!chkSystemWideScript.Checked)
            {
                if (cmbPanel.SelectedItem == null)
                    this.PnlNo = 0;
                else
                    this.PnlNo = Convert.ToInt32(cmbPanel.SelectedItem.DataValue);

                if (cmbDevice.SelectedItem == null)
                    this.DeviceNo = 0;
                else
                    this.DeviceNo = Convert.ToInt32(cmbDevice.SelectedItem.DataValue);
            }
            else
            {
                this.PnlNo = 0;
                this.DeviceNo = 0;
            }

            // The script server and facility are read on every path, so cmbScriptServerList needs
            // a selection.
            this.WorkstationID = Convert.ToInt32(cmbScriptServerList.SelectedItem.DataValue);
            this.Facility = Convert.ToInt32(spnFacility.Value);
            long val;
            // A badge is kept only when the badge-info box is checked and the text is not empty.
            // TryParse sets val to 0 when parsing fails, so "4521" gives 4521 and "12A" gives 0.
            if (!string.IsNullOrEmpty(txtBadgeNumber.Text) && chkBadgeInfo.Checked)
            {
                val = 0;
                long.TryParse(txtBadgeNumber.Text, out val);
                this.Badge = val;
            }
            else
                this.Badge = 0;

            // The check returns hard errors through the ref message and any matching existing
            // links as table 0 of the returned DataSet. A message always stops the save before any
            // link fields are written.
            string checkScriptLinkExistaceMessageText = null;
            DataSet checkScriptLinkExistaceDS = CheckScriptLinkExistace(ref checkScriptLinkExistaceMessageText);
            if (!string.IsNullOrEmpty(checkScriptLinkExistaceMessageText))
            {
                MessageBox.Show(checkScriptLinkExistaceMessageText, LanguageLoader.GetText("ScriptWizard_MessageBox_Save_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (checkScriptLinkExistaceDS.Tables[0].Rows.Count > 0)
            {
                // On Yes, the pending link row is replaced by the existing one. Delete followed by
                // AcceptChanges removes the row from the table outright. ImportRow then copies the
                // existing row, with its values and row state, so it becomes Rows[0] when the
                // table held one row. On No, the save stops.
                if (MessageBox.Show(LanguageLoader.GetText("ScriptWizard_ScriptLinkExistDecission"), "Warning",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    ds.Tables["AlarmLink_ScriptLinks"].Rows[0].Delete();
                    ds.Tables["AlarmLink_ScriptLinks"].AcceptChanges();
                    ds.Tables["AlarmLink_ScriptLinks"].ImportRow(checkScriptLinkExistaceDS.Tables[0].Rows[0]);
                }
                else
                    return false;
            }

            // Row 0 is overwritten with the form values whether it is the original row or the
            // imported one. The imported link thus keeps any columns not listed here and takes the
            // new trigger settings.
            ds.Tables["AlarmLink_ScriptLinks"].Rows[0]["cat"] = this.Cat;
            ds.Tables["AlarmLink_ScriptLinks"].Rows[0]["status"] = this.Status;
            ds.Tables["AlarmLink_ScriptLinks"].Rows[0]["EventClassID"] = this.EventClassID;
            ds.Tables["AlarmLink_ScriptLinks"].Rows[0]["pnlNo"] = this.PnlNo;
            ds.Tables["AlarmLink_ScriptLinks"].Rows[0]["DeviceNo"] = this.DeviceNo;
            ds.Tables["AlarmLink_ScriptLinks"].Rows[0]["workstationID"] = this.WorkstationID;
            ds.Tables["AlarmLink_ScriptLinks"].Rows[0]["facility"] = this.Facility;
            ds.Tables["AlarmLink_ScriptLinks"].Rows[0]["badge"] = this.Badge;
            ds.Tables["AlarmLink_ScriptLinks"].Rows[0]["scriptID"] = ScriptID;
            ds.Tables["AlarmLink_ScriptLinks"].Rows[0]["scriptLinkName"] = txtScriptLinkName.Text;
            ds.Tables["AlarmLink_ScriptLinks"].Rows[0]["scriptLinkEnabled"] = true;
            // A new caObjectID is generated on every call, even for an imported existing link. The
            // same Guid goes to AddToPartitionNoId, so the stored row and the notification entry
            // match.
            Guid g = Guid.NewGuid();
            ds.Tables["AlarmLink_ScriptLinks"].Rows[0]["caObjectID"] = g;

            //Insert the ID to the PartitionID table to notify datachange
            AddToPartitionNoId(g);
            return true;
        }

        /// <summary>
        /// Generate the script text, appender all line together 
        /// </summary>
        private string GenerateScriptText()
        {
            // The template comes from the app config under ScriptWizard_ScriptTemplate. If that
            // key is missing, the Settings indexer returns null and this line throws.
            string generatedText = appConfig.AppSettings.Settings["ScriptWizard_ScriptTemplate"].Value.ToString();
            StringBuilder ScriptContent = new StringBuilder();


            //// Alarm Arming
            DataSet ds1 = (DataSet)this.grdAlarmArming.DataSource;
            string scriptString1 = GetAlarmArmScriptString(ds1);
            if (!string.IsNullOrEmpty(scriptString1))
            {
                ScriptContent.Append(scriptString1);
            }

            // Badge Info
            int facility = 0;
            Int32.TryParse(spnFacility.Value.ToString(), out facility);
            long badge = 0;
            Int64.TryParse(txtBadgeNumber.Text, out badge);

            // The line “enableBadge” will be written only when the Badge Status is Enable
            if (chkBadgeEnableStatus.Checked)
            {
                // The Enabled value writes enableBadge, and any other selected value writes
                // disableBadge. Both calls take the facility and badge from alertData at run time,
                // not from the form.
                if (Convert.ToInt32(cmbBadgeEnableStatus.SelectedItem.DataValue) == (int)BadgeEnabledStatusEnum.Enabled)
                    ScriptContent.Append("\r\n        \tenableBadge(alertData.aFacNo ,  alertData.aBadge);  //enableBadge {0}-{1}");
                else
                    ScriptContent.Append("\r\n        \tdisableBadge(alertData.aFacNo ,  alertData.aBadge);  //disableBadge {0}-{1}");
            }

            // The badge track line will be written only when the Badge Track Status is checked
            if (chkBadgeTrackStatus.Checked)
            {
                // Only NotTracked writes untrackBadge, and every other selection writes
                // trackBadge.
                if (Convert.ToInt32(cmbBadgeTrackStatus.SelectedItem.DataValue) == (int)BadgeTrackStatusEnum.NotTracked)
                    ScriptContent.Append("\r\n        \tuntrackBadge(alertData.aFacNo ,  alertData.aBadge);  //untrackBadge {0}-{1}");
                else
                    ScriptContent.Append("\r\n        \ttrackBadge(alertData.aFacNo ,  alertData.aBadge);  //trackBadge {0}-{1}");
            }

            // The line for badge APB setting will be written only when the Checkbox is checked and a Badge APB setting is chosen
            if (chkBadgeAPBSetting.Checked && cmbBadgeAPBSetting.SelectedIndex > -1)
            {
                // The selected item's DataValue is written into the call as an integer, so
                // DataValue 2 produces setBadgeAPB(alertData.aFacNo ,  alertData.aBadge, 2).
                ScriptContent.AppendFormat("\r\n        \tsetBadgeAPB(alertData.aFacNo ,  alertData.aBadge, {0});  //Set the APB setting of the badge", Convert.ToInt32(cmbBadgeAPBSetting.SelectedItem.DataValue));
            }


            //// Relay Commands
            DataSet ds2 = (DataSet)this.grdRelayCommand.DataSource;
            string scriptString2 = GetRelayCommandScriptString(ds2);
            if (!string.IsNullOrEmpty(scriptString2))
            {
                ScriptContent.Append(scriptString2);
            }

            //// Link Actions
            DataSet ds3 = (DataSet)this.grdLinkAction.DataSource;
            string scriptString3 = GetLinkActionScriptString(ds3);
            if (!string.IsNullOrEmpty(scriptString3))
            {
                ScriptContent.Append(scriptString3);
            }

            // Door Commands
            DataSet ds4 = (DataSet)this.grdDoorCommand.DataSource;
            string scriptString4 = GetDoorActionScriptString(ds4);
            if (!string.IsNullOrEmpty(scriptString4))
            {
                ScriptContent.Append(scriptString4);
            }

            // Message lines are written only when the box is checked and a template is selected.
            // The template's DataValue is passed along with the operator grid's DataSet.
            if (this.chkSendMessage.Checked && (this.cmbMessageTemplate.SelectedItem) != null)
            {
                DataSet operatorListDataSet = (DataSet)this.grdOperatorList.DataSource;
                string sendMessageScriptString = GetSendMessageScriptString(operatorListDataSet, Convert.ToInt32(this.cmbMessageTemplate.SelectedItem.DataValue));
                if (!string.IsNullOrEmpty(sendMessageScriptString))
                    ScriptContent.Append(sendMessageScriptString);
            }
            if (this.chkPrintInlistReport.Checked && (this.cmbOperatorPrivilege.SelectedItem != null))
            {
                // The privilege combo's DataValue must be a Guid, or this cast throws.
                Guid operatorPrivilegeOpGroupID = (Guid)this.cmbOperatorPrivilege.SelectedItem.DataValue;
                string printInListReportScriptString = GetInListReportScriptString(operatorPrivilegeOpGroupID);
                if (!string.IsNullOrEmpty(printInListReportScriptString))
                    ScriptContent.Append(printInListReportScriptString);
            }

            // A lockdown line needs the box checked and both combos selected. Action index 0
            // activates and index 1 deactivates, and any other index writes nothing. For example,
            // rule 7 with index 0 gives activateLockdownArea( 7 ).
            if (this.chkLockdownArea.Checked && this.cmbLockdownArea.SelectedItem != null && this.cmbLockdownAction.SelectedItem != null)
            {
                int lockdownAreaRuleNo = Convert.ToInt32(this.cmbLockdownArea.SelectedItem.DataValue);
                if (this.cmbLockdownAction.SelectedIndex == 0)
                    ScriptContent.AppendFormat("\r\n        \tactivateLockdownArea( {0} );  //Activate Lockdown area {0}", lockdownAreaRuleNo);
                else if (this.cmbLockdownAction.SelectedIndex == 1)
                    ScriptContent.AppendFormat("\r\n        \tdeactivateLockdownArea( {0} );  //Deactivate Lockdown area {0}", lockdownAreaRuleNo);
            }

            // The action is chosen by cmbThreatLevelAction's index, 0 or 1. An index of -1 or
            // above 1 adds no line even when a level is selected.
            if (this.chkThreatLevel.Checked && this.cmbThreatLevel.SelectedItem != null)
            {
                int threatLevelRuleNo = Convert.ToInt32(this.cmbThreatLevel.SelectedItem.DataValue);
                if (this.cmbThreatLevelAction.SelectedIndex == 0)
                    ScriptContent.AppendFormat("\r\n        \tactivateThreatLevel( {0} );  //Activate Threat Level {0}", threatLevelRuleNo);
                else if (this.cmbThreatLevelAction.SelectedIndex == 1)
                    ScriptContent.AppendFormat("\r\n        \tdeactivateThreatLevel( {0} );  //Activate Threat Level {0}", threatLevelRuleNo);
            }

            // string.Replace swaps every occurrence of the localized placeholder for the collected
            // lines. When no line was collected, the method returns an empty string instead of the
            // bare template.
            string generateContentString = ScriptContent.ToString();
            if (!string.IsNullOrEmpty(generateContentString))
                generatedText = generatedText.Replace(
                    LanguageLoader.GetText("ScriptWizard_ScriptPlaceHolder"),
                    generateContentString);
            else
                generatedText = string.Empty;
            return generatedText;
        }



        #endregion
    }
}
