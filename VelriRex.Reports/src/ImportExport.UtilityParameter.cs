/*
 * Imports people and their badges from a delimited file chosen on this import/export screen, using
 * the column positions set in its numeric editors. The rows are read and split by GetTextFromFile
 * and SplitDelimitedString, which both depend on the shared _extension field. Rows lacking a
 * facility, badge or last name, or repeating a facility and badge pair, are dropped and logged.
 * The remaining rows are processed in batches of PROCESS_NO_BADGES. Each batch fills one
 * business-layer dataset in a fixed order: badge and person rows, categories and editor-driven
 * columns, access groups, custom fields, and finally holiday checks and the save. A summary
 * message and the log file path are shown at the end.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using System.IO;
using System.Reflection;
using Infragistics.Win.UltraWinGrid;
using System.Data;
using Telratix.Common;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Common;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;
using System.Collections.Generic;
using System.Linq;
using VelriRex.Plugin.ControlLibrary;

namespace VelriRex.Reports
{
    public partial class ImportExportUtilityParameter : BaseReportScreen
    {


        /// <summary>
        /// Runs the whole import on the UI thread, from validating the chosen file to showing the
        /// final message. InitLogFile must run before any WriteLogFile or LogError call. Early
        /// returns inside the try block skip both ReleaseGUI and SaveAllColumns. After a normal
        /// finish, SaveAllColumns runs at the end. After a caught exception, ReleaseGUI and then
        /// SaveAllColumns run.
        /// </summary>
        private void ImportBadgesFromFile()
        {
            // With no file chosen nothing is read, and the method stops before the GUI is locked
            // or the log is opened.
            if (string.IsNullOrEmpty(lblImportBadgeFilePath.Text))
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_NoFileName"), LanguageLoader.GetText("String_Information"));
                return;
            }

            // When this check fails, the user gets the "columns not unique" message and nothing is
            // locked, read or logged.
            if (!CheckImportBadgesDuplicateOutputFieldValue())
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("Report_ColumnsNotUnique"), LanguageLoader.GetText("String_Information"));
                return;
            }

            try
            {
                // The GUI stays locked for the whole import. ReleaseGUI is called only from the
                // catch block below.
                LockGUI();

                // badgeCount totals the main-table rows of every saved batch. resultmessage
                // receives the latest result from the business layer. saveError keeps the last
                // failure message. processBadge counts batches and is also used to find the next
                // batch offset.
                int badgeCount = 0;
                string resultmessage = null;
                string saveError = null;
                int processBadge = 0;
                string strFileName = lblImportBadgeFilePath.Text;
                // _extension is kept in a field because every later SplitDelimitedString call
                // passes it to choose how a line is split. It must be set before the first split.
                _extension = Path.GetExtension(strFileName);
                List<string> RecordsFunData = GetTextFromFile(strFileName, _extension);
                List<string> RecordsDistinctFacilityBadge = new List<string>();
                // The editors hold column positions counted from 1, so one is subtracted to get
                // array indexes. For example, a facility editor set to 2 reads
                // RecordFunDataField[1].
                int FacilityIndex = GetColVal(seColumnFacility) - 1;
                int BadgeIndex = GetColVal(seColumnBadge) - 1;
                int LastNameIndex = GetColVal(seColumnLastName) - 1;

                InitLogFile();


                // Filters RecordsFunData in place. When a row is removed, RecIdx is stepped back
                // so that the loop's increment lands on the row that slid into the freed slot. For
                // example, with rows A, B, B: A and B are kept, the second B is removed at index
                // 2, RecIdx becomes 1 and then 2, and the loop ends because the count is now 2.
                for (int RecIdx = 0; RecIdx < RecordsFunData.Count; RecIdx++)
                {
                    string[] RecordFunDataField = SplitDelimitedString(RecordsFunData[RecIdx], _extension);

                    // A row whose facility, badge or last name field is empty is never imported.
                    // Its Line No is RecIdx + 1 within the list as it stands after earlier
                    // removals.
                    if (string.IsNullOrEmpty(RecordFunDataField[FacilityIndex])
                        || string.IsNullOrEmpty(RecordFunDataField[BadgeIndex]) || string.IsNullOrEmpty(RecordFunDataField[LastNameIndex]))
                    {
                        RecordsFunData.RemoveAt(RecIdx);
                        WriteLogFile(string.Format("Couldn't Import, Required Field is Empty. Badge: {0}, Facility: {1}, LastName: {2} at Line No: {3}", RecordFunDataField[BadgeIndex]
                       , RecordFunDataField[FacilityIndex], RecordFunDataField[LastNameIndex], ((RecIdx) + 1).ToString()));
                        RecIdx--;
                        continue;
                    }
                    else if (RecordsDistinctFacilityBadge.Contains(RecordFunDataField[FacilityIndex] + "," + RecordFunDataField[BadgeIndex]))
                    {
                        RecordsFunData.RemoveAt(RecIdx);
                        WriteLogFile(string.Format("Couldn't Import, Duplicated: Badge: {0}, Facility: {1}, LastName: {2} at Line No: {3}", RecordFunDataField[BadgeIndex]
                            , RecordFunDataField[FacilityIndex], RecordFunDataField[LastNameIndex], ((RecIdx) + 1).ToString()));
                        RecIdx--;
                        continue;
                    }
                    else
                    {
                        // Only rows that survive both checks add their key, so a later duplicate
                        // is compared against kept rows only.
                        RecordsDistinctFacilityBadge.Add(RecordFunDataField[FacilityIndex] + "," + RecordFunDataField[BadgeIndex]);
                    }
                }
                // If every row was filtered out, the user is warned and the method returns. This
                // return is inside the try block, so the GUI stays locked and SaveAllColumns is
                // not reached.
                if (RecordsFunData.Count() == 0)
                {
                    PluginBase.ShowWarning(LanguageLoader.GetText("Report_ImportFileEmpty"), MessageBoxButtons.OK);
                    return;
                }

                // A missing badge column is only logged here. The import continues, and every row
                // then fails later at the badge lookup.
                if ((seColumnBadge.Value == null) || (seColumnBadge.Value == DBNull.Value))
                {
                    WriteLogFile("Badge column missing.");
                }


                // This second duplicate check groups rows by badge alone, splitting on the
                // characters of the separator text box. The same badge in two facilities is
                // reported here even though the filter above kept both rows. The result is only a
                // log entry and a warning, and the import carries on.
                try
                {
                    // The query is deferred, so it runs when Count() is called below, inside this
                    // try block. A row too short for the badge index throws there and is logged by
                    // the catch, not the outer handler. Count() is called twice, so the query runs
                    // twice.
                    var duplicateKeys = RecordsFunData.GroupBy(
                                                      g => g.Split(txtImportBadgesFileSeperator.Text.ToCharArray())[Convert.ToInt32(seColumnBadge.Value) - 1]
                                                      )
                                                      .Where(w => w.Count() > 1).Select(s => s.Key);
                    if (duplicateKeys != null && duplicateKeys.Count() > 0)
                    {
                        string Message = LanguageLoader.GetText("Report_DuplicateBadgeNoNotAllowed");
                        WriteLogFile(string.Format("{0}. Duplicate Record Count: {1}", Message, duplicateKeys.Count()));
                        PluginBase.ShowWarning(Message, MessageBoxButtons.OK);
                    }
                }
                catch (Exception ex)
                {
                    WriteLogFile(string.Format("Error while checking for duplicate badges. Error: {0}", ex));
                }

                // Builds a folder named ImportExport beside the running executable. If creating
                // the folder fails, the error is logged and the import goes on.
                string ImportLogPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                ImportLogPath += @"\ImportExport\";
                if (!Directory.Exists(ImportLogPath))
                {
                    try
                    {
                        Directory.CreateDirectory(ImportLogPath);
                    }
                    catch (Exception ex)
                    {
                        WriteLogFile(string.Format("Error while creating direcotry '{0}'. Error: {1}", ImportLogPath, ex));
                    }
                }
                string FileName = Path.GetFileName(lblImportBadgeFilePath.Text);
                // Adds a local-time stamp to the file name. For example, badges.csv becomes
                // badges_yyyy_MM_dd_HH_mm_ss.csv with the current date and time filled in, and the
                // extension is kept.
                FileName = Path.GetFileNameWithoutExtension(FileName) + DateTime.Now.ToString("_yyyy_MM_dd_HH_mm_ss") + Path.GetExtension(FileName);
                ImportLogPath = ImportLogPath + FileName;

                WriteLogFile(string.Format("cboPartition.SelectedItem: {0}", cboPartition.SelectedItem));

                List<string> Records;

                // Each pass takes the next slice of rows and builds, checks and saves one dataset
                // for it. If PROCESS_NO_BADGES were 50 and 120 rows remained, the slices would
                // hold 50, 50 and 20 rows. The fourth Skip would then return nothing and the loop
                // would break.
                do
                {
                    // Reset for each batch. If any row in the batch fails a required check, the
                    // foreach below breaks and the whole batch is skipped, including rows that
                    // were already filled in.
                    bool SkipCurrentBadgeRecord = false;

                    Records = RecordsFunData.Skip(processBadge * PROCESS_NO_BADGES).Take(PROCESS_NO_BADGES).ToList();

                    if (Records.Count == 0)
                    {
                        break;
                    }
                    // Incremented before the batch is processed, so progress and log numbering
                    // start at 1. The next Skip then moves past this slice.
                    processBadge++;

                    UpdateProgress(processBadge);

                    BusinessLayerClass WriteData;

                    // Each batch gets a new business-layer object. resultmessage is passed by
                    // reference and may be filled by AddNewPerson.
                    WriteData = ClientData.AddNewPerson(ref resultmessage, true);

                    // The rows of the badge and main tables are later addressed by recNo from 0 to
                    // Records.Count - 1. The blank rows must exist before any cell is assigned.
                    CreateBlankRow(WriteData, Records.Count);

                    WriteLogFile("");
                    WriteLogFile("Processing Badge Record " + processBadge);
                    int recNo = 0;
                    // After the loop this holds the badge of the last row processed.
                    // CheckHolidaysAssignedCount receives that single badge for the whole batch.
                    long currRowBadgeNo = 0;

                    #region Set Badge Data

                    foreach (string strCurrentRow in Records)
                    {

                        WriteLogFile("Row Data => \t\t\t" + strCurrentRow);

                        string[] strCurrentRowArray = SplitDelimitedString(strCurrentRow, _extension);

                        string badgeLenErrorMessage = string.Empty;
                        // An empty PIN editor is passed as 0. A true result means the PIN length
                        // check failed, and the batch is abandoned.
                        SkipCurrentBadgeRecord = CheckPinCodeLen(strCurrentRowArray,
                            (!string.IsNullOrEmpty(seColumnPin.Value.ToString())) ? seColumnPin.Value : 0, out badgeLenErrorMessage);
                        if (SkipCurrentBadgeRecord)
                        {
                            break;
                        }

                        string Message = string.Empty;
                        bool invalidValues = false;

                        long badgeResult;

                        // A non-empty message from GetFieldValue means the badge could not be
                        // read, and it ends the batch. badgeResult is copied into currRowBadgeNo
                        // before the message is checked.
                        Message = FieldDataHandler.GetFieldValue(seColumnBadge, "BadgeNumber", strCurrentRowArray, out badgeResult, out invalidValues);
                        currRowBadgeNo = badgeResult;
                        if (!string.IsNullOrEmpty(Message))
                        {
                            LogError("BadgeNumber " + Message);
                            SkipCurrentBadgeRecord = true;
                            break;
                        }

                        // A parsed badge of 0 or -1 is also rejected and skips the batch.
                        if (badgeResult == 0 || badgeResult == -1)
                        {
                            SkipCurrentBadgeRecord = true;
                            LogError("Invalid Badge Number");
                            break;
                        }

                        WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[recNo]["Badge"] = badgeResult;
                        int FacilityCode;
                        Message = FieldDataHandler.GetFieldValue(seColumnFacility, "FacilityNumber", strCurrentRowArray, out FacilityCode, out invalidValues);
                        // Unlike the badge, a bad facility does not stop the batch. It falls back
                        // to the number in valueFacility, or 0 when that editor is empty.
                        if (!string.IsNullOrEmpty(Message))
                        {
                            LogError("FacilityNumber " + Message);
                            FacilityCode = (!string.IsNullOrEmpty(valueFacility.Value.ToString())) ? Convert.ToInt32(valueFacility.Value) : 0;
                        }
                        try
                        {
                            WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[recNo]["Facility"] = FacilityCode;
                        }
                        catch (Exception ex)
                        {
                            LogError("Error while setting Facility Code",ex);
                        }


                        // The activation and expiration rule is checked on the raw row. A failure
                        // logs the facility and badge and drops the batch.
                        SkipCurrentBadgeRecord = CheckActvExprDate(strCurrentRowArray);
                        if (SkipCurrentBadgeRecord)
                        {
                            LogError(string.Format("Failed check Activation/Expiration rule. Error input row contains: Facility: {0} Badge: {1}", FacilityCode, badgeResult));
                            break;
                        }

                        string lastName = string.Empty;

                        Message = FieldDataHandler.GetFieldValue(seColumnLastName, "LastName", strCurrentRowArray, out lastName, out invalidValues);
                        // A last name that cannot be read is fatal only when valueLastName is also
                        // empty. Otherwise the row goes on.
                        if (!string.IsNullOrEmpty(Message))
                        {
                            LogError("LastName " + Message);

                            if (string.IsNullOrEmpty(valueLastName.Text))
                            {
                                SkipCurrentBadgeRecord = true;
                                LogError("Last Name column missing");
                                break;
                            }
                        }

                        WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[recNo]["TELRATIXPermissionId"] = 0;

                        // One new Guid per row becomes the main row's caObjectID and PersonID and
                        // the badge row's PersonID. This ties the badge to the person created in
                        // the same dataset.
                        Guid personId = Guid.NewGuid();

                        WriteData.WriteData.Data.Tables[WriteData.WriteData.MainTable].Rows[recNo]["caObjectID"] = personId;
                        WriteData.WriteData.Data.Tables[WriteData.WriteData.MainTable].Rows[recNo]["PersonID"] = personId;
                        WriteData.WriteData.Data.Tables[WriteData.WriteData.MainTable].Rows[recNo]["FrstName"] = string.Empty;
                        WriteData.WriteData.Data.Tables[WriteData.WriteData.MainTable].Rows[recNo]["ExcludeFromPrivacyMode"] = 0;
                        WriteData.WriteData.Data.Tables[WriteData.WriteData.MainTable].Rows[recNo]["PrivacyModeStatus"] = 0;
                        WriteData.WriteData.Data.Tables[WriteData.WriteData.MainTable].Rows[recNo]["Gender"] = "0";
                        WriteData.WriteData.Data.Tables[WriteData.WriteData.MainTable].Rows[recNo]["Supervisor"] = false;
                        WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[recNo]["PersonID"] = personId;

                        // Default badge values are applied only after the fields above are set,
                        // and recNo is advanced only for rows that complete every check.
                        BadgeDefaults(WriteData, recNo);

                        recNo += 1;

                    }
                    #endregion
                    // A skipped batch is never saved. continue jumps to the while condition, which
                    // is true because Records is not empty, so the next slice follows.
                    if (SkipCurrentBadgeRecord)
                    {
                        WriteLogFile(string.Format("Badge Record {0}\t\tSkipped.", processBadge));
                        continue;
                    }
                    // A true result means an existing person was found, and the batch is logged as
                    // an update instead of an insert. Only the first record's text is logged.
                    bool UpdateBadgeRecord = AssignExistingPersonID(WriteData);

                    //Write result log to log file
                    if (Records.Count > 0)
                    {
                        if (UpdateBadgeRecord)
                            WriteLogFile(string.Format("Badge Record Updated => {0}", Records[0]));
                        else
                            WriteLogFile(string.Format("Badge Record INSERTED => {0}", Records[0]));
                    }
                    WriteLogFile("");
                    WriteLogFile(string.Format("---Processing Category Counters---"));



                    #region Set Category Data
                    // This second pass over the same rows reuses recNo from 0, so each row writes
                    // to the dataset rows filled in the first pass.
                    recNo = 0;
                    foreach (string strCurrentRow in Records)
                    {

                        string[] strCurrentRowArray = SplitDelimitedString(strCurrentRow, _extension);
                        // Values mapped on the general and personal panels are copied from this
                        // row before the category and editor-driven columns are handled.
                        SetValueToDataSet(WriteData, tlpGeneral, strCurrentRow, recNo);
                        SetValueToDataSet(WriteData, tlpPersonal, strCurrentRow, recNo);

                        // Walks each numeric editor on tlpControl. The editor's name decides
                        // whether its column is a category flag, a direct badge column, or a
                        // scheduling or APB setting whose value comes from a matching control.
                        foreach (Control tlpLeftChilds in tlpControl.Controls)
                        {
                            if (tlpLeftChilds is UltraNumericEditor)
                            {
                                UltraNumericEditor ueLeftColumn = tlpLeftChilds as UltraNumericEditor;
                                string ueLeftColunmName = ueLeftColumn.Name.Replace("seColumn", "");
                                #region Category Counter

                                if (ueLeftColumn.Name.StartsWith(COLUMN_CATEGORY_STARTWITH) && ueLeftColumn.Value != null && ueLeftColumn.Value != DBNull.Value)
                                {
                                    try
                                    {
                                        // The editor value is a 1-based column, so a value of 5
                                        // needs at least 5 fields. Shorter rows are logged and
                                        // that editor is skipped.
                                        if (strCurrentRowArray.Length >= Convert.ToInt32(ueLeftColumn.Value))
                                        {
                                            string NameField = strCurrentRowArray[Convert.ToInt32(ueLeftColumn.Value) - 1].Trim();
                                            if (!string.IsNullOrEmpty(NameField))
                                            {
                                                // The cell is trimmed and upper-cased before it is
                                                // looked up in TRUE_BOOL_VALUES. A cell that is not
                                                // matched adds no category row.
                                                if (TRUE_BOOL_VALUES.Contains(NameField.ToUpper().Trim()))
                                                {
                                                    // The category number is whatever follows
                                                    // COLUMN_CATEGORY_STARTWITH in the editor name. An
                                                    // editor named with that prefix and then 3 adds a
                                                    // row with CatNumber "3" for this row's badge and
                                                    // facility.
                                                    string NameCatNo = ueLeftColumn.Name.Replace(COLUMN_CATEGORY_STARTWITH, string.Empty).Trim();

                                                    DataRow dr = WriteData.WriteData.Data.Tables[BADGE_CATEGORIES_TABLE_NAME].NewRow();
                                                    dr["Badge"] = WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[recNo]["Badge"];
                                                    dr["Facility"] = WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[recNo]["Facility"];
                                                    dr["CatNumber"] = NameCatNo;

                                                    WriteData.WriteData.Data.Tables[BADGE_CATEGORIES_TABLE_NAME].Rows.Add(dr);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            WriteLogFile(string.Format("\tError => FieldName: {1} => FieldIndex {0} greater than column count({2}).", ueLeftColumn.Value, ueLeftColunmName, strCurrentRowArray.Length));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        LogError(string.Format("\tError => FieldName: {1} FieldIndex {0} => {2}", ueLeftColumn.Value, ueLeftColunmName, ex.Message));
                                    }
                                }
                                else
                                {
                                    // A category editor with no column set falls back to the
                                    // values held on tlpControl itself, and it does so for every
                                    // row.
                                    if (ueLeftColumn.Name.StartsWith(COLUMN_CATEGORY_STARTWITH) && string.IsNullOrEmpty(ueLeftColumn.Value.ToString()))
                                    {
                                        SetValueToDataSet(WriteData, tlpControl);
                                    }
                                }


                                #endregion

                                #region Fun Column

                                // For a COLUMN_STARTWITH editor with a column set, the rest of its
                                // name is taken as a badge-table column. Editors whose name does
                                // not match any column are ignored.
                                if (ueLeftColumn.Name.StartsWith(COLUMN_STARTWITH) && ueLeftColumn.Value != null && ueLeftColumn.Value != DBNull.Value)
                                {
                                    try
                                    {
                                        if (strCurrentRowArray.Length >= Convert.ToInt32(ueLeftColumn.Value))
                                        {
                                            string NameField = strCurrentRowArray[Convert.ToInt32(ueLeftColumn.Value) - 1].Trim();
                                            string NameField1 = ueLeftColumn.Name.Replace(COLUMN_STARTWITH, string.Empty);

                                            // In a boolean column, a non-blank cell first sets
                                            // false and then true if the cell is in
                                            // TRUE_BOOL_VALUES. A blank cell leaves the value set
                                            // earlier.
                                            if (WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Columns.Contains(NameField1) && WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Columns[NameField1].DataType == typeof(bool))
                                            {
                                                if (!string.IsNullOrEmpty(NameField.Trim()))
                                                {
                                                    try
                                                    {
                                                        WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[recNo][NameField1] = false;
                                                        if (TRUE_BOOL_VALUES.Contains(NameField.ToUpper().Trim()))
                                                        {
                                                            WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[recNo][NameField1] = true;
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        LogError(string.Format("\tError => FieldName: {1} FieldIndex {0} => {2}", ueLeftColumn.Value, ueLeftColunmName, ex));
                                                    }
                                                }
                                            }
                                            else if (WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Columns.Contains(NameField1))
                                            {
                                                // Other columns take the trimmed text, and the
                                                // DataTable converts it to the column type. A
                                                // conversion failure lands in the catch below as a
                                                // data type mismatch.
                                                WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[recNo][NameField1] = NameField;
                                            }
                                        }
                                        else
                                        {
                                            WriteLogFile(string.Format("\tError => FieldName: {1} => FieldIndex {0} greater than column count({2}).", ueLeftColumn.Value, ueLeftColunmName, strCurrentRowArray.Length));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        LogError(string.Format("\tError => FieldName: {1} FieldIndex {0} => DataType Mismatch Error. Error: {2}", ueLeftColumn.Value, ueLeftColunmName, ex.Message));
                                    }
                                }

                                #endregion
                                else
                                {
                                    if (!ueLeftColumn.Name.StartsWith(COLUMN_CATEGORY_STARTWITH))
                                    {


                                        #region Scheduling and APB

                                        // The setting comes from the control named "value" plus
                                        // the column name, searched through every nested control.
                                        // It is not read from the file.
                                        string NameField = ueLeftColumn.Name.Replace(COLUMN_STARTWITH, string.Empty);
                                        string ValueField = "value" + NameField;

                                        // The lookup assumes the column exists and that Find
                                        // returns at least one control. Either failure would throw
                                        // to the outer catch and end the import.
                                        if (WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Columns[NameField].DataType == typeof(bool))
                                        {
                                            var ultraComboEditor = this.Controls.Find(ValueField, true)[0] as UltraCheckEditor;
                                            WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[recNo][NameField] = ultraComboEditor.Checked;
                                        }
                                        else
                                        {
                                            var ultraComboEditor = this.Controls.Find(ValueField, true)[0] as UltraComboEditor;
                                            int Vals = 0;
                                            // An empty combo writes 255 for APBArea, 3 for APBSet
                                            // and 0 for anything else. A chosen item writes its
                                            // integer value.
                                            if (ultraComboEditor.Value == null)
                                            {
                                                if (NameField == "APBArea")
                                                {
                                                    Vals = 255;
                                                }
                                                else if (NameField == "APBSet")
                                                {
                                                    Vals = 3;
                                                }
                                            }
                                            else
                                            {
                                                Vals = Convert.ToInt32(ultraComboEditor.Value);
                                            }
                                            WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[recNo][NameField] = Vals;
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                        // Runs after all editors for this row, so defaults fill only the cells
                        // still empty.
                        SetDefaultValueIfEmpty(WriteData, recNo);
                        recNo += 1;
                    }

                    WriteLogFile(string.Format("---Category Counters Processing completed---"));
                    #endregion





                    #region Set Access Profile data

                    WriteLogFile(string.Format("---Processing Access Levels---"));

                    // The access table holds GetNoOfAGColumnExists rows per badge, laid end to
                    // end. With 3 access columns, badge 0 uses rows 0 to 2 and badge 1 uses rows 3
                    // to 5. With 0 columns, each badge uses the single row at its own index.
                    int strCntStart = 0;
                    int strCntEnd = GetNoOfAGColumnExists();

                    for (int i = 0; i < WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows.Count; i++)
                    {
                        // When there are no access group columns, the bound becomes 1 so the loop
                        // still runs once, and row i is stamped instead of row k.
                        for (int k = strCntStart; k < (strCntEnd == 0 ? 1 : strCntEnd); k++)
                        {



                            WriteData.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Rows[(strCntEnd == 0 ? i : k)]["Badge"] = WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]["Badge"];
                            WriteData.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Rows[(strCntEnd == 0 ? i : k)]["Facility"] = WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]["Facility"];


                        }
                        // The window moves by one badge's share of rows. GetNoOfAGColumnExists is
                        // called again each time, so it is assumed to return the same count.
                        strCntStart = strCntStart + GetNoOfAGColumnExists();
                        strCntEnd = strCntEnd + GetNoOfAGColumnExists();

                    }
                    // The window is reset so the second pass over Records walks the same slices of
                    // the access table, badge by badge.
                    recNo = 0;
                    strCntStart = 0;
                    strCntEnd = GetNoOfAGColumnExists();
                    foreach (string strCurrentRow in Records)
                    {
                        string[] strCurrentRowArray = SplitDelimitedString(strCurrentRow, _extension);

                        bool invalidValues = false;
                        long BadgeNumberResult;
                        string Messge = FieldDataHandler.GetFieldValue(seColumnBadge, "BadgeNumber", strCurrentRowArray, out BadgeNumberResult, out invalidValues);

                        int facilityResult;

                        // Messge is overwritten here, so only a facility failure triggers the
                        // fallback below, even though the log prefix names both fields.
                        Messge = FieldDataHandler.GetFieldValue(seColumnFacility, "FacilityNumber", strCurrentRowArray, out facilityResult, out invalidValues);

                        if (!string.IsNullOrEmpty(Messge))
                        {
                            LogError("BadgeNumber/FacilityNumber " + Messge);
                            facilityResult = (!string.IsNullOrEmpty(valueFacility.Value.ToString())) ? Convert.ToInt32(valueFacility.Value) : 0;
                        }
                        try
                        {
                            // The facility is written to the badge row again, so it matches the
                            // value this pass uses to find the row's access rows.
                            WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[recNo]["Facility"] = facilityResult;
                        }
                        catch (Exception ex)
                        {
                            LogError(string.Format("Row {0} => Error while setting Facility on table {1}. Error: {2}", recNo, BADGE_TABLE_NAME, ex));
                        }

                        // Every access editor is scanned once for each row in this badge's window.
                        // A window of 3 rows therefore applies each mapped cell three times to the
                        // same selected row.
                        for (int k = strCntStart; k < strCntEnd; k++)
                        {
                            foreach (System.Windows.Forms.Control tlpLeftChilds in tlpAccessGroups.Controls)
                            {
                                if (tlpLeftChilds is UltraNumericEditor)
                                {
                                    UltraNumericEditor ueLeftColumn = tlpLeftChilds as UltraNumericEditor;
                                    string ueLeftColunmName = ueLeftColumn.Name.Replace("seColumn", "");
                                    if (ueLeftColumn.Name.StartsWith(COLUMN_ACCESS_GROUP_STARTWITH) && ueLeftColumn.Value != null && ueLeftColumn.Value != DBNull.Value)
                                    {
                                        try
                                        {
                                            int SeqVal = Convert.ToInt32(ueLeftColumn.Value);
                                            // SeqVal is 1-based, so a row needs at least SeqVal
                                            // fields. A shorter row uses the panel defaults.
                                            if (SeqVal <= strCurrentRowArray.Length)
                                            {
                                                string NameField = strCurrentRowArray[SeqVal - 1].Trim();
                                                if (NameField.Length > 0)
                                                {
                                                    // After COLUMN_STARTWITH is removed, a remainder
                                                    // such as AGroupExpirationDate2 splits into the
                                                    // sequence "2" and the column name
                                                    // AGroupExpirationDate. The sequence is whatever is
                                                    // left when the three known column names are
                                                    // removed.
                                                    string NameField119 = ueLeftColumn.Name.Replace(COLUMN_STARTWITH, string.Empty);
                                                    string NameField2 = NameField119.Replace("AGroupNo", string.Empty);
                                                    NameField2 = NameField2.Replace("AGroupExpirationDate", string.Empty);
                                                    NameField2 = NameField2.Replace("AGroupActivationDate", string.Empty);
                                                    NameField119 = NameField119.Replace(NameField2, string.Empty);

                                                    // Finds the access row for this badge, facility and
                                                    // sequence. The values are built into the filter
                                                    // text, so the sequence must be numeric for the
                                                    // expression to parse.
                                                    DataRow[] _drAGs = WriteData.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Select("Badge ='" + BadgeNumberResult + "' AND Facility= '" + facilityResult + "' AND AGSeq=" + NameField2);

                                                    if (_drAGs != null && _drAGs.Length > 0)
                                                    {

                                                        if (WriteData.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Columns.Contains(NameField119))
                                                        {
                                                            if (WriteData.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Columns[NameField119].DataType == typeof(DateTime))
                                                            {
                                                                try
                                                                {
                                                                    // The date text is parsed with the current culture
                                                                    // and converted to UTC before it is stored.
                                                                    DateTime dt = Convert.ToDateTime(NameField.Trim()).ToUniversalTime();
                                                                    _drAGs[0][NameField119] = dt;
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    LogError(string.Format("\tError => FieldName: {1} FieldIndex {0} => Error1.Message: {2}", ueLeftColumn.Value, ueLeftColunmName, ex.Message));
                                                                }
                                                            }
                                                            else
                                                            {
                                                                try
                                                                {
                                                                    int AgSeq;
                                                                    // A non-numeric access group is looked up by its
                                                                    // display name in the accessgroupslookup result set.
                                                                    // Quotes are doubled so the filter expression stays
                                                                    // valid. If several rows match, the last one's
                                                                    // ValueMember wins. With no match, the text is
                                                                    // stored as it is.
                                                                    if (!int.TryParse(NameField, out AgSeq))
                                                                    {
                                                                        var ds = ClientData.GetResultSet("accessgroupslookup");
                                                                        if (MiscUtils.GotData(ds))
                                                                        {
                                                                            var results = ds.Tables[0].Select("DisplayMember = '" + NameField.Replace("'", "''") + "'");
                                                                            if (results.Length > 0)
                                                                            {
                                                                                foreach (var RowResult in results)
                                                                                {
                                                                                    NameField = RowResult["ValueMember"].ToString();
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    _drAGs[0][NameField119] = NameField;
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    LogError(string.Format("\tError => FieldName: {1} FieldIndex {0} => Error2.Message: {2}", ueLeftColumn.Value, ueLeftColunmName, ex.Message));
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // When no access row matches the badge, facility and
                                                        // sequence, the group number and sequence are
                                                        // written to the table's first row.
                                                        try
                                                        {
                                                            WriteData.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Rows[0]["AGroupNo"] = NameField;
                                                            WriteData.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Rows[0]["AGSeq"] = NameField2;
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            LogError(string.Format("\tError => FieldName: {1} FieldIndex {0} => Error2.Message: {2}", ueLeftColumn.Value, ueLeftColunmName, ex.Message));
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                SetValueToDataSet(WriteData, tlpAccessGroups);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            LogError(string.Format("\tError => FieldName: {1} FieldIndex {0} => Error: {2}", ueLeftColumn.Value, ueLeftColunmName, ex.Message));
                                        }
                                    }
                                    else
                                    {
                                        SetValueToDataSet(WriteData, tlpAccessGroups);
                                    }
                                }
                            }
                        }
                        // When there are no access group columns, the window is empty and the loop
                        // above does nothing, so the panel defaults are applied once for this row.
                        if (strCntStart == 0 && strCntEnd == 0)
                        {
                            SetValueToDataSet(WriteData, tlpAccessGroups);
                        }
                        strCntStart = strCntStart + GetNoOfAGColumnExists();
                        strCntEnd = strCntEnd + GetNoOfAGColumnExists();
                        recNo += 1;
                    }
                    // Rows still holding access group 0 have no group from the file or the panel,
                    // and they are deleted before saving. Select returns an array, so deleting
                    // while iterating over it is allowed.
                    DataRow[] emptyAGNos = WriteData.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Select("AGroupNo = 0");
                    if (emptyAGNos != null && emptyAGNos.Length != 0)
                    {
                        int delNo = 0;
                        foreach (DataRow emdr in emptyAGNos)
                        {
                            try
                            {
                                emdr.Delete();
                            }
                            catch (Exception ex)
                            {
                                LogError(string.Format("Table {0} Row: {1} => Error: {2}", BADGE_ACCESS_TABLE_NAME, delNo, ex.Message));
                            }
                            delNo++;
                        }
                    }

                    WriteLogFile(string.Format("---Access Levels Processing completed---"));
                    #endregion


                    #region Set Custom Fields data
                    WriteLogFile(string.Format("---Processing Custom Fields---"));
                    // Custom field rows are created before this pass. The loop fills them rather
                    // than adding new rows.
                    CreateInitialCustomRows(WriteData, 0, GetNoOfUserFieldColumnExists());
                    recNo = 0;
                    foreach (string strCurrentRow in Records)
                    {
                        string[] strCurrentRowArray = SplitDelimitedString(strCurrentRow, _extension);

                        long BadgeNumberResult;
                        bool invalidValues = false;

                        string Messge = FieldDataHandler.GetFieldValue(seColumnBadge, "BadgeNumber", strCurrentRowArray, out BadgeNumberResult, out invalidValues);

                        int facilityResult;

                        Messge = FieldDataHandler.GetFieldValue(seColumnFacility, "FacilityNumber", strCurrentRowArray, out facilityResult, out invalidValues);

                        if (!string.IsNullOrEmpty(Messge))
                        {
                            LogError("BadgeNumber/FacilityNumber " + Messge);
                            facilityResult = (!string.IsNullOrEmpty(valueFacility.Value.ToString())) ? Convert.ToInt32(valueFacility.Value) : 0;
                        }
                        try
                        {
                            WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[recNo]["Facility"] = facilityResult;
                        }
                        catch (Exception ex)
                        {
                            LogError(string.Format("Row {0} => Error while setting Facility on table {1}. Error: {2}", recNo, BADGE_TABLE_NAME, ex));
                        }

                        int StartCnt = 0;
                        // Collects this badge's custom field rows. StartCnt moves through them in
                        // editor order, and advances only when a field combo has a real selection.
                        DataRow[] drArrStart = WriteData.WriteData.Data.Tables[USER_FIELDS_TABLE_NAME].Select("Badge ='" + BadgeNumberResult + "' AND Facility= '" + facilityResult + "'");
                        DataSet dsCheckUserFields = null;

                        QueryParamList _paramList = new QueryParamList();
                        _paramList.AddParam("Badge", DbType.Int64, BadgeNumberResult);
                        _paramList.AddParam("Facility", DbType.Int32, facilityResult);

                        // Reads the custom fields already stored for this badge and facility, so
                        // values not set by this import can be carried over.
                        dsCheckUserFields = ClientData.SqlQuery("SELECT * FROM UserFields WHERE Badge = @Badge AND Facility=@Facility", _paramList);


                        foreach (System.Windows.Forms.Control tlpLeftChilds in tlpCustom.Controls)
                        {
                            if (tlpLeftChilds is UltraNumericEditor)
                            {
                                UltraNumericEditor ueLeftColumn = tlpLeftChilds as UltraNumericEditor;
                                string ueLeftColunmName = ueLeftColumn.Name.Replace("seColumn", "");
                                if (ueLeftColumn.Name.StartsWith(COLUMN_USER_FIELD_VALUE_STARTWITH) && ueLeftColumn.Value != null && ueLeftColumn.Value != DBNull.Value)
                                {
                                    PagingComboEditor UserFieldEditor = GetUserFieldComboEditor(ueLeftColumn.Name.Replace(COLUMN_USER_FIELD_VALUE_STARTWITH, string.Empty));
                                    if (UserFieldEditor != null && UserFieldEditor.Value != DBNull.Value)
                                    {

                                        try
                                        {
                                            // An index past the prepared rows, or a column past
                                            // the row's end, throws and is logged. StartCnt still
                                            // advances.
                                            drArrStart[StartCnt]["UserFieldID"] = UserFieldEditor.Value;
                                            drArrStart[StartCnt]["UserFieldValue"] = strCurrentRowArray[Convert.ToInt32(ueLeftColumn.Value) - 1];
                                        }
                                        catch (Exception ex)
                                        {
                                            LogError(string.Format("\tError => FieldName: {1} FieldIndex {0} => Error: {2}", ueLeftColumn.Value, ueLeftColunmName, ex.Message));
                                        }

                                        StartCnt++;
                                    }
                                }
                                else
                                {
                                    // For a custom field without a file column, the value comes
                                    // from the text editor named txtUserField plus the same
                                    // suffix. A combo showing "None" is ignored.
                                    PagingComboEditor UserFieldEditor = GetUserFieldComboEditor(ueLeftColumn.Name.Replace(COLUMN_USER_FIELD_VALUE_STARTWITH, string.Empty));

                                    if (UserFieldEditor != null && UserFieldEditor.Value != DBNull.Value && UserFieldEditor.Text != "None")
                                    {
                                        try
                                        {
                                            string NameField119 = ueLeftColumn.Name.Replace(COLUMN_USER_FIELD_VALUE_STARTWITH, string.Empty);
                                            foreach (System.Windows.Forms.Control tlpLeftUESet in tlpCustom.Controls)
                                            {
                                                if (tlpLeftUESet is UltraTextEditor)
                                                {
                                                    UltraTextEditor ultraTe = tlpLeftUESet as UltraTextEditor;
                                                    NameField119 = ((System.Windows.Forms.Control)(ultraTe)).Name;
                                                    if (NameField119 == "txtUserField" + ueLeftColumn.Name.Replace(COLUMN_USER_FIELD_VALUE_STARTWITH, string.Empty))
                                                    {
                                                        drArrStart[StartCnt]["UserFieldID"] = UserFieldEditor.Value;
                                                        drArrStart[StartCnt]["UserFieldValue"] = ultraTe.Text;

                                                        break;
                                                    }
                                                }
                                            }

                                            if (drArrStart.Length > 0)
                                            {
                                                // Stored fields whose UserFieldID is not yet in the
                                                // dataset are copied over with the current operator,
                                                // so saving this badge keeps them. The ID check
                                                // covers the whole table, not just this badge.
                                                if (dsCheckUserFields.Tables[0].Rows.Count > 0)
                                                {

                                                    foreach (DataRow drDataRow in dsCheckUserFields.Tables[0].Rows)
                                                    {

                                                        DataRow[] drModCustomFields = WriteData.WriteData.Data.Tables[USER_FIELDS_TABLE_NAME].Select("UserFieldID = " + Convert.ToInt32(drDataRow["UserFieldID"]));

                                                        if (drModCustomFields.Length < 1)
                                                        {
                                                            DataRow dr = WriteData.WriteData.Data.Tables[USER_FIELDS_TABLE_NAME].NewRow();

                                                            dr["PersonID"] = drDataRow["PersonID"];
                                                            dr["Badge"] = drDataRow["Badge"];
                                                            dr["Facility"] = drDataRow["Facility"];
                                                            dr["UserFieldID"] = drDataRow["UserFieldID"];
                                                            dr["UserFieldValue"] = drDataRow["UserFieldValue"];
                                                            dr["caObjectID"] = drDataRow["caObjectID"];
                                                            dr["LastOperator"] = ClientData.CurrentOperator.OperatorId;

                                                            WriteData.WriteData.Data.Tables[USER_FIELDS_TABLE_NAME].Rows.Add(dr);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            LogError(string.Format("\tError => FieldName: {1} FieldIndex {0} => Error: {2}", ueLeftColumn.Value, ueLeftColunmName, ex.Message));
                                        }
                                        StartCnt++;
                                    }
                                }
                            }
                        }
                        recNo++;
                    }

                    // Prepared rows that were never filled still hold ID 0 and value 0, and are
                    // removed.
                    DataRow[] removeCustomFieldRows = WriteData.WriteData.Data.Tables[USER_FIELDS_TABLE_NAME].Select("UserFieldID = 0 AND UserFieldValue=0");

                    if (removeCustomFieldRows.Length > 0)
                    {
                        for (int ut = 0; ut < removeCustomFieldRows.Length; ut++)
                        {
                            // IndexOf is looked up again before each removal, so positions stay
                            // correct as earlier rows are taken out.
                            int rowPosition = WriteData.WriteData.Data.Tables[USER_FIELDS_TABLE_NAME].Rows.IndexOf(removeCustomFieldRows[ut]);
                            WriteData.WriteData.Data.Tables[USER_FIELDS_TABLE_NAME].Rows.RemoveAt(rowPosition);
                        }
                    }

                    WriteLogFile(string.Format("---Custom Fields Processing completed---"));
                    #endregion

                    #region Finalize and update data

                    // If this check returns true, the batch is not saved and nothing is logged for
                    // it. currRowBadgeNo is the last row's badge.
                    bool MaxHoliday = CheckHolidaysAssignedCount(WriteData, currRowBadgeNo, false);

                    if (!MaxHoliday)
                    {

                        RemoveRecords(WriteData);

                        #region Capture Previous Record
                        // Access rows in dsBadgeAccess that the new dataset lacks, matched by
                        // badge, facility and sequence, are re-added with a new caObjectID, the
                        // current UTC offset and the current operator. This keeps access groups
                        // that the file did not mention.
                        if (MiscUtils.GotData(dsBadgeAccess))
                        {

                            foreach (DataRow dr in dsBadgeAccess.Tables[0].Rows)
                            {
                                if (WriteData.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Select("Badge ='" + dr["Badge"] + "' AND Facility = '" + dr["Facility"] + "' AND AGSeq =" + dr["AGSeq"]).Length < 1)
                                {
                                    DataRow drowTemp;
                                    drowTemp = WriteData.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].NewRow();
                                    drowTemp["Badge"] = dr["Badge"];
                                    drowTemp["Facility"] = dr["Facility"];
                                    drowTemp["AGroupNo"] = dr["AGroupNo"];
                                    drowTemp["AGroupActivationDate"] = dr["AGroupActivationDate"];
                                    drowTemp["AGroupExpirationDate"] = dr["AGroupExpirationDate"];
                                    drowTemp["PointAccess"] = dr["PointAccess"];
                                    drowTemp["AGSeq"] = dr["AGSeq"];
                                    drowTemp["UTCOffset"] = MiscUtils.GetUTCOffset;
                                    drowTemp["caObjectID"] = System.Guid.NewGuid();
                                    drowTemp["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                                    WriteData.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Rows.Add(drowTemp);
                                }
                            }
                        }
                        #endregion

                        // Activation and expiration dates are converted to UTC just before the
                        // save. An empty cell is left alone.
                        foreach (DataRow dr in WriteData.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows)
                        {
                            if (!string.IsNullOrEmpty(dr["ActvDate"].ToString()))
                            {
                                dr["ActvDate"] = Convert.ToDateTime(dr["ActvDate"]).ToUniversalTime();
                            }
                            if (!string.IsNullOrEmpty(dr["ExprDate"].ToString()))
                            {
                                dr["ExprDate"] = Convert.ToDateTime(dr["ExprDate"]).ToUniversalTime();
                            }
                        }

                        // resultmessage is overwritten by every batch; a batch's error is kept in
                        // saveError, so the final message tells of it when the last batch saved.
                        resultmessage = ClientData.SetData(WriteData.WriteData, chkSendBadgesToPanels.Checked);

                        // The main table's row count is added whether or not SetData returned an
                        // error.
                        badgeCount = badgeCount + WriteData.WriteData.Data.Tables[WriteData.WriteData.MainTable].Rows.Count;

                        if (string.IsNullOrEmpty(resultmessage))
                        {
                            // Partition assignment happens only after a save with no error
                            // message.
                            AddToPartition(WriteData);
                        }
                        else
                        {
                            WriteLogFile(resultmessage);
                            saveError = resultmessage;
                        }

                        #endregion

                    }

                } while (Records != null && Records.Count > 0);

                #region Final message

                // If the last batch succeeded, any earlier failure is reported instead. An import
                // counts as successful only when no batch returned an error.
                if (string.IsNullOrEmpty(resultmessage))
                {
                    resultmessage = saveError;
                }
                bool IsSuccessful = string.IsNullOrEmpty(resultmessage);

                if (!IsSuccessful)
                {
                    PluginBase.ShowMessage(resultmessage);
                }

                if (IsSuccessful)
                {
                    // On success, shows the badge total and the path of the log file written
                    // during the import.
                    PluginBase.ShowInformationMessage(string.Format
                        ("{0}.\n{1} {2}.\n\r{3}\n\r{4}",
                        LanguageLoader.GetText("Report_ImportFinished"),
                        badgeCount, LanguageLoader.GetText("Report_BadgeRecordsAdded"),
                        LanguageLoader.GetText("String_Please_Refer_Logfile"),
                        _logFile), LanguageLoader.GetText("String_Information"));

                }

                #endregion
            }
            catch (Exception ex)
            {
                // Any exception not caught within a step ends the whole import. Batches saved
                // before it stay saved, and the GUI is released here.
                PluginBase.ShowMessage("ex.Message: " + ex.Message);
                ReleaseGUI();
            }
            // Runs after a normal finish or a caught exception, but not after the early returns
            // inside the try block.
            SaveAllColumns();
        }


    }
}
