/*
 * Handles keystroke filtering, leave-time validation and confirmation for the badge, facility,
 * PIN, SSN and PIV entry fields of the personnel editor, plus alarm-shunt toggling, paged
 * personnel search and the badging photo panel. Most handlers read the editor controls and write
 * results straight into the first row of the "Badge" table in bc.WriteData, which BadgeExists and
 * the PIVI builder then read back. The flags facBadgeError, bPinChanged, bSSNChanged and
 * _badgetPaste carry state between a KeyDown handler and its KeyPress or Leave partner, so they
 * rely on WinForms raising KeyDown before KeyPress and Leave. Most Leave handlers do nothing while
 * InLoadingData is set, so programmatic loads don't trigger prompts. The badging view is built
 * once by InitializeBadging and then driven by the Load, Save and Clear photo methods.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.KnownObjects;
using VelriRex.Messaging;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Paging;

namespace VelriRex.Personnel
{
    public partial class PersonnelView : PluginGridNoNameTabBase
    {
        /// <summary>
        /// Limits the facility box to a value no greater than 65535 by setting facBadgeError, which
        /// the paired KeyPress handler uses to swallow the character. Digit and Backspace keys
        /// first clear the flag; with five or more characters any further digit is rejected
        /// silently. With exactly four characters the prospective value is computed from the text
        /// and the key, e.g. "6553" plus the 6 key gives 6553*10+54-48 = 65536, which is rejected
        /// with a message. Shorter text and non-digit keys go to HandleBadgeKeys, which suppresses
        /// letters and punctuation.
        /// </summary>
        private void txtFacBadgeFacility_KeyDown(object sender, KeyEventArgs e)
        {
            if (Telratix.Common.MiscUtils.IsNumberKey(e.KeyValue, e.KeyCode) || e.KeyCode == Keys.Back)
            {
                facBadgeError = false;
                if ((txtFacBadgeFacility.Text.Length > 4))
                {
                    if (e.KeyCode != Keys.Back)
                    {
                        facBadgeError = true;
                        return;
                    }
                }
                else if ((txtFacBadgeFacility.Text.Length > 3))
                {
                    if (e.KeyCode != Keys.Back && (Convert.ToInt32(txtFacBadgeFacility.Text) * 10 + e.KeyValue - 48 > 65535))
                    {
                        facBadgeError = true;
                        ShowMessage(LanguageLoader.GetText("PersonnelView_FacilityTooLarge"));
                        return;
                    }
                }
                else
                {
                    HandleBadgeKeys(txtFacBadgeFacility, e);
                    return;
                }
            }
            else
            {
                HandleBadgeKeys(txtFacBadgeFacility, e);
            }
        }

        /// <summary>
        /// KeyDown has already decided whether this character is allowed; setting Handled stops the
        /// rejected digit from reaching the text box.
        /// </summary>
        private void txtFacBadgeFacility_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = facBadgeError;
        }

        /// <summary>
        /// Same scheme as the facility box with a ceiling of 524287: six or more characters reject
        /// any further digit with a message, and at five characters the prospective value is
        /// checked, e.g. "52428" plus the 8 key gives 524288, which is rejected. Every accepted
        /// path and every non-digit key then goes through HandleBadgeKeys for the badge-length
        /// rules.
        /// </summary>
        private void txtFacBadgeBadge_KeyDown(object sender, KeyEventArgs e)
        {
            if (Telratix.Common.MiscUtils.IsNumberKey(e.KeyValue, e.KeyCode) || e.KeyCode == Keys.Back)
            {
                facBadgeError = false;
                if ((txtFacBadgeBadge.Text.Length > 5))
                {
                    if (e.KeyCode != Keys.Back)
                    {
                        facBadgeError = true;
                        ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorMaxDigits"));
                        return;
                    }
                }
                else
                {
                    if ((txtFacBadgeBadge.Text.Length > 4))
                    {
                        if (e.KeyCode != Keys.Back && (Convert.ToInt32(txtFacBadgeBadge.Text) * 10 + e.KeyValue - 48 > 524287))
                        {
                            facBadgeError = true;
                            ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorMaxDigits"));

                            return;
                        }
                        HandleBadgeKeys(txtFacBadgeBadge, e);
                        return;
                    }
                    HandleBadgeKeys(txtFacBadgeBadge, e);
                    return;
                }
            }
            else
            {
                HandleBadgeKeys(txtFacBadgeBadge, e);
            }
        }

        /// <summary>
        /// The paste flag is reset on every keystroke so it is only true for the keystroke that was
        /// Ctrl+V.
        /// </summary>
        private void txtBadgeNumber_KeyDown(object sender, KeyEventArgs e)
        {
            _badgetPaste = false;

            // Ctrl+C and Ctrl+V return before HandleBadgeKeys because the C and V key values lie
            // in the range it suppresses, which would otherwise block copy and paste.
            if (e.Control && e.KeyCode == Keys.C)
            {
                return;
            }
            if (e.Control && e.KeyCode == Keys.V)
            {
                _badgetPaste = true;
                return;
            }

            HandleBadgeKeys(txtBadgeNumber, e);
        }

        /// <summary>
        /// Shared key filter for badge-style editors. Key values 58 to 94 and above 105 (letters,
        /// punctuation, function keys) are suppressed outright, leaving the top-row digits 48-57,
        /// keypad digits 96-105 and low control keys such as Backspace, Delete and arrows. Digit
        /// keys are then checked against ClientData.BadgeLen(): once the text already fills that
        /// length, the key is suppressed with a message.
        /// </summary>
        private void HandleBadgeKeys(UltraTextEditor te, KeyEventArgs e)
        {
            short statKeyPad = 57;
            short statKeyboard = 47;
            short dynaKeyPad = 105;
            short dynaKeyboard = 95;

            if ((e.KeyValue > statKeyPad && e.KeyValue < dynaKeyboard) || (e.KeyValue > dynaKeyPad))
            {
                e.SuppressKeyPress = true;
                return;
            }
            string s = te.Text;
            int maxLen = ClientData.BadgeLen();

            // Reached only for digit keys, since every higher non-digit value was suppressed above
            // and control keys are 47 or below.
            if (e.KeyValue > statKeyboard || e.KeyValue > dynaKeyboard)
            {
                {
                    // The check starts once the text already has BadgeLen characters, or more than
                    // 11 when facility/badge mode is on.
                    if (s.Length > (maxLen - 1) || (ClientData.FacBadge() && (s.Length > 11)))
                    {
                        bool needError = false;
                        // Text that is not a number, or that exceeds the long range, fails
                        // conversion and is treated as an error.
                        long val = 0;
                        try
                        {
                            val = Convert.ToInt64(te.Text);
                        }
                        catch
                        {
                            needError = true;
                        }
                        // With a badge length of 5 the current value is capped at 52427; e.g. text
                        // "52428" converts to 52428 and is flagged, while "52427" passes this
                        // test.
                        if (!needError && maxLen.Equals(5))
                            needError = (val > 52427);
                        if (needError)
                        {
                            e.SuppressKeyPress = true;
                            ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorMaxDigits"));
                            // Oversized text is cut back to BadgeLen characters; the editor leaves
                            // edit mode first so setting Text takes effect, and the caret is moved
                            // past the end.
                            if (maxLen < te.Text.Length)
                            {
                                if (te.Editor != null && te.Editor.IsInEditMode)
                                    te.Editor.ExitEditMode(true, false);
                                te.Text = te.Text.Substring(0, maxLen);
                                try
                                {
                                    if (!te.Editor.IsInEditMode)
                                        te.SelectionStart = maxLen + 1;
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            // A second, independent check: when the text length equals BadgeLen exactly, the digit
            // is suppressed with the too-large message and the text is reassigned unchanged. With
            // BadgeLen 5, "52428" hits both this and the check above, so two messages can appear
            // for one key.
            if (e.KeyValue > statKeyboard || e.KeyValue > dynaKeyboard)
            {
                if (s.Length > 0)
                    if (s.Length.Equals(ClientData.BadgeLen()))
                    {
                        e.SuppressKeyPress = true;
                        ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge"));
                        te.Text = s;
                        te.SelectionStart = maxLen + 1;
                    }
            }
        }

        /// <summary>
        /// MaxLength is reset on every keystroke to one more than pinCodeLength.
        /// </summary>
        private void txtPINCode_KeyDown(object sender, KeyEventArgs e)
        {
            txtPINCode.MaxLength = pinCodeLength + 1;

            // Non-digit keys are suppressed; Return and Tab also move focus to the access-time
            // editor. Backspace and Delete count as number keys, so they also mark the PIN as
            // changed.
            if (!IsNumberKeys(e.KeyCode))
            {
                e.SuppressKeyPress = true;
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                {
                    seAccessTime.Focus();
                }
                return;
            }

            bPinChanged = true;
        }

        /// <summary>
        /// Accepts top-row digits 48-57, keypad digits 96-105, Backspace and Delete; everything
        /// else, including Tab and arrows, returns false.
        /// </summary>
        private bool IsNumberKeys(Keys key)
        {
            return ((int)key >= 48 && (int)key <= 57) ||
                      ((int)key >= 96 && (int)key <= 105) ||
                    key == Keys.Back || key == Keys.Delete;
        }

        /// <summary>
        /// Only digits, Backspace and Delete are accepted, with the field capped at 10 characters.
        /// </summary>
        private void txtPIVPersonId_KeyDown(object sender, KeyEventArgs e)
        {
            txtPIVPersonId.MaxLength = 10;
            if (!IsNumberKeys(e.KeyCode))
            {
                e.SuppressKeyPress = true;
                return;
            }
        }

        /// <summary>
        /// Empty or whitespace-only text counts as valid, so an empty field passes; otherwise the
        /// text must parse as a long, and overflow or any non-digit makes it fail.
        /// </summary>
        private bool GetParseStatus(Control ctrl)
        {
            bool bStatus = true;
            if (string.IsNullOrEmpty(ctrl.Text.Trim()))
                return bStatus;
            try
            {
                long.Parse(ctrl.Text);
            }
            catch (Exception)
            {
                bStatus = false;
            }
            return bStatus;
        }

        /// <summary>
        /// When the PIN is hidden and was edited, asks the user to retype it in a VerifyForm before
        /// focus moves on. The while loop runs its body once, since bNotIdentical is set true at
        /// the top and never cleared.
        /// </summary>
        private void txtPINCode_Leave(object sender, EventArgs e)
        {
            if (!InLoadingData)
            {
                if (hidePinCode)
                {
                    if (bPinChanged)
                    {
                        bool bNotIdentical = false;
                        if (!string.IsNullOrEmpty(txtPINCode.Text))
                        {
                            while (!bNotIdentical)
                            {
                                bNotIdentical = true;

                                VerifyForm frmVerify = new VerifyForm(true);
                                frmVerify.OrigPin = txtPINCode.Text;
                                DialogResult result = frmVerify.ShowDialog();
                                // pinNotVerified records whether the last confirmation dialog was
                                // cancelled.
                                pinNotVerified = (result == DialogResult.Cancel);
                                // A No result reverts the edit and refocuses the box, returning
                                // early with bPinChanged still true so the next Leave prompts
                                // again.
                                if (result == DialogResult.No)
                                {
                                    txtPINCode.Undo();
                                    txtPINCode.Focus();
                                    ShowMessage(LanguageLoader.GetText("PersonnelView_PINCodeNotConfirmed"));
                                    return;
                                }
                                else
                                {
                                    bPinChanged = false;
                                }

                                // Cancel also reverts and refocuses, but bPinChanged has already
                                // been cleared, so leaving again does not re-prompt.
                                if (result == DialogResult.Cancel)
                                {
                                    txtPINCode.Undo();
                                    txtPINCode.Focus();
                                    ShowMessage(LanguageLoader.GetText("PersonnelView_PINCodeNotConfirmed"));
                                }
                            }
                        }
                        bPinChanged = false;
                    }
                }
            }
        }
        /// <summary>
        /// Tab is ignored entirely so focus can leave without marking the SSN changed; other keys
        /// cap the field at 12 characters, non-digits are suppressed and Return moves focus to the
        /// company combo.
        /// </summary>
        private void txtSocSecNum_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Tab)
            {
                txtSocSecNum.MaxLength = 12;
                if (!IsNumberKeys(e.KeyCode))
                {
                    e.SuppressKeyPress = true;
                    if (e.KeyCode == Keys.Return)
                    {
                        cboCompanyID.Focus();
                    }
                    return;
                }
                bSSNChanged = true;
            }
        }

        /// <summary>
        /// Mirrors the PIN confirmation, but a No result sets bNotIdentical back to false, so the
        /// verify dialog is shown again until the user confirms or cancels. On No the typed text is
        /// kept, while Cancel reverts it with Undo and sets ssnNotVerified.
        /// </summary>
        private void txtSocSecNum_Leave(object sender, EventArgs e)
        {
            if (!InLoadingData)
            {
                if (hideSSN)
                {
                    if (bSSNChanged)
                    {
                        bool bNotIdentical = false;
                        if (!string.IsNullOrEmpty(txtSocSecNum.Text))
                        {
                            while ((!bNotIdentical))
                            {
                                bNotIdentical = true;

                                VerifyForm frmVerify = new VerifyForm(false);
                                frmVerify.OrigPin = txtSocSecNum.Text;

                                DialogResult result = frmVerify.ShowDialog();
                                ssnNotVerified = (result == DialogResult.Cancel);
                                if (result == DialogResult.No)
                                {
                                    txtSocSecNum.Focus();
                                    ShowMessage(LanguageLoader.GetText("PersonnelView_SSNNotConfirmed"));
                                    bNotIdentical = false;
                                }
                                else
                                {
                                    bSSNChanged = false;
                                }

                                if (result == DialogResult.Cancel)
                                {
                                    txtSocSecNum.Undo();
                                    txtSocSecNum.Focus();
                                    ShowMessage(LanguageLoader.GetText("PersonnelView_SSNNotConfirmed"));
                                }
                            }
                        }
                        bSSNChanged = false;
                    }
                }
            }
        }

        /// <summary>
        /// An activation date in the future forces the badge off, updating both the checkbox and
        /// the Enabled column of the first Badge row, which must exist.
        /// </summary>
        private void deActivationDate_Leave(object sender, EventArgs e)
        {
            if (!InLoadingData)
            {
                if (deActivationDate.DateTime > DateTime.Now && chkEnabled.Checked == true)
                {
                    chkEnabled.Checked = false;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = false;
                }
            }
        }

        private void deExpirationDate_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resolves conflicts between the Enabled checkbox and the badge dates when focus leaves
        /// the box; only the first matching case runs, and each writes the final choice to both the
        /// checkbox and the Badge row. A set future activation date with Enabled checked: Yes
        /// clears the date and keeps it enabled, No disables it. A set past or present activation
        /// date with Enabled unchecked: Yes clears the date and keeps it disabled, No enables it. A
        /// passed expiration date with Enabled checked: Yes clears the expiration and keeps it
        /// enabled, No disables it.
        /// </summary>
        private void chkEnabled_Leave(object sender, EventArgs e)
        {
            if (!InLoadingData)
            {
                if (chkEnabled != null)
                {
                    if (deActivationDate.DateTime != deActivationDate.MinDate && deActivationDate.DateTime > DateTime.Now && chkEnabled.Checked == true)
                    {
                        string message = string.Format("{0} : {1}\n\n", lblActivationDate.Text, deActivationDate.DateTime) + LanguageLoader.GetText("PersonnelView_Badge_DisableEnable");
                        var result = MessageBox.Show(message, LanguageLoader.GetText("String_Information"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            deActivationDate.Value = null;
                            chkEnabled.Checked = true;
                            bc.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = true;
                        }
                        else
                        {
                            chkEnabled.Checked = false;
                            bc.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = false;
                        }
                    }
                    else if (deActivationDate.DateTime != deActivationDate.MinDate && deActivationDate.DateTime <= DateTime.Now && chkEnabled.Checked == false)
                    {
                        string message = string.Format("{0} : {1}\n\n", lblActivationDate.Text, deActivationDate.DateTime) + LanguageLoader.GetText("PersonnelView_Badge_DisableEnable");
                        var result = MessageBox.Show(message, LanguageLoader.GetText("String_Information"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            deActivationDate.Value = null;
                            chkEnabled.Checked = false;
                            bc.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = false;
                        }
                        else
                        {
                            chkEnabled.Checked = true;
                            bc.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = true;
                        }
                    }
                    else if (deExpirationDate.Value != null && deExpirationDate.DateTime < DateTime.Now && chkEnabled.Checked == true)
                    {
                        string message = string.Format("{0} : {1}\n\n", lblExpirationDate.Text, deExpirationDate.DateTime) + LanguageLoader.GetText("PersonnelView_Expiration_Passed");
                        var result = MessageBox.Show(message, LanguageLoader.GetText("String_Information"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            deExpirationDate.Value = null;
                            chkEnabled.Checked = true;
                            bc.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = true;
                        }
                        else
                        {
                            chkEnabled.Checked = false;
                            bc.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false without any lookup when the facility or badge number is empty, or when the
        /// record is not new and neither the badge number nor the PIV data has changed. Otherwise
        /// it checks the badge, facility and current PIVI column through the three-argument
        /// BadgeExists overload, and on a duplicate shows a message and clears pivDataChanged.
        /// </summary>
        private bool BadgeExists()
        {
            bool exists = false;
            if (seFacility.Value != null)
            {
                if (!string.IsNullOrEmpty(txtBadgeNumber.Text))
                {
                    Int64 badgenum = Convert.ToInt64(txtBadgeNumber.Text);
                    int facility = Convert.ToInt32(seFacility.Value);
                    string pivi = bc.WriteData.Data.Tables["Badge"].Rows[0]["PIVI"].ToString();
                    if (AddingNew || badgeNumberChanged || pivDataChanged)
                    {
                        exists = BadgeExists(badgenum, facility, pivi);
                        if (exists)
                        {
                            pivDataChanged = false;
                            ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeExists"));
                        }
                    }
                }
            }
            return exists;
        }

        /// <summary>
        /// A numeric badge longer than BadgeLen is truncated to that length with a message, except
        /// when badgeType is 3, before the badge-dependent fields and tables are refreshed;
        /// non-numeric text only gets the message.
        /// </summary>
        private void txtBadgeNumber_Leave(object sender, EventArgs e)
        {
            if (GetParseStatus(txtBadgeNumber))
            {
                if (txtBadgeNumber.Text.Length > ClientData.BadgeLen() && badgeType != 3)
                {
                    ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge"));
                    txtBadgeNumber.Text = txtBadgeNumber.Text.Substring(0, ClientData.BadgeLen());
                }

                BadgeNumberLeave(txtBadgeNumber);
            }
            else
                ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge"));
        }

        /// <summary>
        /// Converts the editor text to a badge number and refreshes the badge fields and the
        /// Badge-linked access and custom tables; a badge number of 0 skips all three updates.
        /// </summary>
        private void BadgeNumberLeave(UltraTextEditor te)
            {
            if (!InLoadingData)
            {
                if (te.Value != null)
                {
                    Int64 iBadge = -1;
                    try
                    {
                        iBadge = Convert.ToInt64(te.Text);
                    }
                    catch (Exception)
                    {
                        ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge"));
                    }

                    if (!iBadge.Equals(0))
                    {
                        UpdateBadgeFields(iBadge);
                        UpdateBadgeTables(iBadge, "Badge", BadgeAccessTable());
                        UpdateBadgeTables(iBadge, "Badge", CustomTable());
                    }
                }
            }
            }

            /// <summary>
            /// Builds the PIVI string by left-padding each PIV part to a fixed width: agency 4,
            /// site 4, credential 6, series 1, reissue 1, person ID 10, org category 1, org ID 4,
            /// person/org association 1, giving 32 characters when no part exceeds its width. E.g.
            /// agency "12" becomes "0012"; PadLeft never truncates, so a longer entry lengthens the
            /// result. Empty combo values contribute "0". The result goes to both the Badge row's
            /// PIVI column, which BadgeExists reads, and PIVBadge.
            /// </summary>
            private void UpdatePiviColumnForPiv()
            {
                string piv = txtAgencyCode.Text.Trim().PadLeft(4, '0') +
                             txtSiteNo.Text.Trim().PadLeft(4, '0') +
                             txtBadgeCredential.Text.Trim().PadLeft(6, '0') +
                             seCredentialSeries.Text.Trim().PadLeft(1, '0') +
                             sePIVReIssue.Text.Trim().PadLeft(1, '0') +
                             txtPIVPersonId.Text.Trim().PadLeft(10, '0') +
                             (cboOrgCategory.Value == null ? "0" : cboOrgCategory.Value.ToString().Trim()).PadLeft(1, '0') +
                             txtOrgId.Text.Trim().PadLeft(4, '0') +
                             (cboPersOrg.Value == null ? "0" : cboPersOrg.Value.ToString().Trim()).PadLeft(1, '0');


                bc.WriteData.Data.Tables["Badge"].Rows[0]["PIVI"] = piv;
                PIVBadge = piv;
            }

        /// <summary>
        /// Refreshes the facility-dependent fields after the facility is chosen, skipped during
        /// loads and when no facility is set.
        /// </summary>
        private void seFacility_Leave(object sender, EventArgs e)
        {
            if (!InLoadingData && seFacility.Value != null)
            {
                UpdateFacilityFields(Convert.ToInt32(seFacility.Value));
            }
        }

        private void lblInArea_Click(object sender, EventArgs e)
        {
            ShuntOnChange();
        }

        /// <summary>
        /// The hand cursor marks the label as clickable.
        /// </summary>
        private void lblCurrentState_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void lblCurrentState_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Toggles the alarm shunt for the selected shunt group after a Yes/No confirmation. A null
        /// or zero combo value converts to 0, so nothing happens unless a positive group is
        /// selected. ShuntActive reports the current state and fills oldvalue, which is later
        /// written to the audit log. An active shunt is switched off with UpdateShuntGroup(0, …)
        /// and an inactive one switched on with UpdateShuntGroup(1, …).
        /// </summary>
        private void ShuntOnChange()
        {
            string sDeactivateMsg = LanguageLoader.GetText("PersonnelView_DeactivateAlarmShunts");
            string sActivateMsg = LanguageLoader.GetText("PersonnelView_ActivateAlarmShunts");
            string sBadge = LanguageLoader.GetText("String_Badge");
            string sManuallyShunted = LanguageLoader.GetText("PersonnelView_ManualAlarmShunt");

            string oldvalue = null;

            int shuntGroup = Convert.ToInt32(cboShuntGroup.Value);
            if (shuntGroup > 0)
            {
                bool UpdateSucceeded = false;
                if (ShuntActive(shuntGroup, ref oldvalue))
                {
                    UpdateSucceeded = ShowMessageYesNo(sDeactivateMsg, LanguageLoader.GetText("String_Confirmation")).Equals(DialogResult.Yes);
                    if (UpdateSucceeded)
                    {
                        ClientData.UpdateShuntGroup(0, shuntGroup, 0);
                    }
                }
                else
                {
                    UpdateSucceeded = ShowMessageYesNo(sActivateMsg, LanguageLoader.GetText("String_Confirmation")).Equals(DialogResult.Yes);
                    if (UpdateSucceeded)
                    {
                        ClientData.UpdateShuntGroup(1, shuntGroup, 0);
                    }
                }

                // Only a confirmed change refreshes the shunt display and writes an audit entry;
                // declining either prompt leaves both untouched.
                if (UpdateSucceeded)
                {
                    DoCboShuntGroup_ValueChanged();
                    ClientData.LogAudit(sBadge, sManuallyShunted + " - " + oldvalue);
                }
            }
        }

        /// <summary>
        /// Requests the event usage view for the current badge and facility.
        /// </summary>
        private void showEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FireShowUsageNeeded("Personnel", Badge, Facility, 0, 0);
        }

        protected override ShowEventType ShowEventFormType
        {
            get
            {
                return ShowEventType.Personnel;
            }
        }

        private void FindPersonnelListPaging(PersonnelSearchType pPersonnelSearchType, object pValue, bool pShowResult, bool isPersonSearch)
        {
            FindPersonnelListPaging(pPersonnelSearchType, pValue, pShowResult, isPersonSearch, false);
        }

        /// <summary>
        /// Runs a paged personnel search and hands the result set to the owner's grid-setup
        /// callback. The custom-field ID comes from the first fieldID row whose SearchType matches
        /// the chosen search field; FirstOrDefault gives 0 when none matches, and any non-positive
        /// ID is passed as 0.
        /// </summary>
        private void FindPersonnelListPaging(PersonnelSearchType pPersonnelSearchType, object pValue, bool pShowResult, bool isPersonSearch, bool hideNoRecsFound)
        {
            int textFieldID = (fieldID.Rows.Cast<DataRow>().Where(dr => (int)dr["SearchType"] == Convert.ToInt32(cboField.Value)).Select(dr => (int)dr["CustomFieldID"])).FirstOrDefault();
            pagedItemResultList = new PagedItemResultDataSet(pPersonnelSearchType, pValue, textFieldID > 0 ? textFieldID : 0, isPersonSearch);
            pagedItemResultList.FieldMappings = this.FieldMappings;

            // The current object ID is passed only for an existing, saved record, so a new or
            // empty record sends null.
            String cid = null;
            if (!this.CurrentObjectId.Equals(Guid.Empty) && !this.AddingNew)
            {
                cid = this.CurrentObjectId.ToString();
            }
            if (OwnerSetupDataGrid != null)
            {
                OwnerSetupDataGrid(pagedItemResultList, cid, null);
            }

            if (pagedItemResultList != null)
			{
				// An empty result while not adding a record clears the form and resets change
				// tracking. The "no records" message is skipped on the first launch, and
				// _firstLaunch is only cleared when messages are not hidden, so a hidden search
				// does not use up the first-launch suppression.
				if (pagedItemResultList.Count.Equals(0) && !this.AddingNew)
				{//none found
                    if (!hideNoRecsFound)
                    {
                        if (!_firstLaunch)
                        {
                            PluginBase.ShowInformationMessage(LanguageLoader.GetText("PersonnelView_NoRecordsFound"), LanguageLoader.GetText("String_Information"));
                        }
                        _firstLaunch = false;
                    }
					this.ClearAllData(EditModeType.None, false);
					this.ResetChangesMade();
				}
			}
        }

		/// <summary>
		/// Binds the delayed badge and person lookups on the main tab control. For a new record,
		/// any gender, person/org or org-category combo still without a data source gets a single
		/// default entry with value 0.
		/// </summary>
		private void DisplayDelayedLookups()
		{
			// only bind delayed combos if required
			if (this.DelayedLookups)
			{
				this.SetDelayedLookup(this.tcMain, TableAccessBadge, GetBadgeJoins, this.bc);
				this.SetDelayedLookup(this.tcMain, TableAccessPerson, GetPersonJoins, this.bc);
				if (AddingNew)
				{
					if (cboGender.DataSource == null)
					{
						cboGender.SetupShortLookup(0, 0, "Unspecified");
					}
					if (cboPersOrg.DataSource == null)
					{
						cboPersOrg.SetupShortLookup(0, 0, "Not Used");
					}
					if (cboOrgCategory.DataSource == null)
					{
						cboOrgCategory.SetupShortLookup(0, 0, "Not Used");
					}
				}
			}
		}

        /// <summary>
        /// Builds the badging panel. When badging is disabled the tab and photo are hidden. Type 1
        /// creates a photos-only view and type 2 loads the external badging view through
        /// reflection. If no view results, the event hookup throws a NullReferenceException. Any
        /// failure in this block falls through to the catch.
        /// </summary>
        private void InitializeBadging()
        {
            try
            {
                if (!this.IsBadgingEnabled())
                {
                    tcMain.Tabs["Badging"].Visible = false;
                    pbPhoto.Visible = false;
                    return;
                }

                switch (GetBadgingType())
                {
                    case 1:
                        badgingView = new VelriRex.Badging.PhotosOnly.PhotosOnlyView(Guid.Empty);
                        break;
                    case 2:
                        InitializeBadging3000();
                        break;
                }

                badgingView.DataChanged += new EventHandler(badgingView_DataChanged);
                ((Control)badgingView).Dock = DockStyle.Fill;
                pnlBadging.Controls.Add((Control)badgingView);
            }
            catch
            {
                // Fallback on failure: if no view was created, a bold licensing label and a
                // photos-only view with its tools hidden are added to the panel. If even that
                // fails, the error is written to the Windows event log.
                try
                {
                    Infragistics.Win.Misc.UltraLabel lblBadgingLicense = new Infragistics.Win.Misc.UltraLabel();
                    lblBadgingLicense.Location = new System.Drawing.Point(100, 16);
                    lblBadgingLicense.Name = "lblBadgingLicense";
                    lblBadgingLicense.Size = new System.Drawing.Size(300, 20);
                    lblBadgingLicense.Font  = new Font(lblBadgingLicense.Font, FontStyle.Bold);
                    lblBadgingLicense.TabIndex = 36;
                    lblBadgingLicense.Text = LanguageLoader.GetText("String_Badging_License");
                    
                    if (badgingView == null)
                    {
                        pnlBadging.Controls.Add(lblBadgingLicense);
                        badgingView = new VelriRex.Badging.PhotosOnly.PhotosOnlyView(CurrentObjectId);
                        badgingView.VisableTool(false);
                        pnlBadging.Controls.Add((Control)badgingView);
                    }
                }
                catch (Exception bex)
                {
                    EventLog.WriteEntry("EPI Badging License", bex.Message);
                }
            }
        }

        /// <summary>
        /// When badging is in use, hides and clears the photo box, then fetches the photo for the
        /// first Person row's PersonID. It shows the box only when data came back.
        /// </summary>
        private void GetPhoto()
        {
            if (ClientData.UseBadging())
            {
                pbPhoto.Image = null;
                pbPhoto.Controls.Clear();
                pbPhoto.Visible = false;

                DataSet ds = null;

                if (bc != null)
                {
                    if (bc.WriteData.Data.Tables["Person"].Rows.Count > 0)
                    {
                        ds = ClientData.GetPhoto(new Guid(bc.WriteData.Data.Tables["Person"].Rows[0]["PersonID"].ToString()));
                    }
                }

                if (Telratix.Common.MiscUtils.GotData(ds))
                {
                    pbPhoto.Visible = true;
                    byte[] barrImg = (byte[])ds.Tables[0].Rows[0]["BadgeImage"];
                    // Position is reset to 0 after the Read so Image.FromStream decodes from the
                    // start of the stream.
                    System.IO.Stream ss = new MemoryStream(barrImg);
                    ss.Read(barrImg, 0, barrImg.Length);
                    ss.Position = 0;
                    try
                    {
                        // The decoded image is copied into a new Bitmap so the picture box no
                        // longer depends on the stream, which is closed in finally. Undecodable
                        // bytes leave the box visible but empty.
                        using (System.Drawing.Image img = System.Drawing.Image.FromStream(ss))
                        {
                            pbPhoto.Image = new Bitmap(img);
                        }
                    }
                    catch
                    {
                        pbPhoto.Image = null;
                    }
                    finally
                    {
                        barrImg = null;
                        ss.Close();
                        ss.Dispose();
                    }
                }            
            }
        }

        /// <summary>
        /// Any edit inside the badging view marks the personnel record as changed; exceptions are
        /// swallowed.
        /// </summary>
        private void badgingView_DataChanged(object sender, EventArgs e)
        {
            try
            {
                if (badgingView != null)
                {
                    SetChangesMade();
                }
            }
            catch { }
        }

        /// <summary>
        /// The current badge number is assigned before UpdatePhoto so the photo is stored with that
        /// badge; any failure is swallowed.
        /// </summary>
        private void SaveBadgePhoto()
        {
            try
            {
                if (badgingView != null)
                {
                    badgingView.Badge = Badge;
                    badgingView.UpdatePhoto();
                }
            }
            catch { }
        }

        private void ClearBadgePhotoData()
        {
            if(badgingView != null)
            {
                badgingView.ClearData();
            }
        }

        /// <summary>
        /// Copies the person and badge keys from the first rows of the Person and Badge tables into
        /// the badging view, then loads its data by PersonID. With no Badge row, badge and facility
        /// are set to -1.
        /// </summary>
        private void LoadBadgePhotoData()
        {
            if (badgingView != null && bc != null)
            {
                if (bc.WriteData.Data.Tables["Person"].Rows.Count > 0)
                {
                    badgingView.PersonID = new Guid(bc.WriteData.Data.Tables["Person"].Rows[0]["PersonID"].ToString());
                }

                if (bc.WriteData.Data.Tables["Badge"].Rows.Count > 0)
                {
                    badgingView.Badge = Convert.ToInt64(bc.WriteData.Data.Tables["Badge"].Rows[0]["Badge"]);
                    badgingView.Facility = Convert.ToInt32(bc.WriteData.Data.Tables["Badge"].Rows[0]["Facility"]);
                }
                else
                {
                    badgingView.Badge = -1;
                    badgingView.Facility = -1;
                }

                if (bc.WriteData.Data.Tables["Person"].Rows.Count > 0)
                {
                    badgingView.LoadData(new Guid(bc.WriteData.Data.Tables["Person"].Rows[0]["PersonID"].ToString()));
                }
            }
        }
        
        /// <summary>
        /// Returns silently when the badging assembly file is absent from the startup folder,
        /// leaving badgingView unset. GetType is called with throwOnError true, so a missing type
        /// throws, and a type that does not implement IBadging throws on the cast; both end in
        /// InitializeBadging's catch.
        /// </summary>
        private void InitializeBadging3000()
        {
            if (!System.IO.File.Exists(Application.StartupPath + @"\" + badgingAssemblyFileName))
            {
                return;
            }

            Assembly badgingAssembly = Assembly.LoadFile(Application.StartupPath + @"\" + badgingAssemblyFileName);
            Type t = badgingAssembly.GetType("VelriRex.Badging.Badging3000.Badging3000View", true);
            badgingView = (IBadging)Activator.CreateInstance(t);
        }

        /// <summary>
        /// For the access-group column, when the access-group combo pages its list, the grid's own
        /// dropdown is cancelled and the paging combo is shown instead. Its selection, if any, is
        /// then written into the cell as an int.
        /// </summary>
        private void grdAccessGroups_BeforeCellListDropDown(object sender, CancelableCellEventArgs e)
        {
            #region Pagination
            if (e.Cell.Column.Key.Equals("AGroupNo") && cboAccessGroup.NeedsPaging)
            {
                e.Cancel = true;
                cboAccessGroup.DoDropDown(grdAccessGroups);
                if(cboAccessGroup.SelectedIndex > -1)
                {
                    e.Cell.Value = Convert.ToInt32(cboAccessGroup.Value);
                }                
            }
            #endregion
        }

    }
}
