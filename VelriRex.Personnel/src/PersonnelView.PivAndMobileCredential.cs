/*
 * Implements the personnel screen's badge and credential handling: it filters keys and text in
 * numeric boxes, shows or hides the standard, PIV and PIVI badge tabs, generates random
 * mobile-credential numbers, checks badge length and range, gathers lock readers for a phone
 * badge, and tunes which fields appear in Find and search. The shared badgeType field ties these
 * together: the standard-tab text handlers set it to 1, PIVI hex entry sets it to 2 and a new
 * mobile credential sets it to 3, and SetupPIVandPIVI reads it to pick the visible tabs. Badge
 * access rows live in bc.WriteData; BackUpBadgeAccess must copy them before ConflictExist can
 * compare later edits against that copy. The quick search panel is built on first use and wired to
 * its handlers once.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;

using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using System.Collections.Generic;
using Infragistics.Shared;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Infragistics.Win.UltraWinTabControl;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using MessageBox = System.Windows.Forms.MessageBox;
using SortOrder = System.Windows.Forms.SortOrder;

namespace VelriRex.Personnel
{
    /// <summary>
    /// PersonnelView.
    /// </summary>
    public partial class PersonnelView : PluginGridNoNameTabBase
    {
        private void txtEmbossedID_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // When the whole text is selected, a digit key first clears the field; any other key is filtered below.
            if (txtEmbossedID.SelectionLength.Equals(txtEmbossedID.Text.Length) && MiscUtils.IsNumberKey(e.KeyValue, e.KeyCode))
            {
                // Clearing here replaces the selection, so the typed digit starts a fresh value
                // and the length check below is not reached for this key.
                txtEmbossedID.Clear();
            }
            else
            {
                // Keys rejected by MiscUtils.IsNumericKey are dropped outright; keys it accepts
                // but IsNumberKey does not pass through with no length limit.
                if (!MiscUtils.IsNumericKey(e.KeyValue, e.KeyCode))
                {
                    e.SuppressKeyPress = true;
                    return;
                }

                // set max len
                if (MiscUtils.IsNumberKey(e.KeyValue, e.KeyCode))
                {
                    // Caps the field at nine digits: with "123456789" present, a tenth digit key
                    // is suppressed, while with eight digits it is let through.
                    e.SuppressKeyPress = txtEmbossedID.Text.Length >= 9;
                }
            }
        }

        private void txtOrgId_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The four-character limit is set again on every key press, so it holds whatever value
            // the designer gave.
            txtOrgId.MaxLength = 4;
            // Any key for which IsNumberKeys is false is suppressed before it reaches the box.
            if (!IsNumberKeys(e.KeyCode))
            {
                e.SuppressKeyPress = true;
            }
        }

        protected override void SetupDataGrid(KnownObjects.IPagedItemResultDataSet pDataList, string selectedId, string[] filterAct, string[] BasicfilterAct = null)
        {
            // The filters are kept on the view so later searches and paging reuse the same
            // criteria.
            SearchString = filterAct;
            BasicSearchStrings = BasicfilterAct;

            // The partition finder goes back to its first entry and the value combo is emptied by
            // index and by text, so an earlier quick filter does not carry into the new grid data.
            if (cboPartitionFind.SelectedIndex > 0)
            {
                cboPartitionFind.SelectedIndex = 0;
            }

            if (cboValue.SelectedIndex > 0)
            {
                cboValue.SelectedIndex = -1;
            }

            if (!string.IsNullOrEmpty(cboValue.Text))
            {
                cboValue.Text = string.Empty;
            }

            // The "as" cast yields null when pDataList is not a Paging.PagedItemResultDataSet;
            // BasicfilterAct is stored above but not passed on.
            OwnerSetupDataGrid(pDataList as Paging.PagedItemResultDataSet, selectedId, filterAct);
        }

        private void btnFacBadge_Click(object sender, EventArgs e)
        {
            // Sets up the facility badge, hides the button so it cannot run twice, then fills the
            // facility badge fields.
            SetupFacBadge();
            btnFacBadge.Visible = false;
            SetFacBadgeFields();
        }

        public void FindPersonnel(System.Guid personid)
        {
            string errors = string.Empty;
            // Holds badge, facility, badge type and PIVI data in that order; slots stay null when
            // no row is found, and the PIVI slot stays null when the column is DBNull.
            object[] pars = new object[4];

            DataSet ds = ClientData.GetBadgeFromGuid(personid, ref errors);

            if (MiscUtils.GotData(ds))
            {
                pars[0] = Convert.ToInt64(ds.Tables[0].Rows[0]["badge"]);
                pars[1] = Convert.ToInt32(ds.Tables[0].Rows[0]["facility"]);
                pars[2] = Convert.ToInt32(ds.Tables[0].Rows[0]["BadgeType"]);
                if (ds.Tables[0].Rows[0]["PIVI"] != DBNull.Value)
                {
                    pars[3] = ds.Tables[0].Rows[0]["PIVI"].ToString();
                }

            }

            // A lookup error is shown and stops the search, even if some values were already read
            // into pars.
            if (!string.IsNullOrEmpty(errors))
            {
                ShowMessage(errors);
                return;
            }

            // Searches by badge, facility and badge type, so only the first returned row of the
            // lookup is used.
            FindPersonnel(VelriRex.KnownObjects.PersonnelSearchType.ByBadgeFacAndBadgeType, pars, true);
        }

        /// <summary>
        ///     Sets focus to grid.
        /// </summary>
        protected override void FocusGrid()
        {
            // The base focus runs first; the owner callback is optional and is called only when
            // one has been assigned.
            base.FocusGrid();
            if (OwnerFocusGrid != null)
            {
                OwnerFocusGrid();
            }
        }

        /// <summary>
        ///     Do not include these fields in Find.
        /// </summary>
        /// <param name="fieldStr"></param>
        /// <returns></returns>
        protected override bool FieldFilter(string fieldStr)
        {
            // SSN and PIN are compared case-insensitively, so "ssn" or "Pin" are kept out of Find
            // too; every other field returns true.
            bool ret = !string.Compare(fieldStr, "SSN", true).Equals(0);

            if (ret)
                ret = !string.Compare(fieldStr, "PIN", true).Equals(0);

            return ret;
        }

        protected override string CustomHint(string tableStr, string fieldStr)
        {
            string ret = string.Empty;
            // Only the Gender field gets a localized hint; every other field returns an empty
            // string.
            if (string.Compare(fieldStr, "Gender", true).Equals(0))
                ret = LanguageLoader.GetText("String_GenderHint");

            return ret;
        }

        /// <summary>
        ///     Decides which tables/fields are included in the setup of the Search dropdown.
        /// </summary>
        /// <param name="tableStr"></param>
        /// <param name="fieldStr"></param>
        /// <returns></returns>
        protected override bool SearchFilter(string tableStr, string fieldStr)
        {
            // When the base rejects a field, any field of the CustomUserFields or Badge tables is
            // still admitted; when the base accepts it, Enabled and LastUpdated are dropped from
            // every table.
            bool ret = base.SearchFilter(tableStr, fieldStr);
            if (!ret)
            {
                ret = string.Compare("CustomUserFields", tableStr, true).Equals(0);
                if (!ret)
                    ret = string.Compare("Badge", tableStr, true).Equals(0);
            }
            else
            {
                ret = !string.Compare(fieldStr, "Enabled", true).Equals(0);
                if (ret)
                    ret = !string.Compare(fieldStr, "LastUpdated", true).Equals(0);

            }

            return ret;
        }

        protected override void RefreshLookups(string table)
        {
            // Only the napcompermissionslookup table rebinds the permissions combo; other table
            // names are ignored here.
            if (string.Compare("napcompermissionslookup", table, true).Equals(0))
            {
                DataSet ds = ClientData.GetResultSet("napcompermissionslookup");

                // The combo keeps its old binding if the result set has no table.
                if (MiscUtils.GotTable(ds))
                {
                    cboTELRATIXPermissions.DataSource = ds;
                    cboTELRATIXPermissions.DataMember = "napcompermissionslookup";
                    cboTELRATIXPermissions.DisplayMember = "DisplayMember";
                    cboTELRATIXPermissions.ValueMember = "ValueMember";
                }
            }
        }

        private void BackUpBadgeAccess()
        {
            DataTable dataTable = bc.WriteData.Data.Tables[BadgeAccessTableName];
            // Clone copies only the schema; ImportRow then copies each row with its values and row
            // state, so the backup does not change when the live table is edited.
            _tableBackup = dataTable.Clone();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                _tableBackup.ImportRow(dataRow);
            }
        }

        /// <summary>
        /// Reports a conflict when an added row has no access group (AGroupNo 0), or when an added
        /// or modified row matches a backed-up row on access group, badge and facility;
        /// BackUpBadgeAccess must have filled _tableBackup first.
        /// </summary>
        private bool ConflictExist()
        {
            bool isConflictExist = false;
            foreach (DataRow dataRow in bc.WriteData.Data.Tables[BadgeAccessTableName].Rows)
            {
                switch (dataRow.RowState)
                {
                    //A new AGGroup Added
                    case DataRowState.Added when Convert.ToInt32(dataRow["AGroupNo"]) == 0:
                        // This guarded case is tested before the general Added case, so an added
                        // row with group 0 is not compared against the backup.
                        isConflictExist = true;
                        break;
                    //Compare If Same  AGGroup Selected
                    case DataRowState.Added:
                    case DataRowState.Modified:


                        foreach (DataRow Row in _tableBackup.Rows)
                        {
                            // The inner loop keeps going after a match; isConflictExist only ever
                            // moves from false to true.
                            if (Convert.ToInt32(dataRow["AGroupNo"]) == Convert.ToInt32(Row["AGroupNo"]) && Convert.ToInt64(dataRow["Badge"]) == Convert.ToInt64(Row["Badge"]) && Convert.ToInt32(dataRow["Facility"]) == Convert.ToInt32(Row["Facility"]))
                            {
                                isConflictExist = true;
                            }
                        }

                        break;
                }
            }

            return isConflictExist;
        }

        private void FlashAndReload()
        {
        }

        public override string SecurityScreenName
        {
            get
            {
                // The fixed name "Personnel" is what this screen reports as its security screen
                // name.
                return "Personnel";
            }
        }

        private void rbInactive_CheckedChanged(object sender, EventArgs e)
        {
            // Each handler forces the radio choice to follow shuntEnableDisable, so the operator
            // cannot pick the other option.
            if (!shuntEnableDisable && rbInactive.Checked)
                rbInactive.Checked = true;
            else {
                rbShunting.Checked = true;
            }

        }

        private void rbShunting_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors rbInactive_CheckedChanged: rbShunting can stay checked only while
            // shuntEnableDisable is true, otherwise rbInactive is checked instead.
            if (shuntEnableDisable && rbShunting.Checked)
                rbShunting.Checked = true;
            else
                rbInactive.Checked = true;
        }

        private void grdAccessGroups_MouseDown(object sender, MouseEventArgs e)
        {

            // Only the right button is handled; the hit test finds the cell and row under the
            // pointer.
            if (e.Button == MouseButtons.Right)
            {
                UIElement element = ((UltraGrid)sender).DisplayLayout.UIElement.ElementFromPoint(e.Location);
                UltraGridCell cell = element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                UltraGridRow row = element.GetContext(typeof(UltraGridRow)) as UltraGridRow;
                // The menu is cleared first, so it shows only when the pointer is over an AGroupNo
                // cell of a data row that holds a whole-number value.
                grdAccessGroups.ContextMenuStrip = null;
                if (row != null && row.IsDataRow)
                {
                    row.Selected = true;
                }
                else
                    return;
                if (cell != null && cell.Column.Key == "AGroupNo")
                {
                    cell.Activate();
                    int agrpNo;
                    // A cell value that does not parse as an int leaves the menu detached and the
                    // fields below unchanged.
                    if (!int.TryParse(Convert.ToString(grdAccessGroups.Rows[row.Index].Cells["AGroupNo"].Value), out agrpNo))
                        return;
                    ShowAgrpNo = agrpNo;
                    // AgrpName takes the cell's displayed text, while ShowAgrpNo holds the parsed
                    // number.
                    AgrpName = grdAccessGroups.Rows[row.Index].Cells["AGroupNo"].Text;
                    BadgeName = txtFirstName.Text.ToString() + " " + txtLastName.Text.ToString();
                    // The menu is attached only after ShowAgrpNo, AgrpName and BadgeName are set,
                    // so its commands see the clicked row's values.
                    grdAccessGroups.ContextMenuStrip = cmAccessList;
                }

            }
        }

        private void grdAccessGroups_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            UltraGridRow row = e.Cell.Row;
        }

        private void grdAccessGroups_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            CancelableCellEventArgs cancel = e as CancelableCellEventArgs;
            // Leaving a cell empty puts back its original value, so an access group cell cannot be
            // blanked by clearing it.
            if (cancel != null && String.IsNullOrEmpty(cancel.Cell.Value.ToString()))
            {
                cancel.Cell.Value = cancel.Cell.OriginalValue;
            }
            // The context menu is removed whenever a cell loses focus, so it is not shown for a
            // different cell later.
            grdAccessGroups.ContextMenuStrip = null;
        }

        private void SetupPIVandPIVI()
        {
            // Wizard style is the starting point, and the PIVI tab shows only when isPIVI is set;
            // the branches below then adjust both.
            tcBadge.Style = UltraTabControlStyle.Wizard;

            tsPIVI.Tab.Visible = isPIVI;

            // PIV handling applies only with a business layer and a non-zero UsePIV setting;
            // otherwise only the standard tab is shown.
            if (bc != null && ClientData.UsePIV() != 0)
            {
                if (isPIV)
                {
                    // The PIV tab stays hidden for an existing badge of type 2; for a new badge,
                    // or a badge of any other type, it is shown.
                    tsPIV.Tab.Visible = (AddingNew || badgeType != 2);
                    tsStd.Tab.Visible = true;
                    tcBadge.Style = (tsPIV.Tab.Visible ? UltraTabControlStyle.PropertyPageFlat : UltraTabControlStyle.Wizard);
                }
                else
                {
                    tcBadge.Style = UltraTabControlStyle.Wizard;
                    tsStd.Tab.Visible = true;
                }

                // For example, with isPIV and isPIVI set and an existing type 2 badge, the
                // standard and PIV tabs are hidden and only the PIVI tab remains, in
                // PropertyPageFlat style.
                if (isPIVI)
                {
                    tcBadge.Style = UltraTabControlStyle.PropertyPageFlat;
                    if (badgeType == 2)
                    {
                        tsStd.Tab.Visible = AddingNew;
                        tsPIV.Tab.Visible = (isPIV & AddingNew);
                    }

                    // An existing badge of any type other than 2 hides the PIVI tab, and the style
                    // then follows isPIV alone.
                    if ((badgeType != 2) && !AddingNew)
                    {
                        tsPIVI.Tab.Visible = AddingNew;
                        tcBadge.Style = (isPIV ? UltraTabControlStyle.PropertyPageFlat : UltraTabControlStyle.Wizard);
                    }
                }

                // clear PIV data when adding new
                if (AddingNew)
                {
                    // Clearing the PIVI box raises its TextChanged handler with empty text, which
                    // matches nothing there and changes nothing.
                    txtPiviData.Text = string.Empty;
                }
            }
            else
            {
                tcBadge.Style = UltraTabControlStyle.Wizard;
                tsPIV.Tab.Visible = false;
                tsStd.Tab.Visible = true;
            }
        }

        private void txtPiviData_TextChanged(object sender, EventArgs e)
        {
            // Standard badges (type 1) skip the hex check entirely.
            if (badgeType == 1)
                return;

            // The pattern needs one or more hex digits with nothing else, so an empty box never
            // matches and is left alone.
            bool HEX_type = Regex.IsMatch(txtPiviData.Text, @"\A\b[0-9a-fA-F]+\b\Z");
            if (!HEX_type)
            {
                if (txtPiviData.Text.Length > 0)
                {
                    // Only the last character is removed, which undoes a single bad keystroke;
                    // setting Text raises TextChanged again, so the shortened text is checked
                    // again.
                    txtPiviData.Text = txtPiviData.Text.Remove(txtPiviData.Text.Length - 1);
                    ShowInformationMessage(LanguageLoader.GetText("String_PIVI_DataCheck"), LanguageLoader.GetText("String_Information"));
                    return;
                }
            }
            else
            {
                // Hex typed on the third tab while adding a badge marks it as a PIVI badge.
                if (tcBadge.SelectedTab == tcBadge.Tabs[2] && AddingNew)
                {
                    badgeType = 2;     // PIVI with HEX
                }

                // if PIVI change badge type
                if ((!string.IsNullOrEmpty(txtBadgeNumber.Text)) && AddingNew && badgeType == 2)
                {
                    // The badge number must parse as Int64 here. Because the hex text is never
                    // empty in this branch, the standard and PIV tabs are always hidden.
                    Badge = Convert.ToInt64(txtBadgeNumber.Text);
                    tsStd.Tab.Visible = (string.IsNullOrEmpty(txtPiviData.Text));
                    tsPIV.Tab.Visible = (string.IsNullOrEmpty(txtPiviData.Text));
                }
            }
         }

        /// <summary>
        /// Converts a decimal digit string to an even-length upper-case hex string by long
        /// multiplication, storing base-16 digits least significant first. For example, "255" gives
        /// digits [15,15] and "FF"; "5" gives "5" padded to "05"; an empty string gives "00".
        /// </summary>
        private string DecimalToHex(string dec)
        {
            List<byte> digits = new List<byte>();
            digits.Add(0);
            foreach (char digit in dec)
            {
                // Each decimal digit is folded in by multiplying the whole number by 10 and adding
                // the digit, carrying into the next nibble.
                int sum = digit - '0';
                for (int i = 0; i < digits.Count; ++i)
                {
                    int value = digits[i] * 10 + sum;
                    digits[i] = (byte)(value & 0xF);
                    sum = value >> 4;
                }
                if (sum != 0)
                    digits.Add((byte)sum);
            }
            string hex = "";
            foreach (byte digit in digits)
                hex = "0123456789ABCDEF"[digit] + hex;
            if ((hex.Length % 2) != 0)
                hex = '0' + hex;
            return hex;
        }

        /// <summary>
        /// Converts a hex string to a decimal string the same way, storing decimal digits least
        /// significant first. For example, "FF" gives [5,1] after the first digit and [5,5,2] after
        /// the second, so the result is "255"; an empty string gives "0".
        /// </summary>
        private string HexToDecimal(string hex)
        {
            List<int> digits = new List<int>(new int[] { 0 });
            foreach (char hexDigit in hex)
            {
                // Convert.ToInt32 with base 16 throws a FormatException for a character that is
                // not a hex digit.
                int sum = Convert.ToInt32(hexDigit.ToString(), 16);
                for (int i = 0; i < digits.Count; i++)
                {
                    int val = digits[i] * 16 + sum;
                    digits[i] = val % 10;
                    sum = val / 10;
                }
                // The carry can span more than one decimal digit (for example 95 / 10 = 9), so it
                // is added one digit at a time.
                while (sum > 0)
                {
                    digits.Add(sum % 10);
                    sum /= 10;
                }
            }
            return new string(digits.Select(d => (char)('0' + d)).Reverse().ToArray());
        }

        private void txtBadgeCredential_TextChanged(object sender, EventArgs e)
        {
            // Typing on the second tab marks the badge as a standard credential (type 1).
            if (tcBadge.SelectedTab == tcBadge.Tabs[1])
                badgeType = 1;
        }

        private void txtSiteNo_TextChanged(object sender, EventArgs e)
        {
            // The text is cleared only when it holds no digit at all: "AB" is emptied, but "A1" is
            // kept.
            if (!Regex.IsMatch(txtSiteNo.Text, @"[0-9]"))
                txtSiteNo.Text = "";
            if (tcBadge.SelectedTab == tcBadge.Tabs[1])
                badgeType = 1;
        }

        private void txtAgencyCode_TextChanged(object sender, EventArgs e)
        {
            if (!Regex.IsMatch(txtAgencyCode.Text, @"[0-9]"))
                txtAgencyCode.Text = "";
            if (tcBadge.SelectedTab == tcBadge.Tabs[1])
                badgeType = 1;
        }

        private void tbmPersonnel_ToolClick(object sender, ToolClickEventArgs e)
        {
            string action = e.Tool.Key;
            switch (action)
            {
                // Tool keys not listed here are ignored.
                case "New Badge":
                    {
                        NewBadgeClick();
                    }
                    break;
                case "Delete Badge":
                    {
                        DeleteBadgeClick();
                    }
                    break;
                case "Find":
                    {
                        ShowFind();
                    }
                    break;
                case "NewMobileCredential":
                    {
                        // A new badge is created first, then given a random mobile number, and the
                        // number is then processed as if the badge box had lost focus.
                        NewBadgeClick();
                        NewMobileCredential();
                        BadgeNumberLeave(txtBadgeNumber);
                    }
                    break;
            }
        }

        private void UpdateBadgeAccess()
        {
            //Update Badge Access for Invalid Access Group
            if (MiscUtils.GotData(dsAG)) //compare with datatable
            {
                foreach (DataRow dataRow in bc.WriteData.Data.Tables[BadgeAccessTableName].Rows)
                {
                    // Rows whose access group is null or not positive are skipped.
                    if (MiscUtils.CheckIntNull("AGroupNo", dataRow) > 0)
                    {
                        DataRow[] row = dsAG.Tables[0].Select("ValueMember = " + MiscUtils.CheckIntNull("AGroupNo", dataRow)); //compare with dataset
                        {
                            // A group number missing from dsAG is reset to 0; on an added row this
                            // makes ConflictExist report a conflict.
                            if (row != null && row.Length == 0)
                                dataRow["AGroupNo"] = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Accepts PIV person id value
        /// </summary>
        private void txtPIVPersonId_TextChanged(object sender, EventArgs e)
        {
            // Like the other digit-only boxes, the text is cleared only when it holds no digit at
            // all.
            if (!Regex.IsMatch(txtPIVPersonId.Text, @"[0-9]"))
                txtPIVPersonId.Text = "";
        }

        private void txtOrgId_TextChanged(object sender, EventArgs e)
        {
            if (!Regex.IsMatch(txtOrgId.Text, @"[0-9]"))
                txtOrgId.Text = "";
        }

        private void txtPINCode_TextChanged(object sender, EventArgs e)
        {
            if (!Regex.IsMatch(txtPINCode.Text, @"[0-9]"))
                txtPINCode.Text = "";
        }

        private void txtSocSecNum_TextChanged(object sender, EventArgs e)
        {
            if (!Regex.IsMatch(txtSocSecNum.Text, @"[0-9]"))
                txtSocSecNum.Text = "";
        }

        private void NewMobileCredential()
        {
            try
            {
                // Eight random bytes become one UInt64 from a cryptographic generator.
                var bytes = new byte[8];

                using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
                {
                    rng.GetBytes(bytes);
                }
                var v = BitConverter.ToUInt64(bytes, 0);

                // make sure number is within 60 bits
                v &= ((ulong)1 << 60) - 1;
                // After keeping the low 60 bits, the shift leaves a value below 2^59, so the cast
                // to long below is never negative.
                v >>= 1;

                Badge = (long)v;
                txtBadgeNumber.Text = v.ToString();
                // Type 3 marks the badge as a mobile credential.
                badgeType = 3;
            }
            catch (Exception ex)
            {
            }
        }

        private void btnPhoneBadgeEmail_Click(object sender, EventArgs e)
        {
            try
            {
                if (bc != null && bc.BusinessLayerOk)
                {
                    string errors = string.Empty;
                    DataTable ReaderTable = new DataTable();
                    // Access groups sit in slots with AGSeq 1 to 16; a missing slot or group 0
                    // adds no readers.
                    for (int i = 1; i <= 16; i++)
                    {
                        int AGroupNo = 0;
                        DataRow row = bc.WriteData.Data.Tables["BadgeAccess"].Select("AGSeq=" + i).FirstOrDefault();
                        //AccessGroup KeyID
                        if (row != null)
                        {
                            AGroupNo = MiscUtils.NullableIntToInt(row["AGroupNo"]);
                        }
                        if (AGroupNo > 0)
                        {
                            KnownObjects.QueryParamList parameters = new KnownObjects.QueryParamList();
                            parameters.AddParam("AccessGroupID", DbType.Int16, AGroupNo);
                            parameters.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                            DataSet ds = ClientData.GetResultSet("GetAccessReaders", parameters);
                            if (MiscUtils.GotData(ds))
                            {
                                // The first result set that has rows supplies the reader table's
                                // schema.
                                if (ReaderTable.Rows.Count == 0)
                                {
                                    ReaderTable = ds.Tables[0].Clone();
                                }
                                foreach (DataRow innerRow in ds.Tables[0].Rows)
                                {
                                    int lockType = 0;
                                    Int32.TryParse(innerRow["LockType"].ToString(), out lockType);
                                    if (VelriRex.WirelessLocks.Core.LockTypeFinder.IsArchitekLock(lockType))
                                    {
                                        string macAddress = string.Empty;
                                        // These locks are kept by their own LockId; single quotes
                                        // are doubled so the DataTable filter text stays valid,
                                        // and each LockId is added only once.
                                        if (ReaderTable.Select("LockId='" + innerRow["LockId"].ToString().Replace("'", "''") + "'").Length == 0)
                                        {
                                            ReaderTable.Rows.Add(innerRow.ItemArray);
                                        }
                                    }
                                    else
                                    {
                                        // Other locks are kept only when their Bluetooth MAC is at
                                        // least eight characters long; the MAC replaces LockId so
                                        // duplicates are found by MAC.
                                        string macAddress = innerRow["BluetoothMac"].ToString().Trim();
                                        if (macAddress.Length >= 8 && ReaderTable.Select("LockId='" + macAddress.Replace("'", "''") + "'").Length == 0)
                                        {
                                            innerRow["LockId"] = macAddress;
                                            ReaderTable.Rows.Add(innerRow.ItemArray);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (ReaderTable.Rows.Count > 1)
                    {
                        // Only the default view is sorted by reader name; the rows themselves keep
                        // the order in which they were added.
                        ReaderTable.DefaultView.Sort = "ReaderName ASC";
                    }

                    KnownObjects.QueryParamList parameter = new KnownObjects.QueryParamList();
                    parameter.AddParam("personid", DbType.Guid, CurrentSelectedPersonId);
                    parameter.AddParam("badge", DbType.Int64, badge);
                    parameter.AddParam("facility", DbType.Int16, facility);
                    parameter.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    DataSet dsBadgeCustom = ClientData.GetResultSet("badgecustom", parameter);
                    // The name is built as first, last, then middle, each followed by a space when
                    // present.
                    string strName = string.Empty;
                    if (!string.IsNullOrWhiteSpace(txtFirstName.Text))
                    {
                        strName = txtFirstName.Text + " ";
                    }
                    if (!string.IsNullOrWhiteSpace(txtLastName.Text))
                    {
                        strName = strName + txtLastName.Text + " ";
                    }
                    if (!string.IsNullOrWhiteSpace(txtMiddleName.Text))
                    {
                        strName += txtMiddleName.Text;
                    }

                    // The dialog is modal and is disposed once it closes.
                    using (ReaderLookupForm ReaderForm = new ReaderLookupForm((UInt64)badge, (UInt16)facility, ReaderTable, dsBadgeCustom, txtPhone.Text, CurrentSelectedPersonId.ToString(), strName))
                    {
                        ReaderForm.ShowDialog();
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure is logged when a logger exists and its message is shown to the
                // operator.
                if (Log != null)
                    Log.ErrorFormat("btnPhoneBadgeEmail_Click(): Error: " + ex.ToString());
                ShowMessage(ex.Message);
            }
        }

        private void btnNewMobileCredential_Click(object sender, EventArgs e)
        {
            NewMobileCredential();
            BadgeNumberLeave(txtBadgeNumber);
            // The generated number cannot be edited, and the facility, embossed ID and reissue
            // inputs are hidden along with this button.
            txtBadgeNumber.Enabled = false;

            lblFacility.Visible = seFacility.Visible = false;
            lblEmbossedID.Visible = txtEmbossedID.Visible = false;
            lblReIssue.Visible = seReIssue.Visible = false;
            ((UltraButton)sender).Visible = false;
        }

        private void chkFeature1_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFeature1.Checked)
            {
                // Checking one feature box unchecks the other; unchecking a box leaves the other
                // as it is.
                chkFeature2.Checked = false;
            }
        }

        private void chkFeature2_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFeature2.Checked)
            {
                chkFeature1.Checked = false;
            }
        }

        private void txtBadgeNumber_ValueChanged(object sender, EventArgs e)
        {
            HandleBadgeValueChanged(txtBadgeNumber, e);
        }

        /// <summary>
        /// Removes non-digit characters from the badge text and validates it after a paste.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleBadgeValueChanged(UltraTextEditor te, EventArgs e)
        {
            try
            {
                // Every non-digit character is stripped, so a pasted "12-34" becomes "1234".
                Regex rgx = new Regex(@"[^\d]");
                te.Text = rgx.Replace(te.Text, "");
                if (_badgetPaste)
                {
                    ValidateBadge(te);
                }

            }
            catch (ArgumentException ex)
            {
                if (Log != null)
                    Log.ErrorFormat("HandleBadgeValueChanged(): Error: " + ex.ToString());
            }
            finally
            {

                // The paste flag is reset in finally, so it applies to a single value change even
                // when stripping throws.
                _badgetPaste = false;

            }
        }

        private void ValidateBadge(UltraTextEditor te)
        {
            try
            {
                string text = te.Text;

                // The length check fires from ilen digits on, or past 11 digits when facility
                // badges are used, since one digit goes to the facility.
                int ilen = ClientData.BadgeLen();
                if (text.Length > (ilen - 1) || (ClientData.FacBadge() && (text.Length > 11))) //Includes one digit for the facility;
                {
                    bool error = false;
                    long lbadge = 0;
                    try
                    {
                        // A value too large for Int64 fails here and is counted as an error.
                        lbadge = Convert.ToInt64(te.Text);
                    }
                    catch
                    {
                        error = true;//invalid larger than 64-bit
                    }

                    if ((!error) && ilen.Equals(5)) //Sorry hardcoded but too many people assume that badge # must be equals or < than 52427
                    {
                        // With a five-digit badge length, 52427 is the highest badge number
                        // allowed: "60000" is rejected, "52427" passes.
                        error = lbadge > 52427;
                    }
                    if (error)
                    {
                        ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorMaxDigits"));
                        // The text is cut to ilen characters only when it is longer than ilen; a
                        // five-digit "60000" gets the message but keeps its text.
                        if (ilen < te.Text.Length)//Enforce the maximum length after the message box.
                        {
                            if (txtBadgeNumber.Editor != null && te.Editor.IsInEditMode)
                            {
                                te.Editor.ExitEditMode(true, false);
                            }
                            te.Text = te.Text.Substring(0, ilen);


                            try
                            {

                                if (!te.Editor.IsInEditMode)
                                {
                                    te.SelectionStart = ilen + 1;
                                }

                            }
                            catch
                            {

                            }
                        }
                    }
                }
                // This test uses the text as it was on entry, so an over-long value can show both
                // messages and be cut twice to the same length.
                if (text.Length > 0 && text.Length > ClientData.BadgeLen())
                {
                    ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge"));
                    te.Text = te.Text.Substring(0, ilen);
                    te.SelectionStart = ilen + 1;
                }

            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("ValidateBadge(): Error: " + ex.ToString());
            }
        }


        private void SetupQuickSearch()
        {
            // The panel is built once; later calls do nothing, so its handlers are never attached
            // twice.
            if (quickSearch == null)
            {
                quickSearch = new QuickSearch();
                quickSearch.Dock = System.Windows.Forms.DockStyle.Right;
                Splitter splitter = new Splitter();
                splitter.Dock = System.Windows.Forms.DockStyle.Right;
                scMain.Panel2.Controls.Add(splitter);
                scMain.Panel2.Controls.Add(quickSearch);
                LoadQuickSearchFieldsCombo();
                quickSearch.cboQuickSearchFields.PropertyChanged += CboQuickSearchFields_PropertyChanged;
                quickSearch.btnQuickSearch.Click += BtnQuickSearch_Click;
                quickSearch.btnQuichShowAll.Click += BtnQuickAllSearch_Click;
                quickSearch.grdQuickSearch.KeyDown += grdQuickSearch_KeyDown;
                quickSearch.grdQuickSearch.CellChange += GrdQuickSearch_CellChange;
                // Default data loads only after the field combo is bound and all handlers are
                // attached.
                SetupDefaultData();
            }
        }

        private void LoadQuickSearchFieldsCombo()
        {
            DataTable dt = GetFindFieldList();
            // Nothing is bound when the panel does not exist yet or no field list comes back.
            if ((quickSearch != null) && dt != null)
            {
                quickSearch.cboQuickSearchFields.DataSource = dt;
                // The combo shows each field's name and returns its search type as the selected
                // value.
                quickSearch.cboQuickSearchFields.DisplayMember = "FieldName";
                quickSearch.cboQuickSearchFields.ValueMember = "SearchType";
            }

        }
    }
}
