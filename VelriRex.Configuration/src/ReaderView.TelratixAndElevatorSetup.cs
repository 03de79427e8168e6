/*
 * Holds the reader screen's logic for Telratix alarm-panel areas, elevator relays per access
 * group, radio-button options and the cancel, delete, insert and validation hooks. Most methods
 * read or write row 0 of the WriteData main table. Telratix area check boxes mirror bits of the
 * TelratixAreas column through the telratixAreas field, with initializingChecks keeping load-time
 * changes from writing back. Elevator relays live in three hashtables between load and save:
 * elevHash maps an access group number to a comma-joined list of relay numbers, and relayHash and
 * reverseRelayHash translate between relay values and check-list indexes. SetupRelayCheckList must
 * fill the index maps before CheckRelays checks any boxes.
 */
namespace VelriRex.Configuration {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using VelriRex.BL.ClientDataHandler;
    using VelriRex.KnownObjects;
    using VelriRex.Languages;
    using VelriRex.Plugin.Common;
    using VelriRex.Plugin.ControlLibrary;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTabControl;
    using Telratix.Common;

    public partial class ReaderView : PluginGridTabBase {
        /// <summary>
        /// Decides whether the Telratix tab and area group box are shown and keeps the result in
        /// _showGbTelratix, which chkTelratix1_CheckedChanged later reads. Both ClientData switches
        /// must be on before the panel column, the area table and DevLimits.Generation are checked.
        /// </summary>
        private void EnableDisableTelratixPanels() {
            _showGbTelratix = ClientData.UseTelratix() && ClientData.UseTELRATIXPermissions();
            if (_showGbTelratix) {
                // A missing "TELRATIXAreas1" table is checked before Rows is read, so a null table
                // just hides the areas and does not throw.
                _showGbTelratix = GetPanelColumn("TelratixPanel") != 0 && bc.StaticData.Data.Tables["TELRATIXAreas1"] != null &&
                                       bc.StaticData.Data.Tables["TELRATIXAreas1"].Rows.Count > 0 &&
                                       DevLimits.Generation > 1;
            }
            // The remote-control tab and the areas group box always share one visibility, and the
            // boxes are only rebuilt when they will be shown.
            tpRemoteControl.Tab.Visible = _showGbTelratix;
            gbTelratixAlarmPanelAreas.Visible = _showGbTelratix;
            if (_showGbTelratix) {
                SetupTelratix();
            }
        }

        /// <summary>
        /// FindFirstPanel returns a panel reference and fills resourceKey by ref. Only a reference
        /// above zero is applied, to the lookup, the combo and the main row's pnlref, so a result
        /// of 0 or less leaves the new device unchanged.
        /// </summary>
        protected override void DefaultToFirstPanel(UltraComboEditor pCbo, string pLookupNum) {
            string resourceKey = null;
            int pnlRef = base.FindFirstPanel("panellookupwithoutlock", pLookupNum, ref resourceKey);
            if (pnlRef > 0) {
                SetupPanelLookupForNewDevice(pCbo, pnlRef, resourceKey);
                pCbo.Value = pnlRef;
                base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows[0]["pnlref"] = pnlRef;
            }
        }

        /// <summary>
        /// Sets the filter on cboVehicleTag to the other readers of the same panel. For example,
        /// panel 4 with reader 2 gives "PnlRef = 4 and RdrNo &lt;&gt;2".
        /// </summary>
        private void SetParameterWhereString() {
            string whereString = null;
            int panelReference = 0;

            // With no reader number the existing filter is kept. With a reader number but no panel
            // from the combo or PnlRef, whereString stays null and the filter is cleared.
            if (seReaderNumber.Value != null && seReaderNumber.Value != DBNull.Value) {

                int readerNumber = Convert.ToInt32(seReaderNumber.Value);

                if (cboPanel.Value != null) {
                    panelReference = Convert.ToInt32(cboPanel.Value);
                }
                else if (PnlRef > 0) {
                    panelReference = PnlRef;
                }

                if ((panelReference) > 0) {
                    whereString = string.Format("PnlRef = {0} and RdrNo <>{1}", panelReference, readerNumber);
                }

                cboVehicleTag.ParamWhereString = whereString;
            }
        }

        /// <summary>
        /// Legacy display with list paging hides the paging columns itself. Other display types
        /// hide each name from HideColumnsArray. Row colouring by PnlRef applies in every mode.
        /// </summary>
        protected override void HideColumns() {
            if (ClientData.DisplayType == ClientAppDisplayType.Legacy) {
                if (ListPagingLegacyMode) {
                    HidePagingColumns();
                    caGrid.TranslateColumns("ReaderView");

                    // The edit controls are disabled only when an existing list turns out empty;
                    // while a new reader is being added they stay enabled.
                    if (!base.AddingNew) {
                        if (caGrid.GetPagedListCount.Equals(0)) {
                            InternalDisableControls();
                        }
                    }
                }
            }
            else {
                foreach (string columnName in HideColumnsArray()) {
                    HideColumn(columnName);
                }
            }
            caGrid.SetRowBackColor("PnlRef");
        }

        /// <summary>
        /// Loads the category counter options from CatCode (0 to 3) and CatFilter (0 to 2) of row
        /// 0. The values are compared as strings, so DBNull gives "" and, like any unknown value,
        /// leaves the buttons as they were.
        /// </summary>
        private void SetupCatCountRadioButtons() {
            DataSet dataSet = base.bc.WriteData.Data;
            if (dataSet.Tables[base.bc.WriteData.MainTable].Rows.Count > 0) {
                string radioValString;
                radioValString = dataSet.Tables[base.bc.WriteData.MainTable].Rows[0]["CatCode"].ToString();
                switch (radioValString) {
                    case ("0"):
                        rbDoNotModifyCategoryCounter.Checked = true;
                        break;
                    case ("1"):
                        rbIncrementCategoryCounter.Checked = true;
                        break;
                    case ("2"):
                        rbDecrementCategoryCounter.Checked = true;
                        break;
                    case ("3"):
                        rbIncrementDenyCategoryCounter.Checked = true;
                        break;
                }
                radioValString = dataSet.Tables[base.bc.WriteData.MainTable].Rows[0]["CatFilter"].ToString();
                switch (radioValString) {
                    case ("0"):
                        rbBadgeMatchonAllCategories.Checked = true;
                        break;
                    case ("1"):
                        rbBadgeMatchonAnyCategories.Checked = true;
                        break;
                    case ("2"):
                        rbBadgeNoMatchonCategory.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the reader type into row 0 only when isChecked is true, so a call for a button
        /// being cleared changes nothing. Nothing happens when there is no WriteData row yet.
        /// </summary>
        private void SetRadioButtonData(bool isChecked, int buttonType) {
            if (base.bc != null) {
                DataSet dataSet = base.bc.WriteData.Data;
                if (dataSet.Tables[base.bc.WriteData.MainTable].Rows.Count > 0) {
                    if (isChecked) {
                        dataSet.Tables[base.bc.WriteData.MainTable].Rows[0]["Type"] = buttonType;
                    }
                }
            }
        }

        /// <summary>
        /// Switches between the standard layout (b true: door, elevator and badge validator
        /// selectable, wireless controls hidden) and the wireless layout (b false: the reverse).
        /// </summary>
        private void SetEnableDisableReaderType(bool b) {
            rbDoor.Enabled = b;
            rbElevator.Enabled = b;
            rbBadgeValidator.Enabled = b;
            rbWireless.Enabled = !b;
            pnlWirelessControl.Visible = !b;
            chkRemoteBypassLocksDoor.Visible = !b;
            chkInsideDoorHandleWired.Visible = !b;
            chkUseEmergencyAuxLEDBar.Visible = !b;
            gbStandardControl.Visible = b;
        }

        /// <summary>
        /// Maps the Type, Sensor and NoOTL integers of row 0 onto their radio buttons.
        /// SetRadioButtons writes the same numbers back, so the two mappings must stay in step.
        /// </summary>
        private void SetupRadioButtons() {
            DataSet dataSet = base.bc.WriteData.Data;
            if (dataSet.Tables[base.bc.WriteData.MainTable].Rows.Count > 0) {
                string radioValString;
                radioValString = dataSet.Tables[base.bc.WriteData.MainTable].Rows[0]["Type"].ToString();
                switch (radioValString) {
                    case ("0"):
                        rbDoor.Checked = true;
                        break;
                    case ("1"):
                        rbElevator.Checked = true;
                        break;
                    case ("2"):
                        rbBadgeValidator.Checked = true;
                        break;
                    // Type 3 is the only case that switches to the wireless layout and makes
                    // rbWireless visible.
                    case ("3"):
                        SetEnableDisableReaderType(false);
                        rbWireless.Visible = true;
                        rbWireless.Checked = true;
                        break;
                }
                radioValString = dataSet.Tables[base.bc.WriteData.MainTable].Rows[0]["Sensor"].ToString();
                switch (radioValString) {
                    case ("0"):
                        rbWirelessNone.Checked = true;
                        break;
                    case ("1"):
                        rbWirelessContact.Checked = true;
                        break;
                    case ("2"):
                        rbWirelessBypass.Checked = true;
                        break;
                    case ("3"):
                        rbWirelessLocalLockdown.Checked = true;
                        break;
                }
                radioValString = dataSet.Tables[base.bc.WriteData.MainTable].Rows[0]["NoOTL"].ToString();
                switch (radioValString) {
                    case ("0"):
                        rbAlways.Checked = true;
                        break;
                    case ("1"):
                        rbOneTime.Checked = true;
                        break;
                    case ("2"):
                        rbNever.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// The cancel flag and the wider MaxValue of 255 last only while the base cancel and the
        /// reload run. Both are reset to false and 196 afterwards, whether or not the cancel
        /// succeeded.
        /// </summary>
        protected override bool CancelChanges() {
            cancel = true;
            seDoorStrikeTime.MaxValue = 255;
            DoorStrikeTime = Convert.ToInt32(seDoorStrikeTime.Value);
            bool b = base.CancelChanges();
            if (b) {
                if (base.bc != null) {
                    if (!base.InLoadingData) {
                        DisplayDelayedLookups();
                    }
                    if (base.bc != null) {
                        if (MiscUtils.GotData(base.bc.WriteData.Data, base.bc.WriteData.MainTable)) {
                            // Type is put back from safeType after the base cancel, and the Cyph
                            // value is shown as uppercase hex; for example 255 shows as "FF".
                            base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows[0]["Type"] = this.safeType;
                            this.commonCode.Text = string.Format(CultureInfo.InvariantCulture, "{0:X}", base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows[0]["Cyph"]);
                        }
                    }
                    // The option buttons, elevator UI, categories, strike time and Telratix boxes
                    // are rebuilt from the restored row, so they match the data after cancelling.
                    SetupRadioButtons();
                    SetupCatCountRadioButtons();
                    SetupElevUI();
                    SetupCategories();
                    SetDoorStrikeTime();
                    SetupTelratix();
                }
            }
            cancel = false;
            seDoorStrikeTime.MaxValue = 196;
            DisplayCatCounterDescriptions(pnlRef);
            // Runs on every call, even when the base cancel returns false.
            cboAssigntoAccess.Value = 0;
            fieldSecurityComponent.ApplySubPrivilegeLevelSecurity();
            return b;
        }

		private void SetupTelratix()
		{
            // Raises the flag so that setting Checked below does not run
            // chkTelratix1_CheckedChanged, which would write TelratixAreas back into the row while
            // the boxes are only partly loaded.
            initializingChecks = true;
            // Reads TelratixAreas from row 0 first, because SetChecks compares each box against
            // telratixAreas.
            SetTelratixAreas();
            // Every box is reset to hidden, unchecked and blank before the area rows are read, so
            // an area missing from the table leaves its box hidden.
            this.chkTelratix1.Visible = false;
            this.chkTelratix2.Visible = false;
            this.chkTelratix3.Visible = false;
            this.chkTelratix4.Visible = false;
            this.chkTelratix5.Visible = false;
            this.chkTelratix6.Visible = false;
            this.chkTelratix7.Visible = false;
            this.chkTelratix8.Visible = false;
            this.chkTelratix1.Checked = false;
            this.chkTelratix2.Checked = false;
            this.chkTelratix3.Checked = false;
            this.chkTelratix4.Checked = false;
            this.chkTelratix5.Checked = false;
            this.chkTelratix6.Checked = false;
            this.chkTelratix7.Checked = false;
            this.chkTelratix8.Checked = false;
            this.chkTelratix1.Text = null;
            this.chkTelratix2.Text = null;
            this.chkTelratix3.Text = null;
            this.chkTelratix4.Text = null;
            this.chkTelratix5.Text = null;
            this.chkTelratix6.Text = null;
            this.chkTelratix7.Text = null;
            this.chkTelratix8.Text = null;
            // Areas come from the "napcoareas1" static table, while EnableDisableTelratixPanels
            // tests "TELRATIXAreas1"; only rows whose AreaNumber is 1 through 8 get a check box.
            if (base.bc.StaticData.Data.Tables["napcoareas1"].Rows.Count > 0)
            {
                foreach (DataRow dr in base.bc.StaticData.Data.Tables["napcoareas1"].Rows)
                {
                	// Area n maps to bit 2^(n-1) of TelratixAreas, so area 3 is mask 4 and area 8
                	// is mask 128. The masks used by chkTelratix1_CheckedChanged must stay in step
                	// with these.
                	switch(Convert.ToInt32(dr["AreaNumber"])) 
                    { 
                        case 1:
                            SetChecks(dr, this.chkTelratix1, 1);
                            break;
                        case 2:
                            SetChecks(dr, this.chkTelratix2, 2);
                            break;
                        case 3:
                            SetChecks(dr, this.chkTelratix3, 4);
                            break;
                        case 4:
                            SetChecks(dr, this.chkTelratix4, 8);
                            break;
                        case 5:
                            SetChecks(dr, this.chkTelratix5, 16);
                            break;
                        case 6:
                            SetChecks(dr, this.chkTelratix6, 32);
                            break;
                        case 7:
                            SetChecks(dr, this.chkTelratix7, 64);
                            break;
                        case 8:
                            SetChecks(dr, this.chkTelratix8, 128);
                            break;
                    }
                }
            }
            initializingChecks = false;
		}

        /// <summary>
        /// Shows the box only for a configured area; a box for an unconfigured area stays hidden,
        /// unchecked and without text, as SetupTelratix left it.
        /// </summary>
        private void SetChecks(DataRow dr, UltraCheckEditor chk, int mask)
        {
            // AreaConfigured goes through Convert.ToBoolean, so a DBNull value would throw here
            // rather than hide the box.
            bool configured = Convert.ToBoolean(dr["AreaConfigured"]);
            chk.Visible = configured;
            if (configured)
            {
                chk.Text = dr["AreaName"].ToString();
                BitChecks(this.telratixAreas, mask, chk);                
            }            
        }

		/// <summary>
		/// Checks the box only when every bit of mask is set in i. With the single-bit masks used
		/// here that is one area; for example i = 5 and mask 4 gives 4 == 4, so the box is checked.
		/// </summary>
		private static void BitChecks(int i, int mask, UltraCheckEditor chk)
		{
			if ((i & mask) == mask)
			{
				chk.Checked = true;
			}
			else
			{
				chk.Checked = false;
			}
		}

		/// <summary>
		/// Sets or clears the mask bits in i to match the box. For example i = 1, mask 4 and a
		/// checked box give 5; unchecked, i = 5 and mask 4 give 1.
		/// </summary>
		private static void CheckBits(ref int i, int mask, UltraCheckEditor chk)
		{
			if (chk.Checked)
			{
				i = (i & ~mask) | mask;
			}
			else
			{
				i = i & ~mask;
			}
		}


        private void chkTelratix1_CheckedChanged(object sender, System.EventArgs e)
        {
            //only update telratix areas on user click
            if (!initializingChecks)
            {
                // Raised for the rest of the handler so that unchecking chkEscortEnabled, or any
                // other check change made here, cannot start a second pass.
                initializingChecks = true;
            
                //if any telratix checkbox checked, disable the escort checkbox otherwise enable it
                if (_showGbTelratix)
                {
                    // Escort stays available only while no area box is checked. It is unchecked in
                    // both cases, so any area click clears it.
                    bool enabled = true;
                    for (int i = 1; i <= 8; i++)
                    {
                        if (((UltraCheckEditor)gbTelratixAlarmPanelAreas.Controls.Find("chkTelratix" + i, false).FirstOrDefault()).Checked)
                        {
                            enabled = false;
                            break;
                        }
                    }
                    chkEscortEnabled.Checked = false;
                    chkEscortEnabled.Enabled = enabled;
                }

                // The mask is reloaded from row 0 before the boxes are applied, so the eight
                // CheckBits calls start from the stored value. For example, stored 5 (areas 1 and
                // 3) with area 3 cleared and area 8 checked becomes 129.
                SetTelratixAreas();
                CheckBits(ref this.telratixAreas, 1, this.chkTelratix1);
                CheckBits(ref this.telratixAreas, 2, this.chkTelratix2);
                CheckBits(ref this.telratixAreas, 4, this.chkTelratix3);
                CheckBits(ref this.telratixAreas, 8, this.chkTelratix4);
                CheckBits(ref this.telratixAreas, 16, this.chkTelratix5);
                CheckBits(ref this.telratixAreas, 32, this.chkTelratix6);
                CheckBits(ref this.telratixAreas, 64, this.chkTelratix7);
                CheckBits(ref this.telratixAreas, 128, this.chkTelratix8);
                // Writes the new mask to row 0, which must exist when a box is clicked.
                base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows[0]["TelratixAreas"] = this.telratixAreas;

                initializingChecks = false;
            }
        }

		/// <summary>
		/// Copies TelratixAreas from row 0 into telratixAreas through MiscUtils.CheckIntNull. With
		/// no row the field keeps its earlier value.
		/// </summary>
		private void SetTelratixAreas()
		{
			if (base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows.Count > 0)
			{
				DataRow dr = base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows[0];
                this.telratixAreas = MiscUtils.CheckIntNull("TelratixAreas", dr);
			}			
		}

        /// <summary>
        /// The three maps are cleared before anything is rebound, so relays of an earlier reader do
        /// not carry over. Nothing is bound when the elevlookup1 table is absent.
        /// </summary>
        protected void SetupElevGrid()
        {
            elevHash.Clear();
            relayHash.Clear();
            reverseRelayHash.Clear();
            if (base.bc.StaticData.Data.Tables["elevlookup1"] != null)
            {
                grdAccessGroups.DataSource = bc.StaticData.Data;
                grdAccessGroups.DataMember = "elevlookup1";
                grdAccessGroups.DataBind();

                // Must run before CheckRelays, because SetRelayCheckBoxes turns relay numbers into
                // list indexes through relayHash.
                SetupRelayCheckList();
                CheckRelays();
            }
        }

        /// <summary>
        /// Builds elevHash from elevaglookup1 by joining the RelayNumber values of each run of
        /// adjacent rows with the same AccGroup. For example, rows (5,2), (5,7), (6,1) give "5"
        /// -&gt; "2,7" and "6" -&gt; "1". A later run for the same group replaces an earlier one.
        /// </summary>
        private void CheckRelays()
        {
            ArrayList arrRelay = new ArrayList();
            int prevAgNo = -1;
            foreach (DataRow dr in base.bc.StaticData.Data.Tables["elevaglookup1"].Rows)
            {
                if (prevAgNo != Convert.ToInt32(dr["AccGroup"]))
                {
                    if (arrRelay.Count > 0)
                    {
                        elevHash[prevAgNo.ToString()] = string.Join(",", (string[])arrRelay.ToArray(System.Type.GetType("System.String")));
                        arrRelay.Clear();
                    }
                    prevAgNo = Convert.ToInt32(dr["AccGroup"]);
                }
                arrRelay.Add(dr["RelayNumber"].ToString());
            }
            // Stores the last group, which the loop never reaches because no later group change
            // follows it.
            if (arrRelay.Count > 0)
            {
                elevHash[prevAgNo.ToString()] = string.Join(",", (string[])arrRelay.ToArray(System.Type.GetType("System.String")));
            }

            DataTable resultsTable = base.bc.StaticData.Data.Tables["elevlookup1"];

            // Shows the relays of the first access group, which matches the grid's first row after
            // binding.
            if (resultsTable.Rows.Count > 0)
            {
                SetRelayCheckBoxes(resultsTable.Rows[0]["AgNo"].ToString());
            }
        }

        /// <summary>
        /// Fills the check list in table order and records both directions of the value-to-index
        /// mapping. For example, the third row with ValueMember "12" gives relayHash["12"] = "2"
        /// and reverseRelayHash["2"] = "12".
        /// </summary>
        private void SetupRelayCheckList()
        {
            int i = 0;
            clbElevators.Items.Clear();

            foreach (DataRow dr in base.bc.StaticData.Data.Tables["elevrelaylookup1"].Rows)
            {
                clbElevators.Items.Add(dr["DisplayMember"].ToString());
                relayHash[dr["ValueMember"].ToString()] = i.ToString();
                reverseRelayHash[i.ToString()] = dr["ValueMember"].ToString();
                i++;
            }
        }

        /// <summary>
        /// Checks the boxes for one access group from elevHash, after clearing all of them. A group
        /// with no entry leaves every box unchecked.
        /// </summary>
        private void SetRelayCheckBoxes(string grpNum)
        {
            //turn off our change event first...                     
            clbElevators.ItemCheck -= new ItemCheckEventHandler(clbElevators_ItemCheck);

            UnCheckAll();

            if (elevHash[grpNum] != null)
            {
                string[] arrRelays = elevHash[grpNum].ToString().Split(new Char[] { ',' });
                foreach (string strval in arrRelays)
                {
                    if (!string.IsNullOrEmpty(strval))
                    {
                        clbElevators.SetItemChecked(Convert.ToInt32(relayHash[strval]), true);
                    }
                }
            }

            //turn our change event back on
            clbElevators.ItemCheck += new ItemCheckEventHandler(clbElevators_ItemCheck);
        }

        /// <summary>
        /// Rebuilds the group's relay list from the check list. ItemCheck is raised before the
        /// box's state changes, so CheckedIndices still shows the old state; the clicked index is
        /// therefore added, and then removed again when its new state is Unchecked.
        /// </summary>
        private void SetElevRelayHash(string grpNum, int checkedIndex, CheckState check)
        {
            //load hashtable with the value of all relays checked...
            ArrayList t = new ArrayList();
            foreach (object itemChecked in clbElevators.CheckedIndices)
            {
                t.Add(reverseRelayHash[itemChecked.ToString()].ToString());
            }

            if (checkedIndex > -1 && !t.Contains(reverseRelayHash[checkedIndex.ToString()]))
            {
                t.Add(reverseRelayHash[checkedIndex.ToString()].ToString());
            }

            if (check == CheckState.Unchecked && t.Contains(reverseRelayHash[checkedIndex.ToString()]))
            {
                t.Remove(reverseRelayHash[checkedIndex.ToString()]);
            }

            //store it by the access grp number
            elevHash[grpNum] = string.Join(",", (string[])t.ToArray(System.Type.GetType("System.String")));
        }

        private void UnCheckAll()
        {
            for (int i = 0; i <= clbElevators.Items.Count - 1; i++)
            {
                clbElevators.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// Replaces every elevag row with one row per relay in elevHash for each access group
        /// listed in elevlookup1. For example, elevHash["3"] = "1,4" gives two rows with AccGroup 3
        /// and RelayNumber 1 and 4. Groups that are not in elevlookup1 are not written.
        /// </summary>
        protected void SaveElev()
        {
            if (base.bc.StaticData.Data.Tables["elevlookup1"] != null)
            {
                for (int i = base.bc.WriteData.Data.Tables["elevag"].Rows.Count - 1; i >= 0; i--)
                {
                    // Delete removes rows that were added but never saved, which shrinks Rows,
                    // so the loop runs from the end to keep each index valid.
                    base.bc.WriteData.Data.Tables["elevag"].Rows[i].Delete();
                }

                int AgNo = -1;
                // PnlRef and RdrNo come from row 0 of the main table, so each new elevag row
                // carries the reader's current key.
                int PnlRef = Convert.ToInt32(base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows[0]["PnlRef"]);
                int RdrNo = Convert.ToInt32(base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows[0]["RdrNo"]);

                foreach (DataRow dr in base.bc.StaticData.Data.Tables["elevlookup1"].Rows)
                {
                    AgNo = Convert.ToInt32(dr["AgNo"]);

                    if (elevHash[AgNo.ToString()] != null)
                    {
                        string[] arrRelays = elevHash[AgNo.ToString()].ToString().Split(new Char[] { ',' });

                        foreach (string strval in arrRelays)
                        {
                            // Empty entries are skipped. An empty list, which splits into a single
                            // "", therefore adds no rows.
                            if (!string.IsNullOrEmpty(strval))
                            {
                                DataRow drele = base.bc.WriteData.Data.Tables["elevag"].NewRow();
                                drele["PnlRef"] = PnlRef;
                                drele["RdrRef"] = RdrNo;
                                drele["AccGroup"] = AgNo;
                                drele["RelayNumber"] = Convert.ToInt32(strval);
                                base.bc.WriteData.Data.Tables["elevag"].Rows.Add(drele);
                            }
                        }
                    }
                }
                base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows[0]["LastWorkStation"] = ClientData.WorkStationName;
            }
        }

        private void ugAccessGroups_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
        {
            if (grdAccessGroups.Focused)
            {
                if (grdAccessGroups.ActiveRow != null)
                {
                    int previousSelectionIndex = grdAccessGroups.ActiveRow.Index;
                    DataTable resultsTable = base.bc.StaticData.Data.Tables["elevlookup1"];

                    if (resultsTable == null)
                    {
                        DataSet lookupResults = ClientData.GetResultSet("elevlookup");
                        if (MiscUtils.GotTable(lookupResults))
                        {
                            resultsTable = lookupResults.Tables[0];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the relays of the newly selected group. An index past the end of elevlookup1 falls
        /// back to row 0; for example, with three rows, index 5 shows the first group.
        /// </summary>
        private void ugAccessGroups_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            if (grdAccessGroups.ActiveRow != null)
            {
                int selectionIndex = grdAccessGroups.ActiveRow.Index;

                if (base.bc.StaticData.Data.Tables["elevlookup1"].Rows.Count > 0)
                {
                    if ((base.bc.StaticData.Data.Tables["elevlookup1"].Rows.Count - 1) < selectionIndex)
                    {
                        selectionIndex = 0;
                    }
                    SetRelayCheckBoxes(base.bc.StaticData.Data.Tables["elevlookup1"].Rows[selectionIndex]["AgNo"].ToString());
                }
            }
        }

		/// <summary>
		/// Only applies to Aperio readers; for any other reader it returns false without a query.
		/// </summary>
		private bool IsDuplicateEACAddr()
		{
			bool isDuplicate = false;

			if (this.isAperio)
			{
				bool isUnchaged = false;
                List<int> dr = new List<int>();
				if (bc.WriteData.Data.Tables[bc.WriteData.MainTable] != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].GetChanges(DataRowState.Unchanged) != null)
				{
                    dr = dr.Union(bc.WriteData.Data.Tables[bc.WriteData.MainTable].GetChanges(DataRowState.Unchanged).AsEnumerable().Select(s => s.Field<int>("AperioAddr"))).ToList();
				}
				if (dr.Count > 0)
				{
					foreach (int drows in dr)
					{
						isUnchaged = !(Convert.ToInt32(drows) == Convert.ToInt32(this.seLockAddress.Value));
					}
				}

                // The server query runs only when the loop above has left isUnchaged true. Any
                // data returned for the panel and lock address counts as a duplicate, shows a
                // message and moves focus to the address.
                if (isUnchaged)
				{
                    QueryParamList queryParams = new QueryParamList();
                    queryParams.AddParam("PnlRef", DbType.Int32, Convert.ToInt32(this.cboPanel.Value));
				    queryParams.AddParam("AperioAddr", DbType.Int32, Convert.ToInt32(this.seLockAddress.Value));
				    DataSet result = ClientData.GetResultSet("IsEACAddrDuplicate", queryParams);
                    if (MiscUtils.GotData(result))
                    {
                        isDuplicate = true;
                        ShowInformationMessage(LanguageLoader.GetText("ReaderView_EACAddress"), LanguageLoader.GetText(("String_Information")));

                        this.seLockAddress.Focus();
                    }

                }
			}

			return isDuplicate;
		}

        /// <summary>
        /// Writes the selected options into row 0, which must exist. Each group's last choice is
        /// the fallback, so no selection still stores Type 3, CatCode 3, CatFilter 2 or NoOTL 2.
        /// </summary>
        protected void SetRadioButtons()
        {
            int val;

            //READER TYPE RADIO BUTTONS...
            if (this.rbDoor.Checked)
            {
                val = 0;
            }
            else if (this.rbElevator.Checked)
            {
                val = 1;
            }
            else if (this.rbBadgeValidator.Checked)
            {
                val = 2;
            }
            else
            {
                val = 3;
            }
            base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows[0]["Type"] = val;

            //CATEGORY COUNTERS RADIO BUTTONS...
            if (this.rbDoNotModifyCategoryCounter.Checked)
            {
                val = 0;
            }
            else if (this.rbIncrementCategoryCounter.Checked)
            {
                val = 1;
            }
            else if (this.rbDecrementCategoryCounter.Checked)
            {
                val = 2;
            }
            else
            {
                val = 3;
            }
            base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows[0]["CatCode"] = val;

            if (this.rbBadgeMatchonAllCategories.Checked)
            {
                val = 0;
            }
            else if (this.rbBadgeMatchonAnyCategories.Checked)
            {
                val = 1;
            }
            else
            {
                val = 2;
            }
            base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows[0]["CatFilter"] = val;

            //ONE-TIME LATCH RADIO BUTTONS...
            if (this.rbAlways.Checked)
            {
                val = 0;
            }
            else if (this.rbOneTime.Checked)
            {
                val = 1;
            }
            else
            {
                val = 2;
            }
            base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows[0]["NoOTL"] = val;
        }

        /// <summary>
        /// Saves the panel and reader keys before the base delete so PostDelete can remove the
        /// reader from the client list.
        /// </summary>
        protected override bool DeleteItem()
        {
            _pnlRef = this.PnlRef;
            _rdfNo = this.RdrNo;
            return base.DeleteItem();
        }

		protected override void PostDelete()
		{
			base.PostDelete();
			base.FireAddOrDeleteEvent(ScreenName);
			base.RefreshLookups("Reader");
            // -1 marks that nothing is pending. Both fields are reset after the removal, so a
            // second PostDelete does nothing.
            if (_pnlRef > -1 && _rdfNo > -1) {
                ClientData.RemoveInList(_pnlRef, _rdfNo);
                _pnlRef = _rdfNo = -1;
            }
		}

		protected override void PostInsert()
		{
			base.PostInsert();
			base.FireAddOrDeleteEvent(ScreenName);
		}

		/// <summary>
		/// Copies the panel and reader number shown on screen into the ReaderPriority row and every
		/// ElevAg row so the child rows carry the same key as the reader. A null combo or editor
		/// value converts to 0.
		/// </summary>
		private void SyncKeys()
		{
			int pnlRef = Convert.ToInt32(cboPanel.Value);
			int rdrNo = Convert.ToInt32(seReaderNumber.Value);

			DataTable dt = null;

			dt = base.bc.WriteData.Data.Tables["ReaderPriority"];
			// The ReaderPriority update is skipped when that table has no row. ElevAg rows are all
			// updated, however many there are.
			if (dt.Rows.Count > 0)
			{
				dt.Rows[0]["PnlRef"] = pnlRef;
				dt.Rows[0]["RdrNo"] = rdrNo;
			}

			dt = base.bc.WriteData.Data.Tables["ElevAg"];
			foreach(DataRow dr in dt.Rows)
			{
				dr["PnlRef"] = pnlRef;
				dr["RdrRef"] = rdrNo;
			}
		}

		/// <summary>
		/// Asks about an existing reader only while a new one is being added; when editing it
		/// always returns false.
		/// </summary>
		private bool ReaderExistsOnNew(int pPnlNo, int pRdrNo)
		{
			bool readerExists = false;

			if (base.AddingNew)
			{
				readerExists = ClientData.ReaderExists(pPnlNo, pRdrNo);
				if (readerExists)
				{
                    ShowInformationMessage(LanguageLoader.GetText("ReaderView_ReaderExists"), LanguageLoader.GetText(("String_Information")));
					cboPanel.Focus();
				}
			}

			return readerExists;
		}

		/// <summary>
		/// Checks every rule instead of stopping at the first failure, so one save can show several
		/// messages. An exit area above zero needs an entry area, and the panel must be chosen and
		/// still exist.
		/// </summary>
		private bool ValidateBusinessRules()
		{
			bool valid = true;

			if (cboAPBExitArea.Value != null &&  Convert.ToInt32(cboAPBExitArea.Value) > 0)
			{
				if (cboAPBEntryArea.Value == null || Convert.ToInt32(cboAPBEntryArea.Value).Equals(0))
				{
					valid = false;
                    ShowMessage(LanguageLoader.GetText("ReaderView_APBExitBlankError"));
				}
			}
			if (this.cboPanel.Value == null || Convert.ToInt32(this.cboPanel.Value) <= 0)
			{
				valid = false;
				ShowMessage(LanguageLoader.GetText("ACLinkView_PanelHasNotBeenSelected"));
			}

			// Runs even when no panel is chosen, in which case Convert.ToInt32 gives 0 for a null
			// value and panel 0 is looked up.
			if (!ClientData.PanelExists(Convert.ToInt32(this.cboPanel.Value)))
			{
				valid = false;
				ShowMessage(LanguageLoader.GetText("String_selected_panel_removed"));
			}

			return valid;
		}

		/// <summary>
		/// Names the seven columns of the reader row that hold schedule references. A new array is
		/// returned on each read, so callers may change it without affecting later reads.
		/// </summary>
		protected override string[] ScheduleColumns
		{
			get
			{			
				return new string[] {"Ctz", "Cctz", "Cytz", "Fatz", "DegrSchedule", "OTLSchedule", "CatSchedule"};
			}
		}
    }
}
