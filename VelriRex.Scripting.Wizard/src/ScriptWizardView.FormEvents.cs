/*
 * Handles form events for the script wizard: filtering keystrokes in txtBadgeNumber, closing on
 * the wizard's cancel event, enabling the lockdown and threat level combo boxes from their check
 * boxes, and applying field security on load. HandleBadgeKeys checks the badge text as it was
 * before the key is applied. It blocks the key by setting SuppressKeyPress and shows a localized
 * message when the badge would exceed its configured length or a numeric cap. The length and
 * FacBadge settings come from ClientData on every keystroke.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VelriRex.Plugin.Common;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using System.Data.SqlClient;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;

namespace VelriRex.Scripting
{
    public partial class ScriptWizardView : Form
    {
        /// <summary>
        /// Filters one key press by setting SuppressKeyPress. It never inserts text itself, but it
        /// may cut the box back to the badge length or write the old text back.
        /// </summary>
        private void HandleBadgeKeys(KeyEventArgs e)
        {
            int int_Zero = 57;
            int int_TenKey_Zero = 47;
            int int_MaxDigitsSupportedInLong = 105;
            int int_Ten_Key_Zero = 95;

            if (e.Modifiers == Keys.Shift)
            {
                // disallow shifted keys
                e.SuppressKeyPress = true;
                return;
            }
            int int_ZeroReference;
            // Key values above 57 use 95 as the reference and the rest use 47, so the digit later
            // is KeyValue minus reference minus one. For example, 50 gives 50-48=2 and 98 gives
            // 98-96=2.
            if (e.KeyValue > int_Zero)
            {
                // numeric keypad keys use a different zero key reference
                int_ZeroReference = int_Ten_Key_Zero;
            }
            else
            {
                int_ZeroReference = int_TenKey_Zero;
            }

            // Values 58 to 94 and values above 105 are rejected outright, so only values up to 57
            // and from 95 to 105 go on to the checks below.
            if ((e.KeyValue > int_Zero && e.KeyValue < int_Ten_Key_Zero)
                || (e.KeyValue > int_MaxDigitsSupportedInLong))
            {
                e.SuppressKeyPress = true;
                return;
            }

            // Read before the key lands, so every check below sees the badge without the new
            // digit.
            string OldBadgeNumber = txtBadgeNumber.Text;
            int int_BadgeLength=ClientData.BadgeLen();
            // Since 95 is greater than 47, this block runs for any key value above 47.
            if (e.KeyValue > int_TenKey_Zero || e.KeyValue > int_Ten_Key_Zero)
            {
                // Entered when the text already fills the configured length, or when FacBadge is
                // set and more than 11 characters are present.
                if ((OldBadgeNumber.Length > int_BadgeLength - 1)
                    ||(ClientData.FacBadge() && OldBadgeNumber.Length >11))
                {
                    bool Throw = false;
                    Int64 int_Value = 0;
                    try
                    {
                        string s = txtBadgeNumber.Text;
                        // Empty, non-numeric or Int64-overflowing text makes the conversion throw,
                        // and the catch turns that into an error.
                        int_Value = Convert.ToInt64(s);
                    }
                    catch
                    {
                        Throw = true;
                    }
                    if (Throw == false)
                    {
                        // Only a badge length of 5 adds a value cap. For other lengths, any text
                        // that parses passes.
                        if (int_BadgeLength.Equals(5))
                        {
                            Throw = int_Value > 52427;
                        }
                    }
                    if (Throw)
                    {
                        PluginBase.ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorMaxDigits"));
                        e.SuppressKeyPress = true;

                        // The text is trimmed only when it is longer than the badge length. Text
                        // exactly at the length is kept, and only the key is blocked.
                        if (int_BadgeLength < txtBadgeNumber.Text.Length)
                        {
                            txtBadgeNumber.Text = txtBadgeNumber.Text.Substring(0, int_BadgeLength);
                            txtBadgeNumber.SelectionStart = int_BadgeLength;
                        }
                    }
                }
            }
            if (e.KeyValue > int_TenKey_Zero || e.KeyValue > int_Ten_Key_Zero)
            {
                // test the numbers
                long lParsedBadge;
                // Empty or unparsable text skips the range checks, and only badge lengths 5 and 19
                // have a range check.
                if (OldBadgeNumber.Length > 0 && long.TryParse(OldBadgeNumber, out lParsedBadge))
                {
                    switch (int_BadgeLength)
                    {
                        case 5:
                            // The candidate is the old value shifted one place plus the digit. For
                            // example, 99999 with digit 9 gives 999999, which passes, while 100000
                            // with digit 0 gives 1000000, which is rejected.
                            if (((Convert.ToInt32(OldBadgeNumber) * 10) + (e.KeyValue - (int_ZeroReference + 1))) > 999999)
                            {
                                PluginBase.ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge"));
                                e.SuppressKeyPress = true;
                                txtBadgeNumber.Text = OldBadgeNumber;
                            }
                            break;

                        case 19:
                            // The candidate is computed as a decimal so that a value which would
                            // overflow Int64 is compared against Int64.MaxValue and marked as too
                            // large.
                            if (((Convert.ToDecimal(OldBadgeNumber) * 10) + (e.KeyValue - (int_ZeroReference + 1))) > Int64.MaxValue)
                            {
                                PluginBase.ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge"));
                                e.SuppressKeyPress = true;
                                txtBadgeNumber.Text = OldBadgeNumber;
                            }
                            break;
                    }
                }
            }
        }

		private void wcWizard_CloseFromCancel(object sender, CancelEventArgs e)
        {
            // Closes the form on the wizard's cancel event without touching e.Cancel.
            this.Close();
        }
        
        /// <summary>
        /// Reads the selected script type when the system wide script
        /// check box is changed.
        /// </summary>
        /// <param name="sender">caller of the handler</param>
        /// <param name="e">event args</param>
		private void chkSystemWideScript_CheckedChanged(object sender, EventArgs e)
		{
            int int_ScriptType = 0;
            // Index 0 leaves the type at 0, and its DataValue is never read. Every case below only
            // breaks, so the handler changes nothing.
            if(cmbScriptType.SelectedIndex > 0)
                int_ScriptType = Convert.ToInt32(cmbScriptType.SelectedItem.DataValue);
            switch ((DeviceType)int_ScriptType)
			{
                case DeviceType.Lock:
                  break;
                case DeviceType.Reader:
				  break;
                case DeviceType.ReaderReport:
				  break;
                case DeviceType.ReaderStatus:
				  break;
                case DeviceType.Input:
				  break;
				case DeviceType.InputReport:
				  break;
                case DeviceType.InputStatus:
				  break;
				case DeviceType.DualReader:
				  break;
				case DeviceType.Macro:
				  break;
			}
		}

        private void chkLockdownArea_CheckedChanged(object sender, EventArgs e)
        {
            // Both combo boxes follow the check box, so the action and the area can be edited only
            // together, while it is checked.
            cmbLockdownAction.Enabled = chkLockdownArea.Checked;
            cmbLockdownArea.Enabled = chkLockdownArea.Checked;
        }

        private void chkThreatLevel_CheckedChanged(object sender, EventArgs e)
        {
            // Same pairing as the lockdown controls: the action and the level are enabled and
            // disabled together.
            cmbThreatLevelAction.Enabled = chkThreatLevel.Checked;
            cmbThreatLevel.Enabled = chkThreatLevel.Checked;
        }

        private void ScriptWizardView_Load(object sender, EventArgs e)
        {
            // The screen key is assigned before ApplySecurity is called, and this happens each
            // time the form loads.
            fieldSecurityComponent.ScreenKey = "Script Wizard";
            fieldSecurityComponent.ApplySecurity();
        }
    }
}
