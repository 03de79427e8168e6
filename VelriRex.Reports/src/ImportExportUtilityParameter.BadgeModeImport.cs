/*
 * Imports a contiguous range of badge numbers as new person records in chunks. Each chunk starts
 * from one template record, is copied once per badge and filled from the form's panels, then saved
 * with a single SetData call. The class also stores the column-index editors in report settings by
 * reflection, checks PIN length and activation and expiration dates for form fields and imported
 * rows, and writes timestamped log files beside the executing assembly. InitLogFile and
 * InitBatchModeLogFile must run before the writers that append to the paths they set. Every
 * LogError overload sets errorOccured, and the two init methods reset it.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Logging;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using System;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using VelriRex.Plugin;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Common;
using CardAccess.Settings;

namespace VelriRex.Reports
{
    public partial class ImportExportUtilityParameter : BaseReportScreen
    {
        protected override string SecurityScreenName
        {
            get
            {
                return "Report Inport Export Utility";
            }
        }
        protected override int ScreenDeviceType
        {
            get
            {
                return partitionTupe;
            }
        }

        #region Import Badge Mode

        private void ImportBadgesBadgeMode()
        {
            // Each guard shows a localized message and returns before the GUI is locked or a log
            // file is created. The guards run in this order, so only the first failure is
            // reported.
            if (txtBadgeFrom.Value == DBNull.Value || txtBadgeTo.Value == DBNull.Value)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("BatchModifyView_BatchModifyBadges"), LanguageLoader.GetText("String_Information"));
                return;
            }

            if (txtBadgeFrom.Value.Equals(0) || txtBadgeTo.Value.Equals(0))
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("PersonnelView_BadgeZeroError"), LanguageLoader.GetText("String_Information"));
                return;
            }

            // Equal bounds pass, and the import then covers a single badge.
            if (Convert.ToInt64(txtBadgeFrom.Value) > Convert.ToInt64(txtBadgeTo.Value))
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("Report_BadgeGreaterThenLessThen"), LanguageLoader.GetText("String_Information"));
                return;
            }

            if (valueFacility.Value == DBNull.Value)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("Report_ColumnsFacilityMissing"), LanguageLoader.GetText("String_Information"));
                return;
            }

            // Last name is compared with null, while the facility check above compares with
            // DBNull.
            if (valueLastName.Value == null)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("Report_ColumnsLastNameMissing"), LanguageLoader.GetText("String_Information"));
                return;
            }

            // CheckActvExprDate shows its own message whenever it returns true.
            if (CheckActvExprDate())
            {
                return;
            }

            try
            {
                LockGUI();
                string returnStr = null;
                string saveError = null;
                // toBadge takes the first badge of the range (txtBadgeFrom) and fromBadge the last
                // (txtBadgeTo). The loop walks from the first toward the last.
                long toBadge = Convert.ToInt64(txtBadgeFrom.Value);
                long fromBadge = Convert.ToInt64(txtBadgeTo.Value);
                // processCount is the 1-based chunk number. currentBadge ends each chunk holding
                // that chunk's last badge, which the log line and the holiday check use.
                int processCount = 1;
                int countImportRecords = 0;
                long currentBadge = 0;
                InitBatchModeLogFile();
                for (; ; )
                {
                    // Chunk n spans start + PROCESS_NO_BADGES*(n-1) to start + PROCESS_NO_BADGES*n
                    // - 1, and the end is clipped to the last badge. With a chunk size of 100 and
                    // the range 100..250, chunk 1 is 100..199 and chunk 2 is 200..250, because 300
                    // exceeds 250. When the end equals the last badge exactly it is not clipped
                    // but reduced by one, so for 100..200 badge 200 falls into its own second
                    // chunk.
                    long tempToBadge = toBadge + (PROCESS_NO_BADGES * processCount);
                    long tempFromBadge = tempToBadge - PROCESS_NO_BADGES;

                    tempToBadge = tempToBadge > fromBadge ? fromBadge : tempToBadge - 1;

                    // A fresh template record is requested for every chunk, and any error text
                    // comes back through returnStr.
                    BusinessLayerClass gr = ClientData.AddNewPerson(ref returnStr, true);

                    if (gr != null && gr.WriteData.Data != null)
                    {
                        DataRow dr = gr.WriteData.Data.Tables[gr.WriteData.MainTable].Rows[0];
                        DataRow badgeDr = gr.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[0];

                        // The template holds one main row and one badge row. Adding tempToBadge -
                        // tempFromBadge copies gives one row of each per badge in the inclusive
                        // chunk, so 100..199 gives 99 copies plus the original, 100 rows.
                        for (int i = 0; i < tempToBadge - tempFromBadge; i++)
                        {
                            gr.WriteData.Data.Tables[gr.WriteData.MainTable].ImportRow(dr);
                            gr.WriteData.Data.Tables[BADGE_TABLE_NAME].ImportRow(badgeDr);
                        }

                        // Row 0 is taken from a copy of the table so it survives the delete below
                        // and can act as a reusable access-row template. ImportRow copies its
                        // values, so later changes to it do not touch rows already added.
                        DataRow badgeAccessDR = gr.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Copy().Rows[0];

                        // Delete followed by AcceptChanges takes the template row out of the
                        // table, leaving it empty before the per-badge access rows are added.
                        gr.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Rows[0].Delete();
                        gr.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].AcceptChanges();

                        // currentCount keeps the main and badge rows in step with the badge
                        // number: row k receives badge tempFromBadge + k.
                        int currentCount = 0;
                        for (long currentBadge1 = tempFromBadge; currentBadge1 <= tempToBadge; currentBadge1++)
                        {
                            currentBadge = currentBadge1;
                            int tempFacility = Convert.ToInt32(valueFacility.Value);

                            gr.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[currentCount]["Badge"] = currentBadge1;
                            gr.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[currentCount]["Facility"] = tempFacility;
                            gr.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[currentCount]["TELRATIXPermissionId"] = 0;

                            // One new Guid becomes caObjectID and PersonID of the main row and
                            // PersonID of the badge row, which ties the two rows together.
                            Guid badgeObjectID = Guid.NewGuid();

                            gr.WriteData.Data.Tables[gr.WriteData.MainTable].Rows[currentCount]["caObjectID"] = badgeObjectID;
                            gr.WriteData.Data.Tables[gr.WriteData.MainTable].Rows[currentCount]["PersonID"] = badgeObjectID;
                            gr.WriteData.Data.Tables[gr.WriteData.MainTable].Rows[currentCount]["FrstName"] = string.Empty;//firstname not used

                            gr.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[currentCount]["PersonID"] = badgeObjectID;

                            BadgeDefaults(gr, currentCount);

                            currentCount++;

                            // Each badge gets an access row with AGSeq 1, then GetNoOfAGValue() -
                            // 1 more numbered from 2 upward, each with its own caObjectID. Three
                            // access groups give AGSeq 1, 2 and 3, and a count of 1 or less adds
                            // only the first row.
                            badgeAccessDR["Badge"] = currentBadge1;
                            badgeAccessDR["Facility"] = tempFacility;
                            badgeAccessDR["AGSeq"] = 1;
                            badgeAccessDR["caObjectID"] = Guid.NewGuid();

                            gr.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].ImportRow(badgeAccessDR);

                            for (int i = 0; i < GetNoOfAGValue() - 1; i++)
                            {
                                badgeAccessDR["Badge"] = currentBadge1;
                                badgeAccessDR["Facility"] = tempFacility;
                                badgeAccessDR["AGSeq"] = i + 2;
                                badgeAccessDR["caObjectID"] = Guid.NewGuid();

                                gr.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].ImportRow(badgeAccessDR);
                            }
                        }

                        // currentBadge holds the chunk's last badge here, so the log line names
                        // the end of the chunk.
                        WriteBatchModeLogFile(string.Format("Start Importing : Badge : {0}", currentBadge));
                        AssignExistingPersonID(gr);

                        // The four panels' values are written only after every per-badge row, key
                        // and badge number exists.
                        SetValueToDataSet(gr, tlpGeneral);
                        SetValueToDataSet(gr, tlpPersonal);
                        SetValueToDataSet(gr, tlpControl);
                        SetValueToDataSet(gr, tlpAccessGroups);

                        SetDefaultValueIfEmpty(gr, 0);

                        CreateInitialCustomRows(gr, 0, this.GetNoOfUserFieldValue());

                        foreach (DataRow row in gr.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows)
                        {
                            int rowIndex = 0;
                            // The filter is built by joining the row's numbers into text, such as
                            // "Badge =150 AND Facility= 12", which selects that badge's user field
                            // rows.
                            DataRow[] userFieldDRs = gr.WriteData.Data.Tables[USER_FIELDS_TABLE_NAME].Select("Badge =" + row["Badge"] + " AND Facility= " + row["Facility"]);
                            // Filled user field editors are paired in control order with the
                            // selected rows, and rowIndex restarts at 0 for each badge row. A
                            // field counts only when the combo editor with the same name suffix
                            // has a value. There must be at least as many selected rows as counted
                            // fields; otherwise indexing throws and the outer catch ends the
                            // import.
                            foreach (Control control in tlpCustom.Controls)
                            {
                                if (control is UltraTextEditor && control.Name.StartsWith(VALUE_USER_FIELD_STARTWITH) && ((UltraTextEditor)control).Value != null)
                                {
                                    PagingComboEditor comboEditor = this.GetUserFieldComboEditor(control.Name.Replace(VALUE_USER_FIELD_STARTWITH, string.Empty));
                                    if (comboEditor != null && comboEditor.Value != DBNull.Value)
                                    {
                                        userFieldDRs[rowIndex]["UserFieldID"] = comboEditor.Value;
                                        userFieldDRs[rowIndex]["UserFieldValue"] = ((UltraTextEditor)control).Value;
                                        rowIndex++;
                                    }
                                }
                            }
                        }

                        // When CheckHolidaysAssignedCount returns true, this chunk is not saved,
                        // and the loop still goes on to the next chunk.
                        if (!CheckHolidaysAssignedCount(gr, currentBadge, true))
                        {
                            RemoveRecords(gr);
                            // SetData's result replaces returnStr, and an empty result means
                            // success. The checkbox supplies the second argument.
                            returnStr = ClientData.SetData(gr.WriteData, chkSendBadgesToPanels.Checked);
                            if (string.IsNullOrEmpty(returnStr))
                            {
                                // The count grows by the chunk's row count after RemoveRecords,
                                // only when SetData returned no error string.
                                countImportRecords += gr.WriteData.Data.Tables[gr.WriteData.MainTable].Rows.Count;

                                AddToPartition(gr);
                                WriteBatchModeLogFile(string.Format("Badge: {0}, Import Successfully.", currentBadge));
                            }
                            else
                            {
                                // saveError holds the most recent failed save, and a later failure
                                // replaces it.
                                saveError = returnStr;
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(returnStr))
                    {
                        // This branch runs when AddNewPerson gave no usable template. The message
                        // is logged and shown, and the loop still continues with the next chunk.
                        LogError(returnStr, batchMode: true);
                        PluginBase.ShowMessage(returnStr);
                    }

                    // tempToBadge reaches fromBadge only in the clipped final chunk, which ends
                    // the loop.
                    if (tempToBadge >= fromBadge)
                    {
                        break;
                    }

                    processCount++;
                }

                // returnStr is overwritten by every chunk, so a save error from any earlier chunk
                // is carried over when the last chunk reported none.
                if (string.IsNullOrEmpty(returnStr))
                {
                    returnStr = saveError;
                }
                bool noError = string.IsNullOrEmpty(returnStr);

                // When an error string remains, it is logged once and shown. Otherwise the total
                // of saved rows is logged and shown as the finish message.
                if (!noError)
                {
                    LogError(returnStr, batchMode: true);
                    PluginBase.ShowMessage(returnStr);
                }

                if (noError)
                {
                    string infoMessage = string.Format("{0}.\n{1} {2}.", LanguageLoader.GetText("Report_ImportFinished"),
                                                    countImportRecords, LanguageLoader.GetText("Report_BadgeRecordsAdded"));
                    WriteBatchModeLogFile(infoMessage);
                    PluginBase.ShowInformationMessage(infoMessage, LanguageLoader.GetText("String_Information"));
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole import at once. This path logs the message, shows
                // it and releases the GUI.
                LogError(ex.Message, batchMode: true);

                PluginBase.ShowMessage(ex.Message);
                ReleaseGUI();
            }
        }
        #endregion

        #region Column Index (Loading/Saving COlumn's index using user settings)

        /// <summary>
        /// Every panel is restored the same way; each editor maps to its own setting, so the panels
        /// do not depend on each other.
        /// </summary>
        private void LoadAllColumns()
        {
            LoadColumnIndex(tlpGeneral);
            LoadColumnIndex(tlpPersonal);
            LoadColumnIndex(tlpAccessGroups);
            LoadColumnIndex(tlpControl);
            LoadColumnIndex(tlpCustom);
        }

        /// <summary>
        /// The editors of every panel are written into the settings object, which is saved once at
        /// the end. Any exception, including one from Save, is swallowed and leaves the settings
        /// unsaved.
        /// </summary>
        private void SaveAllColumns()
        {
            try
            {
                SaveColumnIndex(tlpGeneral);
                SaveColumnIndex(tlpPersonal);
                SaveColumnIndex(tlpAccessGroups);
                SaveColumnIndex(tlpControl);
                SaveColumnIndex(tlpCustom);
                Properties.ReportSettings.Default.Save();
            }
            catch (Exception)
            {
            }
        }

        private void LoadColumnIndex(TableLayoutPanel panel)
        {
            foreach (Control control in panel.Controls)
            {
                if (control is UltraNumericEditor && control.Name.StartsWith(COLUMN_STARTWITH))
                {
                    try
                    {
                        // The editor's name without the COLUMN_STARTWITH prefix must match a
                        // ReportSettings property. When no property matches, GetProperty returns
                        // null, the following call throws, the exception is swallowed, and the
                        // editor keeps its value.
                        string settingsPropName = control.Name.Replace(COLUMN_STARTWITH, string.Empty);
                        object undValue = Properties.ReportSettings.Default.GetType().GetProperty(settingsPropName).GetValue(Properties.ReportSettings.Default, null);
                        // Only positive stored values are applied, so a saved 0 leaves the editor
                        // unchanged. Values outside the Int16 range throw and are skipped.
                        if (Convert.ToInt16(undValue) > 0)
                        {
                            ((UltraNumericEditor)control).Value = undValue;
                        }
                    }
                    catch (Exception)
                    { }
                }
            }
        }

        private void SaveColumnIndex(TableLayoutPanel panel)
        {
            foreach (Control control in panel.Controls)
            {
                if (control is UltraNumericEditor && control.Name.StartsWith(COLUMN_STARTWITH))
                {
                    try
                    {
                        string settingsPropName = control.Name.Replace(COLUMN_STARTWITH, string.Empty);
                        // Null and DBNull are stored as 0, which LoadColumnIndex then ignores.
                        if (((UltraNumericEditor)control).Value != null && ((UltraNumericEditor)control).Value != DBNull.Value)
                        {
                            Properties.ReportSettings.Default[settingsPropName] = ((UltraNumericEditor)control).Value;
                        }
                        else
                        {
                            Properties.ReportSettings.Default[settingsPropName] = 0;
                        }
                    }
                    catch (Exception)
                    { }
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns true on an error and sets errorStr to a short code. pinValue is a 1-based column
        /// index into badgeArray, and a value of 0 or less means there is no PIN column and no
        /// check.
        /// </summary>
        private bool CheckPinCodeLen(string[] badgeArray, object pinValue, out string errorStr)
        {
            errorStr = string.Empty;

            string tempPinCode = "";
            int pinIndex = Convert.ToInt32(pinValue);

            // A row shorter than the PIN index is an error only when the form has no default PIN.
            // With a default, the read below goes out of range and the catch uses valuePin.Text
            // instead.
            if (badgeArray.Length < pinIndex && string.IsNullOrEmpty(valuePin.Text))
            {
                LogError("Pin Code Index greater than column count.", null, pinIndex);
                errorStr = "PIN COL NOT EXISTS";
                return true;
            }

            try
            {
                if (pinIndex > 0)
                {
                    // When the row has the column, its value wins over valuePin.Text.
                    tempPinCode = badgeArray[pinIndex - 1];
                }
            }
            catch (Exception)
            {
                tempPinCode = !string.IsNullOrEmpty(valuePin.Text) ? valuePin.Text : string.Empty;
            }

            if (tempPinCode.Length > 0)
            {
                int keyPadLen = 0;
                // The allowed length is 4 for FourKeypad, 9 for NineKeypad and 1 for any other
                // option. A PIN of 12345 under FourKeypad has length 5, which exceeds 4, so it
                // fails. An empty PIN skips the check.
                switch (ClientData.SystemSettings().KeypadOption)
                {
                    case (int)KeypadOptions.FourKeypad:
                        keyPadLen = 4;
                        break;
                    case (int)KeypadOptions.NineKeypad:
                        keyPadLen = 9;
                        break;
                    default:
                        keyPadLen = 1;
                        break;
                }

                if (keyPadLen < tempPinCode.Length)
                {
                    LogError("Pin Code Length exceeded.", null, pinIndex);
                    errorStr = "PIN LEN EXCCED";
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when the row's dates should stop the import. Errors are written to the log,
        /// and no message is shown.
        /// </summary>
        private bool CheckActvExprDate(string[] badgeArray)
        {
            bool actvExpCheckError = false;

            bool isEnabledChecked = false;
            DateTime actvDate = DateTime.MinValue;
            DateTime exprDate = DateTime.MinValue;

            bool colAvailable = true;

            string errorStr = FieldDataHandler.GetFieldValue(seColumnEnabled, "Enabled", badgeArray, out isEnabledChecked, out colAvailable);

            // Without an Enabled column nothing is checked and the result is false. An Enabled
            // read error is logged but does not by itself fail the row.
            if (colAvailable)
            {
                if (!string.IsNullOrEmpty(errorStr))
                {
                    LogError(errorStr);
                }
                else
                {
                    // colAvailable is overwritten by every GetFieldValue call, so each date check
                    // tests its own column's flag. A read error fails the row whether or not the
                    // badge is enabled.
                    errorStr = FieldDataHandler.GetFieldValue(seColumnActvDate, "Activation Date", badgeArray, out actvDate, out colAvailable);

                    if (!string.IsNullOrEmpty(errorStr))
                    {
                        LogError(errorStr);
                        actvExpCheckError = true;
                    }
                    else if (colAvailable && isEnabledChecked && actvDate > DateTime.Now)
                    {
                        actvExpCheckError = true;
                    }

                    // For an enabled row, an activation date after now or a deactivation date
                    // before now fails it; a deactivation date of yesterday, for example, fails.
                    errorStr = FieldDataHandler.GetFieldValue(seColumnExprDate, "Deactivation Date", badgeArray, out exprDate, out colAvailable);

                    if (!string.IsNullOrEmpty(errorStr))
                    {
                        LogError(errorStr);
                        actvExpCheckError = true;
                    }
                    else if (colAvailable && isEnabledChecked && exprDate < DateTime.Now)
                    {
                        actvExpCheckError = true;
                    }
                }
            }

            return actvExpCheckError;
        }

        /// <summary>
        /// Checks the form's own date fields, shows the message for the first case that matches and
        /// returns true to block the import. The cases are: enabled with activation after now; not
        /// enabled with activation at or before now; enabled with expiration before now. An
        /// activation date left at the editor's MinDate counts as unset.
        /// </summary>
        private bool CheckActvExprDate()
        {
            bool actvExpCheckError = false;

            if (valueActvDate.DateTime != valueActvDate.MinDate && valueActvDate.DateTime > DateTime.Now && valueEnabled.Checked)
            {
                actvExpCheckError = true;
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("PersonnelView_Activation"), LanguageLoader.GetText("String_Information"));
            }

            else if (valueActvDate.DateTime != valueActvDate.MinDate && valueActvDate.DateTime <= DateTime.Now && !valueEnabled.Checked)
            {
                actvExpCheckError = true;
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("PersonnelView_Activation"), LanguageLoader.GetText("String_Information"));
            }

            else if (valueExprDate.Value != null && valueExprDate.DateTime < DateTime.Now && valueEnabled.Checked)
            {
                actvExpCheckError = true;
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("PersonnelView_Expiration"), LanguageLoader.GetText("String_Information"));
            }

            return actvExpCheckError;
        }

        /// <summary>
        /// The log goes in the directory of the executing assembly's first module, named
        /// "ImportExportUtility_" plus an MMddyyyy_HHmmss stamp, an underscore and the import
        /// file's name, such as ImportExportUtility_&lt;stamp&gt;_badges.csv. The file is created
        /// or overwritten, and failures are swallowed.
        /// </summary>
        private void InitLogFile()
        {
            try
            {
                errorOccured = false;
                string batchFile = Path.GetFileName(lblImportBadgeFilePath.Text);
                string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

                _logFile = Path.Combine(assemblyPath, "ImportExportUtility_" + System.DateTime.Now.ToString("MMddyyyy_HHmmss") + "_" + batchFile);

                using (StreamWriter sw = new StreamWriter(_logFile))
                {
                    sw.WriteLine(System.DateTime.Now + " : Start importing ... " + lblImportBadgeFilePath.Text);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Works like InitLogFile, but the name ends in ".txt" and leaves out the source file. Two
        /// runs within the same second would therefore write to the same file, the second
        /// overwriting the first.
        /// </summary>
        private void InitBatchModeLogFile()
        {
            try
            {
                errorOccured = false;
                string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

                _logFileBatchMode = Path.Combine(assemblyPath, "ImportExportUtilityBatchMode_" + System.DateTime.Now.ToString("MMddyyyy_HHmmss") + ".txt");

                using (StreamWriter sw = new StreamWriter(_logFileBatchMode))
                {
                    sw.WriteLine(System.DateTime.Now + " : Start importing by Batch Mode ... ");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the file in append mode for each message and closes it at once, so every line is
        /// flushed. Failures, including an unset _logFile, are silently dropped so logging cannot
        /// stop an import.
        /// </summary>
        private void WriteLogFile(string message)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(_logFile, true))
                {
                    sw.WriteLine(System.DateTime.Now + " : " + message);
                }
            }
            catch
            {
            }
        }

        private void WriteBatchModeLogFile(string message)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(_logFileBatchMode, true))
                {
                    sw.WriteLine(System.DateTime.Now + " : " + message);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every LogError overload sets errorOccured before writing. batchMode chooses the batch
        /// log over the per-file log.
        /// </summary>
        private void LogError(string info, bool batchMode = false)
        {
            errorOccured = true;

            if (batchMode)
            {
                WriteBatchModeLogFile(info);
            }
            else
            {
                WriteLogFile(info);
            }
        }

        /// <summary>
        /// When ex is not null, its message is added after " : ".
        /// </summary>
        private void LogError(string info, Exception ex, bool batchMode = false)
        {
            errorOccured = true;

            if (batchMode)
            {
                WriteBatchModeLogFile(info + (ex == null ? string.Empty : " : " + ex.Message));
            }
            else
            {
                WriteLogFile(info + (ex == null ? string.Empty : " : " + ex.Message));
            }
        }

        /// <summary>
        /// Puts the column index first, giving lines such as "Column Index 3 =&gt; Pin Code Length
        /// exceeded.".
        /// </summary>
        private void LogError(string info, Exception ex, int index, bool batchMode = false)
        {
            errorOccured = true;

            if (batchMode)
            {
                WriteBatchModeLogFile("Column Index " + index + " => " + info + (ex == null ? string.Empty : " : " + ex.Message));
            }
            else
            {
                WriteLogFile("Column Index " + index + " => " + info + (ex == null ? string.Empty : " : " + ex.Message));
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null when the designer added no components, hence the check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
