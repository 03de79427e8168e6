/*
 * Imports personnel from a delimited text file and saves one person per file row on a worker
 * thread. PrepareReport requires a partition and starts ImportPersonnelFromFile on a task whose
 * continuation calls ReleaseGUI. The import locks the GUI and reads the file through
 * GetTextFromFile. It drops rows that lack a facility, badge or last name, or that repeat a
 * facility and badge pair, and then handles the remaining rows one per pass. Each pass gets a new
 * person from ClientData and fills its individual, badge, badge access, category and user field
 * tables by matching file columns to the saved ImportPersonnal template headings. A person is
 * saved only when CheckHolidaysAssignedCount finds no panel over its holiday limit, after
 * RemoveRecords has cleared that badge's stored access, category and user field rows, and is then
 * added to the chosen partition. InitLogFile sets the _logFile path shared by WriteLogFile and
 * LogError, and a count of saved badges is shown at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Reports.Properties;
using System.Threading.Tasks;


namespace VelriRex.Reports
{
    /// <summary>
    /// Summary description for ImportPersonnel.
    /// </summary>
    public class ImportPersonnelParameter : BaseReportScreen
    {
        /// <summary>
        /// Set to true by LogError whenever a single field can't be written;
        /// ImportPersonnelFromFile clears it before the import loop of each run.
        /// </summary>
        private bool errorOccured = false;
        /// <summary>
        /// Designer component container, disposed in Dispose when it isn't null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraGroupBox gboFileName;
        private Infragistics.Win.Misc.UltraButton btnBrowseFile;
        /// <summary>
        /// Separator characters typed by the user; the designer gives it "," and a maximum length
        /// of 2, and each character is used as a separator on its own.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtImportBadgesFileSeperator;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        /// <summary>
        /// Holds the chosen file path; it is set by the browse button and read for the empty check,
        /// by the file reader and for the log file name.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel lblImportBadgeFilePath;
        /// <summary>
        /// Table names used as keys into the person's WriteData dataset; the individuals table is
        /// reached through WriteData.MainTable instead.
        /// </summary>
        internal const string BADGE_TABLE_NAME = "Badge";
        internal const string BADGE_ACCESS_TABLE_NAME = "BadgeAccess";
        internal const string USER_FIELDS_TABLE_NAME = "UserFields";
        internal const string BADGE_CATEGORIES_TABLE_NAME = "BadgeCategories";

        /// <summary>
        /// Internal and static, so other code in the assembly can share it. Values are compared
        /// exactly against trimmed text for MApbExempt and for bool columns of the individuals and
        /// badge tables.
        /// </summary>
        internal static readonly string[] TRUE_BOOL_VALUES = new[] { "TRUE", "T", "YES", "Y", "1" };
        /// <summary>
        /// Gender codes; the cell is trimmed and upper-cased before the lookup, so "male" and "m"
        /// both match GENDER_M.
        /// </summary>
        private string[] GENDER_M = new[] { "M", "1", "MALE" };
        private string[] GENDER_F = new[] { "F", "2", "FEMALE" };
        /// <summary>
        /// Path of the current run's log; InitLogFile sets it, and WriteLogFile and the final
        /// summary read it.
        /// </summary>
        private string _logFile = "";

        /// <summary>
        /// InitializeComponent must run first because SetLanguageResource writes to controls that
        /// it creates.
        /// </summary>
        public ImportPersonnelParameter()
        {
            InitializeComponent();
            SetLanguageResource();
        }

        /// <summary>
        /// Replaces the designer's fixed texts for the window caption, the separator label and the
        /// browse button with texts from LanguageLoader.
        /// </summary>
        private void SetLanguageResource()
        {
            Text = LanguageLoader.GetText("String_ImportUtility");

            ultraLabel7.Text = LanguageLoader.GetText("Report_Field_Separator_Char");
            btnBrowseFile.Text = LanguageLoader.GetText("Report_Browse_File");
        }

        #region BaseReport Members

        protected override string SecurityScreenName
        {
            get
            {
                return "Report Import Personnel";
            }
        }

        protected override int ScreenDeviceType
        {
            get
            {
                return 9;
            }
        }

        /// <summary>
        /// Load handler wired in InitializeComponent. After field security is applied, a toolbar
        /// tool is changed only when Exists finds it, so a missing tool is skipped instead of
        /// throwing.
        /// </summary>
        private void ImportPersonnelParameter_Load(object sender, EventArgs e)
        {
            fieldSecurityComponent.ApplySecurity();

            //Hide print tool
            if (ultraToolbarsManager1.Tools.Exists("Print"))
            {
                ultraToolbarsManager1.Tools["Print"].SharedProps.Visible = false;
            }

            //Set Execute Text
            if (ultraToolbarsManager1.Tools.Exists("Preview"))
            {
                ultraToolbarsManager1.Tools["Preview"].SharedProps.Caption = LanguageLoader.GetText("String_Execute");
            }

            //Hide time related combo
            if (ultraToolbarsManager1.Tools.Exists("cboTimeFormat"))
            {
                ultraToolbarsManager1.Tools["cboTimeFormat"].SharedProps.Visible = false;
            }
        }

        #endregion

        /// <summary>
        /// The filter offers only .txt files, the one extension GetTextFromFile reads. Cancelling
        /// the dialog keeps the previous path.
        /// </summary>
        private void btnBrowseFile_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Text Files (*.txt)|*.txt";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                lblImportBadgeFilePath.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Returns at once after starting the import on a task, so the form stays responsive while
        /// the worker runs.
        /// </summary>
        protected override void PrepareReport()
        {
            // The import needs a partition, because every saved person is added to the selected
            // one.
            if (cboPartition.SelectedIndex < 0)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"), LanguageLoader.GetText("String_Information"));
                return;
            }

            //Start Multithreading
            Task.Factory.StartNew(() =>
            {
                // ContinueWith, given no options, runs after the task ends whether it completes or
                // faults, and the current synchronization context puts ReleaseGUI on the UI
                // thread.
                ImportPersonnelFromFile();
                return true;
            }).ContinueWith(t => { ReleaseGUI(); }, TaskScheduler.FromCurrentSynchronizationContext());

        }

        /// <summary>
        /// Called from the worker thread. Control.Invoke blocks the caller until the delegate has
        /// run on the UI thread, so the toolbar is disabled before the file is read.
        /// </summary>
        private void LockGUI()
        {
            this.Invoke(new Action(() =>
            {
                ultraToolbarsManager1.Enabled = false;
            }));

            // The group box is disabled only when this is called from a thread other than the UI
            // thread, which is the case during the import.
            if (gboFileName.InvokeRequired)
            {
                gboFileName.Invoke(new Action(() =>
                {
                    gboFileName.Enabled = false;
                }));
            }
        }

        /// <summary>
        /// When the import runs to its end, this runs twice: first from the worker, which
        /// re-enables both the toolbar and the group box, and then from the task continuation on
        /// the UI thread. There InvokeRequired is false, Control.Invoke runs the delegate directly,
        /// and only the toolbar is touched.
        /// </summary>
        private void ReleaseGUI()
        {
            this.Invoke(new Action(() =>
            {
                ultraToolbarsManager1.Enabled = true;
            }));

            if (gboFileName.InvokeRequired)
            {
                gboFileName.Invoke(new Action(() =>
                {
                    gboFileName.Enabled = true;
                }));
            }
        }

        /// <summary>
        /// Runs on the worker thread started by PrepareReport. Any exception inside the try block
        /// is shown and logged by its catch, after which the summary and ReleaseGUI still run.
        /// </summary>
        private void ImportPersonnelFromFile()
        {
            // These checks run on the worker thread, and each one returns before the GUI is
            // locked.
            if (String.IsNullOrEmpty(lblImportBadgeFilePath.Text))
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_NoFileName"), LanguageLoader.GetText("String_Information"));
                return;
            }

            // A path to a file that doesn't exist passes this check; StreamReader then throws
            // inside the try block and the outer catch shows the message.
            if (!this.HasFileExists())
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_TemplateFileNotExists"), LanguageLoader.GetText("String_Information"));
                return;
            }

            if (string.IsNullOrEmpty(txtImportBadgesFileSeperator.Text))
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Enter_Seperator"), LanguageLoader.GetText("String_Information"));
                return;
            }

            // One row per pass: each chunk holds a single file row, so every person is built,
            // checked against holiday limits and saved on its own. A rejected or failed row
            // doesn't hold back the others.
            var totalRecord = 1;
            // Counts persons saved without an error and is shown in the final summary; it stays 0
            // when the import fails before the loop.
            var badgeCounter = 0;
            var resultLine = string.Empty;

            try
            {
                // Locking happens inside the try block, so the catch below and the ReleaseGUI call
                // after it also cover a failure that happens here.
                LockGUI();
                //Get the total access group column exists in the badge access table
                int maxAccessGroups = ClientData.MaxAccessGroups();

                #region Get Text File

                // Lines come back with empty ones already removed; a path that isn't .txt gives an
                // empty list, which ends the loop on its first pass with nothing saved.
                var rows = GetTextFromFile();
                // Whitespace-only lines are removed here, before validation, so they aren't
                // reported as rows that are missing required fields.
                rows = rows.Where(p => !string.IsNullOrWhiteSpace(p)).ToList();

                // Keys are the facility and badge joined by a comma exactly as typed, so the first
                // row wins. For example, "1,100,Lee" followed by "1,100,Kim" logs the second as
                // duplicated, while "01,100" and "1,100" are different keys.
                List<string> NotToBeProcessed = new List<string>();
                for (int i = 0; i < rows.Count; i++)
                {
                    // Every character typed in the separator box counts as a separator on its own;
                    // the box allows two. For example, ",;" splits "1,2;Smith" into three columns.
                    var columns = rows[i].Split(txtImportBadgesFileSeperator.Text.ToCharArray());
                    // Padding with nulls lets a short row reach the required check instead of
                    // throwing. For example, "5,100" splits into two columns, becomes
                    // ["5","100",null], and is dropped for its empty last name.
                    if (columns.Length < 3) Array.Resize(ref columns, 3);

                    // Columns 0, 1 and 2 are facility, badge and last name, as the log text shows.
                    // A row with any of them empty is dropped before anything is saved.
                    if (string.IsNullOrEmpty(columns[0]) || string.IsNullOrEmpty(columns[1]) || string.IsNullOrEmpty(columns[2]))
                    {
                        // The row is removed from the list and i is stepped back, so the next row,
                        // which moves into slot i, isn't skipped. The line number in the log
                        // counts only non-blank rows still in the list.
                        rows.RemoveAt(i);
                        WriteLogFile(string.Format("Couldn't Import, Required Field is Empty. Badge: {0}, Facility: {1}, LastName: {2} at Line No: {3}", columns[1], columns[0], columns[2], (i + 1).ToString()));
                        i--;
                    }
                    else
                    {
                        //Check duplicates
                        if (NotToBeProcessed.Contains(columns[0] + "," + columns[1]))
                        {
                            rows.RemoveAt(i);
                            WriteLogFile(string.Format("Couldn't Import, Duplicated: Badge: {0}, Facility: {1}, LastName: {2} at Line No: {3}", columns[1], columns[0], columns[2], (i + 1).ToString()));
                            i--;
                        }
                        else
                        {
                            // Only rows that pass both checks add their key, so a row dropped for
                            // an empty last name doesn't block a later row with the same pair. For
                            // example, "1,100," is dropped and a later "1,100,Lee" is kept.
                            NotToBeProcessed.Add(columns[0] + "," + columns[1]);
                        }
                    }
                }
                #endregion

                // Holds the error text from AddNewPerson and SetData; null or empty means the last
                // call succeeded, and its value after the loop decides the final message.
                string retval = null;
                // Number of passes started so far; it also sets where the next chunk starts in
                // rows.
                int recCount = 0;
                List<string> chunk;

                // The log file is created here, after the validation pass, and each import run
                // starts a new timestamped file.
                InitLogFile();
                // LogError sets errorOccured during the run; this clears it for each import.
                errorOccured = false;
                do
                {
                    // The chunk start is recCount * totalRecord. With a size of 1, pass 3 takes
                    // row index 2. An empty chunk ends the loop.
                    chunk = rows.Skip(recCount * totalRecord).Take(totalRecord).ToList();
                    // Breaking here means no person is created for an empty chunk; the while test
                    // at the bottom checks the same condition.
                    if (chunk.Count == 0)
                    {
                        break;
                    }

                    recCount++;

                    //Create Personnel with required default values
                    var bcPersonnel = ClientData.AddNewPerson(ref retval, true);

                    //Create blank records to be filled in with Badge Object
                    CreateBlankRow(bcPersonnel, chunk.Count);

                    // Column meaning comes from the saved ImportPersonnal template, not from the
                    // file. Heading j names the table column that file column j is written to.
                    string[] columnHeadings = new string[ReportSettings.Default.ImportPersonnal.Count];
                    // The template is read again on every pass. Its length sets how many headings
                    // the loops below walk, and file columns past its last heading are ignored.
                    ReportSettings.Default.ImportPersonnal.CopyTo(columnHeadings, 0);
                    WriteLogFile(string.Format("Default Template = \n{0}\n", string.Join(",", columnHeadings)));
                    // The loop number equals recCount, so with one row per chunk it gives the
                    // row's position among the rows kept by validation.
                    WriteLogFile(string.Format("Loop = {0}", recCount));
                    WriteLogFile(string.Format("Total rows to be imported = {0} to Partition = {1}", chunk.Count, cboPartition.Text));

                    // With one row per chunk this body runs once with i as 0, so every table
                    // access below works on the first row.
                    for (int i = 0; i < chunk.Count; i++)
                    {
                        // Rows were filtered with IsNullOrWhiteSpace earlier, so this test passes
                        // for every row that reaches here.
                        if (!string.IsNullOrEmpty(chunk[i].Trim()))
                        {
                            WriteLogFile(String.Format(" <<  Row = {0}, Data = {1}", i + 1, chunk[i]));

                            Guid guid = Guid.NewGuid();
                            // The same new Guid serves as both the object id and the person id,
                            // and the badge row is tied to it below.
                            bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows[i]["caObjectID"] = guid;
                            bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows[i]["PersonID"] = guid;
                            bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows[i]["ExcludeFromPrivacyMode"] = 0;
                            bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows[i]["PrivacyModeStatus"] = 0;

                            // These badge values are set before any file column is applied;
                            // BadgeType can still become 1 further down when SiteNo is above zero.
                            bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]["TELRATIXPermissionId"] = 0;
                            bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]["PersonID"] = guid;
                            bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]["BadgeType"] = 0;
                            // The same offset from MiscUtils is also written to each access row
                            // handled in the access group loop.
                            bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]["UTCOffset"] = Telratix.Common.MiscUtils.GetUTCOffset;

                            // This split isn't padded, so each read below first checks
                            // columns.Length against the index it uses.
                            var columns = chunk[i].Split(txtImportBadgesFileSeperator.Text.ToCharArray());

                            // Column 78 is read when the row has it. A value outside TRUE_BOOL_VALUES sets
                            // MApbExempt to 1. The match is exact and case-sensitive, so "true" is
                            // not treated as true.
                            if (columns.Length > 78 && !TRUE_BOOL_VALUES.Contains(columns[78].Trim()))
                            {
                                // A row with 78 or fewer columns keeps the MApbExempt value 0 set
                                // by BadgeDefaults.
                                bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]["MApbExempt"] = 1;
                            }

                            // Write to Badge Table and Facility.
                            for (var j = 0; j < 2; j++)
                            {
                                // Only the first two template headings are handled in this loop,
                                // and a heading is written only when the target table has a column
                                // of that trimmed name; a heading found in both tables fills both.
                                if (bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Columns.Contains(columnHeadings[j].Trim()) && columns.Length > j)
                                {
                                    if (!String.IsNullOrEmpty(columns[j].Trim()))
                                    {
                                        try
                                        {
                                            // Values are stored as trimmed text and the DataRow
                                            // converts them to the column type; a value that can't
                                            // be converted is logged through LogError with j as
                                            // the index.
                                            bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i][columnHeadings[j].Trim()] = columns[j].Trim();
                                        }
                                        catch (Exception ex)
                                        {
                                            LogError("Adding badge and facility BADGE_TABLE", ex, j);
                                        }
                                    }
                                }

                                if (bcPersonnel.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Columns.Contains(columnHeadings[j].Trim()) && columns.Length > j)
                                {
                                    if (!String.IsNullOrEmpty(columns[j].Trim()))
                                    {
                                        try
                                        {
                                            bcPersonnel.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Rows[i][columnHeadings[j].Trim()] = columns[j].Trim();
                                        }
                                        catch (Exception ex)
                                        {
                                            LogError("Adding badge and facility BADGE_ACCESS_TABLE", ex, j);
                                        }
                                    }
                                }
                            }

                            // A badge and facility already stored get their existing PersonID in
                            // place of the new Guid. A value that doesn't parse as a number is
                            // logged, and the row keeps the new id.
                            if (columns.Length > 2)
                            {
                                // Checking same badge and Fcility on CA5K.
                                try
                                {
                                    // The lookup uses file column 1 as the badge and column 0 as
                                    // the facility, not the template headings. For example,
                                    // "7,1200,Lee" looks up badge 1200 at facility 7.
                                    long badge = Convert.ToInt64(columns[1]);
                                    int fac = Convert.ToInt32(columns[0]);
                                    AssignExistingPersonID(bcPersonnel, badge, fac);
                                }
                                catch (Exception ex)
                                {
                                    LogError("Adding badge and facility AssignExistingPersonID : ", ex, 0);
                                }
                            }

                            // Here 2 means it wants to skip Facitliy and badge, this bot initial value
                            for (var j = 2; j < columnHeadings.Length; j++)
                            {
                                #region Write to Individuals table
                                // Headings from index 2 on are offered to each of the three tables
                                // in turn, so one value can land in more than one table when the
                                // column names match.
                                if (bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Columns.Contains(columnHeadings[j].Trim()) && columns.Length > j)
                                {
                                    if (!String.IsNullOrEmpty(columns[j].Trim()))
                                    {
                                        try
                                        {
                                            // A boolean column is true only for a TRUE_BOOL_VALUES
                                            // entry; any other non-empty text gives false.
                                            if (bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Columns[columnHeadings[j].Trim()].DataType == typeof(bool))
                                            {
                                                if (TRUE_BOOL_VALUES.Contains(columns[j].Trim()))
                                                {
                                                    bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows[i][columnHeadings[j].Trim()] = true;
                                                }
                                                else
                                                {
                                                    bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows[i][columnHeadings[j].Trim()] = false;
                                                }
                                            }
                                            else if (bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Columns[columnHeadings[j].Trim()].DataType == typeof(DateTime))
                                            {
                                                // Dates are read in the local culture and stored as
                                                // UTC.
                                                var datetime = Convert.ToDateTime(columns[j].Trim()).ToUniversalTime();
                                                bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows[i][columnHeadings[j].Trim()] = datetime;
                                            }
                                            else if (columnHeadings[j].Trim().ToString() == "Gender")
                                            {
                                                // The Gender and SupervisorID branches are reached
                                                // only for columns that are neither bool nor
                                                // DateTime, and the outer check has already required
                                                // a non-empty value.
                                                if (!string.IsNullOrEmpty(columns[j].Trim()))
                                                {
                                                    // Gender is stored as 1 for male, 2 for female and 0
                                                    // for anything else; the match is case-insensitive.
                                                    if (GENDER_M.Contains(columns[j].Trim().ToUpper()))
                                                    {
                                                        bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows[i][columnHeadings[j].Trim()] = 1;
                                                    }
                                                    else if (GENDER_F.Contains(columns[j].Trim().ToUpper()))
                                                    {
                                                        bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows[i][columnHeadings[j].Trim()] = 2;
                                                    }
                                                    else
                                                    {
                                                        bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows[i][columnHeadings[j].Trim()] = 0;
                                                    }
                                                }
                                            }
                                            else if (columnHeadings[j].Trim().ToString() == "SupervisorID")
                                            {
                                                if (!string.IsNullOrEmpty(columns[j].Trim().ToString()))
                                                {
                                                    // The supervisor is given as "badge-facility", with
                                                    // facility 0 when there is no dash. It is stored as
                                                    // that badge holder's PersonID, and left unset when
                                                    // no badge is found.
                                                    string[] supBadgeFac = columns[j].Trim().Split('-');

                                                    // Split returns at least one element, so this branch
                                                    // runs for any value that gets here. For example,
                                                    // "150-2" queries badge 150 at facility 2.
                                                    if (supBadgeFac.Length > 0)
                                                    {
                                                        QueryParamList qParams = new QueryParamList();
                                                        qParams.AddParam("Badge", DbType.Int64, supBadgeFac[0].Trim());
                                                        if (supBadgeFac.Length > 1)
                                                        {
                                                            qParams.AddParam("Facility", DbType.Int64, supBadgeFac[1].Trim());
                                                        }
                                                        else
                                                        {
                                                            qParams.AddParam("Facility", DbType.Int64, 0);
                                                        }
                                                        // Only the first returned row is used. A PersonID
                                                        // whose text isn't a Guid makes the constructor
                                                        // throw, and the catch below logs it.
                                                        var supervisor = ClientData.GetResultSet("GetBadgeName", qParams);
                                                        if (Telratix.Common.MiscUtils.GotData(supervisor))
                                                        {
                                                            var id = new Guid(supervisor.Tables[0].Rows[0]["PersonID"].ToString());
                                                            bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows[i][columnHeadings[j].Trim()] = id;
                                                        }
                                                    }

                                                }
                                            }
                                            else
                                            {
                                                // Any other column takes the trimmed text; when the
                                                // column's type can't hold it, the DataRow throws
                                                // and the value is logged and left unset.
                                                bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows[i][columnHeadings[j].Trim()] = columns[j].Trim();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            LogError("Modify badge and facility", ex, j);
                                        }
                                    }
                                }
                                #endregion

                                #region Write to badges Table
                                if (bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Columns.Contains(columnHeadings[j].Trim()) && columns.Length > j)
                                {
                                    if (!String.IsNullOrEmpty(columns[j].Trim()))
                                    {
                                        try
                                        {
                                            if (bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Columns[columnHeadings[j].Trim()].DataType == typeof(bool))
                                            {
                                                if (TRUE_BOOL_VALUES.Contains(columns[j].Trim()))
                                                {
                                                    bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i][columnHeadings[j].Trim()] = true;
                                                }
                                                else
                                                {
                                                    bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i][columnHeadings[j].Trim()] = false;
                                                }
                                            }
                                            else if (bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Columns[columnHeadings[j].Trim()].DataType == typeof(DateTime))
                                            {
                                                // Badge table dates get the same local-culture parse
                                                // and UTC conversion as the individuals table.
                                                var datetime = Convert.ToDateTime(columns[j].Trim()).ToUniversalTime();
                                                bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i][columnHeadings[j].Trim()] = datetime;
                                            }
                                            else if (columnHeadings[j].Trim().ToString() == "PersPIVId")
                                            {
                                                if (!string.IsNullOrEmpty(columns[j].Trim().ToString()))
                                                {
                                                    // Convert.ToInt64 with base 16 throws on text that
                                                    // isn't hexadecimal, such as "G1"; the catch below
                                                    // logs it, and PersPIVId keeps the default 0 from
                                                    // BadgeDefaults.
                                                    string perPivId = columns[j].Trim().ToString();
                                                    // PersPIVId is read as hexadecimal; for example,
                                                    // "1F" is stored as 31.
                                                    bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i][columnHeadings[j].Trim()] = Convert.ToInt64(perPivId, 16);
                                                }
                                            }
                                            else
                                            {
                                                bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i][columnHeadings[j].Trim()] = columns[j].Trim();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            LogError("Adding badge and facility BADGE_TABLE", ex, j);
                                        }
                                    }
                                }
                                #endregion

                                #region Write to BadgeAccess Table
                                // Access table columns take the trimmed text with no type-specific
                                // handling; access group headings are handled once more in the
                                // access group loop further down.
                                if (bcPersonnel.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Columns.Contains(columnHeadings[j].Trim()) && columns.Length > j)
                                {
                                    if (!String.IsNullOrEmpty(columns[j].Trim()))
                                    {
                                        try
                                        {
                                            bcPersonnel.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Rows[i][columnHeadings[j].Trim()] = columns[j].Trim();
                                        }
                                        catch (Exception ex)
                                        {
                                            LogError("Adding badge and facility BADGE_ACCESS_TABLE", ex, j);
                                        }
                                    }
                                }
                                #endregion
                            }

                            //Don't Active if Expiration date Exists.
                            if (Telratix.Common.MiscUtils.CheckBooleanNull("Enabled", bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]) && !bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i].IsNull("ActvDate"))
                            {
                                // A badge that reads as enabled and has an ActvDate is stored
                                // disabled, and the log records the reason.
                                bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]["Enabled"] = false;
                                WriteLogFile(LanguageLoader.GetText("PersonnelView_Activation"));
                            }

                            //Set badgetype as PIV if siteno is not zero
                            if (Telratix.Common.MiscUtils.CheckIntNull("SiteNo", bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]) > 0)
                            {
                                // SiteNo comes from the file through the badge table loop above;
                                // with the default 0 from BadgeDefaults, BadgeType stays 0.
                                bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]["BadgeType"] = 1;
                                WriteLogFile("Set Badge as PIV because Site no is greater then zero.");
                            }

                            // Copy() gives a row outside the live table. It is only added if
                            // ImportRow is called on it.
                            DataRow newBadgeAccessrow = bcPersonnel.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Copy().Rows[i];
                            // Sequence number for copied access rows; it starts at 1 and counts
                            // AGroupNo headings in template order.
                            int newAGSeq = 1;
                            for (int j = 0; j < columnHeadings.Length; j++)
                            {
                                #region Write to BadgeAccess Table
                                // Headings are matched by prefix, so "AGroupNo", "AGroupNo1" and
                                // "AGroupNo12" all qualify.
                                if (columnHeadings[j].Trim().StartsWith("AGroupNo"))
                                {
                                    if (columns.Length > j)
                                    {
                                        if (!String.IsNullOrEmpty(columns[j].Trim()))
                                        {
                                            // Access groups stop once the access table holds
                                            // maxAccessGroups rows, counted across all rows of the
                                            // chunk.
                                            if (bcPersonnel.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Rows.Count == maxAccessGroups)
                                                break;

                                            // The break above leaves this loop, so all later
                                            // AGroupNo headings are skipped once the table holds
                                            // maxAccessGroups rows.
                                            var newRowFlag = true;
                                            // The heading at template index 4 fills the access row
                                            // that already exists. Every other AGroupNo heading
                                            // builds a copy with its own AGSeq, which is then
                                            // imported as a new row.
                                            if (j == 4)
                                            {
                                                // Index 4 is a fixed template position, so an
                                                // AGroupNo heading placed elsewhere never fills the
                                                // existing row. When j is 4, newRowFlag stays true,
                                                // and the row is edited in place and not imported
                                                // again.
                                                newBadgeAccessrow = bcPersonnel.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Rows[i];
                                            }
                                            else
                                            {
                                                // Copy() clones the whole table, so the new row
                                                // starts with row i's current values, including
                                                // Badge and Facility; only its sequence, id and
                                                // dates are reset.
                                                newBadgeAccessrow = bcPersonnel.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Copy().Rows[i];
                                                newBadgeAccessrow["AGSeq"] = newAGSeq;
                                                newBadgeAccessrow["caObjectID"] = Guid.NewGuid();
                                                newBadgeAccessrow["AGroupActivationDate"] = DBNull.Value;
                                                newBadgeAccessrow["AGroupExpirationDate"] = DBNull.Value;
                                                newRowFlag = false;
                                            }

                                            try
                                            {
                                                // When the row lacks one of these columns or rejects
                                                // the value, the error is logged and the date
                                                // handling for the group still runs.
                                                newBadgeAccessrow["UTCOffset"] = Telratix.Common.MiscUtils.GetUTCOffset;
                                                newBadgeAccessrow["AGroupNo"] = columns[j].Trim();
                                            }
                                            catch (Exception ex)
                                            {
                                                LogError("Badge Access AGroupNo", ex, j);
                                            }

                                            // The number after "AGroupNo" pairs the group with its
                                            // date columns. For example, "AGroupNo3" looks for
                                            // "AGroupActivationDate3" and "AGroupExpirationDate3";
                                            // a bare "AGroupNo" gives -1.
                                            int agNo = String.IsNullOrEmpty(columnHeadings[j].Trim().Replace("AGroupNo", String.Empty).Trim()) ? -1 : Convert.ToInt32(columnHeadings[j].Trim().Replace("AGroupNo", String.Empty).Trim());
                                            // FirstOrDefault returns 0 when no heading matches, so
                                            // index 0 counts as "no date column" in the check
                                            // below.
                                            var iactivation = (from s in columnHeadings.Select((val, index) => new { s = val, index = index }) where s.s.Trim().Equals("AGroupActivationDate" + agNo) select s.index).FirstOrDefault();
                                            if (iactivation > 0 && columns.Length > iactivation)
                                            {
                                                if (!String.IsNullOrEmpty(columns[iactivation].Trim()))
                                                {
                                                    try
                                                    {
                                                        // The activation date is parsed in the local culture
                                                        // and stored as UTC, as for other date columns.
                                                        newBadgeAccessrow["AGroupActivationDate"] = Convert.ToDateTime(columns[iactivation].Trim()).ToUniversalTime();
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        LogError("Badge Access AGroupActivationDate", ex, j);
                                                    }
                                                }
                                            }

                                            // The same lookup as above, for the expiration date
                                            // that has the same group number.
                                            var iexpiration = (from s in columnHeadings.Select((val, index) => new { s = val, index = index }) where s.s.Trim().Equals("AGroupExpirationDate" + agNo) select s.index).FirstOrDefault();
                                            if (iexpiration > 0 && columns.Length > iexpiration)
                                            {
                                                if (!String.IsNullOrEmpty(columns[iexpiration].Trim()))
                                                {
                                                    try
                                                    {
                                                        newBadgeAccessrow["AGroupExpirationDate"] = Convert.ToDateTime(columns[iexpiration].Trim()).ToUniversalTime();
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        LogError("Badge Access AGroupExpirationDate", ex, j);
                                                    }
                                                }
                                            }

                                            // The order check runs only when both dates are set,
                                            // so a group with just one date keeps it.
                                            if (!newBadgeAccessrow.IsNull("AGroupActivationDate") && !newBadgeAccessrow.IsNull("AGroupExpirationDate"))
                                            {
                                                DateTime activationDate = Convert.ToDateTime(newBadgeAccessrow["AGroupActivationDate"]);
                                                DateTime expirationDate = Convert.ToDateTime(newBadgeAccessrow["AGroupExpirationDate"]);
                                                // An expiration that isn't later than the activation
                                                // is cleared, and the group is kept with no end
                                                // date.
                                                if (activationDate >= expirationDate)
                                                {
                                                    newBadgeAccessrow["AGroupExpirationDate"] = DBNull.Value;
                                                    WriteLogFile(LanguageLoader.GetText("String_AccessGroup_Expiration_Grater_Activation_Date"));
                                                }
                                            }

                                            if (!newRowFlag)
                                            {
                                                // ImportRow adds a copy of the detached row to the
                                                // live access table, so the table grows by one for
                                                // each group after the first, and that growth counts
                                                // toward maxAccessGroups.
                                                bcPersonnel.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].ImportRow(newBadgeAccessrow);
                                            }
                                        }
                                    }
                                    // AGSeq moves on for every AGroupNo heading, even when its
                                    // value is empty, so sequence numbers follow template
                                    // positions.
                                    newAGSeq++;
                                }
                                #endregion
                            }

                            #region ADD Badge Categories
                            // Categories are matched by the "CatNumber" prefix, and each non-empty
                            // value adds one row to the categories table.
                            for (int j = 0; j < columnHeadings.Length; j++)
                            {
                                if (columnHeadings[j].Trim().StartsWith("CatNumber"))
                                {
                                    if (columns.Length > j)
                                    {
                                        if (!String.IsNullOrEmpty(columns[j].Trim()))
                                        {
                                            // NewRow builds a row with the table's schema but
                                            // doesn't add it; Rows.Add below does.
                                            var newBadgeCatrow = bcPersonnel.WriteData.Data.Tables[BADGE_CATEGORIES_TABLE_NAME].NewRow();
                                            // Categories take badge and facility from the last
                                            // access row handled above.
                                            newBadgeCatrow["Badge"] = newBadgeAccessrow["Badge"];
                                            newBadgeCatrow["Facility"] = newBadgeAccessrow["Facility"];
                                            try
                                            {
                                                // A CatNumber that the column can't take is logged,
                                                // and the row is still added without it.
                                                newBadgeCatrow["CatNumber"] = columns[j].Trim();
                                            }
                                            catch (Exception ex)
                                            {
                                                LogError("Badge Categories CatNumber", ex, j);
                                            }
                                            bcPersonnel.WriteData.Data.Tables[BADGE_CATEGORIES_TABLE_NAME].Rows.Add(newBadgeCatrow);
                                        }
                                    }
                                }
                            }

                            //Write to User Fields/Custom Fields
                            for (int j = 0; j < columnHeadings.Length; j++)
                            {
                                // The stored UserFieldID is the number in the heading, not the
                                // cell's text; the cell only has to be non-empty for a row to be
                                // made. For example, heading "UserFieldID2" with cell "x" stores
                                // 2.
                                if (columnHeadings[j].Trim().StartsWith("UserFieldID"))
                                {
                                    if (columns.Length > j)
                                    {
                                        if (!String.IsNullOrEmpty(columns[j].Trim()))
                                        {
                                            // The pairing works as for access groups:
                                            // "UserFieldID2" takes its value from
                                            // "UserFieldValue2". A missing value column stores an
                                            // empty string.
                                            int ufNo = String.IsNullOrEmpty(columnHeadings[j].Trim().Replace("UserFieldID", String.Empty).Trim()) ? -1 : Convert.ToInt32(columnHeadings[j].Trim().Replace("UserFieldID", String.Empty).Trim());
                                            string ufValue = String.Empty;
                                            // As with access groups, index 0 from FirstOrDefault
                                            // counts as no value column.
                                            var iFldValue = (from s in columnHeadings.Select((val, index) => new { s = val, index = index }) where s.s.Trim().Equals("UserFieldValue" + ufNo) select s.index).FirstOrDefault();
                                            if (iFldValue > 0 && columns.Length > iFldValue)
                                            {
                                                if (!String.IsNullOrEmpty(columns[iFldValue].Trim()))
                                                {
                                                    try
                                                    {
                                                        ufValue = columns[iFldValue].Trim();
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        LogError("User Fields/Custom Fields ufValue", ex, j);
                                                    }

                                                }
                                            }

                                            var newUserFieldsrow = bcPersonnel.WriteData.Data.Tables[USER_FIELDS_TABLE_NAME].NewRow();
                                            // PersonID is read from the individuals row, so it
                                            // carries an id adopted by AssignExistingPersonID
                                            // earlier.
                                            newUserFieldsrow["PersonID"] = bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows[i]["PersonID"];
                                            newUserFieldsrow["caObjectID"] = Guid.NewGuid();
                                            // Badge and Facility come from badge row i here, while
                                            // categories take them from the access row.
                                            newUserFieldsrow["Badge"] = bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]["Badge"];
                                            newUserFieldsrow["Facility"] = bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[i]["Facility"];
                                            try
                                            {
                                                // A bare "UserFieldID" heading gives -1, which is
                                                // stored as the id when the column accepts it.
                                                newUserFieldsrow["UserFieldID"] = ufNo;
                                            }
                                            catch (Exception ex)
                                            {
                                                LogError("User Fields/Custom Fields UserFieldID", ex, j);
                                            }
                                            newUserFieldsrow["UserFieldValue"] = ufValue;
                                            bcPersonnel.WriteData.Data.Tables[USER_FIELDS_TABLE_NAME].Rows.Add(newUserFieldsrow);
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }

                    //Chage Holiday Code limits
                    if (!CheckHolidaysAssignedCount(bcPersonnel, WriteLogFile))
                    {
                        //Remove previous records and save again
                        RemoveRecords(bcPersonnel);

                        //Save to database
                        retval = ClientData.SetData(bcPersonnel.WriteData, false);

                        // Success means SetData returned null or empty; only then is the badge
                        // counted and the person added to the partition. A row over the holiday
                        // limit skips this block, so it is neither saved nor counted.
                        if (String.IsNullOrEmpty(retval))
                        {
                            //Move all records to partition
                            badgeCounter++;
                            AddToPartition(bcPersonnel);
                        }
                    }

                } while (!(chunk == null || chunk.Count == 0));

                // Only the outcome of the last save is reported here. Earlier failures show only
                // in the count and the log.
                bool result = String.IsNullOrEmpty(retval);

                resultLine = "";
                if (!result)
                {
                    // The message holds the last error text, followed by the localized import
                    // error line.
                    resultLine = String.Format("{0}\n\n{1}", retval, LanguageLoader.GetText("String_ImportPersonnel_Error"));
                    PluginBase.ShowMessage(resultLine);
                    WriteLogFile(resultLine);
                }

                //Show final result
                if (result)
                {
                    resultLine = LanguageLoader.GetText("Report_BadgeImports_Completed");
                    WriteLogFile(resultLine);
                }

            }
            catch (Exception ex)
            {
                // An exception that reaches here ends the remaining passes; persons saved before
                // it stay counted in badgeCounter.
                PluginBase.ShowMessage(ex.Message);
                WriteLogFile("ImportPersonnelFromFile () :" + ex.Message);
            }

            // This summary is always shown, even after an exception, and gives the count and the
            // log path.
            resultLine = string.Format("{0} = {1} \n\r{2} \n\r{3}", LanguageLoader.GetText("String_Total_Badges_Imported"), badgeCounter, LanguageLoader.GetText("String_Please_Refer_Logfile"), _logFile);
            PluginBase.ShowInformationMessage(resultLine, LanguageLoader.GetText("String_Information"));
            WriteLogFile(resultLine);
            WriteLogFile("*** End. ***");

            //Release lock
            ReleaseGUI();

        }

        /// <summary>
        /// Returns true when any panel used by the badge's access groups would have more than four
        /// distinct holiday calendars after this change. Errors give false, which lets the save go
        /// ahead. The import/export utility shares it and hands in its own log.
        /// </summary>
        internal static bool CheckHolidaysAssignedCount(BusinessLayerClass bcPersonnel, Action<string> WriteLogFile)
        {
            // Starts false, so a badge with no access groups, no panels or no holiday data passes
            // the check.
            bool result = false;
            try
            {
                //Get Access Groups
                var agList = ClientData.GetAllAccessGroupForTheBadge(bcPersonnel.WriteData, false);

                //Get the panel for each Access Group
                if (agList != null && agList.Count > 0)
                {
                    String where = String.Empty;
                    // The access group list is joined with commas for the panel query.
                    var panelDataset = ClientData.GetPanelNosByAccessGroup(String.Join(",", agList), ref where);

                    //Get the holidays assigned for each panel
                    if (Telratix.Common.MiscUtils.GotData(panelDataset))
                    {
                        // Each panel is checked on its own; the first panel over the limit sets
                        // the result and ends the loop.
                        foreach (var panelRow in panelDataset.Tables[0].Rows)
                        {
                            int panelNo = Telratix.Common.MiscUtils.NullableIntToInt(((DataRow)panelRow)["PnlRef"]);

                            QueryParamList qParams = new QueryParamList();
                            qParams.AddParam("pPanelNo", DbType.Int32, panelNo);
                            // The rows are treated as one row per holiday code on the panel, with
                            // CntHolidayAssigned as that code's use count.
                            var result1 = ClientData.GetResultSet("GetAssingedHolidays", qParams);

                            if (Telratix.Common.MiscUtils.GotData(result1))
                            {
                                //If new record is modified
                                int orgHolidayCode = 0;
                                try
                                {
                                    // Newly added rows have no original version, so this read may
                                    // throw; the code then uses 0, which means no previous
                                    // calendar.
                                    orgHolidayCode = Convert.ToInt32(bcPersonnel.WriteData.Data.Tables["Badge"].Rows[0]["HolidayCalendar", DataRowVersion.Original]);
                                }
                                catch { }

                                // The previous calendar's use is counted down first, and it is
                                // dropped from the panel's list once no badge uses it.
                                if (orgHolidayCode > 0)
                                {
                                    // Select filters this local result set; the edits below only
                                    // feed the count and aren't passed to any save.
                                    DataRow[] exisitinghol = result1.Tables[0].Select("Holiday=" + orgHolidayCode);
                                    if (exisitinghol != null && exisitinghol.Length > 0)
                                    {
                                        if (Telratix.Common.MiscUtils.CheckIntNull("CntHolidayAssigned", exisitinghol[0]) > 0)
                                        {
                                            // A count already at 0 stays at 0, and the row is then
                                            // removed by the test below.
                                            exisitinghol[0]["CntHolidayAssigned"] = Telratix.Common.MiscUtils.CheckIntNull("CntHolidayAssigned", exisitinghol[0]) - 1;
                                        }
                                        if (Telratix.Common.MiscUtils.CheckIntNull("CntHolidayAssigned", exisitinghol[0]) == 0)
                                        {
                                            // Removing the row lets a new calendar take its place
                                            // in the count. For example, a panel using codes 1 to
                                            // 4, each once, with the badge moving from 4 to 5,
                                            // drops 4 and adds 5, leaving four rows, which passes.
                                            result1.Tables[0].Rows.Remove(exisitinghol[0]);
                                        }
                                    }
                                }

                                // Only the first badge row is checked, which with one row per
                                // chunk is the imported badge. A null HolidayCalendar makes
                                // Convert.ToInt32 throw, and the catch below returns false.
                                int newHolidayCode = Convert.ToInt32(bcPersonnel.WriteData.Data.Tables["Badge"].Rows[0]["HolidayCalendar", DataRowVersion.Current]);
                                if (newHolidayCode > 0)
                                {
                                    var assignedRows = result1.Tables[0].Select("Holiday=" + newHolidayCode);
                                    if (assignedRows != null && assignedRows.Length > 0)
                                    {
                                        assignedRows[0]["CntHolidayAssigned"] = Telratix.Common.MiscUtils.CheckIntNull("CntHolidayAssigned", assignedRows[0]) + 1;
                                    }
                                    else
                                    {
                                        // A code not yet on the panel adds a row, and this is what
                                        // can push the count past four.
                                        DataRow newRow = result1.Tables[0].NewRow();
                                        newRow["PnlNo"] = panelNo;
                                        newRow["Holiday"] = newHolidayCode;
                                        newRow["CntHolidayAssigned"] = 1;
                                        result1.Tables[0].Rows.Add(newRow);
                                    }
                                }

                                // More than four distinct holidays on one panel exceeds the limit.
                                // For example, four existing calendars plus a fifth new one gives
                                // 5.
                                if (result1.Tables[0].Rows.Count > 4)
                                {
                                    result = true;
                                    WriteLogFile(String.Format("Check Holiday per Panel : {0}", LanguageLoader.GetText("PersonnelView_Hol_Confi_More_Then")));
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and the badge is treated as within the limit.
                result = false;
                WriteLogFile(String.Format("Check Holiday per Panel : {0}", ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Marks that a field failed and logs the context text, the exception message and the
        /// template index it was given.
        /// </summary>
        private void LogError(string info, Exception ex, int index)
        {
            errorOccured = true;
            WriteLogFile(info + " : " + ex.Message);
            WriteLogFile("Index : " + index.ToString());
        }

        /// <summary>
        /// Runs before the template loop from index 2, so later reads of the individuals row, such
        /// as for user field rows, pick up the adopted PersonID.
        /// </summary>
        private void AssignExistingPersonID(BusinessLayerClass bcPersonnel, long badge, int facility)
        {
            //Check existing badge and Fac number.
            var result = ClientData.GetBadgeName(badge, facility);
            if (Telratix.Common.MiscUtils.GotData(result))
            {
                // Filtering by badge and facility finds the new badge row in the chunk, which may
                // hold several rows.
                var badgeRows = bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Select("Badge=" + badge + " AND Facility =" + facility);
                if (badgeRows != null && badgeRows.Length > 0)
                {
                    // The individuals row is found through the PersonID on the badge row, which at
                    // this point is still the new Guid from the import.
                    var perRow = bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Select("PersonID='" + badgeRows[0]["PersonID"].ToString() + "'");
                    if (perRow != null && perRow.Length > 0)
                    {
                        // The stored person's id replaces the new Guid on the individuals row here
                        // and on the badge row below, so both rows carry the same id.
                        perRow[0]["PersonID"] = result.Tables[0].Rows[0]["PersonId"];
                        // AcceptChanges makes the adopted PersonID the row's stored value, not a
                        // pending edit.
                        perRow[0].AcceptChanges();
                    }

                    badgeRows[0]["PersonID"] = result.Tables[0].Rows[0]["PersonId"];
                    badgeRows[0].AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Tables start with one row. For n rows, n-1 copies of that first row are appended.
        /// Defaults are set on rows 0 to n-2 before each copy, and the copies carry the same badge
        /// object id as row 0.
        /// </summary>
        private void CreateBlankRow(BusinessLayerClass bcPersonnel, long totalRecord)
        {
            try
            {
                if (bcPersonnel != null && bcPersonnel.WriteData.Data != null)
                {
                    // Each of the three tables must already hold a row 0; if one doesn't, the
                    // exception is logged and no rows are added.
                    DataRow drIndividual = bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows[0];
                    DataRow drBadge = bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[0];
                    DataRow drBadgeAccess = bcPersonnel.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].Rows[0];

                    // The import passes chunk.Count, which is 1, so this branch is the one it
                    // takes.
                    if (totalRecord == 1)
                    {
                        // With a single row no copies are made; only the defaults are applied.
                        BadgeDefaults(bcPersonnel, 0);
                    }
                    else
                    {
                        for (int i = 0; i < totalRecord - 1; i++)
                        {
                            BadgeDefaults(bcPersonnel, i);
                            // ImportRow adds a copy of row 0, with its values and row state, to
                            // the same table.
                            bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].ImportRow(drIndividual);
                            bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].ImportRow(drBadge);
                            bcPersonnel.WriteData.Data.Tables[BADGE_ACCESS_TABLE_NAME].ImportRow(drBadgeAccess);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLogFile("CreateBlankRow : " + ex.Message);
            }
        }

        /// <summary>
        /// Internal and static so other code can share it. It gives the badge row a new object id,
        /// sets its flags to false and its numeric fields to 0, and the import then writes file
        /// values over these.
        /// </summary>
        internal static void BadgeDefaults(BusinessLayerClass bcPersonnel, int rowIndex)
        {
            var badgeRow = bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows[rowIndex];

            //Object Id of the badge
            badgeRow["caObjectID"] = Guid.NewGuid();

            //Initial Values
            badgeRow["FirstInControl"] = 0;
            badgeRow["issue"] = 0;

            //Default so-called "Booleans" to False
            badgeRow["Enabled"] = false;
            badgeRow["Resident"] = false;
            badgeRow["InitLoad"] = false;
            badgeRow["Track"] = false;
            badgeRow["Shunt"] = false;
            badgeRow["DurUse"] = false;
            badgeRow["Escort"] = false;
            badgeRow["AccessTime"] = false;
            badgeRow["UseCount"] = 0;

            badgeRow["series"] = 0;
            badgeRow["SiteNo"] = 0;
            badgeRow["MApbExempt"] = 0;
            badgeRow["AgencyCode"] = 0;
            badgeRow["PersPIVId"] = 0;
            badgeRow["OrgCategory"] = 0;
            badgeRow["OrgId"] = 0;
            badgeRow["OrgAssoc"] = 0;
        }

        /// <summary>
        /// This checks that an import template exists; it doesn't look at the chosen file.
        /// </summary>
        private bool HasFileExists()
        {
            // An empty template stops the import before the GUI is locked, because nothing could
            // be mapped.
            return ReportSettings.Default.ImportPersonnal.Count > 0;
        }

        /// <summary>
        /// Reads the whole file into memory as a list of non-empty lines, in file order.
        /// </summary>
        private List<string> GetTextFromFile()
        {
            List<string> rows = new List<string>();

            var fileName = lblImportBadgeFilePath.Text;
            // Lower-casing lets ".TXT" match; a path with no extension gives an empty string and
            // no rows.
            var extension = Path.GetExtension(fileName).ToLower();

            // Only .txt files are read. Any other extension gives no rows, so nothing is imported.
            if (extension == ".txt")
            {
                //Load Text File
                StreamReader sr = new StreamReader(fileName);
                String line;

                // Read lines from the file until the end of
                // the file is reached. 
                while ((line = sr.ReadLine()) != null)
                {
                    // Empty lines are skipped here. Whitespace-only lines are dropped later by the
                    // caller.
                    if (!String.IsNullOrEmpty(line))
                    {
                        rows.Add(line);
                    }
                }
                sr.Close();
            }
            return rows;
        }

        /// <summary>
        /// Runs just before the save, for every badge row of the person, clearing the stored access
        /// groups, categories and user fields for that badge and facility. A null Badge or Facility
        /// makes Convert throw, and the import ends through the outer catch in
        /// ImportPersonnelFromFile.
        /// </summary>
        private void RemoveRecords(BusinessLayerClass bcPersonnel)
        {
            foreach (DataRow badgeRow in bcPersonnel.WriteData.Data.Tables[BADGE_TABLE_NAME].Rows)
            {
                //Delete badge access
                ClientData.RemoveBadgeAccess(Convert.ToInt64(badgeRow["Badge"]), Convert.ToInt32(badgeRow["Facility"]));

                //Delete badge category
                ClientData.RemoveBadgeCategories(Convert.ToInt64(badgeRow["Badge"]), Convert.ToInt32(badgeRow["Facility"]));

                //Remove user fields data
                ClientData.RemoveUserFields(Convert.ToInt64(badgeRow["Badge"]), Convert.ToInt32(badgeRow["Facility"]));
            }
        }

        /// <summary>
        /// Adds the PersonID of each individuals row to the chosen partition; with one-row chunks
        /// this is one call per saved person.
        /// </summary>
        private void AddToPartition(BusinessLayerClass bcPersonnel)
        {
            foreach (DataRow badgeRow in bcPersonnel.WriteData.Data.Tables[bcPersonnel.WriteData.MainTable].Rows)
            {
                AddToPartitionNoId((Guid)badgeRow["PersonID"]);  
            }
        }

        /// <summary>
        /// Passes the person id as the "id" parameter, together with the partition and the current
        /// operator's id, and returns ClientData's result unchanged.
        /// </summary>
        protected string AddToPartitionNoId(Guid g)
        {
            // cboPartition.Value must be a Guid; PrepareReport has already required a selection.
            Guid partID = (Guid)cboPartition.Value;

            // Add to Partition
            QueryParamList parms = new QueryParamList();
            parms.AddParam("id", System.Data.DbType.Guid, g);
            return ClientData.AddToPartition(partID, parms, ClientData.CurrentOperator.OperatorId);
        }

        /// <summary>
        /// Builds the log path and writes the start line; any failure is ignored, so the import
        /// goes on even without a log.
        /// </summary>
        private void InitLogFile()
        {
            try
            {
                var fileName = Path.GetFileName(lblImportBadgeFilePath.Text);
                // The directory of the executing assembly's first module, where the log file is
                // written.
                string codeBase = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                // The log sits next to the executing assembly. For example, a file named staff.txt
                // gives "Import_03142024_091500_staff.txt".
                _logFile = Path.Combine(codeBase, "Import_" + DateTime.Now.ToString("MMddyyyy_HHmmss") + "_" + fileName);
                // Opening the writer without append starts a new log for each run.
                using (StreamWriter outputFile = new StreamWriter(_logFile))
                {
                    outputFile.WriteLine(DateTime.Now.ToString() + " : Start importing ... " + lblImportBadgeFilePath.Text);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Each message is prefixed with the local date and time.
        /// </summary>
        private void WriteLogFile(string message)
        {
            try
            {
                // The log is reopened in append mode for every message. Write failures are ignored
                // so that logging never stops the import.
                using (StreamWriter outputFile = new StreamWriter(_logFile, true))
                {
                    outputFile.WriteLine(DateTime.Now.ToString() + " : " + message);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Disposes the designer components first, then lets the base form dispose its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the file group box with the separator box (default ",", at most two characters),
        /// its label, the browse button and the path label, and wires the browse click and Load
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            this.gboFileName = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnBrowseFile = new Infragistics.Win.Misc.UltraButton();
            this.txtImportBadgesFileSeperator = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.lblImportBadgeFilePath = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
            this.gboBaseReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboFileName)).BeginInit();
            this.gboFileName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImportBadgesFileSeperator)).BeginInit();
            this.SuspendLayout();
            // 
            // gboBaseReport
            // 
            this.gboBaseReport.ContentPadding.Bottom = 3;
            this.gboBaseReport.ContentPadding.Left = 3;
            this.gboBaseReport.ContentPadding.Right = 3;
            this.gboBaseReport.ContentPadding.Top = 6;
            this.gboBaseReport.Controls.Add(this.gboFileName);
            this.gboBaseReport.Size = new System.Drawing.Size(735, 54);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            // 
            // gboFileName
            // 
            this.gboFileName.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded1;
            this.gboFileName.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            this.gboFileName.Controls.Add(this.btnBrowseFile);
            this.gboFileName.Controls.Add(this.txtImportBadgesFileSeperator);
            this.gboFileName.Controls.Add(this.ultraLabel7);
            this.gboFileName.Controls.Add(this.lblImportBadgeFilePath);
            this.gboFileName.Location = new System.Drawing.Point(12, 6);
            this.gboFileName.Name = "gboFileName";
            this.gboFileName.Size = new System.Drawing.Size(714, 40);
            this.gboFileName.TabIndex = 10;
            // 
            // btnBrowseFile
            // 
            this.btnBrowseFile.Location = new System.Drawing.Point(204, 6);
            this.btnBrowseFile.Name = "btnBrowseFile";
            this.btnBrowseFile.Size = new System.Drawing.Size(91, 29);
            this.btnBrowseFile.TabIndex = 5;
            this.btnBrowseFile.Text = "Browse File";
            this.fieldSecurityComponent.SetSecurityKey(this.btnBrowseFile, "Browse File");
            this.btnBrowseFile.Click += new System.EventHandler(this.btnBrowseFile_Click);
            // 
            // txtImportBadgesFileSeperator
            // 
            appearance15.TextVAlignAsString = "Top";
            this.txtImportBadgesFileSeperator.Appearance = appearance15;
            this.txtImportBadgesFileSeperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtImportBadgesFileSeperator.Location = new System.Drawing.Point(127, 8);
            this.txtImportBadgesFileSeperator.MaxLength = 2;
            this.txtImportBadgesFileSeperator.Name = "txtImportBadgesFileSeperator";
            this.txtImportBadgesFileSeperator.Size = new System.Drawing.Size(27, 24);
            this.txtImportBadgesFileSeperator.TabIndex = 4;
            this.txtImportBadgesFileSeperator.Text = ",";
            this.fieldSecurityComponent.SetSecurityKey(this.txtImportBadgesFileSeperator, "Field Separator Char");
            // 
            // ultraLabel7
            // 
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.TextHAlignAsString = "Left";
            appearance2.TextVAlignAsString = "Middle";
            this.ultraLabel7.Appearance = appearance2;
            this.ultraLabel7.BackColorInternal = System.Drawing.Color.White;
            this.ultraLabel7.Location = new System.Drawing.Point(6, 9);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(129, 22);
            this.ultraLabel7.TabIndex = 3;
            this.ultraLabel7.Text = "Field Separator Char :";
            this.fieldSecurityComponent.SetSecurityKey(this.ultraLabel7, "Field Separator Char");
            // 
            // lblImportBadgeFilePath
            // 
            appearance12.BackColor = System.Drawing.SystemColors.Control;
            appearance12.TextHAlignAsString = "Left";
            appearance12.TextVAlignAsString = "Middle";
            this.lblImportBadgeFilePath.Appearance = appearance12;
            this.lblImportBadgeFilePath.BackColorInternal = System.Drawing.Color.White;
            this.lblImportBadgeFilePath.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.lblImportBadgeFilePath.Location = new System.Drawing.Point(301, 8);
            this.lblImportBadgeFilePath.Name = "lblImportBadgeFilePath";
            this.lblImportBadgeFilePath.Size = new System.Drawing.Size(408, 28);
            this.lblImportBadgeFilePath.TabIndex = 2;
            // 
            // ImportPersonnelParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(735, 100);
            this.MaximizeBox = false;
            this.Name = "ImportPersonnelParameter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ShowInTaskbar = true;
            this.Text = "ImportPersonnel";
            this.Load += new System.EventHandler(this.ImportPersonnelParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
            this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboFileName)).EndInit();
            this.gboFileName.ResumeLayout(false);
            this.gboFileName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImportBadgesFileSeperator)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
