using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;

namespace VelriRex.Reports
{
    /// <summary>The system setting's keypad option: the digits that a PIN may have.</summary>
    public enum KeypadOptions { NotUsed = 0, FourKeypad = 1, NineKeypad = 2 }

    /// <summary>
    /// The import/export utility's main piece: its names, its start and handlers, and the helpers that its import
    /// pieces call. Import: the rows of a text or CSV file (or a badge range) become new people and badges, saved
    /// through the application server in batches. Export: the events that the criteria select, written to a file.
    /// </summary>
    public partial class ImportExportUtilityParameter
    {
        // The badge tables and true words are the personnel import's.
        private const string BADGE_TABLE_NAME = ImportPersonnelParameter.BADGE_TABLE_NAME, BADGE_ACCESS_TABLE_NAME = ImportPersonnelParameter.BADGE_ACCESS_TABLE_NAME,
            USER_FIELDS_TABLE_NAME = ImportPersonnelParameter.USER_FIELDS_TABLE_NAME, BADGE_CATEGORIES_TABLE_NAME = ImportPersonnelParameter.BADGE_CATEGORIES_TABLE_NAME;
        private static readonly string[] TRUE_BOOL_VALUES = ImportPersonnelParameter.TRUE_BOOL_VALUES;

        /// <summary>Editor names: seColumnX holds the file column (from 1) that fills column X, valueX the form's value for X.</summary>
        private const string COLUMN_STARTWITH = "seColumn", COLUMN_CATEGORY_STARTWITH = "seColumnCategory", COLUMN_ACCESS_GROUP_STARTWITH = "seColumnAGroup",
            COLUMN_USER_FIELD_VALUE_STARTWITH = "seColumnUserFieldValue", VALUE_STARTWITH = "value", VALUE_USER_FIELD_STARTWITH = "txtUserField";

        /// <summary>The records (or badges) saved together.</summary>
        private const int PROCESS_NO_BADGES = 100;
        private string _logFile = string.Empty, _logFileBatchMode = string.Empty;

        public ImportExportUtilityParameter()
        {
            InitializeComponent();
            SetLanguageResourceForImportBadges();
            UpdateProgress = counter => Invoke(new Action(() => progressBar1.Value = Math.Min(counter, progressBar1.Maximum)));
        }

        private void ImportExportUtilityParameter_Load(object sender, EventArgs e)
        {
            ApplySecurity(tcGeneral);
            if (ultraToolbarsManager1.Tools.Exists("Preview"))
                ultraToolbarsManager1.Tools["Preview"].SharedProps.Caption = LanguageLoader.GetText("String_Execute");
            _StaticData = GetLookupData("Events") ?? new DataSet();
            foreach (string type in new[] { "All", "Panel", "Reader", "Input", "Relay", "Link" }) cboDeviceType.Items.Add(type, type);
            dateFrom.DateTime = dateTo.DateTime = DateTime.Today;
            foreach (Control combo in tlpAccessGroups.Controls)
                if (combo is PagingComboEditor) ((PagingComboEditor)combo).LookUpQuery = "accessgroupslookup";
            // The designer's column numbers give way to the ones saved last time.
            foreach (TableLayoutPanel panel in new[] { tlpGeneral, tlpPersonal, tlpAccessGroups, tlpControl, tlpCustom }) SetNullValue(panel);
            LoadAllColumns();
            chkBadgeMode_CheckedChanged(chkBadgeMode, EventArgs.Empty);
        }

        private void ImportExportUtilityParameter_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveAllColumns();
        }

        /// <summary>Badge mode imports a badge range with the form's values; otherwise each file row names its columns.</summary>
        private void chkBadgeMode_CheckedChanged(object sender, EventArgs e)
        {
            gboSelectBatchCriteria.Enabled = chkBadgeMode.Checked;
            gboFileName.Enabled = !chkBadgeMode.Checked;
            SetEnableDisableColumnAll(!chkBadgeMode.Checked);
            SetEnableDisableValueAll(true);
        }

        private void tcGeneral_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // The export's device list follows its event types: it starts again on the other page.
            if (cboDeviceType.Items.Count > 0) SetDevTypeComboIndex();
        }

        private void btnImportBadgeFileName_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Text Files (*.txt)|*.txt|CSV Files (*.csv)|*.csv" })
                if (dialog.ShowDialog(this) == DialogResult.OK) lblImportBadgeFilePath.Text = dialog.FileName;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "Text Files (*.txt)|*.txt|CSV Files (*.csv)|*.csv" })
                if (dialog.ShowDialog(this) == DialogResult.OK) lblFilePath.Text = dialog.FileName;
        }

        private void btnViewReport_Click(object sender, EventArgs e)
        {
            DataSet events = GetExportEvents();
            if (IsDataExist(events)) ShowReport(events, new ReportDocument(), LanguageLoader.GetText("String_ExportEvents"));
        }

        /// <summary>Execute: the chosen page's job; an import runs beside the screen, which stays locked until it ends.</summary>
        protected override void PrepareReport()
        {
            if (tcGeneral.SelectedTab != null && tcGeneral.SelectedTab.Key == "ExportEvents")
            {
                ExportEvents();
                return;
            }
            // Every imported person is added to the chosen partition.
            if (cboPartition.SelectedIndex < 0)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"), LanguageLoader.GetText("String_Information"));
                return;
            }
            bool badgeMode = chkBadgeMode.Checked;
            Task.Factory.StartNew(() => { if (badgeMode) ImportBadgesBadgeMode(); else ImportBadgesFromFile(); })
                .ContinueWith(t => ReleaseGUI(), TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void LockGUI() { Invoke(new Action(() => { ultraToolbarsManager1.Enabled = false; tcGeneral.Enabled = false; })); }

        private void ReleaseGUI() { Invoke(new Action(() => { ultraToolbarsManager1.Enabled = true; tcGeneral.Enabled = true; })); }

        /// <summary>The file's non-empty lines; only text and CSV files are read.</summary>
        private List<string> GetTextFromFile(string fileName, string extension)
        {
            if (!new[] { ".txt", ".csv" }.Contains(extension.ToLower())) return new List<string>();
            return File.ReadAllLines(fileName).Where(line => !string.IsNullOrEmpty(line)).ToList();
        }

        /// <summary>The sequence numbers of the access groups whose column the file gives.</summary>
        private List<int> GetAGColumnSeqs()
        {
            string prefix = COLUMN_ACCESS_GROUP_STARTWITH + "No";
            return tlpAccessGroups.Controls.OfType<UltraNumericEditor>().Where(c => c.Name.StartsWith(prefix) && c.Value != null && c.Value != DBNull.Value)
                .Select(c => Convert.ToInt32(c.Name.Substring(prefix.Length))).OrderBy(n => n).ToList();
        }

        private int GetNoOfAGColumnExists() { return GetAGColumnSeqs().Count; }

        /// <summary>
        /// A person and a badge row per record (copies of the new person's first rows), and per record one access row for
        /// each access group column of the file (or one), in that order and with those sequence numbers.
        /// </summary>
        private void CreateBlankRow(BusinessLayerClass bc, int totalRecord)
        {
            DataSet data = bc.WriteData.Data;
            foreach (DataTable table in new[] { data.Tables[bc.WriteData.MainTable], data.Tables[BADGE_TABLE_NAME] })
                for (int i = 1; i < totalRecord; i++) table.ImportRow(table.Rows[0]);
            List<int> seqs = GetAGColumnSeqs();
            if (seqs.Count == 0) seqs.Add(1);
            DataTable access = data.Tables[BADGE_ACCESS_TABLE_NAME];
            for (int i = 0; i < totalRecord * seqs.Count; i++)
            {
                if (i > 0) access.ImportRow(access.Rows[0]);
                access.Rows[i]["AGSeq"] = seqs[i % seqs.Count];
                access.Rows[i]["caObjectID"] = Guid.NewGuid();
            }
        }

        private static void BadgeDefaults(BusinessLayerClass bc, int rowIndex) { ImportPersonnelParameter.BadgeDefaults(bc, rowIndex); }

        private bool CheckHolidaysAssignedCount(BusinessLayerClass bc, long badge, bool batchMode)
        {
            return ImportPersonnelParameter.CheckHolidaysAssignedCount(bc, message => LogError(string.Format("Badge {0}: {1}", badge, message), batchMode));
        }

        /// <summary>The row's person and badge columns that are still empty get their column's default (or 0, false).</summary>
        private void SetDefaultValueIfEmpty(BusinessLayerClass bc, int rowIndex)
        {
            DataSet data = bc.WriteData.Data;
            foreach (DataRow row in new[] { data.Tables[bc.WriteData.MainTable].Rows[rowIndex], data.Tables[BADGE_TABLE_NAME].Rows[rowIndex] })
                foreach (DataColumn column in row.Table.Columns)
                    if (row.IsNull(column) && (column.DataType.IsPrimitive || column.DataType == typeof(decimal)))
                        row[column] = column.DefaultValue != DBNull.Value ? column.DefaultValue : Activator.CreateInstance(column.DataType);
        }

        /// <summary>
        /// The panel's values into the batch's badges (all, or the one row): the form's values (valueX into column X of
        /// the person or badge, a ticked category box into the badge's categories, access group N's values into its
        /// access row of sequence N), then for a file line the fields that the panel's column editors name.
        /// </summary>
        private void SetValueToDataSet(BusinessLayerClass bc, TableLayoutPanel panel, string line = null, int rowIndex = -1)
        {
            DataSet data = bc.WriteData.Data;
            DataTable badges = data.Tables[BADGE_TABLE_NAME];
            string[] fields = line == null ? null : SplitDelimitedString(line, _extension);
            for (int i = 0; i < badges.Rows.Count; i++)
            {
                DataRow badge = badges.Rows[i], person = data.Tables[bc.WriteData.MainTable].Rows[i];
                // A row whose badge isn't read yet gets its values when its own line is.
                if ((rowIndex >= 0 && i != rowIndex) || badge.IsNull("Badge") || Convert.ToInt64(badge["Badge"]) == 0) continue;
                SetValueToRow(panel, person);
                SetValueToRow(panel, badge);
                string key = string.Format("Badge={0} AND Facility={1}", badge["Badge"], badge["Facility"]);
                foreach (Control control in panel.Controls)
                {
                    Match name = Regex.Match(control.Name, "^" + VALUE_STARTWITH + "(Category|AGroupNo|AGroupActivationDate|AGroupExpirationDate)(\\d+)$");
                    if (!name.Success) continue;
                    if (name.Groups[1].Value == "Category")
                    {
                        DataTable categories = data.Tables[BADGE_CATEGORIES_TABLE_NAME];
                        if (((UltraCheckEditor)control).Checked && categories.Select(key + " AND CatNumber=" + name.Groups[2].Value).Length == 0)
                            categories.Rows.Add(NewCategory(categories, badge, name.Groups[2].Value));
                        continue;
                    }
                    object value = control is UltraDateTimeEditor ? ((UltraDateTimeEditor)control).Value
                        : ((PagingComboEditor)control).SelectedItem == null ? null : ((PagingComboEditor)control).SelectedItem.DataValue;
                    if (value != null && value != DBNull.Value)
                        foreach (DataRow access in data.Tables[BADGE_ACCESS_TABLE_NAME].Select(key + " AND AGSeq=" + name.Groups[2].Value))
                            access[name.Groups[1].Value] = value;
                }
                if (fields == null) continue;
                foreach (UltraNumericEditor editor in panel.Controls.OfType<UltraNumericEditor>())
                {
                    if (!editor.Name.StartsWith(COLUMN_STARTWITH) || editor.Value == null || editor.Value == DBNull.Value) continue;
                    string column = editor.Name.Substring(COLUMN_STARTWITH.Length);
                    int index = Convert.ToInt32(editor.Value) - 1;
                    if (index < 0 || index >= fields.Length) continue;
                    string text = fields[index].Trim().Trim('"');
                    foreach (DataRow row in new[] { person, badge })
                        if (row.Table.Columns.Contains(column))
                            try
                            {
                                row[column] = row.Table.Columns[column].DataType == typeof(bool) ? TRUE_BOOL_VALUES.Contains(text.ToUpper())
                                    : text.Length == 0 ? DBNull.Value : (object)text;
                            }
                            catch (Exception ex)
                            {
                                LogError(string.Format("\tError => FieldName: {0} FieldIndex {1}", column, editor.Value), ex);
                            }
                }
            }
        }

        private static DataRow NewCategory(DataTable categories, DataRow badge, string number)
        {
            DataRow row = categories.NewRow();
            row["Badge"] = badge["Badge"];
            row["Facility"] = badge["Facility"];
            row["CatNumber"] = number;
            return row;
        }

        #region Export events

        /// <summary>The events that the export's criteria select: the personnel events when badge events are chosen, else the general ones.</summary>
        private DataSet GetExportEvents()
        {
            bool personnel = clbAccessEvent.CheckedItems.Count + clbViolation.CheckedItems.Count > 0;
            Controllers.EventReportCriteria criteria = EventParameter.GetCriteria(this, personnel);
            string alternate = chkAlternateDatabase.Checked ? string.Join(",", cboServerName.Text, cboDatabaseName.Text, cboEventDBName.Text) : string.Empty;
            try
            {
                return personnel ? Controller.GetDataForPersonalEventReport(criteria, alternate)
                    : Controller.GetDataForGeneralEventReport(criteria, alternate);
            }
            catch (Exception ex)
            {
                PluginBase.ShowMessage(ex.Message);
                return null;
            }
        }

        /// <summary>The selected events into the chosen file: the output fields in the order of their numbers, split by the separator.</summary>
        private void ExportEvents()
        {
            if (string.IsNullOrEmpty(lblFilePath.Text))
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_NoFileName"), LanguageLoader.GetText("String_Information"));
                return;
            }
            DataSet events = GetExportEvents();
            if (!IsDataExist(events)) return;
            var outputs = new[] { Tuple.Create(udBadgeNumber, "BadgeNo"), Tuple.Create(udType, "AlertClass"), Tuple.Create(udDescription, "Description"),
                Tuple.Create(udLocationName, "Location"), Tuple.Create(udDateTime, "Eventdate") };
            string[] columns = outputs.OrderBy(o => o.Item1.Value).Select(o => o.Item2).ToArray();
            DataTable table = events.Tables[0];
            File.WriteAllLines(lblFilePath.Text, table.Rows.Cast<DataRow>()
                .Select(row => string.Join(txtFieldSeparatorChar.Text, columns.Select(c => table.Columns.Contains(c) ? Convert.ToString(row[c]) : string.Empty))));
            PluginBase.ShowInformationMessage(string.Format("{0} ({1})", LanguageLoader.GetText("String_ExportFinished"), table.Rows.Count), LanguageLoader.GetText("String_Information"));
        }

        #endregion
    }
}
