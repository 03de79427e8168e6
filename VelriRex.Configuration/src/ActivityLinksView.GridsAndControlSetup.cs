/*
 * Configures the activity-link editor's panel grid and its four device grids (relays, readers,
 * inputs, personnel), binds the form's controls to the MActiveLinks table and applies per-control
 * security levels. SetDataBindings loads the grid tables through LoadControlGridData, binds every
 * editor, and then either clears the device sources for a new record or attaches them and syncs
 * them to the record's panel. The panel grid's current row drives filters on the device binding
 * sources, so the device grids only show rows for the selected panel. Edits to a device's Control
 * cell are rejected when they would give a panel more than 16 active devices. Typing into device
 * grids is blocked everywhere except the Control column.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using Telratix.Common;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.Configuration
{
    public partial class ActivityLinksView : PluginGridTabBase
    {
        #region Show/Hide Controls

        /// <summary>
        /// The label and spin editor follow pShow together, while the warning label is driven on
        /// its own by pShowNote, so the warning can be shown or hidden regardless of the editor.
        /// </summary>
        private void ShowCategory(bool pShow, bool pShowNote)
        {
            lblCategory.Visible = pShow;
            lblCategoryWarning.Visible = pShowNote;
            seCategory.Visible = pShow;
        }
        #endregion

        #region Grid Events

        /// <summary>
        /// Any edit in the readers grid only marks the view dirty; unlike relays and inputs,
        /// readers are not counted against the 16-device panel limit here.
        /// </summary>
        private void grdReaders_CellChange(object sender, CellEventArgs e)
        {
            SetChangesMade();
        }

        /// <summary>
        /// Outside the Control column every key press is swallowed unless MiscUtils treats it as
        /// navigation, and Delete is swallowed even if it counts as navigation, so name and number
        /// cells cannot be typed into or cleared.
        /// </summary>
        private void grdReaders_KeyDown(object sender, KeyEventArgs e)
        {
            //dont process editor we only used navigation keys
            if (grdReaders.ActiveCell != null && (!grdReaders.ActiveCell.Column.Key.Equals("Control")))
            {
                if (!MiscUtils.IsNavKey(e.KeyCode) || e.KeyCode.Equals(Keys.Delete))
                {
                    e.SuppressKeyPress = true;
                }
            }
        }

        /// <summary>
        /// e.Cell.Value still holds the stored value while EditorResolved.Value holds the one being
        /// entered. isChnaged records whether the row already had a nonzero Control, which tells
        /// CheckForGreater16 whether this row is already counted.
        /// </summary>
        private void grdRelays_AfterCellChange(object sender, CellEventArgs e)
        {
            //If value empty then it will not check step for 16 alp limitation.

            if (e.Cell.Value.Equals(0))
                isChnaged = false;
            else
                isChnaged = true;

            // The limit is only checked when the new value is above zero, so setting a device back
            // to 0 is always accepted; a rejected edit returns before SetChangesMade, leaving the
            // dirty flag untouched.
            if ((Convert.ToInt32(e.Cell.EditorResolved.Value) > 0) && (CheckForGreater16(bsRelays)))
            {
                e.Cell.CancelUpdate();
                return;
            }

            SetChangesMade();
        }

        /// <summary>
        /// Same key filter as the readers grid: only the Control column accepts typed keys, and
        /// Delete is always suppressed elsewhere.
        /// </summary>
        private void grdRelays_KeyDown(object sender, KeyEventArgs e)
        {
            //dont process editor we only used navigation keys
            if (grdRelays.ActiveCell != null && (!grdRelays.ActiveCell.Column.Key.Equals("Control")))
            {
                if (!MiscUtils.IsNavKey(e.KeyCode) || e.KeyCode.Equals(Keys.Delete))
                {
                    e.SuppressKeyPress = true;
                }
            }
        }

        /// <summary>
        /// Same key filter as the other device grids, applied to the inputs grid.
        /// </summary>
        private void grdInputs_KeyDown(object sender, KeyEventArgs e)
        {
            //dont process editor we only used navigation keys
            if (grdInputs.ActiveCell != null && (!grdInputs.ActiveCell.Column.Key.Equals("Control")))
            {
                if (!MiscUtils.IsNavKey(e.KeyCode) || e.KeyCode.Equals(Keys.Delete))
                {
                    e.SuppressKeyPress = true;
                }
            }
        }

        /// <summary>
        /// Mirrors grdRelays_AfterCellChange for inputs, but runs on CellChange, so the limit is
        /// checked while the value is being edited rather than after the cell change completes.
        /// </summary>
        private void grdInputs_CellChange(object sender, CellEventArgs e)
        {
            //If value empty then it will not check step for 16 alp limitation.

            if (e.Cell.Value.Equals(0))
                isChnaged = false;
            else
                isChnaged = true;

            // A positive new value that would push the panel past 16 active inputs is cancelled,
            // and the method returns without marking changes.
            if ((Convert.ToInt32(e.Cell.EditorResolved.Value) > 0) && (CheckForGreater16(bsInputs)))
            {
                e.Cell.CancelUpdate();
                return;
            }

            SetChangesMade();
        }

        /// <summary>
        /// Check whether If Devices grater then 16
        /// </summary>
        /// <returns></returns>
        private bool CheckForGreater16(BindingSource pBindingSource)
        {
            // The source must be bound directly to a DataTable; any other DataSource leaves this
            // null, which Select below would not survive once a panel number is found.
            DataTable _DeviceData = pBindingSource.DataSource as DataTable;
            bool StepLimitReached = false;

            int panelNumber = 0;
            try
            {
                // A current row with no usable PnlRef leaves panelNumber at 0, which skips the
                // check and lets the change through.
                panelNumber = Convert.ToInt32(((DataRowView)pBindingSource.CurrencyManager.Current)["PnlRef"]);
            }
            catch { }

            if (panelNumber > 0)
            {
                // panelNumber is an int, so the filter text is built only from digits, e.g.
                // "Control <> 0 and PnlRef = 3".
                string filter = "Control <> 0" + " and " + "PnlRef" + " = " + panelNumber.ToString();
                ((DataRowView)pBindingSource.CurrencyManager.Current).EndEdit();
                DataRow[] matches = _DeviceData.Select(filter);

                if (isChnaged == true)
                    StepLimitReached = matches.Length > 16 ? true : false;
                else
                    StepLimitReached = ((matches.Length + 1) > 16) ? true : false;

                if (StepLimitReached)
                    ShowMessage(LanguageLoader.GetText("ACLinkView_GreaterThan16"));
            }

            return StepLimitReached;
        }
        #endregion
        #region Overridden Loads and Validations

        /// <summary>
        /// Primary keys are read before the base load, and the undo checkbox handler is run
        /// afterwards with null arguments to reapply the undo-dependent control state for the
        /// loaded record.
        /// </summary>
        protected override bool LoadObjectFromId(Guid objectId)
        {
            GetPrimaryKeys();

            bool ok = base.LoadObjectFromId(objectId);

            // Passing null sender and args relies on the handler not using them.
            chkUndoALP_CheckedChanged(null, null);
 
            //will enable or disable the Add/Remove devices on the panels based on the security settings and current control's states
            EnableAddPanelControl();
            EnableRemovePanelControl();
            VisibleUndoALPDropdownControl();

            if (ok)
            {
                // Only row 0 of the main table is used; a null or DBNull lastUpdated falls back to
                // the current UTC time, so a last-change value is always shown when a row exists.
                DataTable _MActiveLinks = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                if (_MActiveLinks.Rows.Count > 0)
                {
                    object lastUpdatedObj = _MActiveLinks.Rows[0]["lastUpdated"];
                    if (lastUpdatedObj != null && lastUpdatedObj != DBNull.Value)
                    {
                        SetLastChange((DateTime)lastUpdatedObj);
                    }
                    else
                    {
                        SetLastChange(DateTime.UtcNow);
                    }
                }
            }

            // The panel combo is disabled after every load, whatever its state was before, while
            // the split container and bottom panel are re-enabled.
            splitContainerALink.Enabled = true;
            panelMasterBottom.Enabled = true;
            cboPanel.Enabled = false;

            return ok;
        }

        /// <summary>
        /// Clearing all bindings first lets this run repeatedly, since WinForms rejects a second
        /// binding on the same control property.
        /// </summary>
        protected override void SetDataBindings()
        {
            ClearAllBindings(this);

            DataSet ds = bc.WriteData.Data;

            //Event list
            EventLookup = GetStaticTable(DelayedLookups ? "eventlookup" : "eventlookup1");
            if (EventLookup != null && EventLookup.Rows.Count > 0)
            {
                LanguageLoader.TranslateTable(EventLookup, string.Empty, "DisplayMember");
                EventLookup.DefaultView.Sort = "DisplayMember ASC";
                EventLookup = EventLookup.DefaultView.ToTable();
            }
            // The currency manager comes from the sorted copy, so it must be taken after
            // EventLookup is reassigned above.
            EventCM = (CurrencyManager)BindingContext[EventLookup];

            // Removing before adding keeps exactly one subscription no matter how often bindings
            // are rebuilt.
            EventCM.CurrentChanged -= new EventHandler(EventCM_CurrentChanged);
            EventCM.CurrentChanged += new EventHandler(EventCM_CurrentChanged);

            EventCM.Position = cboEventName.SelectedIndex;

            // Grid tables are loaded before the bindings and data sources below use PanelGridData
            // and the device tables.
            LoadControlGridData();

            cboPanel.DataBindings.Add(new System.Windows.Forms.Binding("Value", ds, "MActiveLinks.PnlRef"));
            cboControlBySchedule.DataBindings.Add(new System.Windows.Forms.Binding("Value", ds, "MActiveLinks.Schedule"));
            // IsNull and BooleanNull build the binding member from the column name and bc, in
            // place of a plain "MActiveLinks.Column" path.
            seCategory.DataBindings.Add(new System.Windows.Forms.Binding("Value", ds, IsNull("Category", bc)));
            cboALPToUndo.DataBindings.Add(new System.Windows.Forms.Binding("Value", ds, "MActiveLinks.UnDoProgNo"));
            chkAlertResponse.DataBindings.Add(new System.Windows.Forms.Binding("Checked", ds, BooleanNull("RespReq", bc)));
            txtDeviceName.DataBindings.Add(new System.Windows.Forms.Binding("Text", ds, "MActiveLinks.Description"));
            seProgNo.DataBindings.Add(new System.Windows.Forms.Binding("Value", ds, IsNull("ProgNo", bc)));
            seAlertPriority.DataBindings.Add(new System.Windows.Forms.Binding("Value", ds, IsNull("Priority", bc)));
            cboManualControlPrivilege.DataBindings.Add(new System.Windows.Forms.Binding("Value", ds, "MActiveLinks.ManualPriv"));

            // The undo checkbox handlers are detached while its Checked binding is added, so
            // binding the value does not fire them, and are attached again straight after.
            chkUndoALP.CheckedChanged -= new EventHandler(chkUndoALP_CheckedChanged);
            chkUndoALP.ValidateCheckState -= new Infragistics.Win.CheckEditor.ValidateCheckStateHandler(chkUndoALP_ValidateCheckState);
            chkUndoALP.DataBindings.Add(new System.Windows.Forms.Binding("Checked", ds, BooleanNull("UnDO", bc)));
            chkEnabled.DataBindings.Add(new System.Windows.Forms.Binding("Checked", ds, BooleanNull("Enabled", bc)));
            chkUndoALP.CheckedChanged += new EventHandler(chkUndoALP_CheckedChanged);
            chkUndoALP.ValidateCheckState += new Infragistics.Win.CheckEditor.ValidateCheckStateHandler(chkUndoALP_ValidateCheckState);

            // this needs to be done before setting these properties as it sets certain properties to default values which we don't want.
            SetupUndoControls();

            cboEventName.DataBindings.Add(new System.Windows.Forms.Binding("Value", ds, "MActiveLinks.EventCode"));
            cboDevice.DataBindings.Add(new System.Windows.Forms.Binding("Value", ds, "MActiveLinks.Device"));

            UpdateAllBindings(this);
            cboEnforcedAtReader.Enabled = true;

            SetupControls(pnlTop, bc, ds.Tables[bc.WriteData.MainTable].TableName, new EventHandler(CallValidateControl));

            SetupControls(tpGeneral, bc, ds.Tables[bc.WriteData.MainTable].TableName, new EventHandler(CallValidateControl));

            // InsertMode is captured in AddingNew and then reset in the new-record branch, so a
            // later rebuild takes the existing-record path.
            AddingNew = InsertMode;

            //set up source and data members for grids and comboboxes

            if (AddingNew)
            {
                // For a new record the panel and program number become editable, the program
                // number is checked against the limit, the reader combo gets its single default
                // row and the device grids are emptied until a panel exists.
                cboPanel.ReadOnly = false;
                seProgNo.ReadOnly = false;

                cboPanel.Enabled = true;
                seProgNo.Enabled = true;
                // reset
                InsertMode = false;

                CheckMaxAlp(Convert.ToInt32(seProgNo.Value));
                SetupShortLookup();
                ClearDeviceDataSources();
            }
            else
            {
                // For an existing record the device grids are attached and filtered to the
                // record's panel.
                SetDeviceDataSources();
                SyncPanelGrid();
            }

            // we setup DataSource/Member for this combo separate from the SetupControls because
            // we can't have it accidentally trigger the editchange events

            cboEventName.DataSource = EventLookup;
            cboEventName.DataMember = "";
            cboEventName.DisplayMember = "DisplayMember";
            cboEventName.ValueMember = "ValueMember";
            // Reads row 0 of MActiveLinks directly, so the table must hold at least one row by
            // this point.
            cboEventName.Value = MiscUtils.CheckIntNull("EventCode", bc.WriteData.Data.Tables["MActiveLinks"].Rows[0]);
            // Grid column setup runs after the data sources are set, since it walks the bands'
            // columns.
            SetupPanelGrid();
            SetupDeviceGrids();
            DisplayDelayedLookups();

            // The event category is only set when an event is selected; GetCat returns 0 when the
            // code is not in EventLookup.
            if (cboEventName.Value != null)
                SetEventCat(GetCat(Convert.ToInt32(cboEventName.Value)));

            // The device value is assigned after the grids and lookups are prepared.
            cboDevice.Value = (MiscUtils.CheckIntNull("Device", ds.Tables[bc.WriteData.MainTable].Rows[0]));

            #region === Sort Panels and Devices In Panel Grids  ===
            caGrid.SortGrid();
            #endregion

        }

        #endregion

        #region Grid Setup

        /// <summary>
        /// Hides every panel column except PanelName, which gets a translated caption and a width
        /// 20 pixels under the grid's width.
        /// </summary>
        private void SetupPanelGrid()
        {
            foreach (UltraGridColumn _Column in grdPanels.DisplayLayout.Bands[0].Columns)
            {
                if (_Column.Key == "PanelName")
                {
                    _Column.Header.Caption = LanguageLoader.GetText("ActivityLinksView_Global_Panel_Name");
                    _Column.Hidden = false;
                    // Width is taken from the grid at setup time and is not recalculated if the
                    // grid is resized later.
                    _Column.Width = grdPanels.Width - 20;
                }
                else
                {
                    _Column.Hidden = true;
                }
            }
        }

        /// <summary>
        /// Each grid gets its own visible columns and its own dropdown editor for the Control
        /// column.
        /// </summary>
        private void SetupDeviceGrids()
        {
            SetupRelayGrid();
            SetupReaderGrid();
            SetupInputGrid();
            SetupPersonnelGrid();

        }

        /// <summary>
        /// Only the relay number, name and Control columns stay visible; Control is edited through
        /// cboRelays, whose items come from SetupRelaysControl.
        /// </summary>
        private void SetupRelayGrid()
        {
            foreach (UltraGridColumn _Column in grdRelays.DisplayLayout.Bands[0].Columns)
            {
                switch (_Column.Key)
                {
                    case "RelNo":
                        _Column.Header.Caption = LanguageLoader.GetText("ACLinkView_RelayNo");
                        _Column.Hidden = false;
                        break;

                    case "RelayName":
                        _Column.Header.Caption = LanguageLoader.GetText("String_Relay_Name");
                        _Column.Hidden = false;
                        break;

                    case "Control":
                        _Column.Header.Caption = LanguageLoader.GetText("String_Control");
                        _Column.Hidden = false;
                        _Column.EditorControl = cboRelays;
                        break;

                    default:
                        _Column.Hidden = true;
                        break;
                }
            }

            // Guarded by the column count so an unbound grid with no columns is skipped; with
            // columns present a "Control" column is expected.
            if (grdRelays.DisplayLayout.Bands[0].Columns.Count > 0)
            grdRelays.DisplayLayout.Bands[0].Columns["Control"].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;

        }

        /// <summary>
        /// Same layout as the relay grid, with cboReaders as the Control editor.
        /// </summary>
        private void SetupReaderGrid()
        {
            foreach (UltraGridColumn _Column in grdReaders.DisplayLayout.Bands[0].Columns)
            {
                switch (_Column.Key)
                {
                    case "RdrNo":
                        _Column.Header.Caption = LanguageLoader.GetText("ACLinkView_ReaderNo");
                        _Column.Hidden = false;
                        break;

                    case "ReaderName":
                        _Column.Header.Caption = LanguageLoader.GetText("String_ReaderName");
                        _Column.Hidden = false;
                        break;

                    case "Control":
                        _Column.Header.Caption = LanguageLoader.GetText("String_Control");
                        _Column.Hidden = false;
                        _Column.EditorControl = cboReaders;
                        break;

                    default:
                        _Column.Hidden = true;
                        break;
                }
            }
            if (grdReaders.DisplayLayout.Bands[0].Columns.Count > 0)
            grdReaders.DisplayLayout.Bands[0].Columns["Control"].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;

        }

        /// <summary>
        /// Same layout as the relay grid, with cboInputs as the Control editor.
        /// </summary>
        private void SetupInputGrid()
        {
            foreach (UltraGridColumn _Column in grdInputs.DisplayLayout.Bands[0].Columns)
            {
                switch (_Column.Key)
                {
                    case "InpNo":
                        _Column.Header.Caption = LanguageLoader.GetText("ACLinkView_InputNo");
                        _Column.Hidden = false;
                        break;

                    case "InputName":
                        _Column.Header.Caption = LanguageLoader.GetText("String_InputName");
                        _Column.Hidden = false;
                        break;

                    case "Control":
                        _Column.Header.Caption = LanguageLoader.GetText("String_Control");
                        _Column.Hidden = false;
                        _Column.EditorControl = cboInputs;
                        break;

                    default:
                        _Column.Hidden = true;
                        break;
                }
            }

            if (grdInputs.DisplayLayout.Bands[0].Columns.Count > 0)
            grdInputs.DisplayLayout.Bands[0].Columns["Control"].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;

            }

        /// <summary>
        /// Personnel rows are categories: number, description and Control stay visible, and
        /// cboCategories edits Control.
        /// </summary>
        private void SetupPersonnelGrid()
        {

            foreach (UltraGridColumn _Column in grdPersonnel.DisplayLayout.Bands[0].Columns)
            {
                switch (_Column.Key)
                {
                    case "CatNo":
                        _Column.Header.Caption = LanguageLoader.GetText("ACLinkView_CategoryNo");
                        _Column.Hidden = false;
                        break;

                    case "Description":
                        _Column.Header.Caption = LanguageLoader.GetText("ACLinkView_CategoryName");
                        _Column.Hidden = false;
                        break;

                    case "Control":
                        _Column.Header.Caption = LanguageLoader.GetText("String_Control");
                        _Column.Hidden = false;
                        _Column.EditorControl = cboCategories;
                        break;

                    default:
                        _Column.Hidden = true;
                        break;
                }
            }

            if (grdPersonnel.DisplayLayout.Bands[0].Columns.Count > 0)
            grdPersonnel.DisplayLayout.Bands[0].Columns["Control"].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;

        }
        /// <summary>
        /// Panels come from a method call while the device tables come from properties; all five
        /// must be set before SetDeviceDataSources or the panel button checks use them.
        /// </summary>
        private void LoadControlGridData()
        {
            PanelGridData = GetPanelList();
            RelayGridData = GetRelayGridData;
            ReaderGridData = GetReaderGridData;
            InputGridData = GetInputGridData;
            PersonnelGridData = GetPersonnelGridData;
        }
        #endregion

        #region Control Setup

        /// <summary>
        /// The security level is fetched once per view and cached behind its flag. Levels -1 and 0
        /// enable the button only when undo is unchecked and at least one panel row exists, but
        /// level 0 on an existing record can only turn an enabled button off. Level 1 disables it,
        /// 2 hides it, and any other value leaves it as it was.
        /// </summary>
        private void EnableAddPanelControl()
        {
            if (!addPanelButtonSecurityLevelLoaded)
            {
                securityLevelAddPanelButton = GetSecurityLevel(btnAddPanel.Name);
                addPanelButtonSecurityLevelLoaded = true;
            }
            if (securityLevelAddPanelButton == -1)
            {
                if (AddingNew)
                {
                    btnAddPanel.Enabled = !chkUndoALP.Checked && (PanelGridData.Rows.Count > 0);
                }
                else
                {
                    btnAddPanel.Enabled = !chkUndoALP.Checked && (PanelGridData.Rows.Count > 0);
                }
            }
            else if (securityLevelAddPanelButton == 0)
            {
                if (AddingNew)
                    btnAddPanel.Enabled = !chkUndoALP.Checked && (PanelGridData.Rows.Count > 0);
                else
                    btnAddPanel.Enabled = btnAddPanel.Enabled && !chkUndoALP.Checked && (PanelGridData.Rows.Count > 0);
            }
            else if (securityLevelAddPanelButton == 1)
            {
                btnAddPanel.Enabled = false;
            }
            else if (securityLevelAddPanelButton == 2)
            {
                btnAddPanel.Visible = false;
            }
        }
        /// <summary>
        /// Levels 0 and -1 need more than one panel row, so the last remaining panel can never be
        /// removed; 1 disables and 2 hides, again with the level cached after the first lookup.
        /// </summary>
        private void EnableRemovePanelControl()
        {
            if (!removePanelButtonSecurityLevelLoaded)
            {
                securityLevelRemovePanelButton = GetSecurityLevel(btnRemovePanel.Name);
                removePanelButtonSecurityLevelLoaded = true;
            }
            if (securityLevelRemovePanelButton == 0 || securityLevelRemovePanelButton == -1)
            {
                btnRemovePanel.Enabled = !chkUndoALP.Checked && (PanelGridData.Rows.Count > 1);
            }
            else if (securityLevelRemovePanelButton == 1)
            {
                btnRemovePanel.Enabled = false;
            }
            else if (securityLevelRemovePanelButton == 2)
            {
                btnRemovePanel.Visible = false;
            }
        }
        /// <summary>
        /// Level 0 ties the dropdown's visibility to the undo checkbox; 1 shows the dropdown and
        /// its label with the checkbox but keeps it disabled; 2 hides both. For -1 or any other
        /// value nothing is changed here.
        /// </summary>
        private void VisibleUndoALPDropdownControl()
        {
            if (!undoALPDropdownSecurityLevelLoaded)
            {
                securityLevelUndoALPDropdown = GetSecurityLevel(cboALPToUndo.Name);
                undoALPDropdownSecurityLevelLoaded = true;
            }
            if (securityLevelUndoALPDropdown == 0)
            {
                cboALPToUndo.Visible = chkUndoALP.Checked;
            } 
            else if (securityLevelUndoALPDropdown == 1)
            {
                cboALPToUndo.Visible = lblALPToUnDo.Visible = chkUndoALP.Checked;
                cboALPToUndo.Enabled = false;
            }
            else if (securityLevelUndoALPDropdown == 2)
            {
                cboALPToUndo.Visible = lblALPToUnDo.Visible = false;
            }
        }

        /// <summary>
        /// Looks the level up by the control's Name and this view's SecurityScreenName, so renaming
        /// a control changes which setting applies.
        /// </summary>
        private int GetSecurityLevel(string ctrlName)
        {
            return VelriRex.Plugin.Common.ToolbarHelper.GetCustomButtonSecurity(ctrlName, SecurityScreenName);
        }
        /// <summary>
        /// Linear search of EventLookup for the row whose ValueMember equals the event code,
        /// returning its EventCat; 0 is returned when nothing matches.
        /// </summary>
        private int GetCat(int Event)
        {
            int catNo = 0;
            foreach (DataRow _Data in EventLookup.Rows)
            {
                if (Event.Equals(MiscUtils.CheckIntNull("ValueMember", _Data)))
                {
                    catNo = MiscUtils.CheckIntNull("EventCat", _Data);
                    break;
                }
            }

            return catNo;
        }

        /// <summary>
        /// The PositionChanged handler is detached while the panel grid is moved to the row whose
        /// PnlNo equals PnlRef, and the device filters are applied directly instead.
        /// </summary>
        private void SyncPanelGrid()
        {
            // disable potentially buggy binding
            bsPanels.PositionChanged -= new EventHandler(bsPanels_PositionChanged);

            // sync panel grid selected panel with current mainTable panel value
            bsPanels.Position = bsPanels.Find("PnlNo", PnlRef);

            // refresh device grids
            try
            {
                // Exceptions from filtering are swallowed so the handler below is always attached
                // again.
                SyncBindingSource();
            }
            catch (Exception)
            { }
            // re-enable potentially buggy binding
            bsPanels.PositionChanged += new EventHandler(bsPanels_PositionChanged);
        }

        /// <summary>
        /// Used for new records: every device binding source is detached and the panel rows are
        /// cleared, leaving all grids empty.
        /// </summary>
        private void ClearDeviceDataSources()
        {

            // DataMember is emptied after DataSource is nulled so a leftover member is not
            // resolved against a later source.
            bsPanels.DataSource = null; bsPanels.DataMember = string.Empty;
            if (PanelGridData != null && PanelGridData.Rows.Count > 0)
            {
                // Clearing rows empties the PanelGridData table itself, so the button checks that
                // read its row count now see zero.
                PanelGridData.Rows.Clear();
            }

            bsRelays.DataSource = null;
            bsRelays.DataMember = string.Empty;
            bsRelays.DataSource = null;

            bsReaders.DataSource = null;
            bsReaders.DataMember = string.Empty;
            bsReaders.DataSource = null;

            bsInputs.DataSource = null; bsInputs.DataMember = string.Empty;
            bsInputs.DataSource = null;

            bsPersonnel.DataSource = null;
            bsPersonnel.DataMember = string.Empty;
            bsPersonnel.DataSource = null;
        }

        /// <summary>
        /// Each source is nulled and its DataMember emptied before the new table is attached, so a
        /// stale member is not looked up against the new table.
        /// </summary>
        private void SetDeviceDataSources()
        {
            bsPanels.DataSource = null; bsPanels.DataMember = string.Empty;
            bsPanels.DataSource = PanelGridData;

            bsRelays.DataSource = null;
            bsRelays.DataMember = string.Empty;
            bsRelays.DataSource = RelayGridData;

            bsReaders.DataSource = null;
            bsReaders.DataMember = string.Empty;
            bsReaders.DataSource = ReaderGridData;

            bsInputs.DataSource = null;
            bsInputs.DataMember = string.Empty;
            bsInputs.DataSource = InputGridData;

            bsPersonnel.DataSource = null;
            bsPersonnel.DataMember = string.Empty;
            bsPersonnel.DataSource = PersonnelGridData;

        }

        /// <summary>
        /// Creates a datatable with a single row to be used as the enforced by reader control
        /// </summary>
        private void SetupShortLookup()
        {
            DataTable _Data = null;
            _Data = new DataTable("Short");

            DataColumn dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.Int32");
            dc.ColumnName = "ValueMember";
            dc.ReadOnly = false;
            _Data.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "DisplayMember";
            dc.ReadOnly = false;
            _Data.Columns.Add(dc);


            _Data.PrimaryKey = new DataColumn[1] { _Data.Columns["ValueMember"] };

            // Add a row to "Short" table for "All Local Readers" option.
            DataRow _NewRow = _Data.NewRow();
            _NewRow["ValueMember"] = 0;
            // PrefixOrString gets the display text from the "List" prefix and the given string.
            _NewRow["DisplayMember"] = LanguageLoader.PrefixOrString("List", "All Local Readers");
            _Data.Rows.Add(_NewRow);

            cboEnforcedAtReader.DataSource = null;
            cboEnforcedAtReader.DataMember = null;
            cboEnforcedAtReader.DataSource = _Data;
            cboEnforcedAtReader.DisplayMember = "DisplayMember";
            cboEnforcedAtReader.ValueMember = "ValueMember";
            cboEnforcedAtReader.Value = 0; //Default value
        }

        /// <summary>
        /// Syncronizes all binding sources in this form with the one currently selected in PanelGrid
        /// </summary>
        private void SyncBindingSource()
        {
            if (bsPanels.Count > 0)
            {
                string panelNo = ((DataRowView)bsPanels.CurrencyManager.Current)["PnlNo"].ToString();
                bsRelays.Filter = "PnlRef = " + panelNo;
                bsReaders.Filter = "PnlRef = " + panelNo;
                bsInputs.Filter = "PnlRef = " + panelNo;
                bsPersonnel.Filter = "PnlNo = " + panelNo;
                // Enforced readers are refreshed for the same panel number, so it must parse as an
                // int here.
                this.RefreshEnforcedReaders(Convert.ToInt32(panelNo));
            }

        }

        /// <summary>
        /// Set privilege control max progNo
        /// </summary>
        /// <param name="progNo"></param>
        private void CheckMaxAlp(int progNo)
        {
            if (progNo > 227)
            {
                ShowMessage(LanguageLoader.GetText("ACLinkView_MaxAlps"));
                cboPanel.Value = null;
                seProgNo.Value = null;
            }
        }

        /// <summary>
        /// The lookup name is chosen from the undo flag and DelayedLookups. Rows are translated
        /// with the "String" prefix, while the relay and input lists use "List".
        /// </summary>
        private void SetupReaderControl(bool pUndoALP)
        {
            string sql = pUndoALP ? (DelayedLookups ? "readerundocontrollist" : "readerundocontrollist1") :
                                    (DelayedLookups ? "readercontrollist" : "readercontrollist1");

            DataTable dt = GetStaticTable(sql);

            if (dt.Rows.Count > 0)
            {
                LanguageLoader.TranslateTable(dt, "String", "DisplayMember");
            }

            cboReaders.DataSource = dt;
            cboReaders.ValueMember = "ValueMember";
            cboReaders.DisplayMember = "DisplayMember";
        }

        /// <summary>
        /// Set undo relay/control combo boxes data source
        /// </summary>
        /// <param name="pUndoALP"></param>
        private void SetupRelaysControl(bool pUndoALP)
        {
            string sql = pUndoALP ? (DelayedLookups ? "undorelaycontrollist" : "controllist1") :
                                    (DelayedLookups ? "controllist" : "controllist1");

            DataTable dt = GetStaticTable(sql);

            if (dt.Rows.Count > 0)
            {
                LanguageLoader.TranslateTable(dt, "List", "DisplayMember");
            }

            cboRelays.DataSource = dt;
            cboRelays.ValueMember = "ValueMember";
            cboRelays.DisplayMember = "DisplayMember";
        }

        /// <summary>
        /// Set undo input/control combo boxes data source
        /// </summary>
        /// <param name="pUndoALP"></param>
        private void SetupInputsControl(bool pUndoALP)
        {
            string sql = pUndoALP ? (DelayedLookups ? "undoinputcontrollist" : "inputcontrollist1") :
                                    (DelayedLookups ? "inputcontrollist" : "inputcontrollist1");

            DataTable dt = GetStaticTable(sql);

            if (dt.Rows.Count > 0)
            {
                LanguageLoader.TranslateTable(dt, "List", "DisplayMember");
            }

            cboInputs.DataSource = dt;
            cboInputs.ValueMember = "ValueMember";
            cboInputs.DisplayMember = "DisplayMember";
        }

        /// <summary>
        /// Set undo categories/control combo boxes data source
        /// </summary>
        /// <param name="pUndoALP"></param>
        private void SetupPersonnelControl(bool pUndoALP)
        {
            string sql = pUndoALP ? (DelayedLookups ? "undocategorycontrollist" : "categorycontrollist1") :
                                    (DelayedLookups ? "categorycontrollist" : "categorycontrollist1");

            DataTable dt = GetStaticTable(sql);

            //This translation is no longer in the database
            if (dt != null && dt.Rows.Count == 3)
            {
                dt.Rows[1]["DisplayMember"] = LanguageLoader.GetText("String_Cancel_Denial");
                dt.Rows[2]["DisplayMember"] = LanguageLoader.GetText("LockdownAreasView_Deny");
            }

            cboCategories.DataSource = dt;
            cboCategories.ValueMember = "ValueMember";
            cboCategories.DisplayMember = "DisplayMember";
        }

        private void SetupBusinessRules()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

    }
}
