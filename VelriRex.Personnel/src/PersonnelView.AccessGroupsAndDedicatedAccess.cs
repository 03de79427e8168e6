/*
 * Drives the badge and access-permission part of the personnel screen: badge toolbar states, new
 * and delete badge, cancel, the access-groups grid, anti-passback radio buttons, shunting, and the
 * dedicated access group. Most methods read and write the tables in bc.WriteData.Data, mainly the
 * badge table and the badge-access table, whose first live row carries the PointAccess flag and
 * the dedicated group number. The fields nextAccessGroupNo, dedicatedAccessGroupName,
 * preAccessGroupNo, deleteDedicatedAccessGroupNo and doDeleteDedicatedAccessGroup are shared by
 * the dedicated-access methods. Turning dedicated access on picks a group number and name before
 * the drop-down lookups are rebuilt. Turning it off removes that group from the lookups and resets
 * the first row, and AccessGroupsValid later deletes rows left with group 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using VelriRex.BL;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Logging;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;
using CardAccess.Settings;
using System.ComponentModel;
using Telratix.Common;

namespace VelriRex.Personnel
{
    public partial class PersonnelView : PluginGridNoNameTabBase
    {
           /// <summary>
           /// Maps the custom security of the new and delete badge buttons to toolbar states:
           /// Hidden gives None, ReadOnly gives Disabled, and any other level leaves the button
           /// Enabled.
           /// </summary>
           private void ApplyLocalToolbarButton()
        {
            MenuItemDisplayState buttonState = MenuItemDisplayState.Enabled;
            int security = ToolbarHelper.GetCustomButtonSecurity("NewBadgeButton", SecurityScreenName);
            if (security == (Int32) FieldSecurityLevel.Hidden)
            {
                buttonState = MenuItemDisplayState.None;
            }
            else if (security == (Int32) FieldSecurityLevel.ReadOnly)
            {
                buttonState = MenuItemDisplayState.Disabled;
            }
            ToolbarHelper.SetState(tbmPersonnel.Tools["New Badge"]  , buttonState);
            // Reset before the second button, because buttonState still holds the result computed
            // for the New Badge button.
            buttonState = MenuItemDisplayState.Enabled;
            security = ToolbarHelper.GetCustomButtonSecurity("DeleteBadgeButton", SecurityScreenName);
            if (security == (Int32) FieldSecurityLevel.Hidden)
            {
                buttonState = MenuItemDisplayState.None;
            }
            else if (security == (Int32) FieldSecurityLevel.ReadOnly)
            {
                buttonState = MenuItemDisplayState.Disabled;
            }
            ToolbarHelper.SetState(tbmPersonnel.Tools["Delete Badge"], buttonState);
        }

        /// <summary>
        /// Badge buttons also depend on whether the grid has an active row and whether a record is
        /// being inserted.
        /// </summary>
        private void DoSetBadgeButtons(bool pBrowseMode)
        {
            SetBadgeButtons(pBrowseMode, this.caGrid.ActiveRow != null, InsertMode);
        }

        /// <summary>
        /// Clears the edit flags, lets the base class discard the changes, then re-runs
        /// ConvertBadgeActExpUTC with false on the reloaded write data. Outside design mode it
        /// rebuilds the access-group, dedicated-access, photo, anti-passback and category displays
        /// and returns the base result. In design mode it returns false whatever the base returned.
        /// </summary>
        protected override bool CancelChanges()
        {
            if (InsertMode)
            {
                InsertMode = false;
            }
            badgeNumberChanged = false;
            Boolean returnValue = base.CancelChanges();
            ConvertBadgeActExpUTC(bc.WriteData.Data, false);
            if (!DesignMode)
            {
                // A cancelled new badge puts back the badge and facility numbers that were
                // captured before the new badge was started.
                if (AddingNew)
                {
                    UpdateBadgeFields(badgeBeforeNew);
                    UpdateFacilityFields(facilityBeforeNew);
                }

                bPinChanged = false;
                bSSNChanged = false;
                
                // Delayed lookups are redrawn only when the base cancel succeeded and no load is
                // in progress.
                if (!InLoadingData && returnValue)
                {
                    DisplayDelayedLookups();
                }
                if (!InLoadingData)
                {
                    if (this.caGrid.ActiveRow == null)
                    {
                        SetupEdit(false);
                    }
                    HideFacBadge();
               
                    if (AddingNew)
                    {
                        AddingNew = false;
                        SetupLegacyButton();
                    }
                    // Any pending cell edit in the access-groups grid is ended before the grid is
                    // rebuilt from the restored data.
                    grdAccessGroups.PerformAction(UltraGridAction.ExitEditMode);
                    SetupAccessGroupsGrid();
                    SetupDedicatedAccessGrid();
                    // SetDedicatedAccess returns true only when the first stored access row is
                    // flagged as point access, and only then is the group name rebound.
                    if (SetDedicatedAccess())
                    {
                        BindToAccessGroupName();
                    }
                    SetupPIVandPIVI();
                }

                LoadBadgePhotoData();
                GetApbBits();
                SetupCategories();

                doDeleteDedicatedAccessGroup = false;
                pinNotVerified = false;
                ssnNotVerified = false;
                txtFirstName.Focus();
                badgeNumberChanged = false;

                pivDataChanged = false;
                SetFeatures();

                // A person with an empty or null SupervisorID gets an explicitly cleared
                // supervisor combo, so no earlier supervisor text stays on screen.
                if(bc.WriteData.Data.Tables["Person"].Rows.Count > 0
                    && String.IsNullOrEmpty(bc.WriteData.Data.Tables["Person"].Rows[0]["SupervisorID"].ToString()))
                    cboSupervisor.Value = "";

                return returnValue;
            }
            return false;
        }

        private void btnLegacyCheck_Click(object sender, System.EventArgs e)
        {
            if (!LegacyCheck())
            {
                ShowInformationMessage(LanguageLoader.GetText("PersonnelView_NoLegacy"),
                    LanguageLoader.GetText("GUI_APP_TITLE") + " - " + LanguageLoader.GetText("String_Information"));
            }
        }

        private void btnBatch_Click(object sender, EventArgs e)
        {
            BatchModify();
        }

        //CCUREBR 6301	Selecting a new access group should cause AG cboEdit dropdown change.
        private void grdAccessGroups_AfterCellListCloseUp(object sender, CellEventArgs e)
        {
            // While dedicated access is on, row 0 holds the dedicated group. Picking another name
            // there unchecks the box, which raises the undo prompt in
            // chkDedicatedAccess_CheckedChanged. Picking the dedicated name in any other row is
            // reverted.
            SetChangesMade();
            if (chkDedicatedAccess.Checked && e.Cell.Column.Key.Equals(nameof(myBadgeAccessDataRow.AGroupNo)))
            {
                if (grdAccessGroups.ActiveRow.Index.Equals(0))
                {
                    if (!e.Cell.Text.Equals(dedicatedAccessGroupName))
                    {
                        chkDedicatedAccess.Checked = false;
                    } 
                }
                else
                {
                    if (e.Cell.Text.Equals(dedicatedAccessGroupName))
                    {
                        e.Cell.Value = e.Cell.OriginalValue;
                    }
                }
            }
            // A chosen group number must exist as a ValueMember in dsAG. If it is missing, a
            // partition message is shown and the cell is set to 0, which AccessGroupsValid later
            // removes.
            if (!string.IsNullOrEmpty(e.Cell.Value.ToString()) && e.Cell.Value != e.Cell.OriginalValue
                                                               && e.Cell.Column.Key.Equals(nameof(myBadgeAccessDataRow.AGroupNo))
                                                               && MiscUtils.GotData(dsAG))
            {
                var ar = dsAG.Tables[0].Select("ValueMember=" + e.Cell.Value);
                if (ar.Length == 0)
                { 
                    ShowMessage(LanguageLoader.GetText("String_Agrp_Partition"));
                    e.Cell.Value = 0;
                }
                else if (e.Cell.Text != ar[0]["DisplayMember"].ToString())
                {
                    e.Cell.Value = e.Cell.Value;
                }
            }
            // Blank text restores the original value. Otherwise the edit is committed to the data
            // source straight away.
            if (string.IsNullOrEmpty(e.Cell.Text.Trim()))
            {
                e.Cell.Value = e.Cell.OriginalValue;
            }
            else
            {
                // Save the last edit so that we don't overflow the edit buffer.
                grdAccessGroups.UpdateData();
            }
        }

        private void btnNewAG_Click(object sender, System.EventArgs e)
        {
            // The check uses <=, so with a maximum of 32 and 32 rows already in the grid the add
            // is refused.
            if (ClientData.MaxAccessGroups() <= grdAccessGroups.Rows.Count)
            {
                ShowMessage(LanguageLoader.GetText("PersonnelView_MaxAccessGroup"));
                return;
            }
            // The new group is numbered one past the current row count, and the new last row is
            // activated so the operator can edit it.
            AddNewAccessGroup(grdAccessGroups.Rows.Count + 1);
            grdAccessGroups.Rows[grdAccessGroups.Rows.Count - 1].Activate();
            SetChangesMade();
        }

         private void btnDeleteAG_Click(object sender, System.EventArgs e)
        {
            // Only the first selected row is deleted, and only after the operator confirms the
            // warning.
            if (grdAccessGroups.Selected.Rows.Count > 0 && ShowWarning(LanguageLoader.GetText("PersonnelView_DeleteAccessGroupPrompt")) == DialogResult.OK)
            {
                int agNum = Convert.ToInt32(grdAccessGroups.Selected.Rows[0].Cells[nameof(myBadgeAccessDataRow.AGroupNo)].Value);
                // Group number 0 is the dedicated-access placeholder, so dedicated access is
                // undone before the row is removed.
                if (agNum.Equals(0))
                {
                    UndoDedicatedAccess();
                }
                DeleteAG(agNum);
                SetChangesMade();
                
                // Set the first row to be active if another row exists.
                if (grdAccessGroups.Rows.Count > 0)
                {
                    grdAccessGroups.Rows[0].Selected = true;
                    grdAccessGroups.ActiveRow = grdAccessGroups.Rows[0];
                }
            }
        }

        /// <summary>
        /// Returns false only when two live rows share a nonzero group number. For example, 5, 7
        /// and 5 give three rows but two distinct values, so the save is refused. Otherwise it
        /// strips rows whose group is empty, DBNull (whose text is empty) or 0, and returns true.
        /// </summary>
        private bool AccessGroupsValid()
        {
            FlashAndReload();

            string accessGroupNo = null;
            bool deleted = false;

            // Delete the row if the access group number is empty or 0 (Default access groups) from the access group grid.
            DataTable dt = bc.WriteData.Data.Tables[BadgeAccessTableName];
            // DataTable.Select returns only current rows by default, so rows already marked
            // deleted are not counted as duplicates.
            DataRow[] changedRows = dt.Select($"{nameof(myBadgeAccessDataRow.AGroupNo)} <> 0");
            //To cehck if there are any duplicate rows.
            if (changedRows != null && changedRows.Length > 0
                && changedRows.Select(s => s.Field<int>(nameof(myBadgeAccessDataRow.AGroupNo))).Distinct().Count() != changedRows.Count())
            {
                ShowMessage(LanguageLoader.GetText("PersonnelView_DuplicateAccessGroup"));
                return false;
            }
            // Each removal breaks out of the foreach and restarts the scan, because deleting an
            // added row removes it from the collection being enumerated. The loop ends after a
            // full pass that deletes nothing.
            do
            {
                deleted = false;
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    accessGroupNo = dr[nameof(myBadgeAccessDataRow.AGroupNo)].ToString();
                    if (string.IsNullOrEmpty(accessGroupNo))
                    {
                        dr.Delete();
                        deleted = true;
                        break;
                    }
                    else if ((string.Compare(accessGroupNo, "0") == 0))
                    {
                        DeleteAG((Int32)dr[nameof(myBadgeAccessDataRow.AGroupNo)]);
                        deleted = true;
                        break;
                    }
                }
            } while (deleted);

            return true;
        }

        /// <summary>
        /// Shows the anti-passback state held in the low two bits of ApbSet. DBNull counts as 3,
        /// which selects "set IN/OUT on next use". A stored 6 masks to 2 and selects Exempt. With
        /// no badge row, the radio buttons are left as they are.
        /// </summary>
        private void GetApbBits()
        {
            if (bc.WriteData.Data.Tables["badge"].Rows.Count > 0)
            {
                int apbSetValue = 3;
                if (bc.WriteData.Data.Tables["badge"].Rows[0][nameof(myBadgeDataRow.ApbSet)] != DBNull.Value)
                {
                    apbSetValue = Convert.ToInt32(bc.WriteData.Data.Tables["badge"].Rows[0][nameof(myBadgeDataRow.ApbSet)]);
                }
                apbSetValue &= 3;
                switch (apbSetValue)
                {
                    case 0:
                        rbAPBIn.Checked = true;
                        break;
                    case 1:
                        rbAPBOut.Checked = true;
                        break;
                    case 2:
                        rbExemptfromAPB.Checked = true;
                        break;
                    case 3:
                        rbSetINOUTonNextUse.Checked = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Inverse of GetApbBits. It maps the checked radio button to 0, 1, 2 or 3, or to -1 when
        /// none is checked. It writes ApbSet and returns true only when that number differs from
        /// the stored value.
        /// </summary>
        private bool SetApbBits()
        {
            bool changed = false;
            if (bc.WriteData.Data.Tables["badge"].Rows.Count > 0)
            {
                int apbSetValue = -1;
                if (rbSetINOUTonNextUse.Checked)
                {
                    apbSetValue = 3;
                }
                else if (rbAPBIn.Checked) 
                {
                    apbSetValue = 0;
                }
                else if (rbAPBOut.Checked)
                {
                    apbSetValue = 1;
                }
                else if (rbExemptfromAPB.Checked)
                {
                    apbSetValue = 2;
                }
                // A DBNull ApbSet reads as 3, so it is overwritten only when the operator picks
                // another state.
                if ((bc.WriteData.Data.Tables["badge"].Rows[0][nameof(myBadgeDataRow.ApbSet)] == DBNull.Value && apbSetValue != 3)
                    || (bc.WriteData.Data.Tables["badge"].Rows[0][nameof(myBadgeDataRow.ApbSet)] != DBNull.Value
                    && Convert.ToInt32(bc.WriteData.Data.Tables["badge"].Rows[0][nameof(myBadgeDataRow.ApbSet)]) != apbSetValue))
                {
                    bc.WriteData.Data.Tables["badge"].Rows[0][nameof(myBadgeDataRow.ApbSet)] = apbSetValue;
                    changed = true;
                }
            }
            return changed;
        }
        /// <summary>
        /// Only operator clicks mark the record changed. Radio changes made while data loads are
        /// ignored.
        /// </summary>
        private void rbSetINOUTonNextUse_CheckedChanged(object sender, EventArgs e)
        {
            if (!InLoadingData)
            {
                SetChangesMade();
            }
        }

        /// <summary>
        /// Keeps the edited row's UTCOffset current, enforces the dedicated-access rules, commits
        /// the edit and marks the record changed.
        /// </summary>
        private void grdAccessGroups_CellChange(object sender, CellEventArgs e)
        {
            // Refresh the UTC offset of the edited row.
            ((UltraGrid)sender).Rows[e.Cell.Row.Index].Cells["UTCOffset"].Value = MiscUtils.GetUTCOffset;

            if (e.Cell.Column.Key.Equals(nameof(myBadgeAccessDataRow.AGroupNo)) && chkDedicatedAccess.Checked)
            {
                // The dedicated group in row 0 cannot be renamed to another group while the box is
                // checked.
                if (grdAccessGroups.ActiveRow.Index.Equals(0))
                {
                    if (!e.Cell.Text.Equals(dedicatedAccessGroupName))
                    {
                        e.Cell.Value = e.Cell.OriginalValue;
                    }
                }
                else
                {
                    // In other rows the typed text must match a translated DisplayMember in a
                    // freshly loaded lookup, or the cell reverts. Single quotes are doubled so the
                    // filter expression stays valid.
                    string lkupName = AccessGroupLookupName();
                    if (!string.IsNullOrEmpty(lkupName))
                    {
                        DataTable dt = GetFreshTable(lkupName);
                        LanguageLoader.TranslateTable(dt, "String", "DisplayMember");
                        DataRow[] dr = dt.Select("DisplayMember ='" + e.Cell.Text.Replace("'", "''") + "'");
                        if (dr != null && dr.Length == 0)
                        {
                            e.Cell.Value = e.Cell.OriginalValue;
                        }
                    }
                }
            }
            // A failure to commit the cell is ignored, and the record is still flagged as changed.
            try
            {
                grdAccessGroups.UpdateData();
            }
            catch (Exception) { }

            SetChangesMade();
        }

        /// <summary>
        /// An invalid cell entry is reverted silently, with no error dialog, and the cell leaves
        /// edit mode.
        /// </summary>
        private void grdAccessGroups_CellDataError(object sender, CellDataErrorEventArgs e)
        {
            e.RestoreOriginalValue = true;
            e.RaiseErrorEvent = false;
            e.StayInEditMode = false;
        }


        /// <summary>
        /// Public entry point that runs the same steps as the New Badge button.
        /// </summary>
        public void NewBadgeClick()
        {
            btnNewBadge_Click(null, null);
        }

        /// <summary>
        /// Clears the person-level data and creates a badge row, then copies its badge and facility
        /// numbers into the find controls. Field security is reapplied and feature 1 is checked by
        /// default. The find controls are enabled only when no changes are pending.
        /// </summary>
        private void btnNewBadge_Click(object sender, System.EventArgs e)
        {
            ClearAllData(EditModeType.Person, true);
            AddNewBadge();
            
            SetDataBindings();
            SetupAccessGroupsGrid();
            // Relies on AddNewBadge having left the new badge as row 0 of the Badge table.
            DataRow badgeRow = bc.WriteData.Data.Tables["Badge"].Rows[0];

            Badge = MiscUtils.CheckInt64Null("badge", badgeRow);
            Facility = MiscUtils.CheckIntNull("facility", badgeRow);

            SetBadgeDefaults(badgeRow);
            txtBadgeNumber.Text = Badge.ToString();
            seFacility.Value = Facility;
            SyncBadgeFind();
            LoadBadgePhotoData();

            SetChangesMade();

            fieldSecurityComponent.ApplySecurity();
            EnableFacBadgeControl();
            btnNewMobileCredential.Visible = _showMobileCredentials;
            chkFeature1.Checked = true;

            SetupFindOrAll(!ChangesMade);
        }


        /// <summary>
        /// If the person has fewer than two badges, the whole record is deleted instead. Otherwise
        /// the badge delete prompt runs. Row 0 of the Badge table must hold a Guid PersonId, or the
        /// cast throws.
        /// </summary>
        public void DeleteBadgeClick()
        {
            string badgeCountInfo = null;
            if (ClientData.PersonBadgeCount((Guid)bc.WriteData.Data.Tables["Badge"].Rows[0][nameof(myBadgeDataRow.PersonId)], ref badgeCountInfo) < 2)
            {
                DeleteFromView();
                return;
            }
            btnDeleteBadge_Click(null, null);
        }

        private void btnDeleteBadge_Click(object sender, System.EventArgs e)
        {
            if (ShowWarning(LanguageLoader.GetText("PersonnelView_DeleteBadgePrompt")) == DialogResult.OK)
            {
                string errMessage = null;
                errMessage = DeleteBadge();
                // An empty message from DeleteBadge means success. The person is then searched
                // again by PersonId so the remaining badges are shown.
                if (string.IsNullOrEmpty(errMessage))
                {
                    FindPersonnel(PersonnelSearchType.PersonId, CurrentObjectId, false);
                    CallSelectionChanged(CurrentObjectId);

                    //2233 2161  privacy
                    NotifyPrivacyDeletion();
                }
                else
                {
                    ShowMessage(errMessage);
                }
            }
        }

        private void cboShuntGroup_ValueChanged(object sender, System.EventArgs e)
        {
            DoCboShuntGroup_ValueChanged();
        }
        /// <summary>
        /// A group value above 0 enables the shunting radio buttons, and 0 or below disables them.
        /// Convert.ToInt32 turns a null combo value into 0, so an empty combo also disables them.
        /// </summary>
        private void DoCboShuntGroup_ValueChanged()
        {
            if (!InLoadingData)
            {
                if (cboShuntGroup != null)
                {
                    SetShuntingRadioButtons();
                    //2499 shunting Group only belongs to Inactive. 
                    if (Convert.ToInt32(cboShuntGroup.Value) > 0)
                    {
                        SetShuntingRadioButtonsEnableDisable(true);
                    }
                    else
                    {
                        SetShuntingRadioButtonsEnableDisable(false);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the result of ShuntActive in shuntEnableDisable. When the group is shunting, the
        /// Shunting button is checked and the combo is locked. Otherwise Inactive is checked and
        /// the combo stays editable.
        /// </summary>
        private void SetShuntingRadioButtons()
        {
            string pGroup = null;
            shuntEnableDisable = ShuntActive(Convert.ToInt32(cboShuntGroup.Value), ref pGroup);
            if (shuntEnableDisable)
            {
                rbInactive.Checked = false;
                rbShunting.Checked = true;
                cboShuntGroup.Enabled = false;
            }
            else
            {
                rbInactive.Checked = true;
                rbShunting.Checked = false;
                cboShuntGroup.Enabled = true;
            }
        }

        /// <summary>
        /// Reads the dedicated flag from the first access row only while that row is Unchanged, so
        /// an added or edited first row counts as not dedicated. It then shows or hides the
        /// dedicated tab and returns the flag.
        /// </summary>
        private bool SetDedicatedAccess()
        {
            bool dedicatedAccess = false;
            DataTable accessData = AccessGroupDataSet.Tables[0];
            if (accessData != null && accessData.Rows.Count > 0 && accessData.Rows[0].RowState == DataRowState.Unchanged)
            {
                dedicatedAccess = Convert.ToBoolean(accessData.Rows[0][nameof(myBadgeAccessDataRow.PointAccess)]);
            }
            // settingDedicatedAccess marks this as a programmatic change, so the CheckedChanged
            // handler does not show the undo prompt.
            settingDedicatedAccess = true;
            chkDedicatedAccess.Checked = dedicatedAccess;
            settingDedicatedAccess = false;
            if (dedicatedAccess)
            {
                nextAccessGroupNo = Convert.ToInt32(accessData.Rows[0]["aGrpNo"]);
                // Group number 0 leaves the name null, and AddDedicatedGroupToLookup then skips
                // the lookup update.
                if (nextAccessGroupNo.Equals(0))
                {
                    dedicatedAccessGroupName = null;
                }
                else
                {
                    dedicatedAccessGroupName = GetDedicatedAccessGroupName;
                }
                AddDedicatedGroupToLookup();
                tpDedicatedAccess.Tab.Visible = true;
                SetupDedicatedAccessGrid();
            }
            else
            {
                tpDedicatedAccess.Tab.Visible = false;
                tpAccessGroupsDet.Tab.Selected = true;
            }
            return dedicatedAccess;
        }

        /// <summary>
        /// The handler unsubscribes itself while it runs, so setting Checked inside it, for example
        /// restoring the box after a No answer, does not re-enter. The finally block always
        /// resubscribes it.
        /// </summary>
        private void chkDedicatedAccess_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                chkDedicatedAccess.CheckedChanged -= this.chkDedicatedAccess_CheckedChanged;
                if (!InLoadingData)
                {
                    if (chkDedicatedAccess != null)
                    {
                        if (chkDedicatedAccess.Checked)
                        {
                            DoDedicatedAccess();
                        }
                        else
                        {
                            if (!settingDedicatedAccess)
                            {
                                // The confirmation is shown for a new record, or when no grid row
                                // change is in progress.
                                if (AddingNew || !_isRowChanging)
                                {
                                    if (MessageBox.Show(LanguageLoader.GetText("PersoalView_String_DedicatedAccessWarn"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        UndoDedicatedAccess();
                                    }
                                    else
                                    {
                                        chkDedicatedAccess.Checked = !chkDedicatedAccess.Checked;
                                    }
                                }
                            }
                        }
                        // Row 0's group cell is locked while dedicated access is on, so the
                        // dedicated group cannot be swapped there.
                        SetDisabledToAGroupCell(chkDedicatedAccess.Checked);
                    }
                }
            }
            finally
            {
                chkDedicatedAccess.CheckedChanged += this.chkDedicatedAccess_CheckedChanged;
            }
        }

        /// <summary>
        /// Assumes the grid has at least one row.
        /// </summary>
        private void SetDisabledToAGroupCell(bool b)
        {
            grdAccessGroups.DisplayLayout.Rows[0].Cells[nameof(myBadgeAccessDataRow.AGroupNo)].Activation = b ? Activation.Disabled : Activation.AllowEdit;
        }

        /// <summary>
        /// Removes the dedicated group from the lookups, then writes PointAccess false and a group
        /// number into the first non-deleted access row. The number comes from the first row's
        /// original AGroupNo when a modified row no longer has PointAccess set. Otherwise it is 0,
        /// and AccessGroupsValid later deletes that row.
        /// </summary>
        private void UndoDedicatedAccess()
        {
            preAccessGroupNo = 0;
            lblGetTemplate.Visible = false;
            cboGetTemplate.Visible = false;
            // Called while nextAccessGroupNo still holds the dedicated number, which
            // DeleteDedicatedAccessGroup reads before it is reset to 0 below.
            DeleteDedicatedAccessGroup();
            nextAccessGroupNo = 0;
            dedicatedAccessGroupName = null;
            DataTable accessData = BadgeAccessTable();
            try
            {
                if (accessData != null && accessData.Rows.Count > 0)
                {
                    foreach (DataRow row in accessData.Rows)
                    {
                        if (row.RowState == DataRowState.Modified && !MiscUtils.CheckBooleanNull(nameof(myBadgeAccessDataRow.PointAccess), row))
                        {
                            preAccessGroupNo = MiscUtils.NullableIntToInt(accessData.Rows[0][nameof(myBadgeAccessDataRow.AGroupNo), DataRowVersion.Original]);
                            if (preAccessGroupNo <= 0)
                            {
                                break;
                            }
                            // Replaces the number that DeleteDedicatedAccessGroup recorded for
                            // deletion with the first row's original group number.
                            deleteDedicatedAccessGroupNo = preAccessGroupNo;

                            break;
                        }
                    }
                }
            }
            catch
            {}

            if (accessData != null && accessData.Rows.Count > 0)
            {
                foreach (DataRow row in accessData.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        row[nameof(myBadgeAccessDataRow.PointAccess)] = false;
                        row[nameof(myBadgeAccessDataRow.AGroupNo)] = preAccessGroupNo;
                        break;
                    }
                }
            }
            tpDedicatedAccess.Tab.Visible = false;
        }

        /// <summary>
        /// The combo is unbound before its lookup loses the dedicated entry and is reloaded. The
        /// group is then marked for deletion under the current nextAccessGroupNo.
        /// </summary>
        private void DeleteDedicatedAccessGroup() 
        {
            cboAccessGroup.DataSource = null;
            DeleteAccessGroupLookup(nextAccessGroupNo, cboAccessGroup.NeedsPaging);
            SetupAccessGroupLookup(cboAccessGroup, GetFreshTable(AccessGroupLookupName()));
            doDeleteDedicatedAccessGroup = true;
            deleteDedicatedAccessGroupNo = nextAccessGroupNo;
        }

        /// <summary>
        /// Turns the first live access row into the dedicated row. It sets PointAccess and picks
        /// the group number and name, then updates the lookups, name box, dedicated tab and
        /// template chooser.
        /// </summary>
        private void DoDedicatedAccess()
        {
            DataTable accessData = BadgeAccessTable();

            if (accessData != null)
            {
                // Skips leading deleted rows to find the first live row; if every row is deleted
                // the index equals Rows.Count and a new row is added at that index below.
                int dataRow = 0;
                foreach (DataRow row in accessData.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        dataRow++;
                    }
                    else
                    {
                        break;
                    }
                }
                // preAccessGroupNo keeps the group that row held before becoming dedicated, or 0
                // when every row is deleted.
                preAccessGroupNo = dataRow < accessData.Rows.Count ? Convert.ToInt32(accessData.Rows[dataRow][nameof(myBadgeAccessDataRow.AGroupNo)].ToString()) : 0;

                // With no live data row and an empty grid, a new access group is added first.
                if (accessData.Rows.Count.Equals(dataRow) && grdAccessGroups.Rows.Count==0)
                {
                    AddNewAccessGroup(grdAccessGroups.Rows.Count + 1);
                    grdAccessGroups.Rows[grdAccessGroups.Rows.Count - 1].Activate();
                }

                if (accessData.Rows.Count > 0)
                {
                    DataTable dedicatedAGData = CheckDedicatedAG.Tables[0];
                    // A new badge must not reuse a dedicated group found earlier, so the cached
                    // result is emptied and accepted.
                    if (AddingNew && dedicatedAGData != null && dedicatedAGData.Rows.Count > 0)
                    {
                        dedicatedAGData.Rows.Clear();
                        dedicatedAGData.AcceptChanges();
                    }

                    accessData.Rows[dataRow][nameof(myBadgeAccessDataRow.PointAccess)] = true;

                    // An existing dedicated group is reused and named after the badge. For
                    // example, badge 1234 gives "Badge 1234".
                    if (dedicatedAGData != null && dedicatedAGData.Rows.Count > 0)
                    {
                        accessData.Rows[dataRow][nameof(myBadgeAccessDataRow.AGroupNo)] = Convert.ToInt32(dedicatedAGData.Rows[0]["AgrpNo"]);
                        dedicatedAccessGroupName = "Badge " + Badge.ToString();
                        checkDuplicatDedicatedAG = true;
                    }
                    else
                    {
                        // A toggle by the operator fetches a fresh group number. A programmatic
                        // toggle reuses AccessGroupNo.
                        if (!settingDedicatedAccess)
                        {
                            checkDuplicatDedicatedAG = true;
                            nextAccessGroupNo = GetNextAccessGroupNo;
                            if (AccessGroupDataSet.Tables[0].Rows.Count.Equals(0))
                            {
                                AccessGroupNo = nextAccessGroupNo;
                            }
                        }
                        else
                        {
                            nextAccessGroupNo = AccessGroupNo;
                        }

                        // With no stored access group, the fresh number and the badge-based name
                        // are used. Otherwise the stored group's AGrpNo and Description are
                        // copied.
                        if (AccessGroupDataSet.Tables[0].Rows.Count.Equals(0))
                        {
                            accessData.Rows[dataRow][nameof(myBadgeAccessDataRow.AGroupNo)] = nextAccessGroupNo;
                            dedicatedAccessGroupName = "Badge " + Badge.ToString();
                        }
                        else
                        {
                            accessData.Rows[dataRow][nameof(myBadgeAccessDataRow.AGroupNo)] = MiscUtils.CheckIntNull("AGrpNo", AccessGroupDataSet.Tables[0].Rows[0]);
                            dedicatedAccessGroupName = AccessGroupDataSet.Tables[0].Rows[0][nameof(CheckDedicatedAGDataRow.Description)].ToString();
                        }
                    }
                    AddDedicatedGroupToLookup();
                }
                SetDedicatedAccessGroupName(dedicatedAccessGroupName, nextAccessGroupNo);        
                BindToAccessGroupName();
                // Clears any pending dedicated-group deletion left by an earlier undo in the same
                // edit.
                doDeleteDedicatedAccessGroup = false;
            }

            SetupDedicatedAccessGrid();
            tpDedicatedAccess.Tab.Visible = true;
            tpDedicatedAccess.Tab.Selected = true;
            lblGetTemplate.Visible = true;
            cboGetTemplate.Visible = true;
            // The template chooser is reset so the permission tree is not replaced by an earlier
            // template choice.
            cboGetTemplate.Value = null;
        }

        /// <summary>
        /// Acts only when both a name and a nonzero number are known. It rebuilds the access-group
        /// lookup and adds the dedicated entry if it is missing.
        /// </summary>
        private void AddDedicatedGroupToLookup() 
        {
            if (!string.IsNullOrEmpty(dedicatedAccessGroupName) && !nextAccessGroupNo.Equals(0))
            {
                DataTable accessGroups = RefreshTemplateLookup(nextAccessGroupNo, dedicatedAccessGroupName, cboAccessGroup.NeedsPaging);
                PushDedicatedAGToAGDropdown(accessGroups);
                SetupAccessGroupLookup(cboAccessGroup, accessGroups);
            }
        }

        /// <summary>
        /// Adds the Dedicated Access Group to the Access Group drop-down list when it is missing there.
        /// </summary>
        private void PushDedicatedAGToAGDropdown(DataTable dt)
        {
            // Leaves the table unchanged when dedicated access is off. The Select check stops the
            // entry from being added twice.
            if (chkDedicatedAccess.Checked && dt != null)
            {
                DataRow[] row = dt.Select("ValueMember =" + nextAccessGroupNo);
                if (row != null && row.Length == 0)
                {
                    DataRow newRow = dt.NewRow();
                    newRow["ValueMember"] = nextAccessGroupNo;
                    newRow["DisplayMember"] = dedicatedAccessGroupName;
                    dt.Rows.Add(newRow);
                }
            }
        }
        
        /// <summary>
        /// One flag enables or disables every access-group control and the custom grid together.
        /// </summary>
        private void SetupAccessGroupsControls(bool pEnabled)
        {
            grdAccessGroups.Enabled = pEnabled;
            chkDedicatedAccess.Enabled = pEnabled;
            btnNewAG.Enabled = pEnabled;
            btnDeleteAG.Enabled = pEnabled;           
            btnLegacyCheck.Enabled = pEnabled;

            SetCustomGrid(SetCustomGridType.enabled, pEnabled);
        }

        /// <summary>
        /// The lookup is rebuilt only when the name text box no longer matches the stored dedicated
        /// name.
        /// </summary>
        private void tpAccessGroupsDet_Click(object sender, EventArgs e)
        {
            if (dedicatedAccessGroupName != txtAccessGroupName.Text)
            {
                AddDedicatedGroupToLookup();
            }
        }

        /// <summary>
        /// Loads the permission tree from the dedicated-access details, the time-zone lookup and
        /// the current group detail. Tree edits mark the record changed, and the template combo
        /// gets a lookup that includes the dedicated group.
        /// </summary>
        private void SetupDedicatedAccessGrid()
        {
            if(bc != null)
            {
                DataTable detailData = GetDedicatedAccessDataSet;
                DataTable timeZones = bc.StaticData.Data.Tables["mtimezonlookup12"];
                ucAccessGroupTree1.LoadTree(detailData, timeZones, GetAccessGroupDetail, LanguageLoader.GetText("PersonnelView_PanelReaderColumn"), LanguageLoader.GetText("String_TimeSchedule"));
                ucAccessGroupTree1.SetChangesMade -= null;
                ucAccessGroupTree1.SetChangesMade += SetChangesMade;
                
                // Load the lookup for the Access Group drop-down.
                DataTable accessGroups = RefreshTemplateLookup(nextAccessGroupNo, dedicatedAccessGroupName, cboGetTemplate.NeedsPaging);
                SetupAccessGroupLookup(cboGetTemplate, accessGroups);
            }
        }

        /// <summary>
        /// Make the Access Permissions tab the default active tab.
        /// </summary>
        private void tcMain_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // Only selecting the Access Groups tab picks the inner tab: the dedicated tab when the
            // box is checked, otherwise the details tab.
            if (tpAccessGroups.Tab.Index.Equals(e.Tab.Index))
            {
                SetupDedicatedAccessTab();
            }
        }

        private void SetupDedicatedAccessTab()
        {
            if (chkDedicatedAccess.Checked)
            {
                tpDedicatedAccess.Tab.Selected = true;
            }
            else
            {
                tpAccessGroupsDet.Tab.Active = true;
            }
        }

        /// <summary>
        /// Choosing a template reloads the tree with that group's data in place of the current
        /// group detail. A null value, as set by DoDedicatedAccess, and changes made during loading
        /// do nothing.
        /// </summary>
        private void cboGetTemplate_ValueChanged(object sender, System.EventArgs e)
        {
            if (!InLoadingData)
            {
                if(cboGetTemplate != null)
                {
                    if (cboGetTemplate.Value != null)
                    {
                        int accessGroupNo = Convert.ToInt32(cboGetTemplate.Value);
                        DataTable accessGroupData = GetAccessGroupData(accessGroupNo);
                        DataTable detailData = GetDedicatedAccessDataSet;
                        DataTable timeZones = bc.StaticData.Data.Tables["mtimezonlookup12"];
                        ucAccessGroupTree1.LoadTree(detailData, timeZones, accessGroupData, LanguageLoader.GetText("PersonnelView_PanelReaderColumn"), LanguageLoader.GetText("String_TimeSchedule"));
                    }
                }
            }
        }

        /// <summary>
        /// The last minute addition of this was to handle the case where the user toggles 
        /// the dedication access group CheckBox.
        /// </summary>
        /// <param name="delDedicPanels">The set of new panels that the dedicated set now is associated with.</param>
        /// <param name="addDedicPanels"> The set of the old panels that the dedicated set was associated with.</param>
        private void DownloadDedicatedAccessGroup(HashSet<int> delDedicPanels, HashSet<int> addDedicPanels)
        {
            // For each panel in the first set, the badge is added, the panel time schedules are
            // updated, and the group's badges are downloaded with metadata that carries the
            // shift-notification result.
            foreach (int delDedicPanel in delDedicPanels)
            {
                ClientData.InvokeZenmezoCallBack(delDedicPanel, (int)AccessGroupOperation.Add, Facility, -1, -1, (long)Badge, -1);
                bool shiftAdditionNotification = false;
                ClientData.InsertUpdatePanelTimeSchdule(delDedicPanel, ref shiftAdditionNotification);
                CommunicationMetadata metadata = GetCommunicationMetadata(delDedicPanel, shiftAdditionNotification);
                ClientData.InvokeZenmezoCallBack(delDedicPanel, false,
                    (int)AccessGroupOperation.Download, AccessGroupNo, -1, (int)AccessDownloadType.Badges, -1L, -1, false, metadata);
            }
            
            // Panels in the second set only get a badge download for the group.
            foreach(int addDedicPanel in addDedicPanels)
            {
                ClientData.InvokeZenmezoCallBack(addDedicPanel, 
                    (int)AccessGroupOperation.Download, AccessGroupNo, -1, (int)AccessDownloadType.Badges, -1L, -1);
            }
        }

        /// <summary>
        /// All find controls follow pFind, and EnablePartitionFindControl runs after them and may
        /// adjust the partition control.
        /// </summary>
        private void SetupFindOrAll(bool pFind)
        {
            cboField.Enabled = pFind;
            cboValue.Enabled = pFind;
            btnFind.Enabled = pFind;
            btnShowAll.Enabled = pFind;         
            cboPartitionFind.Enabled = pFind; 
            EnablePartitionFindControl();
        }
    }
}
