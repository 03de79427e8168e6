/*
 * Provides the editing side of the activity-link screen. It reacts to the panel, relay and
 * personnel grids, adds panels through a lookup dialog, validates the link, writes per-device rows
 * into the "ActiveLinks" table, and supplies query names, parameters and lookup tables to the
 * plugin base class. PnlRef and ProgNo are the shared key: cboPanel, seProgNo, CreateNewDevice and
 * SaveChanges set them, and GetTableByPK, GetParameters, GetPanelList and GetUndoCount send them
 * as query parameters. SaveChanges must commit grid edits, pass IsValid and CheckAllRules, refresh
 * the key, and copy the grid state through SaveActivityLinkDetails before base.SaveChanges runs.
 * CancelChanges reloads the object and redisplays the lookups with the Undo checkbox validation
 * detached.
 */
namespace VelriRex.Configuration
{
    #region Namespaces

    using System;
    using System.Collections;
    using System.Data;
    using VelriRex.Plugin.Common;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using VelriRex.KnownObjects;
    using Telratix.Common;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinEditors;
    using VelriRex.BL.ClientDataHandler;
    using VelriRex.Languages;
    using System.Linq;
    using System.Drawing;
    using System.Text;
    using Infragistics.Win.CheckEditor;

    #endregion

    /// <summary>
    /// Summary description for ActivityLinksView.
    /// </summary>
    public partial class ActivityLinksView : PluginGridTabBase
    {
        #region Public Methods

        /// <summary>
        /// Handle formatting
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">InitializeRowEventArgs object containing row, etc. for initialize row event</param>
        private void ugPanels_InitializeRow(object sender, InitializeRowEventArgs e)
        {  
            
            //check for null row 
            if (e.Row != null)
            {
                // The first cell holds the panel number. A row is shown bold only when that cell
                // holds a boxed int equal to PnlRef, the link's own panel. The IsAssignableFrom
                // test keeps DBNull and values of other types away from Convert.ToInt32.
                if (e.Row.Cells.Count > 0)
                {
                    // code added: V7.5 I/O browser did not match V7.4
                    if (e.Row.Cells[0].Value != null && typeof(int).IsAssignableFrom(e.Row.Cells[0].Value.GetType()) && Convert.ToInt32(e.Row.Cells[0].Value) == PnlRef)
                    {
                        e.Row.Appearance.FontData.Bold = DefaultableBoolean.True;
                    }
                }
                
            }
        }
        /// <summary>
        /// Moving between panel rows re-syncs the dependent binding sources, and that sync must not
        /// count as a user edit.
        /// </summary>
        private void bsPanels_PositionChanged(object sender, EventArgs e)
        {
            try
            {
                // The flag is captured before the sync because SyncBindingSource can mark changes
                // made.
                var changesMade = ChangesMade;
                SyncBindingSource();

                // If there were no pending changes before the move, the flag is cleared again.
                // Real edits made earlier stay flagged. Any exception from the sync is discarded.
                if (!changesMade)
                {
                    ResetChangesMade();
                }
            }
            catch { }
        }



        /// <summary>
        /// Handle formatting
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">InitializeRowEventArgs object containing row, etc. for initialize row event</param>
        private void ugRelays_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // TRCCR#: 00266376 - V7.5 The highlight feature is not working on the Schedule and Control dropdowns in Activity Link window
            if (e.Row.Cells.Count > 0 && Convert.ToInt32(e.Row.Cells["Control"].Value) != 0)
            {
                // A relay row with a nonzero Control value is tinted to show it takes part in the
                // link. A row with Control 0 keeps the default appearance.
                e.Row.Appearance.BackColor = Color.Lavender;
            }
        }

        /// <summary>
        /// Add row to panel grid
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">EventArgs object for button click event</param>
        private void ubAddPanel_Click(object sender, EventArgs e)
        {
            // The lookup form is created on first use and reused afterwards. Its ReturnResults
            // collection is cleared by ubRemovePanel_Click, CancelChanges and a successful
            // SaveChanges.
            if (pnlSelectForm == null)
            {
                pnlSelectForm = new PanelLookupForm();
            }

            try
            {
                // The panel lookup is fetched again on every click, so rows deleted from the view
                // on an earlier click come back.
                var ds = ClientData.GetResultSet("newpanellookup");

                if (Telratix.Common.MiscUtils.GotTable(ds))
                {
                    PanelLookup = ds.Tables[0];
                    // The Sort on PnlNo is required because DataView.Find below searches the sort
                    // key column.
                    PanelLookup.DefaultView.RowFilter = "PanelType < 100";
                    PanelLookup.DefaultView.Sort = "PnlNo ASC";
                    // remove panels already on grid
                    foreach (DataRow row in PanelGridData.Rows)
                    {
                        // Panels removed from the grid are skipped, because reading fields of a
                        // Deleted row throws. This also lets a removed panel be offered again.
                        if (row.RowState != DataRowState.Deleted)
                        {
                            int index =
                                PanelLookup.DefaultView.Find(Convert.ToInt16(row["PnlNo"]));
                            // remove only if already there
                            if (index != -1)
                            {
                                // Deleting through the view removes the row from PanelLookup, so
                                // the dialog only lists panels not yet on the grid.
                                PanelLookup.DefaultView.Delete(index);
                            }
                        }
                    }

                    // The dialog receives the filtered, sorted table as its data.
                    pnlSelectForm.FormDataSet = PanelLookup;

                    // Only an OK result adds anything. Cancel leaves the grid and the change flag
                    // untouched.
                    if(pnlSelectForm.ShowDialog()==DialogResult.OK)
                    {
                        if (pnlSelectForm.ReturnResult[0] != null)
                        {
                            // Each returned object[] is added unless its first element equals the
                            // int in the first cell of some existing grid row. For example, with
                            // panels 3 and 5 on the grid and 5 and 7 returned, only 7 is added.
                            // The new row's columns take p[0], p[2], p[1] in that order.
                            pnlSelectForm.ReturnResults.OfType<object[]>().Where(
                                p => grdPanels.Rows.OfType<UltraGridRow>().Select(r => r.Cells[0].Value)
                                    .OfType<int>().All(v => v != (int)p[0])).ToList()
                                .ForEach(p => PanelGridData.Rows.Add(p[0], p[2], p[1]));
                            // The last grid row becomes active. Normally this is the panel just
                            // added.
                            grdPanels.ActiveRow = grdPanels.Rows[grdPanels.Rows.Count - 1];
                            SetChangesMade();
                            EnableAddPanelControl();
                            EnableRemovePanelControl();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookup query or the dialog is rethrown to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// Remove row from panel grid
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">EventArgs object for button click event</param>
        private void ubRemovePanel_Click(object sender, EventArgs e)
        {
            // The current bsPanels row is checked against PnlRef. The link's own panel cannot be
            // removed, and the user gets an information message instead.
            if (Convert.ToInt32(((DataRowView)bsPanels.CurrencyManager.Current)["PnlNo"]) != PnlRef)
            {
                // Answering Yes calls ClientData.InvokeZenmezoCallBack for the program number
                // before the row goes. Answering No still removes the row.
                if (ShowMessageYesNo(LanguageLoader.GetText("String_ALP_Undo_To_Original_Confirmation"), LanguageLoader.GetText("String_Confirmation")) == DialogResult.Yes)
                {
                    #region Restore Panel to original values

                    int progNo = MiscUtils.NullableIntToInt(seProgNo.Value);
                    // A program number of 0 or less skips the callback.
                    if (progNo > 0)
                    {
                        ClientData.InvokeZenmezoCallBack(false, 27, progNo, 1, -1, -1, -1);
                    }
                    #endregion
                }
                // The removal happens whether or not the user confirmed the restore.
                bsPanels.RemoveCurrent();
                //TRC: 00256333 - Unable to identify the Link Panel was deleted.
                SetChangesMade();

                // Rows.Count also counts rows left in the Deleted state. The button is disabled
                // only when Rows.Count minus one equals 1; for example, 2 rows give 1 and disable
                // it.
                int countPanels = PanelGridData.Rows.Count - 1;
                btnRemovePanel.Enabled = countPanels != 1;
                // Earlier dialog picks are dropped so they are not matched against the changed
                // grid.
                pnlSelectForm.ReturnResults.Clear();

                // Dependent device sources are re-synced to the new current panel.
                SyncBindingSource();

                // An active row is set only when rows remain, so an empty grid is never indexed.
                if (grdPanels.Rows.Count > 0)
                    grdPanels.ActiveRow = grdPanels.Rows[grdPanels.Rows.Count - 1];
            }
            else
            {
                ShowInformationMessage(LanguageLoader.GetText("ACLinkView_CannotRemoveDefaultPanel"), LanguageLoader.GetText("String_Information"));
            }            
        }

        protected override bool CancelChanges()
        {
            // The checkbox validation handler is detached while base.CancelChanges reverts the
            // data. Otherwise reverting chkUndoALP would run chkUndoALP_ValidateCheckState during
            // the undo. The handler is re-attached afterwards whatever the result.
            bool result = false;
            this.chkUndoALP.ValidateCheckState -= new ValidateCheckStateHandler(this.chkUndoALP_ValidateCheckState);
            result = base.CancelChanges();
            this.chkUndoALP.ValidateCheckState += new ValidateCheckStateHandler(this.chkUndoALP_ValidateCheckState);
            // Don't run this stuff when its called from the initial Modify (ie from the scripting thing)
            if (!InLoadingData && result)
            {
                // Pending grid row edits are committed before the object is reloaded from
                // CurrentObjectId.
                grdRelays.PerformAction(UltraGridAction.CommitRow);
                grdReaders.PerformAction(UltraGridAction.CommitRow);
                grdInputs.PerformAction(UltraGridAction.CommitRow);
                grdPersonnel.PerformAction(UltraGridAction.CommitRow);

                // The object is reloaded from its id so the view shows the stored state again.
                LoadObjectFromId(CurrentObjectId);

                // Lookups and panel buttons are rebuilt for the reloaded data, and stale dialog
                // picks are cleared.
                DisplayDelayedLookups();
                EnableAddPanelControl();
                EnableRemovePanelControl();
                
                pnlSelectForm.ReturnResults.Clear();

                // When the reloaded MActiveLinks table has no rows, ClearTablesWhenNorecords
                // empties the dependent tables.
                if (bc.WriteData.Data.Tables["MActiveLinks"].Rows.Count.Equals(0))
                {
                    ClearTablesWhenNorecords();
                }
                DataSet ds = bc.WriteData.Data;
                // cboDevice is restored from the Device column of the first main-table row, if
                // that row exists.
                if (ds != null && ds.Tables[bc.WriteData.MainTable].Rows.Count > 0)
                {
                    cboDevice.Value = MiscUtils.CheckIntNull("Device", ds.Tables[bc.WriteData.MainTable].Rows[0]);
                }
            }

            return result;
        }



        protected override string DeletePrompt()
        {
            // The prompt is two localized strings joined by a newline.
            var sBuffer = new StringBuilder();

            sBuffer.Append(LanguageLoader.GetText("ACLinkView_DeletePrompt1"));
            sBuffer.Append(Environment.NewLine);
            sBuffer.Append(LanguageLoader.GetText("ACLinkView_DeletePrompt2"));
                
             return sBuffer.ToString();
        }

        /// <summary>
        /// Performs client side checks on data.
        /// </summary>
        bool CheckAllRules()
        {
            // The checks run in a fixed order, and each failure shows at most one message from
            // this method. First the 16-limit check on inputs and relays returns false at once.
            // Then come a visible device combo with no value, then an Undo link with no link
            // chosen, and only when both pass, the duplicate check.
            bool result = true;
            // isChnaged is set true here before CheckForGreater16 runs. grdPersonnel_CellChange
            // sets the same flag from the personnel cell value.
            isChnaged = true;

            // When CheckForGreater16 is true for either source, the save is rejected at once,
            // before the device and undo checks.
            if (CheckForGreater16(bsInputs) || CheckForGreater16(bsRelays))
            {
                return false;
            }
            // A device is required only while its combo is visible.
            if (cboDevice.Visible && cboDevice.Value == null)
            {
                result = false;
                ShowInformationMessage(LanguageLoader.GetText("ACLinkView_DeviceHasNotBeenSelected"), LanguageLoader.GetText("String_Information"));  
            }
            else if (chkUndoALP.Checked && cboALPToUndo.Value == null)
            {
                result = false;
                ShowInformationMessage(LanguageLoader.GetText("ACLinkView_NoLinkedActivityLink"), LanguageLoader.GetText("String_Information"));
            }
            else
            {
                // Empty editors become 0. Category counts only while seCategory is visible; for
                // example, a hidden spinner holding 4 gives 0.
                int panel = cboPanel.Value != null ? Convert.ToInt32(cboPanel.Value) : 0;
                int eventName = cboEventName.Value != null ? Convert.ToInt32(cboEventName.Value) : 0;
                int device = cboDevice.Value != null ? Convert.ToInt32(cboDevice.Value) : 0;
                int category = seCategory.Value != null && seCategory.Visible ? Convert.ToInt32(seCategory.Value) : 0;
                int progNo = seProgNo.Value != null ? Convert.ToInt32(seProgNo.Value) : 0;

                // The normalized category is written back, so a hidden category is stored as 0.
                seCategory.Value = category; // Workaround - set original soucre with display and save values of category.

                // we show warning only if new record is added, duplication may occur from instances of PPM browser
                if (AddingNew && CheckForDuplicateALP(panel, eventName, device, category, progNo))
                {
                    // Duplicates are checked only when adding. Existing links being edited skip
                    // this query.
                    result = false;
                    ShowInformationMessage(LanguageLoader.GetText("ACLinkView_DuplicateLink"), LanguageLoader.GetText("String_Information"));
                }
            }


            return result;
        }


        protected override string[] ScheduleColumns
        {
            // "Schedule" is the only schedule column reported to the base class.
            get { return new string[] {"Schedule"}; }
        }

        /// <summary>
        /// Performs client side checks on data and then calls base Save method.
        /// </summary>
        protected override bool SaveChanges()
        {
            // The method returns false unless base.SaveChanges succeeds, and on every early exit.
            bool result = false;

            // Without a working business layer, nothing is checked and false is returned.
            if (bc != null && bc.BusinessLayerOk)
            {
                // A Device left as DBNull in the first MActiveLinks row is filled from the combo,
                // or with 0 when no device is chosen.
                if (string.IsNullOrEmpty(bc.WriteData.Data.Tables["MActiveLinks"].Rows[0]["Device"].ToString()))
                {
                    bc.WriteData.Data.Tables["MActiveLinks"].Rows[0]["Device"] = cboDevice.Value != null ? Convert.ToInt32(cboDevice.Value) : 0;
                }

                // Convert.ToInt32 gives 0 for a null editor value, so these never throw on an
                // empty selection.
                int prog = Convert.ToInt32(seProgNo.Value);
                int pnlnum = Convert.ToInt32(cboPanel.Value);

                // ALPExists queries only when adding, and shows its own message on a clash.
                if (ALPExists(pnlnum, prog))
                    return false;
                
                if (cboPanel.Value == null)
                {
                    ShowInformationMessage(LanguageLoader.GetText("String_NoPanelselected"), LanguageLoader.GetText("String_Information"));
                    return false;
                }
                else if (cboEventName.Value == null)
                {
                    ShowInformationMessage(LanguageLoader.GetText("ACLinkView_EventNameNoSelected", "Event Name and/or Device has not been selected"), LanguageLoader.GetText("String_Information"));
                    return false;
                }
                // Pending cell edits in all four device grids are pushed into their bound tables.
                // IsValid, CheckAllRules and SaveActivityLinkDetails read those tables.
                grdInputs.UpdateData();
                grdReaders.UpdateData();
                grdRelays.UpdateData();
                grdPersonnel.UpdateData();
                
                if (IsValid(bc) && CheckAllRules())
                {
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;//Holidays dont work when filter used in Panel Acvitity Links 
                    EndEdit();

                    // PnlRef and ProgNo are refreshed from the editors because
                    // SetControlsForDevice stamps new ActiveLinks rows with them.
                    PnlRef = Convert.ToInt32(cboPanel.Value);
                    ProgNo = Convert.ToInt32(seProgNo.Value);
                    SaveActivityLinkDetails(PanelGridData, RelayGridData, ReaderGridData, InputGridData, PersonnelGridData);
                    // When CheckScheduleAssignedCount is true, the save stops before the base
                    // write. The ActiveLinks rows copied above stay in the in-memory data.
                    if (CheckScheduleAssignedCount(PnlRef))
                    {
                        return false;
                    }
                    if (base.SaveChanges())
                    {
                        // Dialog picks are cleared only after a successful base save.
                        pnlSelectForm.ReturnResults.Clear();
                        return true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sets up the lookup for zero index fields
        /// </summary>
        private void DisplayDelayedLookups()
        {
            // DelayedLookups is overridden below to return true, so this block always runs in this
            // class.
            if (DelayedLookups)
            {
                // This sets up lookup with 0 to "None"
                SetDelayedLookup(tcMain, "mactivelinks", GetActivityLinkJoins, bc);

                // A new link whose schedule combo has no data source gets a single short lookup
                // mapping 0 to "Not Used".
                if (AddingNew && cboControlBySchedule.DataSource == null)
                {
                    cboControlBySchedule.SetupShortLookup(0, 0, "Not Used");
                }

                if (AddingNew)
                {
                    // When adding, the manual control privilege combo is replaced by a lookup
                    // mapping 0 to "All".
                    cboManualControlPrivilege.SetupShortLookup(0, 0, "All");
                }
            }
        }

        protected override void PostAddNewToView()
        {
            base.PostAddNewToView();
            // After a new record is set up, focus goes to the panel combo, the first value the
            // user must pick.
            cboPanel.Focus();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Validate cell value on grid is true/false
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">CellEventArgs object for grid cell event</param>
        private void grdPersonnel_CellChange(object sender, CellEventArgs e)
        {
            // isChnaged is false when the cell Value equals a boxed int 0, and true otherwise.
            if (e.Cell.Value.Equals(0))
            {
                isChnaged = false;
            }
            else
            {
                isChnaged = true;
            }

            // When the editor's value is positive and CheckForGreater16 reports too many, the edit
            // is cancelled and the cell reverts. Any other change is flagged as a pending change.
            if (Convert.ToInt32(e.Cell.EditorResolved.Value) > 0 && CheckForGreater16(bsPersonnel))
            {
                e.Cell.CancelUpdate();
            }
            else
            {
                SetChangesMade();
            }
        }

        private void grdPersonnel_KeyDown(object sender, KeyEventArgs e)
        {
            
            // Only the "Control" column accepts typing. Elsewhere every non-navigation key is
            // suppressed, and Delete is suppressed too, even when IsNavKey accepts it.
            if (grdPersonnel.ActiveCell != null)
            {

                if (!grdPersonnel.ActiveCell.Column.Key.Equals("Control"))
                {
                    if (!MiscUtils.IsNavKey(e.KeyCode) || e.KeyCode.Equals(Keys.Delete))
                    {
                        e.SuppressKeyPress = true;
                    }
                }

            }

        }
         
        /// <summary>
        /// Sets up cboEnforcedAtReader with data from database.
        /// </summary>
        /// <param name="pPnlNo"></param>
        private void RefreshEnforcedReaders(int pPnlNo)
        {
            // The reader list is fetched for the given panel.
            DataTable dt = GetEnforcedReadersLookup(pPnlNo);
            
            //Error: Update cell value by combobox when value of source binding is changed
            cboEnforcedAtReader.DataMember = null;
            // Clearing DataMember and DataSource first makes the combo drop the previous panel's
            // list before it is rebound.
            cboEnforcedAtReader.DataSource = null;

            cboEnforcedAtReader.DisplayMember = "DisplayMember";
            cboEnforcedAtReader.ValueMember = "ValueMember";
            // When no table comes back, the combo stays unbound and only the value restore below
            // runs.
            if (dt != null)
            {
                LanguageHelper.SetLookupDisplayMember(ref dt,
                    "ValueMember", "DisplayMember", "0");
                cboEnforcedAtReader.DataSource = dt;
            }

            // The selection is restored from the current panel row after the rebinding.
            SetCboEnforcedAtReaderValue();
        }

        /// <summary>
        /// Restore cboEnforcedAtReader's value after changes selection.
        /// </summary>
        private void SetCboEnforcedAtReaderValue()
        {
            try
            {
                // The value comes from the CatReader column of the current panel row. Any
                // exception, such as having no current row, leaves the combo value unchanged.
                string PnlNo = ((DataRowView)this.bsPanels.CurrencyManager.Current)["PnlNo"].ToString();

                if (!string.IsNullOrEmpty(PnlNo))
                {
                    // The filter is built from the PnlNo text, so it relies on PnlNo being
                    // numeric.
                    DataRow[] dr = PanelGridData.Select("PnlNo = " + PnlNo);

                    //error: Make sure user click Cancel button after change panel.
                    //Code doesn't care about when System event occurs.

                    if (dr != null && dr.Length > 0)
                    {
                        // A DBNull CatReader and a missing panel row both select 0.
                        if (Convert.IsDBNull(dr[0]["CatReader"]))
                        {
                            cboEnforcedAtReader.Value = 0;
                        }
                        else
                        {
                            cboEnforcedAtReader.Value = MiscUtils.CheckIntNull("Catreader", dr[0]);
                        }
                    }
                    else
                    {
                        cboEnforcedAtReader.Value = 0;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Update and synchronize PanelGridData's data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboEnforcedAtReader_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The combo's value is written back into the Catreader column of the current panel
                // row, with 0 when the combo is empty. Setting the value from
                // SetCboEnforcedAtReaderValue can raise this handler, which then writes that value
                // back. Exceptions are discarded.
                string PnlNo = ((DataRowView)this.bsPanels.CurrencyManager.Current)["PnlNo"].ToString();
                if (!string.IsNullOrEmpty(PnlNo))
                {
                    DataRow[] dr = PanelGridData.Select("PnlNo = " + PnlNo);

                    if (dr != null && dr.Length > 0)
                    {
                        int valueChanged = 0;
                        if (cboEnforcedAtReader.Value != null)
                        {
                            valueChanged = Convert.ToInt32(cboEnforcedAtReader.Value);
                        }

                        dr[0]["Catreader"] = valueChanged;
                       
                    }
                }
            }
            catch { }
        }



        #endregion

        #region Protected Methods
        /// <summary>
        /// Retrieve the name of the field to be used to display description in
        /// grid for viewing
        /// </summary>
        protected override string GetGridKeyPreviewFieldName
        {
            get
            {
                // The grid preview shows the PnlRef field.
                return "PnlRef";
            }
        }

        protected override string GetEditorCaption
        {
            get { return LanguageLoader.GetText("String_Activity_Links", "Activity Links"); }
        }

        /// <summary>
        /// Retrieve the name of the Stored procedure to use for this object
        /// </summary>
        protected override string GetDataItemName
        {
            // The same query name is used by GetGridResultSet to load the browse grid.
            get { return "activitylinksgrid"; }
        }

        /// <summary>
        /// Overridden to loads the arrayList with the columns to hide.
        /// The enhanced Columns (i.e., link to other tables for lookups,
        /// should be added here as well.
        /// </summary>
        protected override ArrayList HideColumnsArray()
        {
           // The key columns are hidden in the browse grid.
           return new ArrayList() { "caObjectID", "PnlRef", "ProgNo" };
        }

        protected override void DeleteEventReceived(string tableName)
        {
            // Only a delete event for the "panel" table (compared case-insensitively) sets the
            // grid to reload when it next becomes visible. Other tables are ignored.
            if (String.Compare(tableName, "panel", true) == 0)
            {
                LoadGridDataOnVisibleChanged = true;
            }
        }

        public int ProgNo
        {
            // The property reads and writes the progNo field. SetControlsForDevice uses that field
            // directly.
            get => progNo;
            set => progNo = value;
        }

        public int PnlRef
        {
            // The property reads and writes the pnlRef field. InternalDeleteItem and
            // SetControlsForDevice read it directly.
            get => pnlRef;
            set => pnlRef = value;
        }

        /// <summary>
        /// Retrieve the name of the Screen that SecurityScreenName calls back to
        /// </summary>
        protected override string ScreenName
        {
            get
            {
                return "ActivityLinks";
            }

        }

        /// <summary>
        /// Override base.DelayedLookups to decide how to show lookups.
        /// </summary>
        protected override bool DelayedLookups
        {
           // Always true, which makes DisplayDelayedLookups and CreateNewDevice take their
           // delayed-lookup branches.
           get { return true; }
        }

        public DataTable GetRelayGridData
        {
            get { return GetTableByPK("aclinkrelaygrid", true); }
        }

        private DataTable GetTableByPK(string pTableName, bool pPartitioned)
        {
            // Every query is keyed by PnlRef and ProgNo. OperatorId is added only when
            // partitioned, which is the case for the relay, reader and input grids but not for
            // personnel or the undo lookup. The first result table is returned, or null when the
            // query gives none.
            DataTable Retval = null;

            QueryParamList myParams = new QueryParamList();
            myParams.AddParam("PnlRef", DbType.Int32, PnlRef);
            myParams.AddParam("ProgNo", DbType.Int32, ProgNo);

            if (pPartitioned == true)
            {
                myParams.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            }

            DataSet ds = ClientData.GetResultSet(pTableName, myParams);

            if (ds != null && ds.Tables.Count > 0)
            {
                Retval = ds.Tables[0];
            }
            return Retval;
        }

        public DataTable GetReaderGridData
        {
            get { return GetTableByPK("aclinkReadergrid", true); }
        }

        public DataTable GetInputGridData
        {
            get { return GetTableByPK("aclinkInputgrid", true); }
        }

        public DataTable GetPersonnelGridData
        {
            get { return GetTableByPK("aclinkpersonnelgrid", false); }
        }

        public DataSet GetGridResultSet()
        {
            QueryParamList myParams = new QueryParamList();
            // The browse grid query is filtered only by the current operator, not by a panel or
            // program.
            myParams.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);

            DataSet ds = ClientData.GetResultSet(GetDataItemName, myParams);

            return ds;
        }

        /// <summary>
        /// Retrieves the parameters required to refresh the specified object
        /// </summary>
        /// <param name="pObjectId">Object Id to retrieve parameters for
        /// </param>
        /// <returns>QueryParamList containing parametrs for refreshing an object</returns>
        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            // Object refresh sends the object id together with the current PnlRef and ProgNo.
            QueryParamList myParams = new QueryParamList();
            myParams.AddParam("caObjectID", DbType.Guid, pObjectId);
            myParams.AddParam("PnlRef", DbType.Int32, PnlRef);
            myParams.AddParam("ProgNo", DbType.Int32, ProgNo);
            return myParams;
        }

        /// <summary>
        /// Calls the Plugins Add New routine
        /// </summary>
        public override void AddNew()
        {
            // After the base sets up the new record, the panel buttons and the Undo dropdown
            // visibility are refreshed for the empty link.
            base.AddNew();

            EnableAddPanelControl();
            EnableRemovePanelControl();
            VisibleUndoALPDropdownControl();
        }

        /// <summary>
        ///  Creates new activity link
        /// </summary>
        /// <returns> new activity link object Id </returns>
        protected override Guid CreateNewDevice()
        {
            string result = null;

            // Both key parts are reset to -1 until cboPanel_ValueChanged and seProgNo_ValueChanged
            // set real values.
            PnlRef = -1;
            ProgNo = -1;

            // An empty result text means the skeleton link was created. Any other text is the
            // error message shown below.
            bc = ClientData.AddNewActivityLink(0, ref  result, DelayedLookups);

            Guid objectId;

            if (string.IsNullOrEmpty(result))
            {
                AddingNew = true;

                // need to remove cache because skeleton is cached 
                ClientData.RemoveCacheByKey(DelayedLookups ? "eventlookup" : "eventlookup1");

                // A new object id is written into the first main-table row, along with defaults of
                // Schedule 0 and priority 20.
                objectId = Guid.NewGuid();
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = objectId;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Schedule"] = 0;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["priority"] = 20;

            }
            else
            {
                // On failure, Guid.Empty is returned after the message is shown.
                objectId = Guid.Empty;
                ShowMessage(result);
            }
            return objectId;

        }


        public DataTable GetPanelList()
        {
            DataTable retval = null;

            // The panel list comes from the static table first. The keyed query runs only when
            // that table has no rows.
            retval = GetStaticTable("aclinkpanelgrid1");

            if (retval.Rows.Count.Equals(0))
            {
                QueryParamList myParams = new QueryParamList();
                myParams.AddParam("PnlRef", DbType.Int32, PnlRef);
                myParams.AddParam("ProgNo", DbType.Int32, ProgNo);

                DataSet ds = ClientData.GetResultSet("aclinkpanelgrid", myParams);

                // If the query returns no tables, the empty static table is returned.
                if (ds != null && ds.Tables.Count > 0)
                {
                    retval = ds.Tables[0];

                }
            }
            return retval;

        }

        /// <summary>
        /// The next free program number is requested for the given panel. Both values are written
        /// into the first main-table row and the number is returned. The ProgNo property is left
        /// unchanged.
        /// </summary>
        public int GetNextPrimary(int pPnlRef)
		{
			const string pPnlRefString = "PnlRef";
			const string ProgNoString = "ProgNo";
			//get the next available program number for this activity link
			int mProgNo = ClientData.GetNextPrimary(bc.WriteData.MainTable, 
				ProgNoString, pPnlRefString, pPnlRef);

			//set editor changes
			bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][ProgNoString] = mProgNo;
			bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][pPnlRefString] = pPnlRef;
			return mProgNo;
		}

        /// <summary>
        /// Delete the Current Item
        /// </summary>
        protected override string InternalDeleteItem(Guid pObjectId)
        {
            string result = null;
            // The event link is removed only when the base delete returns no message. That call's
            // message then becomes the result.
            result = base.InternalDeleteItem(pObjectId);

			if (string.IsNullOrEmpty(result))
			{
				result = ClientData.DeleteALPEventLink(pnlRef, ProgNo);
			}

            return result;
        }

        public void SaveActivityLinkDetails(DataTable pPanelGridData, DataTable pRelayGridData,
             DataTable pReaderGridData, DataTable pInputGridData, DataTable pPersonnelGridData)
        {

            // Nothing is written when the panel table is null or the data set has no "ActiveLinks"
            // table.
            if (pPanelGridData != null)
            {
                DataTable gridDataActiveLinks = bc.WriteData.Data.Tables["ActiveLinks"];

                if (gridDataActiveLinks != null)
                {
                    foreach (DataRow row in pPanelGridData.Rows)
                    {
                        EndEdit();
                        // For each panel removed from the grid, every ActiveLinks row with that
                        // PnlNo is deleted. The Original version is read because a Deleted row has
                        // no current values.
                        if (row.RowState == DataRowState.Deleted)
                        {
                            int pnlID = Convert.ToInt32(row["PnlNo", DataRowVersion.Original]);
                            DataRow[] drActiveLinks = gridDataActiveLinks.Select("PnlNo=" + pnlID);
                            if (drActiveLinks.Length > 0)
                            {
                                for (int i = 0; i < drActiveLinks.Length; i++)
                                {
                                    drActiveLinks[i].Delete();
                                }
                            }
                        }
                    }
                    // Each device grid is then merged into ActiveLinks, keyed by the name of its
                    // device-number column.
                    SetControlsForDevice(pPanelGridData, pInputGridData, gridDataActiveLinks, "InpNo");
                    SetControlsForDevice(pPanelGridData, pRelayGridData, gridDataActiveLinks, "RelNo");
                    SetControlsForDevice(pPanelGridData, pReaderGridData, gridDataActiveLinks, "RdrNo");
                    SetControlsForDevice(pPanelGridData, pPersonnelGridData, gridDataActiveLinks, "CatNo");
                }
            }

        }

        /// <summary>
        /// Saves controls for input,readers,relay and personnel
        /// </summary>
        private void SetControlsForDevice(DataTable pPanelGridData, DataTable pGridData, 
                                                DataTable pDtActiveLinks, string pDevType)
        {
            // The device rows are merged one by one. A matching ActiveLinks row with Control above
            // 0 gets Control and catReader updated where they differ. A matching row with Control
            // 0 is deleted. With no match, a new row is added only when the panel is on the panel
            // grid and Control is above 0.
            foreach (DataRow row in pGridData.Rows)
            {
                EndEdit();

                int pnlNum = MiscUtils.CheckIntNull("PnlNo", row);
                int devNo = MiscUtils.CheckIntNull(pDevType, row);
                int control = MiscUtils.CheckIntNull("Control", row);

                DataRow[] drActiveLinks = pDtActiveLinks.Select("PnlNo=" + pnlNum + "and " + pDevType + "=" + devNo);
                DataRow[] drPanelNum = pPanelGridData.Select("PnlNo=" + pnlNum);
                // catReader is 0 when the device's panel is not on the panel grid.
                int catReader = 0;
                if (drPanelNum.Length > 0)
                {
                    catReader = MiscUtils.CheckIntNull("CatReader", drPanelNum[0]);
                }
                if (drActiveLinks.Length > 0)
                {
                    // Only the first matching ActiveLinks row is updated or deleted.
                    DataRow drAl = drActiveLinks[0];
                    if (control > 0)
                    {
                        if (MiscUtils.CheckIntNull("Control", drAl) != control)
                        {
                            drAl["Control"] = control;
                        }

                        if (MiscUtils.CheckIntNull("catReader", drAl) != catReader)
                        {
                            drAl["catReader"] = catReader;
                        }
                    }
                    else
                    {
                        drAl.Delete();
                    }
                }
                else
                {
                    if (drPanelNum.Length > 0 && control > 0)
                    {
                        // For example, relay row PnlNo 2, RelNo 5, Control 1 on a panel whose
                        // CatReader is 3 becomes a new row with PnlNo 2, RelNo 5, InpNo, RdrNo and
                        // CatNo 0, Control 1 and catReader 3. The row also gets the current pnlRef
                        // and progNo and a fresh caObjectId.
                        DataRow newDr = pDtActiveLinks.NewRow();
                        newDr["PnlRef"] = pnlRef;
                        newDr["ProgNo"] = progNo;
                        newDr["PnlNo"] = pnlNum;
                        newDr["RelNo"] = 0;
                        newDr["InpNo"] = 0;
                        newDr["RdrNo"] = 0;
                        newDr["CatNo"] = 0;
                        newDr["caObjectId"] = Guid.NewGuid();
                        newDr["Control"] = control;
                        newDr["catReader"] = catReader;
                        newDr[pDevType] = devNo;
                        pDtActiveLinks.Rows.Add(newDr);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the "Undo Count" value from database
        /// </summary>
        public int GetUndoCount
        {
            get
            {
                int retVal = 0;

                DataTable dt = null;

                // A new link asks the database for the count using the current key. An existing
                // link reads the cached "alpundocount1" static table.
                if (AddingNew)
                {
                    QueryParamList myParams = new QueryParamList();
                    myParams.AddParam("PnlRef", DbType.Int32, PnlRef);
                    myParams.AddParam("ProgNo", DbType.Int32, ProgNo);

                    DataSet ds = ClientData.GetResultSet("alpundocount", myParams);

                    if (ds != null && ds.Tables.Count > 0)
                    {
                        dt = ds.Tables[0];
                    }
                }
                else
                {
                    dt = bc.StaticData.Data.Tables["alpundocount1"];
                }

                // With no table or no rows, the count is 0.
                if (dt != null && dt.Rows.Count > 0)
                {
                    retVal = Convert.ToInt32(dt.Rows[0]["undocount"]);
                }

                return retVal;
            }
        }

        /// <summary>
        /// Returns the "Undo Lookup" value from database
        /// </summary>
        public DataTable GetUndoLookup
        {
            // The undo lookup is queried by PnlRef and ProgNo without the operator filter.
            get { return GetTableByPK("alplookup", false); }
        }

        /// <summary>
        /// Used for when new record is added to prevent duplication 
        /// of records because instances of two ppm browsers may create
        /// equal records in db.
        /// Checks if this panel # and program # is already in ActiveLinksHeader
        /// Panel 1 can be ALP if not SASTER, so check all panels.
        /// </summary>
        /// <param name="pPnlNo">Panel No</param>
        /// <param name="pProgNo">Program Number checking to see if already used</param>		
        public bool ALPExists(int pPnlNo, int pProgNo)
        {
            bool result = false;

            // The check runs only when adding, so editing an existing link always gets false.
            if (AddingNew)
            {
                result = ClientData.ALPExists(pPnlNo, pProgNo);

                if (result)
                {
                    ShowInformationMessage(LanguageLoader.GetText("ACLinkView_ALPExists"),
                        LanguageLoader.GetText("String_Information"));
                }
            }

            return result;
        }

        public bool CheckForDuplicateALP(int pPanel, int pEventName, int pDevice, int pCategory, int pProgNo)
        {
            // The duplicate check is passed straight to ClientData with all five values.
            return ClientData.CheckForDuplicateALP(pPanel, pEventName, pDevice, pCategory, pProgNo);
        }

        #region Lookup Tables
        public DataTable GetActivityLinkJoins
        {
            // The join table is read from the business layer's static data. DisplayDelayedLookups
            // passes it to SetDelayedLookup.
            get { return bc.StaticData.Data.Tables["activitylinkslookupjoin1"]; }
        }
        #endregion

        #region Grid Lookup tables
		public DataTable GetDeviceLookup(string pLookupQuery, int pPnlNo)
		{
            // This overload filters on the "PnlRef" column. The other one takes the filter column
            // from the caller.
            return GetTableZero(pLookupQuery, "PnlRef", pPnlNo);
		}
		public DataTable GetDeviceLookup(string pLookupQuery, string filterColumn, int pPnlNo)
		{
            return GetTableZero(pLookupQuery, filterColumn, pPnlNo);
		}

        /// <summary>
        /// Gets the list of readers for the panel specified
        /// </summary>
        /// <param name="pPnlNo">Panel Number to filter list to</param>
        /// <returns>DataTable containing readers</returns>
        public DataTable GetEnforcedReadersLookup(int pPnlNo) 
        {
            return GetTableZero("enforcedreaders", "pnlNo", pPnlNo);
        }
        #endregion
        #region Control Overrides
        protected override Control ControlToFocus
        {
            get
            {
                // The alert priority spinner receives focus.
                return seAlertPriority;
            }
        }

        public override bool NoContextMenu
        {
            get
            {
                // Always true for this view.
                return true;
            }
        }
        #endregion

        #region Control Events
        private void cboPanel_ValueChanged(object sender, EventArgs e)
        {
            // A null panel value gives 0.
            PnlRef = Convert.ToInt32(cboPanel.Value);

          
            // Only while adding does a panel choice rebuild the device sources and grids, reset
            // the event to 0 and clear the Undo checkbox. An existing link keeps its grids.
            if (AddingNew)
            {
                splitContainerALink.Enabled = true;
                SetDeviceDataSources();
                SetupPanelGrid();
                SetupDeviceGrids();
                SyncPanelGrid();
                cboEventName.Value = 0;
                chkUndoALP.Checked = false;
            }
           
            // Device lists are refreshed and the device tab is enabled for every panel change.
            RefreshDevices();
            EnableAddPanelControl();
            EnableRemovePanelControl();

            tcDeviceControl.Enabled = true;
         
        }

        private void seProgNo_ValueChanged(object sender, EventArgs e)
        {
            // A null program value gives 0. Only while adding does a new program number rebuild
            // and refresh the device grids.
            ProgNo = Convert.ToInt32(seProgNo.Value);
          
            if (AddingNew)
            {        
                SetDeviceDataSources();
                SetupPanelGrid();
                SetupDeviceGrids();
                SyncPanelGrid();
                RefreshDevices();
            }
        }
        #endregion

        #region Base Overloads
        protected override string FieldPrefix(string fieldStr)
        {
            string retval = string.Empty;

            // Only "Description" and "Enabled", compared case-insensitively, get the "m." prefix.
            // Every other field gets an empty prefix.
            if ((string.Compare(fieldStr, "Description", true) == 0) || (string.Compare(fieldStr, "Enabled", true) == 0))
            {
                retval = "m."; // From the Database -> It's from the MACTIVELINKSGRIDActiveLinks
            }
            return retval;
        }

        public override string SecurityScreenName
        {
            get
            {
                // The security name "Activity Links" differs from ScreenName, which returns
                // "ActivityLinks".
                return "Activity Links";
            }
        }
        #endregion

        #endregion  //PROTECTED
    }
}
