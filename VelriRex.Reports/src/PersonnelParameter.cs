/*
 * Builds a personnel report screen. The user moves up to eight columns from a sorted list of
 * available columns into a chosen list, builds a filter from field, condition and value clauses
 * joined by logical operators, and the form turns both into one nested SQL query. It runs that
 * query, post-processes the rows and drives a Crystal report for preview, printing or Excel
 * export. SetupData prepares the column metadata, lookup tables and the base column and join text
 * in columnSelect and tableSQL, which ProcessReport later merges with columnList2 and the lbFilter
 * clauses. Date equality clauses keep a separate SQL form in customQuerys, keyed by the trimmed
 * display text, which FilterSql puts in place of the displayed clause. Result sets larger than
 * MaxRecordsPerSegment are handed to the segment viewer, which calls back into ChunkPreviewPrint
 * one slice at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using CrystalDecisions.CrystalReports.Engine;
using Telratix.Common;
using Infragistics.Win;
using VelriRex.Logging;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using Infragistics.Win.UltraWinEditors;
using VelriRex.BL.ClientDataHandler;
using System.Windows.Forms;
using System.Globalization;
using VelriRex.Reports.Personnel.CrystalTemplate;

namespace VelriRex.Reports
{
    /// <summary>
    /// Report screen built on BaseReportScreen: the base class calls PrepareReport, PrintReport,
    /// Export2Excel and ChunkPreviewPrint and reads FilterSql, while this class supplies the
    /// personnel query, the column layout and the parameter values of the PersonnelReport template.
    /// </summary>
    public class PersonnelParameter : BaseReportScreen
    {
        #region " Members "

        /// <summary>
        /// ColumnName value of the access-groups entry; CreateSelectQueryAndParameters leaves it
        /// out of the select list, SetupFieldList leaves it out of the filter fields, and
        /// setParameterValues uses its presence in columnList2 only to switch the visibleAGList
        /// formula instead of filling a Col parameter.
        /// </summary>
        private const string ACCESS_GROUPS = "AG_999";
        /// <summary>
        /// Filled by GetDataForPersonnelReport; the code reads its ColumnList, AccessGroups,
        /// MHoliday, APBArea, UserDefined and SystemSettings tables by name, so a missing table
        /// shows up later as a null reference rather than here.
        /// </summary>
        DataSet personeelData;
        /// <summary>
        /// Comma-separated select expressions for every ColumnList row (the ColumnCast text when
        /// non-blank, otherwise ColumnName), followed by BP.BadgeImage and B.UTCOffset; it replaces
        /// the [ColumnList] placeholder of tableSQL.
        /// </summary>
        StringBuilder columnSelect;
        /// <summary>
        /// Inner query template holding the [ColumnList] placeholder and all base joins; built once
        /// in SetupData and only read afterwards.
        /// </summary>
        StringBuilder tableSQL;
        /// <summary>
        /// Per-run copy of columnSelect; CreateSelectQueryAndParameters re-creates it on every run,
        /// so the user-defined columns appended by makeUserDefinedQuery do not pile up across runs.
        /// </summary>
        StringBuilder columnSelectTemp;
        /// <summary>
        /// Per-run copy of tableSQL, re-created like columnSelectTemp, so each run appends its
        /// user-defined joins and its WHERE clause to a fresh copy.
        /// </summary>
        StringBuilder tableSQLTemp;
        /// <summary>
        /// Available columns bound to lstFirstColumnList; rows are physically removed when moved,
        /// so a list index is also a row index into this table.
        /// </summary>
        DataTable columnList1;
        /// <summary>
        /// Chosen report columns bound to lstFinalColumnList, with the same schema as columnList1;
        /// its row order sets the select order, the order-by order and the Col1..Col8 parameter
        /// order.
        /// </summary>
        DataTable columnList2;
        /// <summary>
        /// Length of the longest chosen ColumnName seen so far; it is only ever raised, and
        /// ProcessToPreview enlarges the detail section when it passes 32.
        /// </summary>
        int ColumnValueLength { get; set; }
        /// <summary>
        /// Number of access-group slots per badge, taken from the first column of SystemSettings
        /// (the last row wins); SetupFieldList adds three filter fields per slot.
        /// </summary>
        int TotalAGPerBadge = 0;
        /// <summary>
        /// Lookup data fetched under "PersonnelInfo"; it supplies the company, department,
        /// supervisor and location tables used by the value combos.
        /// </summary>
        private DataSet _StaticDataSet;
        /// <summary>
        /// Data sources for the value combo that cboField_ValueChanged builds for field types 5 to
        /// 12; each is assigned once in SetupData.
        /// </summary>
        private DataTable m_AccessGroup;
        private DataTable m_CompanyID;
        private DataTable m_Department;
        private DataTable m_Supervisor;
        private DataTable m_Location;
        private DataTable m_HolidayCalendar;
        private DataTable m_APBArea;
        /// <summary>
        /// Result of the last ProcessReport query; kept so PrintReport, PrepareReport and the
        /// segment callback ChunkPreviewPrint can work from the same rows.
        /// </summary>
        private DataSet finalData;
        /// <summary>
        /// Assigned at the end of the constructor, so it is still null while SetupData runs;
        /// Export2Excel checks it before logging.
        /// </summary>
        private ILog Log;
        /// <summary>
        /// Localized text fragments joined into the lblValueInfo hint, for example sEnter + " " +
        /// sANumber for a numeric field.
        /// </summary>
        private string sEnter;
        private string sText;
        private string sANumber;
        private string sALogical;
        private string sADate;
        /// <summary>
        /// Assigned only here, so ValueAutoCorrector always takes its String branch and quotes
        /// every non-numeric value, and TurnLogOperations leaves the NOT options alone.
        /// </summary>
        private DbType dbType = DbType.String;
        #endregion

        #region " Controls "

        /// <summary>
        /// Designer container disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private Infragistics.Win.Misc.UltraButton btnInsertForReport;
        private Infragistics.Win.Misc.UltraButton btnDelFromReportList;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkPhoto;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkFilter;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        /// <summary>
        /// Bound to columnList1; double-click or the "&gt;" button moves the selected row to the
        /// chosen list.
        /// </summary>
        private System.Windows.Forms.ListBox lstFirstColumnList;
        /// <summary>
        /// Bound to columnList2; double-click or the "&lt;" button moves the selected row back.
        /// </summary>
        private System.Windows.Forms.ListBox lstFinalColumnList;
        private System.Windows.Forms.Panel panel3;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtReportTitle;
        private Infragistics.Win.Misc.UltraLabel lblReportTitle;
        private Infragistics.Win.Misc.UltraGroupBox gbConditions;
        /// <summary>
        /// Holds the filter clauses as display strings; they are concatenated in list order with no
        /// separator, so each clause carries its own spacing and operator prefix from DoBoolean.
        /// </summary>
        private System.Windows.Forms.ListBox lbFilter;
        private Infragistics.Win.Misc.UltraButton btnClearAll;
        private Infragistics.Win.Misc.UltraButton btnDelete;
        private Infragistics.Win.Misc.UltraGroupBox gbExpression;
        private Infragistics.Win.Misc.UltraLabel lblValueInfo;
        private Infragistics.Win.Misc.UltraButton btnAccept;
        private Infragistics.Win.Misc.UltraLabel lblValue;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboCondition;
        private Infragistics.Win.Misc.UltraLabel lblCondition;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboField;
        private Infragistics.Win.Misc.UltraLabel lblField;
        private Infragistics.Win.Misc.UltraGroupBox gbLogicalOperation;
        private System.Windows.Forms.RadioButton rbOrNot;
        private System.Windows.Forms.RadioButton rbAndNot;
        private System.Windows.Forms.RadioButton rbOr;
        private System.Windows.Forms.RadioButton rbAnd;
        private System.Windows.Forms.RadioButton rbNot;
        private System.Windows.Forms.RadioButton rbNone;
        /// <summary>
        /// Hosts the single value editor created per field type; btnAccept reads Controls[0] and
        /// casts it to the editor type it expects for that field type.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel pnlValueField;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtValue;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chk24HourFormat;

        #endregion

        /// <summary>
        /// The order matters: controls must exist before SetLanguageResource sets their texts, and
        /// SetupData binds lists and combos to them; the 24-hour checkbox starts checked and is
        /// read into Is24HourTimeFormat by ProcessReport.
        /// </summary>
        public PersonnelParameter()
        {
            InitializeComponent();
            SetLanguageResource();
            SetupData();
            chk24HourFormat.Checked = true;
            Log = Logger.GetLogger<PersonnelParameter>();
        }

        /// <summary>
        /// Besides captions, this fills the string fields used to build value hints (sEnter, sText,
        /// sANumber, sALogical, sADate, sTrue, sFalse); lblValueInfo stays empty until a field is
        /// picked.
        /// </summary>
        private void SetLanguageResource()
        {
            this.Text = LanguageLoader.GetText("String_PersonnelReport");            
            lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
            chkPhoto.Text = LanguageLoader.GetText("Report_PrintBadgePhotos");
            chkFilter.Text = LanguageLoader.GetText("Report_ShowQueryOnReport");            
            sEnter = LanguageLoader.GetText("SearchCriteriaView_Enter");
            sText = LanguageLoader.GetText("SearchCriteriaView_Text");
            sANumber = LanguageLoader.GetText("SearchCriteriaView_ANumber");
            sALogical = LanguageLoader.GetText("SearchCriteriaView_ALogical");
            sADate = LanguageLoader.GetText("SearchCriteriaView_ADate");
            lblValueInfo.Text = null;
            sTrue = LanguageLoader.GetText("SearchCriteriaView_True");
            sFalse = LanguageLoader.GetText("SearchCriteriaView_False");            
            btnAccept.Text = LanguageLoader.GetText("String_Accept");
            btnDelete.Text = LanguageLoader.GetText("String_Toolbar_DeleteShortCut");
            btnClearAll.Text = LanguageLoader.GetText("String_ClearAll");
            lblField.Text = LanguageLoader.GetText("String_Field");
            lblCondition.Text = LanguageLoader.GetText("String_Condition");
            lblValue.Text = LanguageLoader.GetText("String_Value");
            gbExpression.Text = LanguageLoader.GetText("SearchCriteriaView_Expression");
            gbConditions.Text = LanguageLoader.GetText("String_Conditions");
            rbNone.Text = LanguageLoader.GetText("String_None");
            rbNot.Text = LanguageLoader.GetText("SearchCriteriaView_Not");
            rbAnd.Text = LanguageLoader.GetText("String_AND");
            rbOr.Text = LanguageLoader.GetText("String_OR");
            rbAndNot.Text = LanguageLoader.GetText("String_ANDNOT");
            rbOrNot.Text = LanguageLoader.GetText("String_ORNOT");
            gbLogicalOperation.Text = LanguageLoader.GetText("String_LogicalOperation");
            chk24HourFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
        }

        /// <summary>
        /// Loads metadata, builds the base query text, fills and sorts the available column list,
        /// loads the lookups and binds both lists. If the personnel data cannot be loaded it shows
        /// the message and leaves columnList1 and columnList2 as empty tables with nothing bound,
        /// so later handlers see zero rows instead of null tables.
        /// </summary>
        private void SetupData()
        {
            //Prepare for table data
            try
            {
                personeelData = GetDataForPersonnelReport();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                columnList1 = new DataTable();
                columnList2 = new DataTable();
                return;
            }
            _StaticDataSet = GetLookupData("PersonnelInfo");
            m_AccessGroup = personeelData.Tables[TableName.AccessGroups.ToString()];
            m_CompanyID = _StaticDataSet.Tables[TableName.Companies.ToString()];
            m_Department = _StaticDataSet.Tables[TableName.Departments.ToString()];
            m_Supervisor = _StaticDataSet.Tables[TableName.Supervisors.ToString()];
            m_Location = _StaticDataSet.Tables[TableName.Locations.ToString()];
            m_HolidayCalendar = personeelData.Tables["MHoliday"];
            m_APBArea = personeelData.Tables["APBArea"];

            // The filter only affects the DefaultView, which feeds columnList below; the
            // columnSelect loop walks Rows directly, so every ColumnList row goes into the inner
            // select whether or not it is a report field.
            personeelData.Tables["ColumnList"].DefaultView.RowFilter = "ReportField = 'true'";
            if (personeelData.Tables["ColumnList"] != null)
            {
                // Added before the view is copied so that columnList, its clone columnList2 and
                // the sorted columnList1 all carry the translated name column filled further down.
                personeelData.Tables["ColumnList"].Columns.Add(new DataColumn("Lang_ColumnName", typeof(string)));
            }
            columnSelect = new StringBuilder();
            foreach (DataRow row in personeelData.Tables["ColumnList"].Rows)
            {
                // For each row: a non-blank ColumnCast "X" adds "X, ", otherwise the bare
                // ColumnName plus ", " is added, so every entry ends with a comma ready for the
                // two fixed columns below.
                columnSelect.Append(row["ColumnCast"].ToString().Trim().Length > 0 ? row["ColumnCast"] + ", " : row["ColumnName"] + ", ");
            }

            // These two fixed columns come last with no trailing comma; the outer select later
            // refers to them by the names BadgeImage and UTCOffset.
            columnSelect.Append("BP.BadgeImage");
            columnSelect.Append(", B.UTCOffset"); // Add UTCOffset column.
            DataTable columnList = personeelData.Tables["ColumnList"].DefaultView.ToTable();
            // Clone copies the schema only, so the chosen list starts empty but can take any row
            // array from columnList1; it is taken before the custom fields are merged in.
            columnList2 = columnList.Clone();

            tableSQL = new StringBuilder();
            // The [ColumnList] placeholder is replaced at run time; column expressions and filter
            // clauses are placed inside this FROM scope, so they resolve against the aliases P, B,
            // BP, DI, S, LI, CI, AA, MH, PA and BA. Only photos with ImageTypeID 0 are joined.
            tableSQL.Append("select [ColumnList] from Person P left join Badge B on P.PersonID = B.PersonID left join (select * from BadgePhoto where ImageTypeID = 0) BP on BP.PersonID = B.PersonID left join DepartmentInfo DI on DI.DepartmentID = P.DeptID");
            tableSQL.Append(" left Join Person S on P.SupervisorID = S.PersonID");
            tableSQL.Append(" left join LocationInfo LI on LI.LocationID = P.LocationID");
            tableSQL.Append(" left join CompanyInfo CI on CI.CompanyID = P.CompanyID");
            tableSQL.Append(" left join APBAreas AA on AA.AreaNo = B.APBArea");
            tableSQL.Append(" left join MHoliday MH on MH.CalendarNo = B.HolidayCalendar");
            // Only BadgeAccess rows with PointAccess = 1 are joined under the alias PA.
            tableSQL.Append(" left join(select * from BadgeAccess where PointAccess = 1) PA on PA.Badge = B.Badge");
            tableSQL.Append(" LEFT JOIN ca_vw_BadgeAccessDetails BA ON BA.Badge = B.Badge AND BA.Facility = B.Facility");
            
            // Custom fields are merged into the available list only; DataTable.Merge adds any
            // columns the result set brings that columnList lacks.
            DataSet customFields = ClientData.GetResultSet("getCustomField");
            if (MiscUtils.GotData(customFields))
            {
                columnList.Merge(customFields.Tables[0]);
            }
            // Each row gets a translated caption, falling back to its DisplayName when
            // TranslateColumn finds no text; this runs after the merge so custom fields are
            // labelled too.
            if (personeelData.Tables["ColumnList"].Columns.Contains("Lang_ColumnName")
                && columnList != null && columnList.Rows.Count > 0)
            {
                foreach (DataRow row in columnList.Rows)
                {
                    string TranslatedColumnName = TranslateColumn(row["ColumnName"].ToString());
                    row["Lang_ColumnName"] = string.IsNullOrEmpty(TranslatedColumnName) ? row["DisplayName"] : TranslatedColumnName;
                }
            }
            // Sorting by caption and copying with ToTable gives columnList1 rows in display order,
            // which keeps list index and row index equal.
            DataView v = columnList.DefaultView;
            v.Sort = "Lang_ColumnName ASC";
            columnList1 = v.ToTable();
            // Runs before the lists are bound because SetupFieldList reads columnList1 while it
            // still holds every available column.
            LoadLookups();

            lstFirstColumnList.DataSource = columnList1;
            // Lang_ColumnName exists after the column is added above, so the translated caption is
            // shown; DisplayName is only the fallback choice.
            lstFirstColumnList.DisplayMember = personeelData.Tables["ColumnList"].Columns.Contains("Lang_ColumnName") ? "Lang_ColumnName" : "DisplayName";
            lstFirstColumnList.ValueMember = "ColumnName";
            lstFinalColumnList.DataSource = columnList2;
            lstFinalColumnList.DisplayMember = personeelData.Tables["ColumnList"].Columns.Contains("Lang_ColumnName") ? "Lang_ColumnName" : "DisplayName";
            lstFinalColumnList.ValueMember = "ColumnName";
            SetupRadioButtons();
            // Sets the move buttons and the filter buttons for the initial, empty state.
            EnableDisableButton();
            btnDelete.Enabled = lbFilter.SelectedIndex >= 0;
            btnClearAll.Enabled = lbFilter.Items.Count > 0;
        }
        /// <summary>
        /// Insert is possible only while fewer than eight columns are chosen and some remain;
        /// removal only while at least one is chosen. The cap of eight matches the Col parameters
        /// that setParameterValues fills.
        /// </summary>
        private void EnableDisableButton()
        {
            btnInsertForReport.Enabled = columnList2.Rows.Count < 8 && lstFirstColumnList.Items.Count > 0;// empty rows check
            btnDelFromReportList.Enabled = columnList2.Rows.Count > 0;
        }

        /// <summary>
        /// Parallel arrays: position i is both the combo value and the index into conditionArray,
        /// which btnAccept uses to turn the chosen value into the SQL operator; the constants below
        /// name the same positions, for example cLike = 6 gives "LIKE", so the three must change
        /// together.
        /// </summary>
        int[] ValueMember = { 0, 1, 2, 3, 4, 5, 6 };
        string[] conditionArray = new string[] { "=", ">=", "<", ">", "<=", "<>", "LIKE" };
        private DataTable conditionTable;
        private const int cEqual = 0;
        private const int cGreaterEqual = 1;
        private const int cLess = 2;
        private const int cGreater = 3;
        private const int cLessEqual = 4;
        private const int cNotEqual = 5;
        private const int cLike = 6;

        /// <summary>
        /// Builds the condition table once, keyed on ValueMember, and rebinds the combo on every
        /// call; selecting index 0 makes "=" the default condition.
        /// </summary>
        private void SetupConditionList()
        {
            if (conditionTable == null)
            {
                conditionTable = new DataTable("conditionTable");
                DataColumn column;

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.Int32");
                column.ColumnName = "ValueMember";
                column.ReadOnly = false;
                conditionTable.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "DisplayMember";
                column.ReadOnly = false;
                conditionTable.Columns.Add(column);

                DataColumn[] PrimaryKeyColumns = new DataColumn[1];
                PrimaryKeyColumns[0] = conditionTable.Columns["ValueMember"];
                conditionTable.PrimaryKey = PrimaryKeyColumns;
                DataRow row;
                for (int i = 0; i < ValueMember.Length; i++)
                {
                    row = conditionTable.NewRow();
                    row["ValueMember"] = ValueMember[i];
                    row["DisplayMember"] = conditionArray[i];
                    conditionTable.Rows.Add(row);
                }
            }

            cboCondition.DataSource = conditionTable;
            cboCondition.DisplayMember = "DisplayMember";
            cboCondition.ValueMember = "ValueMember";
            cboCondition.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills the condition combo, then the field combo; SetupFieldList needs columnList1 and
        /// the personnel tables to be loaded already.
        /// </summary>
        public void LoadLookups()
        {
            SetupConditionList();
            SetupFieldList();
        }
        /// <summary>
        /// Tries the language keys in a fixed order and stops at the first non-empty text:
        /// PersonnelView_, Badge_, String_, then String_ with spaces turned into underscores. For
        /// "Hire Date" the keys are PersonnelView_Hire Date, Badge_Hire Date, String_Hire Date and
        /// String_Hire_Date; callers fall back to DisplayName when the result is null or empty.
        /// </summary>
        private string TranslateColumn(string ColumnName)
        {
            string translatedColumn = string.Empty;
            translatedColumn = LanguageLoader.GetText("PersonnelView_" + ColumnName);

            if (string.IsNullOrEmpty(translatedColumn))
            {
                translatedColumn = LanguageLoader.GetText("Badge_" + ColumnName);
            }
            
            if (string.IsNullOrEmpty(translatedColumn))
            {
                translatedColumn = LanguageLoader.GetText("String_" + ColumnName);
            }

            if (string.IsNullOrEmpty(translatedColumn))
            {
                string keyColumnName = ColumnName.Replace(' ', '_');
                translatedColumn = LanguageLoader.GetText("String_" + keyColumnName);
            }
            return translatedColumn;
        }
        /// <summary>
        /// Builds the filter field list once and binds it sorted by caption. Each entry's
        /// ValueMember is later handed to GetWhereClause and GetFieldType, so it must be either a
        /// ColumnList ColumnName or an SQL expression that is valid inside the inner query.
        /// </summary>
        private void SetupFieldList()
        {

            if (fieldTable == null)
            {
                fieldTable = new DataTable("fieldTable");
                DataColumn column;
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "ValueMember";
                column.ReadOnly = false;
                fieldTable.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "DisplayMember";
                column.ReadOnly = false;
                fieldTable.Columns.Add(column);

                DataRow row;
                foreach (DataRow dr in columnList1.Rows)
                {
                    // Rows with an empty ReportField are skipped, and the access-groups entry is
                    // never offered as a filter field.
                    if (!string.IsNullOrEmpty(dr["ReportField"].ToString()))
                    {
                        row = fieldTable.NewRow();
                        row["ValueMember"] = dr["ColumnName"].ToString();
                        if (dr["ColumnName"].ToString() != ACCESS_GROUPS)
                        {
                            string translatedColumn = TranslateColumn(dr["ColumnName"].ToString());
                            row["DisplayMember"] = string.IsNullOrEmpty(translatedColumn) ? dr["DisplayName"].ToString() : translatedColumn;
                            fieldTable.Rows.Add(row);
                        }
                    }
                }

                //Beginning Userdefined fields
                int j = 1;
                // User-defined fields use the alias UFj with j counting rows from 1 in table
                // order, the same numbering makeUserDefinedQuery uses for its joins, so UF1 here
                // matches the join named UF1. Type 1 compares the raw value; any other type is
                // cast, for example the third row with length 20 gives CAST(UF3.UserFieldValue AS
                // VARCHAR(20)).
                foreach (DataRow dr in personeelData.Tables["UserDefined"].Rows)
                {
                    row = fieldTable.NewRow();
                    int userType = Convert.ToInt32(dr["UserFieldType"]);
                    int userLength = Convert.ToInt32(dr["UserFieldLength"]);
                    if (userType == 1)
                    {
                        row["ValueMember"] = string.Format("UF{0}.UserFieldValue", j);
                        row["DisplayMember"] = dr["UserFieldName"].ToString();
                    }
                    else
                    {
                        row["ValueMember"] = "CAST(UF" + j.ToString() + ".UserFieldValue AS VARCHAR(" + userLength.ToString() + "))";
                        row["DisplayMember"] = dr["UserFieldName"].ToString();
                    }
                    fieldTable.Rows.Add(row);
                    j++;
                }

                foreach (DataRow dr in personeelData.Tables["SystemSettings"].Rows)
                {
                    // Every row overwrites the value, so the last SystemSettings row decides the
                    // slot count.
                    TotalAGPerBadge = Convert.ToInt32(dr[0].ToString());
                }

                //Beginning AccessGroup
                for (int i = 1; i <= TotalAGPerBadge; i++)
                {
                    row = fieldTable.NewRow();
                    row["ValueMember"] = "AccessGroup" + Convert.ToString(i);
                    row["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup" + Convert.ToString(i));
                    fieldTable.Rows.Add(row);

                    row = fieldTable.NewRow();
                    row["ValueMember"] = "AccGrpActivationDate" + Convert.ToString(i);
                    row["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AAccessGroup" + Convert.ToString(i) + "Date");
                    fieldTable.Rows.Add(row);

                    row = fieldTable.NewRow();
                    row["ValueMember"] = "AccGrpExpirationDate" + Convert.ToString(i);
                    row["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_XAccessGroup" + Convert.ToString(i) + "Date");
                    fieldTable.Rows.Add(row);
                }
                // Date of birth is added with the P. prefix so the expression resolves against the
                // Person alias of the inner query.
                row = fieldTable.NewRow();
                row["ValueMember"] = "P.DateOfBirth";
                row["DisplayMember"] = LanguageLoader.GetText("PersonnelView_DateofBirth");
                fieldTable.Rows.Add(row);

                //End AccessGroup
            }


            // Sorting the DefaultView rather than the table keeps fieldTable in insertion order
            // while the combo shows captions alphabetically.
            DataView fieldView = fieldTable.DefaultView;
            fieldView.Sort = "DisplayMember ASC";
            cboField.DataSource = fieldView;
            cboField.ValueMember = "ValueMember";
            cboField.DisplayMember = "DisplayMember";
        }

        /// <summary>
        /// Appends one select column and one join per UserDefined row: the value cast to varchar of
        /// UserFieldLength and named after UserFieldName, and a left-joined subquery UFn filtered
        /// on UserFieldID and matched on PersonID, Badge and Facility. It must run after the temp
        /// builders are reset and before the WHERE clause is appended, because joins have to
        /// precede WHERE.
        /// </summary>
        private void makeUserDefinedQuery(ref string filter)
        {
            if (personeelData.Tables["UserDefined"] == null)
            {
                return;
            }

            int TotalUser = 1;
            foreach (DataRow dr in personeelData.Tables["UserDefined"].Rows)
            {
                int userLength = Convert.ToInt32(dr["UserFieldLength"]);
                columnSelectTemp.Append(", cast(UF" + Convert.ToString(TotalUser) + ".UserFieldValue as varchar(" + userLength.ToString() + ")) as [" + dr["UserFieldName"] + "]");
                tableSQLTemp.Append(" left join (select UF.PersonID, UF.Badge, UF.Facility, UD.UserFieldName, UF.UserFieldValue from UserFields UF inner join UserFieldDef UD on UF.UserFieldID = UD.UserFieldID where UF.UserFieldID =  " + dr["UserFieldID"] + ") UF" + Convert.ToString(TotalUser) + " on UF" + Convert.ToString(TotalUser) + ".PersonID = B.PersonID and UF" + Convert.ToString(TotalUser) + ".Badge = B.Badge and UF" + Convert.ToString(TotalUser) + ".Facility = B.Facility ");
                TotalUser++;
            }
        }

        private void makeAccessGroupQuery(string filterQuery)
        {
            for (int recount = 1; recount <= TotalAGPerBadge; recount++)
            {
                //filterQuery variable contains the filter text added by the user. So, the following code checks whether the filter text has Accessgroup or Expiration date.
                //If it has the above then the columns are added to the final selection query.
                if (filterQuery.Contains("AccessGroup" + Convert.ToString(recount)) || filterQuery.Contains("AccGrpExpirationDate" + Convert.ToString(recount)))
                {
                    columnSelectTemp.Append(", cast(AG" + Convert.ToString(recount) + ".AccessGroup" + Convert.ToString(recount) + " as varchar(30)) as AccessGroup" + Convert.ToString(recount));
                    columnSelectTemp.Append(", AG" + Convert.ToString(recount) + ".AccGrpExpirationDate" + Convert.ToString(recount) + " AccGrpExpirationDate" + Convert.ToString(recount));
                    tableSQLTemp.Append(" left join (select BA.Badge,BA.AGroupNo,BA.AGroupExpirationDate as AccGrpExpirationDate" + Convert.ToString(recount) + ",BA.AGSeq,MA.AgrpNo,MA.Description as AccessGroup" + Convert.ToString(recount) + " from BadgeAccess BA inner join MAccGrp MA on BA.AGroupNo = MA.AgrpNo where BA.AGSeq=" + recount + ") AG" + Convert.ToString(recount) + " on AG" + Convert.ToString(recount) + ".Badge = B.Badge");
                }
                //filterQuery variable contains the filter text added by the user. So, the following code checks whether the filter text has Accessgroup or ActivationDate.
                //If it has the above then the columns are added to the final selection query.
                if (filterQuery.Contains("AccessGroup" + Convert.ToString(recount)) || filterQuery.Contains("AccGrpActivationDate" + Convert.ToString(recount)))
                {
                    columnSelectTemp.Append(", cast(AG" + Convert.ToString(recount) + ".AccessGroup" + Convert.ToString(recount) + " as varchar(30)) as AccessGroup" + Convert.ToString(recount));
                    columnSelectTemp.Append(", AG" + Convert.ToString(recount) + ".AccGrpActivationDate" + Convert.ToString(recount) + " AccGrpActivationDate" + Convert.ToString(recount));
                    tableSQLTemp.Append(" left join (select BA.Badge,BA.AGroupNo,BA.AGroupActivationDate as AccGrpActivationDate" + Convert.ToString(recount) + ",BA.AGSeq,MA.AgrpNo,MA.Description as AccessGroup" + Convert.ToString(recount) + " from BadgeAccess BA inner join MAccGrp MA on BA.AGroupNo = MA.AgrpNo where BA.AGSeq=" + recount + ") AG" + Convert.ToString(recount) + " on AG" + Convert.ToString(recount) + ".Badge = B.Badge");
                }
            }
        }

        #region >>> Report Filter <<<
        /// <summary>Return the SQL built from Report FilterList</summary>
        public string GetSql
        {
            // Plain concatenation of the displayed clauses, with no ssn prefix and no custom
            // substitution; used as the filter text printed on the report.
            get
            {
                StringBuilder strFilter = new StringBuilder();
                foreach (var item in lbFilter.Items)
                {
                    strFilter.Append(item.ToString());
                }
                return strFilter.ToString();
            }
        }

        /// <summary>
        /// Builds the WHERE body that is actually executed: a clause containing "ssn =" gets "p."
        /// inserted before its first occurrence, for example " ssn = '1' " becomes " p.ssn = '1' ",
        /// and a clause whose trimmed text is a customQuerys key is replaced by the stored SQL; any
        /// other clause is used as displayed.
        /// </summary>
        protected override string FilterSql
        {
            get
            {
                StringBuilder strFilter = new StringBuilder();
                foreach (var item in lbFilter.Items)
                {
                    if (item.ToString().Trim().ToLower().Contains("ssn ="))
                    {
                        // The index is searched in the untrimmed lowercased text, so it lines up
                        // with the original string the prefix is inserted into.
                        strFilter.Append(item.ToString().Insert(item.ToString().ToLower().IndexOf("ssn ="), "p."));
                    }
                    else
                    {
                        string customQry = "";
                        if (customQuerys.TryGetValue(item.ToString().Trim(), out customQry))
                        {
                            strFilter.Append(customQry);
                        }
                        else
                        {
                            strFilter.Append(item.ToString());
                        }
                    }
                }
                return strFilter.ToString();
            }
        }
        /// <summary>
        /// Produces the whole query. With columns Badge and Name chosen and photos off the result
        /// has the shape "Select [Badge], [Name], UTCOffset, null BadgeImage from (select * from
        /// (select &lt;columns&gt; from Person P &lt;joins&gt; where &lt;filter&gt;) P where 1=1
        /// and P.PersonID in (&lt;partition subquery&gt;)) P order by [Badge], [Name]".
        /// ProcessReport then inserts the access-group columns before the first "from".
        /// </summary>
        private string CreateSelectQueryAndParameters()
        {
            StringBuilder strBuilder = new StringBuilder();

            strBuilder.Append("Select ");
            foreach (DataRow dr in columnList2.Rows)
            {
                string columnValue = Telratix.Common.MiscUtils.CheckNull("ColumnName", dr);
                if (!string.IsNullOrEmpty(columnValue) && columnValue.Length > ColumnValueLength)
                {
                    ColumnValueLength = columnValue.Length;
                }
                // The access-groups entry gets no select column; it still counts for
                // ColumnValueLength and for the number of layout slots in ProcessToPreview.
                if (columnValue == ACCESS_GROUPS)
                    continue;

                strBuilder.Append(string.Format("[{0}]", columnValue) + ", ");


            }
            // Added UTCOffset column to the end of SELECT columns
            strBuilder = strBuilder.Append("UTCOffset, ");
            // With photos off a null BadgeImage column is still selected, so the report always
            // finds a column of that name.
            if (chkPhoto.Checked)
            {
                strBuilder = strBuilder.Append("BadgeImage");
            }
            else
            {
                strBuilder = strBuilder.Append("null BadgeImage");
            }

            string selectPartition = string.Empty;
            // A Guid.Empty partition value means every partition assigned to the current operator;
            // any other value limits the rows to that one partition. ProcessReport has already
            // checked that a partition is selected.
            if (cboPartition.Value.ToString().Equals(Guid.Empty.ToString()))
            {
                selectPartition = "(SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.PartitionID where OperatorID = '" + ClientData.CurrentOperator.OperatorId + "')";
            }
            else
            {
                selectPartition = "(SELECT caObjectID FROM devicepartitions where PartitionId = '" + cboPartition.Value.ToString() + "')";
            }

            // The partition test is applied to the result of the inner query, whose columns
            // include PersonID.
            var mainQuery = "select * from ([TableSQL]) P where 1=1 and P.PersonID in " + selectPartition;
            

            // The filter is read before the temp builders are reset; the two do not depend on each
            // other.
            string filterQuery = FilterSql;
            columnSelectTemp = new StringBuilder();
            columnSelectTemp.Append(columnSelect);
            tableSQLTemp = new StringBuilder();
            tableSQLTemp.Append(tableSQL);
            makeUserDefinedQuery(ref filterQuery);
            // The WHERE goes on the inner query, after the user-defined joins; its body is usable
            // because the first clause never carries an AND or OR prefix (SetupRadioButtons allows
            // only none or NOT for the first clause, and AnalyseFirstLbItem strips a leading AND
            // NOT or OR NOT after deletions).
            if (filterQuery.Trim().Length > 0)
            {
                tableSQLTemp.Append(" where " + filterQuery);
            }
            strBuilder.Append(" from ([MainQuery]) P");
            // The replacements must run in this order: [MainQuery] brings in text containing
            // [TableSQL], which in turn brings in [ColumnList]; any other order would leave a
            // placeholder in the SQL.
            strBuilder.Replace("[MainQuery]", mainQuery);
            strBuilder.Replace("[TableSQL]", tableSQLTemp.ToString());
            strBuilder.Replace("[ColumnList]", columnSelectTemp.ToString());

            strBuilder.Append(" order by ");
            foreach (DataRow dr in columnList2.Rows)
            {
                // Numeric report fields are sorted through a bigint cast, so "10" sorts after "9"
                // instead of before it; every other column sorts as selected.
                if (Telratix.Common.MiscUtils.CheckIntNull("type", dr) == 1 && !string.IsNullOrEmpty(dr["ReportField"].ToString()))
                {
                    strBuilder.Append(string.Format("cast([{0}] as bigint)", Telratix.Common.MiscUtils.CheckNull("ColumnName", dr)) + ", ");
                }
                else
                {
                    strBuilder.Append(string.Format("[{0}]", Telratix.Common.MiscUtils.CheckNull("ColumnName", dr)) + ", ");
                }
            }
            // Drops the trailing ", " of the last order-by column; ProcessReport stops earlier
            // when no column is chosen, so there is always at least one.
            strBuilder.Remove(strBuilder.Length - 2, 2);
            return strBuilder.ToString();
        }

        /// <summary>
        /// Fills the template only when rptClass is a PersonnelReport. Chosen columns other than
        /// the access-groups entry are numbered from 1 in columnList2 order; each sets Col n to its
        /// caption and formula field n-1 to {Badge.ColumnName}. With Badge, the access-groups entry
        /// and Name chosen, Col1 and Col2 are set, formula fields 0 and 1 are written, and the rest
        /// of the Col parameters are blanked.
        /// </summary>
        private void setParameterValues()
        {
            PersonnelReport rpt=null;
            if (rptClass is PersonnelReport)
            {
                rpt = rptClass as PersonnelReport;
                rpt.SetParameterValue("Filter", chkFilter.Checked ? (LanguageLoader.GetText("String_Filter") + " : " + GetSql) : string.Empty);
                bool hasAG = false;
                if (columnList2 != null && columnList2.Rows.Count > 0)
                {
                    // Select returns an empty array, not null, when nothing matches, so hasAG is
                    // true only when the access-groups entry is among the chosen columns.
                    DataRow[] agRows = columnList2.Select(string.Format("ColumnName='{0}'", ACCESS_GROUPS));
                    if (agRows != null)
                    {
                        hasAG = agRows.Length > 0;
                    }
                }

                int icount = 0;
                foreach (DataRow dr in columnList2.Rows)
                {
                    if (Telratix.Common.MiscUtils.CheckNull("ColumnName", dr) != ACCESS_GROUPS)
                    {
                        if (columnList2.Columns.Contains("Lang_ColumnName"))
                        {
                            rpt.SetParameterValue("Col" + Convert.ToString(icount + 1), dr["Lang_ColumnName"]);
                        }
                        else
                        {
                            rpt.SetParameterValue("Col" + Convert.ToString(icount + 1), dr["DisplayName"]);
                        }

                        rpt.DataDefinition.FormulaFields[icount].Text = "{Badge." + dr["ColumnName"] + "}";
                        icount++;
                    }
                }
                // Clears the Col parameters left over after the last chosen column, counting all
                // parameter fields except three, so the template never shows captions from an
                // earlier run.
                for ( ; icount < (rpt.DataDefinition.ParameterFields.Count-3); icount++)//Only 8 allowed
                {
                    rpt.SetParameterValue("Col" + Convert.ToString(icount + 1), string.Empty);
                }
                // Formula texts are Crystal string literals 'true' or 'false'; the template tests
                // those strings for the access-group list, the badge image and the offset layout.
                rpt.DataDefinition.FormulaFields["visibleAGList"].Text = hasAG ? @"'true'" : "'false'";
                rpt.DataDefinition.FormulaFields["visibleBadgeImage"].Text = chkPhoto.Checked ? @"'true'" : "'false'";
                rpt.DataDefinition.FormulaFields["isOffset"].Text = timeFormats.Value.Equals(1) ? @"'true'" : "'false'";
            }
        }

        /// <summary>
        /// ProcessReport returns false when the result has to be split into segments, so in that
        /// case printing goes through ChunkPreviewPrint instead of here.
        /// </summary>
        protected override void PrintReport()
        {
            if (ProcessReport())
            {
                DoPrintReport(finalData);
            }
        }
        /// <summary>
        /// Prints only when the data has rows, event printing is allowed and a report printer is
        /// configured; otherwise it does nothing and shows no message. Print errors are shown in
        /// full in a message box.
        /// </summary>
        private void DoPrintReport(DataSet dsData)
        {
            if (dsData != null && dsData.Tables.Count > 0 && dsData.Tables[0].Rows.Count>0 && ClientData.UseEventPrinting() // Is Multiprints allowed for roll
                        && !string.IsNullOrEmpty(ClientData.ReportPrinter()))	// Does roll have default printer
            {
                try
                {
                    rptClass.SetParameterValue("PrintDateTime", PrintDateTime);
                    rptClass.PrintOptions.PrinterName = ClientData.ReportPrinter();
                    rptClass.PrintToPrinter(1, true, 0, 0);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Same split as PrintReport: only a single-segment result is previewed here.
        /// </summary>
        protected override void PrepareReport()
        {
            if (ProcessReport())
            {
                DoPrepareReport(finalData);
            }
        }

        /// <summary>
        /// Keeps dsData in oBaseReportSet, which Export2Excel later reads, before showing the
        /// report; with no rows nothing is shown.
        /// </summary>
        private void DoPrepareReport(DataSet dsData)
        {
            if (dsData != null && dsData.Tables.Count > 0 && dsData.Tables[0].Rows.Count > 0)
            {
                oBaseReportSet = dsData;
                this.ShowReport(rptClass, ReportTitle);
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Exports whatever oBaseReportSet holds from the last preview, minus the two internal
        /// columns; errors are logged when a logger exists and passed on, and the cursor is
        /// restored in every case.
        /// </summary>
        protected override void Export2Excel(string output_xls)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataTable dtReport = CreateExportTable(oBaseReportSet.Tables[0]);
                this.SaveReportDataToExcel(dtReport, output_xls);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("Export2Excel : ex.message : {0} | ex.StackTrace: {1}", ex.Message, ex.StackTrace);
                }
                throw ex;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Works on a copy so the report's own table keeps UTCOffset and BadgeImage; each column is
        /// removed only if present.
        /// </summary>
        private DataTable CreateExportTable(DataTable set0)
        {
            var dtReport = set0.Copy();
            var removeColumns = new[] { "UTCOffset", "BadgeImage" };
            foreach (var col in removeColumns)
            {
                if (dtReport.Columns.Contains(col))
                {
                    dtReport.Columns.Remove(col);
                }
            }
            return dtReport;
        }

        #endregion

        /// <summary>Return the report display caption</summary>
        public override string DisplayCaption
        {
            // Also written into the report header by ProcessToPreview.
            get { return LanguageLoader.GetText("String_PersonnelReport"); }
        }

        #region " Access Group return Data from Local DB "

        /// <summary>
        /// Looks up the access group with ValueMember = agNo in the first table and returns its
        /// DisplayMember, cut to 30 characters plus "..." when longer (a 35-character name becomes
        /// 33 characters); it returns an empty string when there is no data or no match.
        /// </summary>
        private string GetAgName(DataSet dsAg, int agNo)
        {
            string agName = string.Empty;
            if (MiscUtils.GotData(dsAg))
            {
                DataRow[] dr = dsAg.Tables[0].Select("ValueMember = " + agNo);
                if (dr!=null && dr.Length>0)
                {
                    agName = MiscUtils.CheckNull("DisplayMember", dr[0]);
                    if (agName.Length > 30)
                    {
                        agName = agName.Substring(0, 30) + "...";
                    }
                }
            }
            return agName;
        }

        /// <summary>
        /// Translates the APBArea column, then builds two HTML text columns per row: odd slots go
        /// to AccGrpName1 and even slots to AccGrpName2, each line "i  name" separated by
        /// &lt;br&gt;. With three slots the first column holds slots 1 and 3 and the second holds
        /// slot 2. The columns are added only if missing, so a chunk table can be processed again.
        /// </summary>
        private void MakeAccessGroupsTable(DataSet reportData, int maxAg)
        {
            if (MiscUtils.GotData(reportData))
            {
                LanguageLoader.TranslateTable(reportData.Tables[0], "SystemSettingsView", "APBArea");
                DataSet accessGroups = ClientData.GetResultSet("AccessGroupList");
                DataTable reportTable = reportData.Tables[0];
                if (!reportTable.Columns.Contains("AccGrpName1"))
                {
                    reportTable.Columns.Add("AccGrpName1", typeof(string));
                }
                if (!reportTable.Columns.Contains("AccGrpName2"))
                {
                    reportTable.Columns.Add("AccGrpName2", typeof(string));
                }
                foreach (DataRow badger in reportTable.Rows)
                {
                    StringBuilder agColumn1 = new StringBuilder();
                    StringBuilder agColumn2 = new StringBuilder();
                    for (int i = 1; i <= maxAg; i++)
                    {
                        int agId = MiscUtils.CheckIntNull(string.Format("accessgroup{0}", i), badger);
                        var agExpiryDate = MiscUtils.CheckStringNull(string.Format("AccGrpExpirationDate{0}", i), badger);
                        //Check if the group has expired.
                        var isAgExpired = string.Empty;
                        // An empty expiration date means no expiry; a date earlier than the
                        // current UTC time adds a red "expired" tag after the name.
                        if (!string.IsNullOrEmpty(agExpiryDate.ToString()) && DateTime.Compare(System.Convert.ToDateTime(agExpiryDate), DateTime.UtcNow) < 0)
                        {
                            isAgExpired = "<font size='2' color='red'>" + LanguageLoader.GetText("String_Expired") + "</font>";
                        }
                        // A group number of 0 is shown as the no-access text instead of being
                        // looked up.
                        string agName = agId == 0 ? LanguageLoader.GetText("String_No_Access") : this.GetAgName(accessGroups, agId);
                        if (i % 2 == 1)
                        {
                            if (!string.IsNullOrEmpty(agColumn1.ToString()))
                                agColumn1.Append("<br>");
                            agColumn1.Append((i) + "  " + agName + " " + isAgExpired);

                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(agColumn2.ToString()))
                                agColumn2.Append("<br>");
                            agColumn2.Append((i) + "  " + agName + " " + isAgExpired);
                        }
                    }
                    badger["AccGrpName1"] = agColumn1.ToString();
                    badger["AccGrpName2"] = agColumn2.ToString();
                }
            }
        }

        #endregion
        
        /// <summary>
        /// Runs the whole pipeline and returns true only when a single-segment report is ready for
        /// preview or printing. It returns false, after a message where one is given, when no
        /// partition is selected, no column is chosen, the query fails, no data comes back or the
        /// row count exceeds MaxRecordsPerSegment. A new PersonnelReport is created on every run.
        /// </summary>
        bool ProcessReport()
        {
            if (cboPartition.SelectedIndex < 0)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"),
                    LanguageLoader.GetText("String_Information"));
                return false;
            }
            Is24HourTimeFormat = chk24HourFormat.Checked;
            // Returning here without a message keeps CreateSelectQueryAndParameters from running
            // with an empty column list.
            if (columnList2.Rows.Count == 0)
            {
                return false;
            }

            Cursor = Cursors.WaitCursor;
            rptClass = new PersonnelReport();
            string selectSql = CreateSelectQueryAndParameters();
            int maxAccessGp = ClientData.MaxAccessGroups();
            if (!string.IsNullOrEmpty(selectSql))
            {
                var setAccessGrp = string.Empty;
                for (int i = 1; i <= maxAccessGp; i++)
                {
                    // With two groups this yields ", accessgroup1, AccGrpExpirationDate1,
                    // accessgroup2, AccGrpExpirationDate2"; Badge and Facility are then added
                    // under the aliases BadgeId and FacilityId. MakeAccessGroupsTable reads these
                    // columns from each row.
                    setAccessGrp = setAccessGrp + ", accessgroup" + i.ToString() + ", AccGrpExpirationDate" + i.ToString();
                }
                setAccessGrp = setAccessGrp + ",[Badge] AS BadgeId, [Facility] AS FacilityId ";
                // The first lowercase "from" is the outer select's, so the extra columns land
                // after BadgeImage in the outermost select list.
                int sIndex = selectSql.IndexOf("from");
                selectSql = selectSql.Insert(sIndex, setAccessGrp);
            }
            try
            {
                finalData = new DataSet();
                finalData = GetQueryResult(selectSql);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Cursor = Cursors.Default;
                return false;
            }
            if (!IsDataExist(finalData))
            {
                Cursor = Cursors.Default;
                return false;
            }

            // Only the date columns present in the result are reformatted, row by row, through
            // FormatDateTimeExt.
            bool hasAct = finalData.Tables[0].Columns.Contains("ActvDate");
            bool hasExp = finalData.Tables[0].Columns.Contains("ExprDate");
            bool hasHire = finalData.Tables[0].Columns.Contains("HireDate");
            bool hasLast = finalData.Tables[0].Columns.Contains("LastUpdated");
            foreach (DataRow dr in finalData.Tables[0].Rows)
            {
                if (hasAct) FormatDateTimeExt(dr, "ActvDate");
                if (hasExp) FormatDateTimeExt(dr, "ExprDate");
                if (hasHire) FormatDateTimeExt(dr, "HireDate");
                if (hasLast) FormatDateTimeExt(dr, "LastUpdated");
            }

            int totalRecord = MiscUtils.NullableIntToInt(finalData?.Tables[0]?.Rows?.Count);
            // Oversized results go to the segment viewer and the method returns false, so the
            // access-group columns and the layout are built per segment in ChunkPreviewPrint
            // instead of over the whole set.
            if (totalRecord > MaxRecordsPerSegment)
            {
                ShowSegmentReportViewer(totalRecord);
                Cursor = Cursors.Default;
                return false;
            }

            // The access-group text columns must exist before the data source is bound in
            // ProcessToPreview.
            MakeAccessGroupsTable(finalData, ClientData.MaxAccessGroups());
            this.ProcessToPreview(finalData);
            Cursor = Cursors.Default;
            return true;
        }

        /// <summary>
        /// Binds the rows, sets the translated headers, spreads the column objects across the page
        /// width, sizes the detail and access-group boxes and then fills the parameters. It assumes
        /// the first n objects of sections 1 and 2 are the column fields, one per chosen column.
        /// </summary>
        private void ProcessToPreview(DataSet dsPreview)
        {
            rptClass.SetDataSource(dsPreview.Tables[0]);
            //Set Translate for Report Label/Header
            (rptClass.ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject).Text = this.DisplayCaption;
            (rptClass.ReportDefinition.Sections[0].ReportObjects["txtRDate"] as TextObject).Text = LanguageLoader.GetText("String_ReportDate");
            (rptClass.ReportDefinition.Sections[2].ReportObjects["txtAccGroups"] as TextObject).Text = LanguageLoader.GetText("String_AccessGroup");

            int PageContentWidth = rptClass.PrintOptions.PageContentWidth;
            int TotalWidth = 0;
            PageContentWidth = PageContentWidth - 300;
            int TotalReportColumns = columnList2.Rows.Count;
            // Integer slot width per column. With a content width of 10300 and four columns the
            // slot is (10300 - 300) / 4 = 2500, each object is 2300 wide, and columns 1 to 3 start
            // at 2600, 5100 and 7600 while column 0 keeps its designed position; in offset mode
            // the slot shrinks by 1000 / 4 = 250 to 2250.
            PageContentWidth = PageContentWidth / TotalReportColumns;
            if (timeFormats.Value.Equals(1))// Offset option has 2 cols
                PageContentWidth = PageContentWidth - (1000 / TotalReportColumns);

            for (int i = 0; i < TotalReportColumns; i++)
            {
                rptClass.ReportDefinition.Sections[1].ReportObjects[i].Width = (PageContentWidth - 200);
                rptClass.ReportDefinition.Sections[2].ReportObjects[i].Width = (PageContentWidth - 200);

                if (i > 0)
                {
                    TotalWidth = TotalWidth + PageContentWidth;
                    rptClass.ReportDefinition.Sections[1].ReportObjects[i].Left = TotalWidth + 100;
                    rptClass.ReportDefinition.Sections[2].ReportObjects[i].Left = TotalWidth + 100;
                }
            }

            BoxObject detailBox = (rptClass.ReportDefinition.Sections[1].ReportObjects["Box5"] as BoxObject);
            LineObject line = (rptClass.ReportDefinition.Sections[1].ReportObjects["Line3"] as LineObject);
            // Long column names get a taller detail section: 1650 for more than five chosen
            // columns, 1350 for exactly five, otherwise 1000, with the box and the line stretched
            // to match.
            if (ColumnValueLength > 32)
            {   
                if (lstFinalColumnList.Items.Count > 5)
                {
                    rptClass.ReportDefinition.Sections[1].Height = 1650;
                    detailBox.Bottom = 1650;
                }
                else if (lstFinalColumnList.Items.Count > 4)
                {
                    rptClass.ReportDefinition.Sections[1].Height = 1350;
                    detailBox.Bottom = 1350;
                }
                else
                {
                    rptClass.ReportDefinition.Sections[1].Height = 1000;
                    detailBox.Bottom = 1000;
                }
                line.EnableExtendToBottomOfSection = true;
            }
            var agBox = (rptClass.ReportDefinition.Sections[3].ReportObjects["Box3"] as BoxObject);
            var img = rptClass.ReportDefinition.Sections[3].ReportObjects["BadgeImage1"];
            int AGCount = ClientData.MaxAccessGroups();
            agBox.Bottom = 550;
            // The access-group box grows with the number of groups: the base bottom of 550 gets
            // 200 for fewer than 5, 400 for 5 or 6, and so on up to 1600 for 15 or more; six
            // groups give a bottom of 950.
            if(AGCount<5)
            {
                agBox.Bottom = agBox.Bottom + 200;
            }
            else if (AGCount < 7)
            {
                agBox.Bottom = agBox.Bottom + 400;
            }
            else if (AGCount < 9)
            {
                agBox.Bottom = agBox.Bottom + 600;
            }
            else if (AGCount < 11)
            {
                agBox.Bottom = agBox.Bottom + 800;
            }
            else if (AGCount < 13)
            {
                agBox.Bottom = agBox.Bottom + 1100;
            }
            else if (AGCount < 15)
            {
                agBox.Bottom = agBox.Bottom + 1300;
            }
            else
            {
                agBox.Bottom = agBox.Bottom + 1600;
            }


            // Parameters are set last, after the layout; the report title comes from the text box.
            setParameterValues();
            ReportTitle = txtReportTitle.Text;
        }
        #region Events Of Controls
        /// <summary>
        /// Copies the selected row's values to the end of columnList2, so columns are reported in
        /// the order they were picked, then deletes the source row. AcceptChanges removes the
        /// deleted row from Rows; without it the row would stay hidden in the list but still
        /// counted in Rows, and list indices would no longer match row indices.
        /// </summary>
        private void btnInsertForReport_Click(object sender, EventArgs e)
        {
            if (lstFirstColumnList.SelectedIndex >= 0 && columnList2.Rows.Count < 8)
            {
                columnList2.Rows.Add(columnList1.Rows[lstFirstColumnList.SelectedIndex].ItemArray);
                columnList1.Rows[lstFirstColumnList.SelectedIndex].Delete();
                columnList1.AcceptChanges();
                EnableDisableButton();
            }
        }

        /// <summary>
        /// The returned row is appended at the end of columnList1, so the available list is no
        /// longer in caption order after a removal; AcceptChanges keeps the chosen list's indices
        /// aligned as on insert.
        /// </summary>
        private void btnDelFromReportList_Click(object sender, EventArgs e)
        {
            if (lstFinalColumnList.SelectedIndex >= 0)
            {
                columnList1.Rows.Add(columnList2.Rows[lstFinalColumnList.SelectedIndex].ItemArray);
                columnList2.Rows[lstFinalColumnList.SelectedIndex].Delete();
                columnList2.AcceptChanges();
                EnableDisableButton();
            }
        }

        /// <summary>
        /// Same move as the "&gt;" button, including the eight-column cap.
        /// </summary>
        private void lstFirstColumnList_DoubleClick(object sender, EventArgs e)
        {
            if (lstFirstColumnList.SelectedIndex >= 0 && columnList2.Rows.Count < 8)
            {
                columnList2.Rows.Add(columnList1.Rows[lstFirstColumnList.SelectedIndex].ItemArray);
                columnList1.Rows[lstFirstColumnList.SelectedIndex].Delete();
                columnList1.AcceptChanges();
                EnableDisableButton();
            }
        }

        /// <summary>
        /// Same move as the "&lt;" button.
        /// </summary>
        private void lstFinalColumnList_DoubleClick(object sender, EventArgs e)
        {
            if (lstFinalColumnList.SelectedIndex >= 0)
            {
                columnList1.Rows.Add(columnList2.Rows[lstFinalColumnList.SelectedIndex].ItemArray);
                columnList2.Rows[lstFinalColumnList.SelectedIndex].Delete();
                columnList2.AcceptChanges();
                EnableDisableButton();
            }
        }


        #region Filter Handle =========================
        /// <summary>
        /// Clears the clauses and the stored custom SQL together, since customQuerys must only hold
        /// keys that match displayed clauses; the radio buttons go back to "none".
        /// </summary>
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            if (lbFilter.Items.Count > 0)
            {
                this.SetupControls(true);
                lbFilter.Items.Clear();
                customQuerys.Clear();
            }
            SetupRadioButtons();
        }

        /// <summary>
        /// Items.Remove removes the first item equal to the selected text; the custom SQL is
        /// dropped only when no identical clause remains, because duplicates share a single key.
        /// The new first clause is then stripped of its operator prefix.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lbFilter.SelectedIndex > -1)
            {
                string itemToBeRemove = lbFilter.Items[lbFilter.SelectedIndex].ToString();
                lbFilter.Items.Remove(itemToBeRemove);
                if (!lbFilter.Items.Contains(itemToBeRemove))
                {
                    customQuerys.Remove(itemToBeRemove.Trim());
                }
                SetupControls(true);
            }
            if (lbFilter.Items.Count > 0)
            {
                AnalyseFirstLbItem();
            }
            SetupRadioButtons();
        }
        /// <summary>
        /// Makes the first clause valid as the start of a WHERE body. "AND NOT ( x ) " or "OR NOT (
        /// x ) " is cut back to "NOT ( x ) ". For "AND ( a = 1 ) " the text after "(" is " a = 1 )
        /// ", the ")" sits at index 7, and Substring(1, 5) gives "a = 1". A matching custom SQL
        /// entry is cut at the same offsets.
        /// </summary>
        private void AnalyseFirstLbItem()
        {
            if (lbFilter.Items.Count > 0)
            {
                var text = lbFilter.Items[0].ToString();
                var original = text;
                string customQry;
                bool hasCustom = customQuerys.TryGetValue(original.Trim(), out customQry);
                var notIndex = (text.StartsWith("AND NOT") || text.StartsWith("OR NOT")) ? text.IndexOf("NOT") : -1;
                if (notIndex > 0)
                {
                    text = text.Substring(notIndex);
                    if (hasCustom)
                        customQry = customQry.Substring(notIndex);
                    lbFilter.Items[0] = text;
                }
                else
                {
                    notIndex = text.IndexOf("(");
                    if (notIndex > 0)
                    {
                        text = text.Substring(notIndex + 1);
                        if (hasCustom)
                            customQry = customQry.Substring(notIndex + 1);
                        notIndex = text.IndexOf(")");
                        if (notIndex > 0)
                        {
                            text = text.Substring(1, notIndex - 2);
                            if (hasCustom)
                                customQry = customQry.Substring(1, customQry.IndexOf(")") - 2);
                        }
                    }
                    lbFilter.Items[0] = text;
                }
                // When the text changed, the custom SQL is moved to the new key; the old key is
                // kept only while another clause still shows the old text.
                if (hasCustom && !text.Trim().Equals(original.Trim()))
                {
                    if (!lbFilter.Items.Contains(original))
                        customQuerys.Remove(original.Trim());
                    customQuerys[text.Trim()] = customQry;
                }
            }
        }
        /// <summary>
        /// Maps a field combo value to the SQL used in the clause: the WhereClause of the
        /// ColumnList row with that ColumnName, or the ColumnName itself when WhereClause is empty;
        /// values with no row there, such as UF2.UserFieldValue or P.DateOfBirth, are used
        /// unchanged. The shared DefaultView of ColumnList stays filtered to that name afterwards.
        /// </summary>
        private string GetWhereClause(string value)
        {
            string whereClause = string.Empty;
            var v = personeelData.Tables["ColumnList"].DefaultView;

            v.RowFilter = "ColumnName = '" + value + "'";
            if (v.ToTable().Rows.Count > 0)
            {
                whereClause = v.ToTable().Rows[0]["WhereClause"].ToString();
                if (string.IsNullOrEmpty(whereClause))
                {
                    whereClause = v.ToTable().Rows[0]["ColumnName"].ToString();
                }
            }
            else
            { 
                whereClause = value; //For access group as user defined dynamic column
            }
            return whereClause;
        }

        /// <summary>
        /// Finds the type code of the selected field: first a ColumnList row whose DisplayName
        /// equals the combo value, then one whose ColumnName does, then a user-defined field whose
        /// name equals the combo caption. User fields are 1 (number) when UserFieldType is 1,
        /// otherwise 0 (text), and they also set fieldLength; anything unmatched is 0. The codes
        /// follow the case comments below.
        /// </summary>
        private int GetFieldType()
        {
            int type = 0;
            var v = personeelData.Tables["ColumnList"].DefaultView;
            var vUser = personeelData.Tables["UserDefined"].DefaultView;

            v.RowFilter = "DisplayName = '" + cboField.SelectedItem.DataValue + "'";
            if (v.ToTable().Rows.Count > 0)
            {
                type = Convert.ToInt16(v.ToTable().Rows[0]["type"].ToString());
            }
            else
            {
                v.RowFilter = "ColumnName = '" + cboField.SelectedItem.DataValue + "'";
                if (v.ToTable().Rows.Count > 0)
                {
                    type = Convert.ToInt16(v.ToTable().Rows[0]["type"].ToString());
                }
                else
                {
                    vUser.RowFilter = "UserFieldName = '" + cboField.SelectedItem.DisplayText + "'";
                    DataTable dt4 = vUser.ToTable();
                    if (dt4.Rows.Count > 0)
                    {
                        if (dt4.Rows[0]["UserFieldType"] != DBNull.Value)
                        {
                            int usertype = Convert.ToInt32(dt4.Rows[0]["UserFieldType"]);
                            fieldLength = Convert.ToInt32(dt4.Rows[0]["UserFieldLength"]);
                            if (usertype == 1)
                            {
                                type = 1;
                            }
                        }
                    }
                }
            }
            return type;
        }

        /// <summary>
        /// Maps a trimmed displayed clause to the SQL that FilterSql executes instead; only date
        /// equality clauses are stored here.
        /// </summary>
        private Dictionary<string, string> customQuerys = new Dictionary<string, string>();
        /// <summary>
        /// Validates the value editor for the field's type, quotes non-numeric values, looks up the
        /// operator and the SQL field expression, wraps the statement with the selected logical
        /// operator and adds it to the list. For a date compared with "=" it also stores a BETWEEN
        /// range that covers the whole day.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (cboField.Value == null || cboCondition.Value == null)
            {
                PluginBase.ShowMessage(LanguageLoader.GetText("SearchCriteriaView_Select"));
                return;
            }
            int type = GetFieldType();
            string conditionValue = cboCondition.SelectedItem.DisplayText;
            // LIKE is refused for number, logical and date fields before any value is read.
            if (type == 1 || type == 3 || type == 4)
            {
                if (conditionValue.Equals("Like", StringComparison.CurrentCultureIgnoreCase)
                    || conditionValue.Equals("Containing", StringComparison.CurrentCultureIgnoreCase))
                {
                    MessageBox.Show("Like/Containing is not allowed for this field");
                    return;
                }
            }
            string value = "";
            string customValue = "";

            // Each case casts pnlValueField.Controls[0] to the editor cboField_ValueChanged built
            // for the same type code, so both places must keep the same mapping; type codes
            // without a case leave the value empty.
            switch (type)
            {
                case 1://number
                    int num = Convert.ToInt32(((UltraNumericEditor)(pnlValueField.Controls[0])).Value);
                    if (num < 0)
                    {
                        MessageBox.Show("Value cannot be empty");
                        return;
                    }
                    value = num.ToString();
                    break;
                case 0:
                case 2:
                    if (((UltraTextEditor)(pnlValueField.Controls[0])).Text == null || ((UltraTextEditor)(pnlValueField.Controls[0])).Text.Equals(string.Empty))
                    {
                        MessageBox.Show("Value cannot be empty");
                        return;
                    }
                    value = ((UltraTextEditor)(pnlValueField.Controls[0])).Text;
                    break;

             
                case 3://logical
                    if (((UltraComboEditor)(pnlValueField.Controls[0])).SelectedItem == null)
                    {
                        MessageBox.Show("Select a logical value");
                        return;
                    }
                    else
                        value = ((UltraComboEditor)(pnlValueField.Controls[0])).SelectedItem.DataValue.ToString();
                    break;
                case 4://date
                   if (((UltraDateTimeEditor)(pnlValueField.Controls[0])).DateTime == DateTime.MinValue)
                    {
                        MessageBox.Show("Select a date");
                        return;
                    }
                    // Dates are written as MM/dd/yyyy with en-US formatting; only an equality test
                    // keeps a copy for the BETWEEN range below.
                    value = ((UltraDateTimeEditor)(pnlValueField.Controls[0])).DateTime.ToString(@"MM/dd/yyyy", new CultureInfo("en-us"));		// only date	
                    if(MiscUtils.NullableIntToInt(cboCondition.Value)==cEqual)
                    {
                        customValue = value;
                    }
                    break;
                case 5://for Access Group
                    if (((UltraComboEditor)(pnlValueField.Controls[0])).SelectedIndex == -1)
                    {
                        MessageBox.Show("Select an Access Group");
                        return;
                    }
                    value = ((UltraComboEditor)(pnlValueField.Controls[0])).SelectedItem.DataValue.ToString();
                    break;
                case 6://for APBArea
                    if (((UltraComboEditor)(pnlValueField.Controls[0])).SelectedIndex == -1)
                    {
                        MessageBox.Show("Select an APB Area");
                        return;
                    }
                    value = ((UltraComboEditor)(pnlValueField.Controls[0])).SelectedItem.DataValue.ToString();
                    break;
                case 7://for Company
                    if (((UltraComboEditor)(pnlValueField.Controls[0])).SelectedIndex == -1)
                    {
                        MessageBox.Show("Select a company");
                        return;
                    }
                    value = ((UltraComboEditor)(pnlValueField.Controls[0])).SelectedItem.DataValue.ToString();
                    break;
                case 9://for Supervisor
                    if (((UltraComboEditor)(pnlValueField.Controls[0])).SelectedIndex == -1)
                    {
                        MessageBox.Show("Select a Supervisor Name");
                        return;
                    }
                    value = ((UltraComboEditor)(pnlValueField.Controls[0])).SelectedItem.DataValue.ToString();
                    break;
                case 10://for Location
                    if (((UltraComboEditor)(pnlValueField.Controls[0])).SelectedIndex == -1)
                    {
                        MessageBox.Show("Select a Location");
                        return;
                    }
                    value = ((UltraComboEditor)(pnlValueField.Controls[0])).SelectedItem.DataValue.ToString();
                    break;
                case 11://for Department
                    if (((UltraComboEditor)(pnlValueField.Controls[0])).SelectedIndex == -1)
                    {
                        MessageBox.Show("Select a department");
                        return;
                    }
                    value = ((UltraComboEditor)(pnlValueField.Controls[0])).SelectedItem.DataValue.ToString();
                    break;
                case 12://for Holiday Calendar picked from MHoliday table
                    if (((UltraComboEditor)(pnlValueField.Controls[0])).SelectedIndex == -1)
                    {
                        MessageBox.Show("Select a Holiday Calendar");
                        return;
                    }
                    value = ((UltraComboEditor)(pnlValueField.Controls[0])).SelectedItem.DataValue.ToString();
                    break;
            }
            // Everything except numbers goes through ValueAutoCorrector: O'Brien becomes
            // 'O''Brien', and with LIKE the input Smi becomes 'Smi%'.
            if (type != 1)
            {
                value = ValueAutoCorrector(value);
            }
            // The combo value is the index into conditionArray, for example 3 gives ">".
            string compareSign = conditionArray[Convert.ToInt32(cboCondition.Value)];

            var fieldName = GetWhereClause(this.cboField.Value.ToString());
            string statement = fieldName + " " + compareSign + " " + value;
            // With AND selected, "FIELD = 'x'" becomes "AND ( FIELD = 'x' ) ", and that exact text
            // is what is displayed and used as the customQuerys key.
            var statementTemp = DoBoolean(statement);

            if (type == 4)
            {
                if (MiscUtils.NullableIntToInt(cboCondition.Value) == cEqual)
                {
                    if (!string.IsNullOrEmpty(customValue)
                        && !customQuerys.ContainsKey(statementTemp.Trim()))
                    {
                        // The stored value holds only a date, so it becomes "field BETWEEN 'start'
                        // AND 'end'", covering local midnight to 23:59:59 of that day, both
                        // converted with ToUniversalTime; it uses the raw combo value as the
                        // column, not the GetWhereClause result. An existing key is not
                        // overwritten.
                        if (customValue.Split(" ".ToCharArray()).Length==1)//if it has only date no time so append BETWEEN (date 12am) and (date 11:59pm) for local to UTC
                        {
                            DateTime hfDate;
                            DateTime.TryParseExact(customValue, @"MM/dd/yyyy", new CultureInfo("en-us"), DateTimeStyles.None, out hfDate);
                            DateTime hfDateTime = hfDate.ToUniversalTime();
                            DateTime toDateTime = new DateTime(hfDate.Year, hfDate.Month, hfDate.Day, 23, 59, 59).ToUniversalTime();
                            customValue = " " + cboField.Value.ToString() + " BETWEEN '" + hfDateTime.ToString() + "' AND '" + toDateTime.ToString() + "'";
                        }

                        customQuerys.Add(statementTemp.Trim(), DoBoolean(customValue));
                    }
                }
            }

            lbFilter.Items.Add(statementTemp);
            SetupControls(true);
            SetupRadioButtons();
            // After the first clause AND is preselected, since none and NOT are disabled from then
            // on.
            if (lbFilter.Items.Count.Equals(1))
                rbAnd.Checked = true;
        }

        /// <summary>
        /// With no clauses only "none" and "NOT" are enabled, so the first clause never starts with
        /// AND or OR; once a clause exists only the AND/OR variants are offered. An empty list also
        /// resets the choice to "none".
        /// </summary>
        private void SetupRadioButtons()
        {
            btnDelete.Enabled = lbFilter.SelectedIndex >= 0;
            btnClearAll.Enabled = lbFilter.Items.Count > 0;
            rbNone.Enabled = lbFilter.Items.Count <= 0;
            rbNot.Enabled = lbFilter.Items.Count <= 0;
            rbAnd.Enabled = lbFilter.Items.Count > 0;
            rbOr.Enabled = lbFilter.Items.Count > 0;
            rbAndNot.Enabled = lbFilter.Items.Count > 0;
            rbOrNot.Enabled = lbFilter.Items.Count > 0;
            if (lbFilter.Items.Count <= 0)
            {
                rbNone.Checked = true;
                rbAnd.Checked = false;
                rbNot.Checked = false;
                rbOr.Checked = false;
                rbAndNot.Checked = false;
                rbOrNot.Checked = false;
            }
            TurnLogOperations();
        }

        public void SetupControls(bool pEnabled)
        {
        }

        #endregion
        /// <summary>
        /// Maximum text length of the selected user-defined field; reset to 0 on every field change
        /// and set only by GetFieldType for user fields.
        /// </summary>
        private int fieldLength;
        /// <summary>
        /// Replaces the value editor with one that suits the field's type code: a numeric editor, a
        /// text editor limited to fieldLength, a Yes/No combo with values 1 and 0, a date editor,
        /// or a combo bound to the matching lookup table with its display and value columns. The
        /// hint label is updated to match.
        /// </summary>
        private void cboField_ValueChanged(object sender, System.EventArgs e)
        {
            pnlValueField.Controls.Clear();
            if (cboField.SelectedItem == null)
            {
                return;
            }
            fieldLength = 0;
            int type = GetFieldType();
            switch (type)
            {
                case 1://number
                    UltraNumericEditor nmeditor = new UltraNumericEditor();
                    nmeditor.Width = 170;
                    nmeditor.SpinButtonDisplayStyle = ButtonDisplayStyle.OnMouseEnter;

                    pnlValueField.Controls.Add(nmeditor);
                    lblValueInfo.Text = sEnter + " " + sANumber;
                    break;
                case 0:
                    UltraTextEditor txteditor = new UltraTextEditor();
                    txteditor.Width = 170;
                    pnlValueField.Controls.Add(txteditor);
                    if (!string.IsNullOrEmpty(cboField.Value.ToString()) && cboField.Value.ToString().Equals("Name"))
                    {
                        lblValueInfo.Text = sEnter + " " + LanguageLoader.GetText("Report_Badges_BadgeLastNameFirstName");
                    }
                    else if (!string.IsNullOrEmpty(cboField.Value.ToString()) && cboField.Value.ToString().Equals("FullName"))
                    {
                        lblValueInfo.Text = sEnter + " " + LanguageLoader.GetText("Report_Badges_BadgeLastNameMiddleNameFirstName");
                    }
                    else
                    {
                        lblValueInfo.Text = sEnter + " " + sText;
                    }
                    txteditor.MaxLength = fieldLength;
                    break;
                case 2://Case in point : Name ({P.LASTNAME} + ' ' + {P.FIRSTNAME} + ' ' + {P.MIDDLENAME}) AS Name,
                    UltraTextEditor txteditor1 = new UltraTextEditor();
                    txteditor1.Width = 170;
                    pnlValueField.Controls.Add(txteditor1);
                    if (!string.IsNullOrEmpty(cboField.Value.ToString()) && cboField.Value.ToString().Equals("Name"))
                    {
                        lblValueInfo.Text = sEnter + " " + LanguageLoader.GetText("Report_Badges_BadgeLastNameFirstName");
                    }
                    else if (!string.IsNullOrEmpty(cboField.Value.ToString()) && cboField.Value.ToString().Equals("FullName"))
                    {
                        lblValueInfo.Text = sEnter + " " + LanguageLoader.GetText("Report_Badges_BadgeLastNameMiddleNameFirstName");
                    }
                    else
                    {
                        lblValueInfo.Text = sEnter + " " + sText;
                    }
                    txteditor1.MaxLength = fieldLength;
                    break;
                case 3://logical
                    UltraComboEditor cmbeditor = new UltraComboEditor();
                    cmbeditor.Items.Add("1", "Yes");
                    cmbeditor.Items.Add("0", "No");
                    
                    pnlValueField.Controls.Add(cmbeditor);
                    lblValueInfo.Text = sEnter + " " + sALogical;
                    break;
                case 4://date
                    UltraDateTimeEditor dteditor = new UltraDateTimeEditor();
                    
                    pnlValueField.Controls.Add(dteditor);
                    lblValueInfo.Text = sEnter + " " + sADate;
                    break;
                case 5://Access Group
                    if (m_AccessGroup != null && m_AccessGroup.Rows.Count >= 0)
                    {
                        UltraComboEditor cmbAccessGroup = new UltraComboEditor();
                        cmbAccessGroup.DataSource = m_AccessGroup;
                        cmbAccessGroup.DisplayMember = "Description";
                        cmbAccessGroup.ValueMember = "AccessGroupNo";
                        pnlValueField.Controls.Add(cmbAccessGroup);
                        lblValueInfo.Text = "Select an Access Group";
                    }
                    else
                    {
                        lblValueInfo.Text = "No record";
                    }
                    break;
                case 6://APBArea
                    if (m_APBArea != null && m_APBArea.Rows.Count >= 0)
                    {
                        UltraComboEditor cmbAPBArea = new UltraComboEditor();
                        cmbAPBArea.DataSource = m_APBArea;
                        cmbAPBArea.DisplayMember = "DisplayMember";
                        cmbAPBArea.ValueMember = "ValueMember";
                        pnlValueField.Controls.Add(cmbAPBArea);
                        lblValueInfo.Text = "Select an APB Area";
                    }
                    else
                    {
                        lblValueInfo.Text = "No record";
                    }
                    break;
                case 7://Company
                    if (m_CompanyID != null && m_CompanyID.Rows.Count >= 0)
                    {
                        UltraComboEditor cmbCompany = new UltraComboEditor();
                        cmbCompany.DataSource = m_CompanyID;
                        cmbCompany.DisplayMember = "CompanyName";
                        cmbCompany.ValueMember = "CompanyID";
                        pnlValueField.Controls.Add(cmbCompany);
                        lblValueInfo.Text = "Select a Company";
                    }
                    else
                    {
                        lblValueInfo.Text = "No record";
                    }
                    break;
                case 9://Supervisor
                    if (m_Supervisor != null && m_Supervisor.Rows.Count >= 0)
                    {
                        UltraComboEditor cmbSupervisor = new UltraComboEditor();
                        cmbSupervisor.DataSource = m_Supervisor;
                        cmbSupervisor.DisplayMember = "FullName";
                        cmbSupervisor.ValueMember = "ValueMember";
                        pnlValueField.Controls.Add(cmbSupervisor);
                        lblValueInfo.Text = "Select a supervisor";
                    }
                    else
                    {
                        lblValueInfo.Text = "No record";
                    }
                    break;
                case 10://Location
                    if (m_Location != null && m_Location.Rows.Count >= 0)
                    {
                        UltraComboEditor cmbLocation = new UltraComboEditor();
                        cmbLocation.DataSource = m_Location;
                        cmbLocation.DisplayMember = "Location";
                        cmbLocation.ValueMember = "LocationID";
                        pnlValueField.Controls.Add(cmbLocation);
                        lblValueInfo.Text = "Select a Location";
                    }
                    else
                    {
                        lblValueInfo.Text = "No record";
                    }
                    break;
                case 11://Department
                    if (m_Department != null && m_Department.Rows.Count >= 0)
                    {
                        UltraComboEditor cmbDepartment = new UltraComboEditor();
                        cmbDepartment.DataSource = m_Department;
                        cmbDepartment.DisplayMember = "DepartmentName";
                        cmbDepartment.ValueMember = "DeptID";
                        pnlValueField.Controls.Add(cmbDepartment);
                        lblValueInfo.Text = "Select a Department";
                    }
                    else
                    {
                        lblValueInfo.Text = "No record";
                    }
                    break;
                case 12://Holiday Calendar picked from MHoliday table
                    if (m_HolidayCalendar != null && m_HolidayCalendar.Rows.Count >= 0)
                    {
                        UltraComboEditor cmbHolidayCalendar = new UltraComboEditor();
                        cmbHolidayCalendar.DataSource = m_HolidayCalendar;
                        cmbHolidayCalendar.DisplayMember = "DisplayMember";
                        cmbHolidayCalendar.ValueMember = "ValueMember";
                        pnlValueField.Controls.Add(cmbHolidayCalendar);
                        lblValueInfo.Text = "Select a Holiday Calendar";
                    }
                    else
                    {
                        lblValueInfo.Text = "No record";
                    }
                    break;

            }
        }

        private DataTable fieldTable;
        string sTrue;
        string sFalse;

        /// <summary>
        /// For Boolean fields it disables the NOT variants and moves a checked NOT option to the
        /// first enabled of none, AND or OR.
        /// </summary>
        private void TurnLogOperations()
        {
            if (dbType == DbType.Boolean)
            {
                rbNot.Enabled = false;
                rbAndNot.Enabled = false;
                rbOrNot.Enabled = false;
                if (rbNot.Checked || rbAndNot.Checked || rbOrNot.Checked)
                {
                    if (rbNone.Enabled) rbNone.Checked = true;
                    else if (rbAnd.Enabled) rbAnd.Checked = true;
                    else if (rbOr.Enabled) rbOr.Checked = true;
                }
            }
        }
        /// <summary>
        /// Wraps a statement according to the checked option: "none" gives " s ", NOT gives "NOT (
        /// s ) ", and AND, OR, AND NOT and OR NOT add their prefix the same way; it returns null if
        /// no option is checked.
        /// </summary>
        private string DoBoolean(string pStatement)
        {
            string aFilter = null;
            if (rbNone.Checked)
                aFilter = " " + pStatement + " ";
            else if (rbNot.Checked)
                aFilter = "NOT ( " + pStatement + " ) ";
            else if (rbAnd.Checked)
                aFilter = "AND ( " + pStatement + " ) ";
            else if (rbOr.Checked)
                aFilter = "OR ( " + pStatement + " ) ";
            else if (rbAndNot.Checked)
                aFilter = "AND NOT ( " + pStatement + " ) ";
            else if (rbOrNot.Checked)
                aFilter = "OR NOT ( " + pStatement + " ) ";

            return aFilter;
        }

        private bool ValueValidator(string pField, string pValue)
        {
            bool valid = true;
            switch (dbType)
            {
                case DbType.Boolean:
                    if ((pValue != "1") && (pValue != "0"))
                    {
                        valid = false;
                        PluginBase.ShowMessage(LanguageLoader.GetText("SearchCriteriaView_BooleanValue"));
                    }
                    break;
                case DbType.DateTime:
                    try { Convert.ToDateTime(pValue); }
                    catch { valid = false; PluginBase.ShowMessage(LanguageLoader.GetText("SearchCriteriaView_DateTimeValue")); }
                    break;
                case DbType.Int32:
                    try { Convert.ToInt32(pValue); }
                    catch { valid = false; PluginBase.ShowMessage(LanguageLoader.GetText("SearchCriteriaView_IntegerValue")); }
                    break;
                case DbType.Int64:
                    try { Convert.ToInt64(pValue); }
                    catch { valid = false; PluginBase.ShowMessage(LanguageLoader.GetText("SearchCriteriaView_IntegerValue")); }
                    break;
            }
            return valid;
        }

        /// <summary>
        /// For String or DateTime it doubles single quotes, wraps the value in quotes and adds %
        /// before the closing quote when the condition is LIKE; other types return the value
        /// unchanged.
        /// </summary>
        private string ValueAutoCorrector(string pValue)
        {
            string tempValue = pValue;
            if (dbType == DbType.DateTime)
                tempValue = Convert.ToDateTime(pValue).ToString("dd-MMM-yyyy");
			
            switch (dbType)
            {
                case DbType.DateTime:
                case DbType.String:
                    tempValue = "'" + (pValue ?? string.Empty).Replace("'", "''");
                    if (Convert.ToInt32(cboCondition.Value).Equals(cLike))
                        tempValue = tempValue + "%";

                    tempValue = tempValue + "'";
                    break;
            }

            return tempValue;
        }

        /// <summary>
        /// Delete stays disabled until a clause is selected.
        /// </summary>
        private void lbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnDelete.Enabled = lbFilter.SelectedIndex >= 0;
        }
        /// <summary>Return the real Security Name registered in table CardUsers</summary>
        protected override string SecurityScreenName
        {
            get { return "Report Personnel"; }
        }
        protected override int ScreenDeviceType
        {
            get { return 9; }
        }

        /// <summary>
        /// Duplicate column names (compared after trimming) in the available list, for example a
        /// merged custom field sharing a built-in column name, disable the Preview and Print tools
        /// after a message; security is applied afterwards.
        /// </summary>
        private void PersonnelParameter_Load(object sender, EventArgs e)
        {
            // Duplicate columns are not allowed
            var duplicateColumns = columnList1.AsEnumerable()
                .Select(dr => dr.Field<string>("ColumnName"))
                .GroupBy(x => x.Trim())
                .Where(g => g.Count() > 1)
                .Select(g => g.Key)
                .ToList();
            if (duplicateColumns!=null && duplicateColumns.Count > 0)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_The_Following_Field_Duplicate") + "\n" + string.Join(", ", duplicateColumns) + "\n\n" + LanguageLoader.GetText("String_So_You_Unable_Preview_Print"),
                    LanguageLoader.GetText("String_Information"));
                ultraToolbarsManager1.Toolbars[0].Tools["Preview"].SharedProps.Enabled = false;
                ultraToolbarsManager1.Toolbars[0].Tools["Print"].SharedProps.Enabled = false;
            }
            ApplySecurity(null);
        }

        /// <summary>
        /// Toggles every toolbar tool and the parameter group together while the segment viewer
        /// owns the report.
        /// </summary>
        protected override void EnableDisableSegmentViewerOwnerControls(bool isEnable)
        {
            foreach (var item in this.ultraToolbarsManager1.Toolbars[0].Tools)
            {
                item.SharedProps.Enabled = isEnable;
            }

            this.gboBaseReport.Enabled = isEnable;
        }

        /// <summary>
        /// Copies one segment of finalData: rows (SegmentNo - 1) * MaxRecordsPerSegment onward, at
        /// most MaxRecordsPerSegment of them, so with 500 per segment, segment 3 covers rows 1000
        /// to 1499. CopyToDataTable throws on an empty slice. The segment then gets the
        /// access-group columns and the layout that ProcessReport skipped, using the rptClass it
        /// created.
        /// </summary>
        protected override void ChunkPreviewPrint(NewReportCount e)
        {
            var reportPagingDataSet = finalData.Tables[0].Rows.Cast<DataRow>().Skip((e.SegmentNo - 1) * MaxRecordsPerSegment).Take(MaxRecordsPerSegment).CopyToDataTable();
            var reportPagingData = new DataSet();
            reportPagingData.Tables.Add(reportPagingDataSet);

            MakeAccessGroupsTable(reportPagingData, ClientData.MaxAccessGroups());
            this.ProcessToPreview(reportPagingData);

            if (e.IsPreview)
                DoPrepareReport(reportPagingData);
            else
                DoPrintReport(reportPagingData);
        }
        private void DoSetTimeFormat(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr.Table.Columns.Contains("LastUpdated"))
                    {
                        SetTimeFormat(dr);
                    }
                }
            }
        }
        private void SetTimeFormat(DataRow dr)
        {
            int ioffset = CheckIntNull("UTCOffSet", dr);
            DateTime dt = Convert.ToDateTime(dr["LastUpdated"]);

            switch (timeFormat)
            {
                case 0:  //UTC Time
                    dr["LastUpdated"] = dt.ToString();
                    break;

                case 1:  //Regional Time
                    dr["LastUpdated"] = dt.AddMinutes(ioffset).ToString();
                    break;

                case 2: // Local Time
                    dr["LastUpdated"] = dt.ToString();
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the left pane holds the report title, the available and chosen column
        /// lists with the move buttons, and the photo option; the right pane holds the expression
        /// editor, the clause list with Delete and Clear All, and the filter and 24-hour
        /// checkboxes.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.chkPhoto = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.btnDelFromReportList = new Infragistics.Win.Misc.UltraButton();
            this.btnInsertForReport = new Infragistics.Win.Misc.UltraButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.lstFirstColumnList = new System.Windows.Forms.ListBox();
            this.lstFinalColumnList = new System.Windows.Forms.ListBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtReportTitle = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblReportTitle = new Infragistics.Win.Misc.UltraLabel();
            this.gbConditions = new Infragistics.Win.Misc.UltraGroupBox();
            this.lbFilter = new System.Windows.Forms.ListBox();
            this.btnClearAll = new Infragistics.Win.Misc.UltraButton();
            this.btnDelete = new Infragistics.Win.Misc.UltraButton();
            this.gbExpression = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlValueField = new System.Windows.Forms.FlowLayoutPanel();
            this.txtValue = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblValueInfo = new Infragistics.Win.Misc.UltraLabel();
            this.btnAccept = new Infragistics.Win.Misc.UltraButton();
            this.lblValue = new Infragistics.Win.Misc.UltraLabel();
            this.cboCondition = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblCondition = new Infragistics.Win.Misc.UltraLabel();
            this.cboField = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblField = new Infragistics.Win.Misc.UltraLabel();
            this.gbLogicalOperation = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbOrNot = new System.Windows.Forms.RadioButton();
            this.rbAndNot = new System.Windows.Forms.RadioButton();
            this.rbOr = new System.Windows.Forms.RadioButton();
            this.rbAnd = new System.Windows.Forms.RadioButton();
            this.rbNot = new System.Windows.Forms.RadioButton();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.chkFilter = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chk24HourFormat = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
            this.gboBaseReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPhoto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbConditions)).BeginInit();
            this.gbConditions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbExpression)).BeginInit();
            this.gbExpression.SuspendLayout();
            this.pnlValueField.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLogicalOperation)).BeginInit();
            this.gbLogicalOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilter)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chk24HourFormat)).BeginInit();
            this.SuspendLayout();
            // 
            // gboBaseReport
            // 
            this.gboBaseReport.ContentPadding.Bottom = 3;
            this.gboBaseReport.ContentPadding.Left = 3;
            this.gboBaseReport.ContentPadding.Right = 3;
            this.gboBaseReport.ContentPadding.Top = 6;
            this.gboBaseReport.Controls.Add(this.panel2);
            this.gboBaseReport.Size = new System.Drawing.Size(833, 388);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            // 
            // chkPhoto
            // 
            this.chkPhoto.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkPhoto.Location = new System.Drawing.Point(0, 353);
            this.chkPhoto.Name = "chkPhoto";
            this.fieldSecurityComponent.SetSecurityKey(this.chkPhoto, "Print Badge Photos");
            this.chkPhoto.Size = new System.Drawing.Size(346, 20);
            this.chkPhoto.TabIndex = 7;
            this.chkPhoto.Text = "Print Badge Photos";
            // 
            // btnDelFromReportList
            // 
            this.btnDelFromReportList.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDelFromReportList.Location = new System.Drawing.Point(2, 154);
            this.btnDelFromReportList.Name = "btnDelFromReportList";
            this.btnDelFromReportList.Size = new System.Drawing.Size(23, 23);
            this.btnDelFromReportList.TabIndex = 8;
            this.btnDelFromReportList.Text = "<";
            this.btnDelFromReportList.Click += new System.EventHandler(this.btnDelFromReportList_Click);
            // 
            // btnInsertForReport
            // 
            this.btnInsertForReport.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnInsertForReport.Location = new System.Drawing.Point(2, 125);
            this.btnInsertForReport.Name = "btnInsertForReport";
            this.btnInsertForReport.Size = new System.Drawing.Size(23, 23);
            this.btnInsertForReport.TabIndex = 11;
            this.btnInsertForReport.Text = ">";
            this.btnInsertForReport.Click += new System.EventHandler(this.btnInsertForReport_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1.Controls.Add(this.chkPhoto);
            this.splitContainer1.Panel1.Controls.Add(this.panel3);
            this.splitContainer1.Panel2.Controls.Add(this.chk24HourFormat);
            this.splitContainer1.Panel2.Controls.Add(this.gbConditions);
            this.splitContainer1.Panel2.Controls.Add(this.gbExpression);
            this.splitContainer1.Panel2.Controls.Add(this.chkFilter);
            this.splitContainer1.Size = new System.Drawing.Size(821, 373);
            this.splitContainer1.SplitterDistance = 346;
            this.splitContainer1.TabIndex = 12;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 42);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            this.splitContainer2.Panel2.Controls.Add(this.lstFinalColumnList);
            this.splitContainer2.Size = new System.Drawing.Size(346, 311);
            this.splitContainer2.SplitterDistance = 193;
            this.splitContainer2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(193, 311);
            this.panel1.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Panel1.Controls.Add(this.lstFirstColumnList);
            this.splitContainer3.Panel2.Controls.Add(this.btnInsertForReport);
            this.splitContainer3.Panel2.Controls.Add(this.btnDelFromReportList);
            this.splitContainer3.Size = new System.Drawing.Size(193, 311);
            this.splitContainer3.SplitterDistance = 167;
            this.splitContainer3.SplitterWidth = 1;
            this.splitContainer3.TabIndex = 12;
            // 
            // lstFirstColumnList
            // 
            this.lstFirstColumnList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstFirstColumnList.FormattingEnabled = true;
            this.lstFirstColumnList.Location = new System.Drawing.Point(0, 0);
            this.lstFirstColumnList.Name = "lstFirstColumnList";
            this.lstFirstColumnList.Size = new System.Drawing.Size(167, 311);
            this.lstFirstColumnList.TabIndex = 13;
            this.lstFirstColumnList.DoubleClick += new System.EventHandler(this.lstFirstColumnList_DoubleClick);
            // 
            // lstFinalColumnList
            // 
            this.lstFinalColumnList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstFinalColumnList.FormattingEnabled = true;
            this.lstFinalColumnList.Location = new System.Drawing.Point(0, 0);
            this.lstFinalColumnList.Name = "lstFinalColumnList";
            this.lstFinalColumnList.Size = new System.Drawing.Size(149, 311);
            this.lstFinalColumnList.TabIndex = 12;
            this.lstFinalColumnList.DoubleClick += new System.EventHandler(this.lstFinalColumnList_DoubleClick);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.txtReportTitle);
            this.panel3.Controls.Add(this.lblReportTitle);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(346, 42);
            this.panel3.TabIndex = 8;
            // 
            // txtReportTitle
            // 
            this.txtReportTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtReportTitle.Location = new System.Drawing.Point(0, 17);
            this.txtReportTitle.Name = "txtReportTitle";
            this.fieldSecurityComponent.SetSecurityKey(this.txtReportTitle, "Report Title");
            this.txtReportTitle.Size = new System.Drawing.Size(346, 21);
            this.txtReportTitle.TabIndex = 0;
            // 
            // lblReportTitle
            // 
            this.lblReportTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReportTitle.Location = new System.Drawing.Point(0, 0);
            this.lblReportTitle.Name = "lblReportTitle";
            this.fieldSecurityComponent.SetSecurityKey(this.lblReportTitle, "Report Title");
            this.lblReportTitle.Size = new System.Drawing.Size(346, 17);
            this.lblReportTitle.TabIndex = 9;
            this.lblReportTitle.Text = "Report Title";
            // 
            // gbConditions
            // 
            this.gbConditions.Controls.Add(this.lbFilter);
            this.gbConditions.Controls.Add(this.btnClearAll);
            this.gbConditions.Controls.Add(this.btnDelete);
            this.gbConditions.Location = new System.Drawing.Point(0, 163);
            this.gbConditions.Name = "gbConditions";
            this.gbConditions.Size = new System.Drawing.Size(471, 170);
            this.gbConditions.TabIndex = 38;
            this.gbConditions.Text = "Conditions";
            // 
            // lbFilter
            // 
            this.lbFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbFilter.FormattingEnabled = true;
            this.lbFilter.Location = new System.Drawing.Point(6, 19);
            this.lbFilter.Name = "lbFilter";
            this.lbFilter.Size = new System.Drawing.Size(378, 134);
            this.lbFilter.TabIndex = 4;
            this.lbFilter.SelectedIndexChanged += new System.EventHandler(this.lbFilter_SelectedIndexChanged);
            // 
            // btnClearAll
            // 
            this.btnClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearAll.Location = new System.Drawing.Point(390, 48);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(72, 23);
            this.btnClearAll.TabIndex = 1;
            this.btnClearAll.Text = "Clear All";
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(390, 19);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(72, 23);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // gbExpression
            // 
            this.gbExpression.Controls.Add(this.pnlValueField);
            this.gbExpression.Controls.Add(this.lblValueInfo);
            this.gbExpression.Controls.Add(this.btnAccept);
            this.gbExpression.Controls.Add(this.lblValue);
            this.gbExpression.Controls.Add(this.cboCondition);
            this.gbExpression.Controls.Add(this.lblCondition);
            this.gbExpression.Controls.Add(this.cboField);
            this.gbExpression.Controls.Add(this.lblField);
            this.gbExpression.Controls.Add(this.gbLogicalOperation);
            this.gbExpression.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbExpression.Location = new System.Drawing.Point(0, 0);
            this.gbExpression.Name = "gbExpression";
            this.fieldSecurityComponent.SetSecurityKey(this.gbExpression, "Expression");
            this.gbExpression.Size = new System.Drawing.Size(471, 163);
            this.gbExpression.TabIndex = 37;
            this.gbExpression.Text = "Expression";
            // 
            // pnlValueField
            // 
            this.pnlValueField.BackColor = System.Drawing.Color.White;
            this.pnlValueField.Controls.Add(this.txtValue);
            this.pnlValueField.Location = new System.Drawing.Point(264, 36);
            this.pnlValueField.Name = "pnlValueField";
            this.pnlValueField.Size = new System.Drawing.Size(198, 30);
            this.pnlValueField.TabIndex = 37;
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(3, 3);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(185, 21);
            this.txtValue.TabIndex = 0;
            // 
            // lblValueInfo
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.TextHAlignAsString = "Right";
            this.lblValueInfo.Appearance = appearance1;
            this.lblValueInfo.Location = new System.Drawing.Point(17, 66);
            this.lblValueInfo.Name = "lblValueInfo";
            this.lblValueInfo.Size = new System.Drawing.Size(422, 22);
            this.lblValueInfo.TabIndex = 36;
            this.lblValueInfo.Text = "Value Info";
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccept.Location = new System.Drawing.Point(390, 94);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(72, 23);
            this.btnAccept.TabIndex = 4;
            this.btnAccept.Text = "Accept";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // lblValue
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.lblValue.Appearance = appearance2;
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new System.Drawing.Point(264, 19);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(33, 14);
            this.lblValue.TabIndex = 35;
            this.lblValue.Text = "Value";
            // 
            // cboCondition
            // 
            this.cboCondition.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboCondition.Location = new System.Drawing.Point(182, 39);
            this.cboCondition.Name = "cboCondition";
            this.cboCondition.Size = new System.Drawing.Size(76, 21);
            this.cboCondition.TabIndex = 1;
            // 
            // lblCondition
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.lblCondition.Appearance = appearance3;
            this.lblCondition.AutoSize = true;
            this.lblCondition.Location = new System.Drawing.Point(182, 19);
            this.lblCondition.Name = "lblCondition";
            this.lblCondition.Size = new System.Drawing.Size(52, 14);
            this.lblCondition.TabIndex = 34;
            this.lblCondition.Text = "Condition";
            // 
            // cboField
            // 
            this.cboField.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cboField.Location = new System.Drawing.Point(12, 39);
            this.cboField.Name = "cboField";
            this.cboField.Size = new System.Drawing.Size(168, 21);
            this.cboField.TabIndex = 0;
            this.cboField.ValueChanged += new System.EventHandler(this.cboField_ValueChanged);
            // 
            // lblField
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.lblField.Appearance = appearance4;
            this.lblField.AutoSize = true;
            this.lblField.Location = new System.Drawing.Point(17, 19);
            this.lblField.Name = "lblField";
            this.lblField.Size = new System.Drawing.Size(29, 14);
            this.lblField.TabIndex = 31;
            this.lblField.Text = "Field";
            // 
            // gbLogicalOperation
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            this.gbLogicalOperation.Appearance = appearance5;
            this.gbLogicalOperation.Controls.Add(this.rbOrNot);
            this.gbLogicalOperation.Controls.Add(this.rbAndNot);
            this.gbLogicalOperation.Controls.Add(this.rbOr);
            this.gbLogicalOperation.Controls.Add(this.rbAnd);
            this.gbLogicalOperation.Controls.Add(this.rbNot);
            this.gbLogicalOperation.Controls.Add(this.rbNone);
            this.gbLogicalOperation.Location = new System.Drawing.Point(12, 88);
            this.gbLogicalOperation.Name = "gbLogicalOperation";
            this.fieldSecurityComponent.SetSecurityKey(this.gbLogicalOperation, "Logical Operation");
            this.gbLogicalOperation.Size = new System.Drawing.Size(269, 67);
            this.gbLogicalOperation.TabIndex = 3;
            this.gbLogicalOperation.Text = "Logical Operation";
            // 
            // rbOrNot
            // 
            this.rbOrNot.AutoSize = true;
            this.rbOrNot.BackColor = System.Drawing.Color.Transparent;
            this.rbOrNot.Location = new System.Drawing.Point(185, 42);
            this.rbOrNot.Name = "rbOrNot";
            this.rbOrNot.Size = new System.Drawing.Size(67, 17);
            this.rbOrNot.TabIndex = 5;
            this.rbOrNot.Text = "OR NOT";
            this.rbOrNot.UseVisualStyleBackColor = false;
            // 
            // rbAndNot
            // 
            this.rbAndNot.AutoSize = true;
            this.rbAndNot.BackColor = System.Drawing.Color.Transparent;
            this.rbAndNot.Location = new System.Drawing.Point(185, 19);
            this.rbAndNot.Name = "rbAndNot";
            this.rbAndNot.Size = new System.Drawing.Size(74, 17);
            this.rbAndNot.TabIndex = 4;
            this.rbAndNot.Text = "AND NOT";
            this.rbAndNot.UseVisualStyleBackColor = false;
            // 
            // rbOr
            // 
            this.rbOr.AutoSize = true;
            this.rbOr.BackColor = System.Drawing.Color.Transparent;
            this.rbOr.Location = new System.Drawing.Point(99, 42);
            this.rbOr.Name = "rbOr";
            this.rbOr.Size = new System.Drawing.Size(41, 17);
            this.rbOr.TabIndex = 3;
            this.rbOr.Text = "OR";
            this.rbOr.UseVisualStyleBackColor = false;
            // 
            // rbAnd
            // 
            this.rbAnd.AutoSize = true;
            this.rbAnd.BackColor = System.Drawing.Color.Transparent;
            this.rbAnd.Location = new System.Drawing.Point(99, 19);
            this.rbAnd.Name = "rbAnd";
            this.rbAnd.Size = new System.Drawing.Size(48, 17);
            this.rbAnd.TabIndex = 2;
            this.rbAnd.Text = "AND";
            this.rbAnd.UseVisualStyleBackColor = false;
            // 
            // rbNot
            // 
            this.rbNot.AutoSize = true;
            this.rbNot.BackColor = System.Drawing.Color.Transparent;
            this.rbNot.Location = new System.Drawing.Point(8, 42);
            this.rbNot.Name = "rbNot";
            this.rbNot.Size = new System.Drawing.Size(48, 17);
            this.rbNot.TabIndex = 1;
            this.rbNot.Text = "NOT";
            this.rbNot.UseVisualStyleBackColor = false;
            // 
            // rbNone
            // 
            this.rbNone.AutoSize = true;
            this.rbNone.BackColor = System.Drawing.Color.Transparent;
            this.rbNone.Checked = true;
            this.rbNone.Location = new System.Drawing.Point(8, 19);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(49, 17);
            this.rbNone.TabIndex = 0;
            this.rbNone.TabStop = true;
            this.rbNone.Text = "none";
            this.rbNone.UseVisualStyleBackColor = false;
            // 
            // chkFilter
            // 
            this.chkFilter.Location = new System.Drawing.Point(0, 335);
            this.chkFilter.Name = "chkFilter";
            this.fieldSecurityComponent.SetSecurityKey(this.chkFilter, "Show Filter on Report");
            this.chkFilter.Size = new System.Drawing.Size(242, 20);
            this.chkFilter.TabIndex = 8;
            this.chkFilter.Text = "Show Filter on Report";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.splitContainer1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(6, 9);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(821, 373);
            this.panel2.TabIndex = 13;
            // 
            // chk24HourFormat
            // 
            this.chk24HourFormat.Location = new System.Drawing.Point(248, 335);
            this.chk24HourFormat.Name = "chk24HourFormat";
            this.fieldSecurityComponent.SetSecurityKey(this.chk24HourFormat, "Show Filter on Report");
            this.chk24HourFormat.Size = new System.Drawing.Size(223, 20);
            this.chk24HourFormat.TabIndex = 39;
            this.chk24HourFormat.Text = "24-Hour Format";
            // 
            // PersonnelParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(833, 413);
            this.MaximizeBox = false;
            this.Name = "PersonnelParameter";
            this.ShowInTaskbar = true;
            this.Load += new System.EventHandler(this.PersonnelParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
            this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPhoto)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbConditions)).EndInit();
            this.gbConditions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbExpression)).EndInit();
            this.gbExpression.ResumeLayout(false);
            this.gbExpression.PerformLayout();
            this.pnlValueField.ResumeLayout(false);
            this.pnlValueField.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLogicalOperation)).EndInit();
            this.gbLogicalOperation.ResumeLayout(false);
            this.gbLogicalOperation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilter)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chk24HourFormat)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
