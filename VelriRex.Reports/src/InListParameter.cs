/*
 * Shows the badge holders currently inside a facility in a grid and turns that list into Crystal
 * reports for preview or printing. The filter combo, partition combo, context menu and a 10-second
 * timer all reload the list through GetInListData, which stores a name-sorted copy in _InList and
 * binds it to the grid. FilterData then fills the added "None" column with the chosen user-field
 * value for each person. PrepareReport and PrintReport call ProcessReport, which narrows _InList
 * to the grid rows that pass its row filters, reshapes them into oSet and binds them to a freshly
 * built report template. The constructor that takes a string skips the screen entirely and prints
 * straight to the workstation printer for a role ID.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;

namespace VelriRex.Reports
{
    public partial class InListParameter : BaseReportScreen
    {
		#region Member Variables

        /// <summary>
        /// Comes from the "Filter" table of the static data, is bound to cboFilter, and is passed
        /// to GetInListFor together with the selected filter type.
        /// </summary>
        private DataTable _FieldData;
		/// <summary>
		/// After each GetInListData call, _InList is a new DataSet with one name-sorted table that
		/// includes the "None" column. _StaticData supplies the "Filter" and "UserField" tables.
		/// </summary>
		private DataSet _InList, _StaticData;
		/// <summary>
		/// Drives auto refresh; it only runs while chkAutoRefresh is checked.
		/// </summary>
		private System.Windows.Forms.Timer _Timer;
		/// <summary>
		/// Holds the table that ProcessReport built for the report. It is null after the
		/// no-partition exit, so PrintReport and PrepareReport check it for rows before they use
		/// rptClass.
		/// </summary>
		private DataSet oSet;
		
		/// <summary>
		/// Used as is for 12-hour display, both in the grid Time column and in the report Time
		/// strings.
		/// </summary>
		private string formatStringFor12Hours = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND;
		/// <summary>
		/// Derived from the same global pattern by turning "h" into "H" and dropping "tt". For
		/// example "MM/dd/yyyy hh:mm:ss tt" becomes "MM/dd/yyyy HH:mm:ss". It stays null when the
		/// global pattern is empty.
		/// </summary>
		private string formatStringFor24Hours = String.IsNullOrEmpty(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND) ? null : LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND.Replace("h", "H").Replace("tt", "").Trim();

		/// <summary>
		/// Negative IDs mark the built-in user fields that SetUserField adds to the UserField
		/// table. FilterData recognises "-1" to "-4" and uses Enum.GetName to get the column to
		/// read, so -2 reads "Location". None (0) matches the "0" item that is always added first.
		/// </summary>
		private enum CustomField
		{
			None = 0,
			Department = -1,
			Location = -2,
			Supervisor = -3,
			Company = -4
		}

		/// <summary>
		/// Serves as the security screen name. While it equals "Report Inlist", the remove-badge
		/// menu item is hidden both on Load and on right-click.
		/// </summary>
		public string ScreenName = "Report Inlist";
		/// <summary>
		/// Column mode 0 to 4, set by the context menu and passed to GetInListFor on the next
		/// reload.
		/// </summary>
		private int _filter = 0;
		/// <summary>
		/// Becomes true once the user answers OK to the removal prompt, so later removals skip the
		/// prompt. Cancel leaves it false and the prompt appears again.
		/// </summary>
		private bool warnOnlyOnceRemoveHighLightedBadge;
		#endregion

		#region Constructor
		/// <summary>
		/// The handlers are hooked before SetupData and before chkAutoRefresh is set, so those
		/// later steps raise the hooked events.
		/// </summary>
		public InListParameter()
		{
			
            InitializeComponent();
                        
            if (!DesignMode)
            {
				GridFormatter.ApplyVisualStyleToGrid(ref grdBadgeHolders, "Badgers Holders in Facility");

				chkAutoRefresh.CheckedChanged += chkAutoRefresh_CheckedChanged;
				timeFormats.ToolValueChanged += new ToolEventHandler(timeFormats_ToolValueChanged);
				cboPartition.ToolValueChanged += new ToolEventHandler(cboPartition_ToolValueChanged);

                SetupData();
                SetLanguageResource();
                                
                // Enabled followed by Stop leaves the timer stopped. Setting
                // chkAutoRefresh.Checked to true afterwards raises chkAutoRefresh_CheckedChanged,
                // which starts it.
                _Timer = new System.Windows.Forms.Timer();
                _Timer.Interval = 10000;
                _Timer.Tick += _Timer_Tick;
                _Timer.Enabled = true;
                _Timer.Stop();

                chkAutoRefresh.Checked = true;
            }

        }
        #endregion

        #region public InListParameter(string args)
        /// <summary>
        /// This constructor builds the designer controls but does not show the form. It only prints
        /// the report for the given role ID.
        /// </summary>
        public InListParameter(string args)
        {
            // new Guid throws FormatException on a malformed string. This path never creates the
            // timer or hooks the tool handlers, so the form is built only so that
            // printInListReport can use its controls.
            Guid id = new Guid(args.ToString());            

            InitializeComponent();

            printInListReport(id);
        }
        #endregion

        #region public InListParameter(string screenName, bool b)
        /// <summary>
        /// The bool argument is not read. this() runs the full screen setup first, and then the
        /// caller's screen name replaces the default before ResetScreenKey.
        /// </summary>
        public InListParameter(string screenName, bool b)
            : this()
        {
            ScreenName = screenName;

            ResetScreenKey();
        }
        #endregion

        #region Internal Overriden Methods

		#region ToolEventhandler Methods

		/// <summary>
		/// triggers when time format value is changed.
		/// refreshes gridview.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timeFormats_ToolValueChanged(object sender, ToolEventArgs e)
		{
			// Rewrites Time in the rows already loaded from their UTCTime values, without fetching
			// data again.
			DoSetTimeFormat();
		}

		/// <summary>
		/// triggers when partition value is changed.
		/// refreshes gridview.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cboPartition_ToolValueChanged(object sender, ToolEventArgs e)
		{
			// Reloads the list for the newly chosen partition.
			GetInListData();
		}
		#endregion

        #region Timer Methods
        /// <summary>
        /// The timer is stopped while the load runs, so the next 10-second interval counts from the
        /// end of the load. If GetInListData throws, Start is never reached and auto refresh stays
        /// off.
        /// </summary>
        private void _Timer_Tick(object sender, EventArgs e)
        {
            _Timer.Stop();
            GetInListData();
            _Timer.Start();
        }
        #endregion

        #region SetLanguageResource
        /// <summary>
        /// Sets the Language resource.
        /// </summary>
        private void SetLanguageResource()
		{
			//Form Title.
			Text = LanguageLoader.GetText("String_Badge_Holder_In");

			lblSelectFilter.Text = LanguageLoader.GetText("Report_InList_SelectFilter");
			chkAutoRefresh.Text = LanguageLoader.GetText("Report_InList_AutoRefresh");
			grdBadgeHolders.Text = LanguageLoader.GetText("Report_InList_BadgeHoldersinFacility");
			lblUserField.Text = LanguageLoader.GetText("Report_InList_UserField");

			this.mnuRemoveHighLightedBadge.Text = LanguageLoader.GetText("Report_InList_RemoveHighLightedBadge");

			showAllToolStripMenuItem.Text = LanguageLoader.GetText("String_Show_All");
			showAPBAreasOnlyToolStripMenuItem.Text = LanguageLoader.GetText("String_Show_APB_Areas_Only");
			showAPBOnlyToolStripMenuItem.Text = LanguageLoader.GetText("String_Show_APB_Only");
			showTAOnlyToolStripMenuItem.Text = LanguageLoader.GetText("String_Show_TA_Only");
			dontShowTToolStripMenuItem.Text = LanguageLoader.GetText("String_Do_Not_Show_TA");
			chkInlistGeneralReport.Text = LanguageLoader.GetText("String_Without_Reader_Group");

			// Gives every DateTime column the global format. For the Time column,
			// SetColumnTimeFormat later overrides this with the 12- or 24-hour pattern.
			SetColumnDateTimeFormat(grdBadgeHolders);
		}

		private void SetColumnDateTimeFormat(UltraGrid grid)
		{
			// Only the top band is examined; the grid here binds a single table.
			foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
			{
				if (column.DataType == typeof(DateTime))
				{
					column.Format = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND;
				}
			}
		}
        #endregion

        #region SetLanguageResource(ref ReportDocument rptClass)
        /// <summary>
        /// Sets the Language resource.
        /// </summary>
        /// <param name="rptClass">The rpt class.</param>
        private void SetLanguageResource(ref CrystalDecisions.CrystalReports.Engine.ReportDocument rptClass)
        {
            // The indexes and colours pair up by position: 1 with Green, 3 with White and 4 with
            // Green, and both arrays are passed to SetColor.
            int[] index = new int[] { 1, 3, 4 };
            Color[] color = new Color[] { Green, White, Green };
            SetColor(ref rptClass, index, color);

            //Report Header
            CrystalDecisions.CrystalReports.Engine.TextObject txtHeader = (CrystalDecisions.CrystalReports.Engine.TextObject)rptClass.ReportDefinition.Sections[0].ReportObjects["txtHeader"];
            txtHeader.Text = VelriRex.Languages.LanguageLoader.GetText("String_Badge_Holder_In_Report");
            CrystalDecisions.CrystalReports.Engine.TextObject txtPDate = (CrystalDecisions.CrystalReports.Engine.TextObject)rptClass.ReportDefinition.Sections[0].ReportObjects["txtPDate"];
            txtPDate.Text = VelriRex.Languages.LanguageLoader.GetText("String_ReportDate");

            //Report Structure
            CrystalDecisions.CrystalReports.Engine.TextObject txtStructure = (CrystalDecisions.CrystalReports.Engine.TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtStructure"];
            txtStructure.Text = VelriRex.Languages.LanguageLoader.GetText("String_ReportStructure");

            CrystalDecisions.CrystalReports.Engine.TextObject txtTotalBadgeHolders = (CrystalDecisions.CrystalReports.Engine.TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtTotalBadgeHoldersinreader"];
            // The total label names the reader only when the reader-grouped template is in use.
            txtTotalBadgeHolders.Text = chkInlistGeneralReport.Checked ? VelriRex.Languages.LanguageLoader.GetText("Report_Inlist_Total_Badge_Holders") : VelriRex.Languages.LanguageLoader.GetText("Report_InList_TotalBadgeHoldersinreader");
            txtTotalBadgeHolders.Color = White;
            CrystalDecisions.CrystalReports.Engine.TextObject txtBadgeHolderName = (CrystalDecisions.CrystalReports.Engine.TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtBadgeHolderName"];
            txtBadgeHolderName.Text = VelriRex.Languages.LanguageLoader.GetText("Report_InList_BadgeHolderName");
            CrystalDecisions.CrystalReports.Engine.TextObject txtAPBArea = (CrystalDecisions.CrystalReports.Engine.TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtAPBArea"];
            txtAPBArea.Text = VelriRex.Languages.LanguageLoader.GetText("String_APB_Area");
            CrystalDecisions.CrystalReports.Engine.TextObject txtTimeofEntry = (CrystalDecisions.CrystalReports.Engine.TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtTimeofEntry"];
            txtTimeofEntry.Text = VelriRex.Languages.LanguageLoader.GetText("Report_InList_TimeofEntry");
            // The reader-name, APB-in and footer objects are looked up only for the reader-grouped
            // template. The general template instead gets its TA column labelled with the
            // reader-name text. Callers pick the template with the same checkbox, so the lookups
            // match the template they built.
            if (!chkInlistGeneralReport.Checked)
			{
				CrystalDecisions.CrystalReports.Engine.TextObject txtReaderName = (CrystalDecisions.CrystalReports.Engine.TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtReaderName"];
				txtReaderName.Text = VelriRex.Languages.LanguageLoader.GetText("String_ReaderName");
				txtReaderName.Color = White;
				CrystalDecisions.CrystalReports.Engine.TextObject txtAPBIN = (CrystalDecisions.CrystalReports.Engine.TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtAPBIN"];
				txtAPBIN.Text = VelriRex.Languages.LanguageLoader.GetText("String_APBIn");

				//Report Footer
				CrystalDecisions.CrystalReports.Engine.TextObject txtBadgeHolders = (CrystalDecisions.CrystalReports.Engine.TextObject)rptClass.ReportDefinition.Sections[2].ReportObjects["txtBadgeHolders"];
				txtBadgeHolders.Text = VelriRex.Languages.LanguageLoader.GetText("PersonnelView_Badgeholders") + ": ";
			}
			else
			{
				CrystalDecisions.CrystalReports.Engine.TextObject txtTAIn = (CrystalDecisions.CrystalReports.Engine.TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtTAIn"];
				txtTAIn.Text = VelriRex.Languages.LanguageLoader.GetText("String_ReaderName");
			}
        }
        #endregion

        #region private void SetupData()
        private void SetupData()
        {
            SetFieldData();
        }
        #endregion

        #region private void printInListReport(Guid roleID)
        private void printInListReport(Guid roleID)
        {
            try
            {
                //Need to reload the Workstation settings as we need to use them. Specifically the Printer.
                //No other place to get it, but because as it is an Attachment for menus, it is not reloaded.
                //But this will do the trick.
                VelriRex.BL.ClientDataHandler.ClientData.LoadWorkstationSettings();

                //Check if the printer is NULL or EMPTY, because
                //NULL has a string value of null or empty
                string _mainPrinter = PrinterName();
                // A configured value of "None" counts the same as no printer, and nothing is
                // printed.
                if (string.IsNullOrEmpty(_mainPrinter) || _mainPrinter.Equals("None"))
                {
                    return;
                }

                if (_mainPrinter.Contains("XPS"))   //This will crash so don't send it.
                    return;

                // Loads the list for the role, then adds the same empty "None" column that the
                // grid path adds. This table goes to the report without PrepairedData.
                _InList = GetInListFor("InList", roleID);
                DataColumn _Column1 = new DataColumn("None");

                _InList.Tables[0].Columns.Add(_Column1);

                // Forced here because no report-structure options are read on this path.
                ShowReportStructure = true;
                this.Is24HourTimeFormat = true;

                CrystalDecisions.CrystalReports.Engine.ReportDocument rptClass = null;
				// The checkbox keeps its designer state on this path, and the designer never sets
				// Checked, so the reader-grouped template is the one that prints.
				if (chkInlistGeneralReport.Checked)
				{
					rptClass = new VelriRex.Reports.InList.CrystalTemplate.InListGeneralReport();
				}
				else
				{
					rptClass = new VelriRex.Reports.InList.CrystalTemplate.InListReport();
				}
				// The template is labelled before the empty check, so an empty list still ends
				// without printing.
				SetLanguageResource(ref rptClass);

                if (_InList == null || _InList.Tables.Count <= 0 || _InList.Tables[0].Rows.Count <= 0)
                {
                    return;
                }

                rptClass.SetDataSource(_InList.Tables[0]);


                // Only when timeFormat is 1 is the UTC offset shown: Col1 gets its header text and
                // the first formula renders UTCOffset as text with the pattern '###'.
                if (this.timeFormat == 1)
                {
                    rptClass.SetParameterValue("Col1", LanguageLoader.GetText("EventsGrid_UTCOffset"));
                    rptClass.DataDefinition.FormulaFields[0].Text = "ToText({InList.UTCOffset}, '###')";
                }
                else
                {
                    rptClass.SetParameterValue("Col1", String.Empty);
                }
				rptClass.SetParameterValue("userfield", String.Empty);
				rptClass.SetParameterValue("ShowReportStructure", ShowReportStructure);
                rptClass.SetParameterValue("PrintDateTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));

                //Need to instruct print eng to print to required printer. Just print.PrintToPrinter wont do the trick for Inlist Report                    
                rptClass.PrintOptions.PrinterName = _mainPrinter;
                // Prints one copy, uncollated; 0 and 0 as the page range means all pages.
                rptClass.PrintToPrinter(1, false, 0, 0);

            }
            catch (System.Exception)
            {


            }
        }
        #endregion

        #region PrintReport
        /// <summary>
        /// Rebuilds the report, then prints only when event printing is on and a report printer is
        /// set. Otherwise nothing further happens.
        /// </summary>
        protected override void PrintReport()
        {

            // Nothing is built when IsDataExist rejects the current list.
            if (!IsDataExist(_InList))
            {
                return;
            }
            ProcessReport();

            // ProcessReport can return early, for example when no partition is selected. This
            // check covers that case, because oSet is cleared there.
            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                if (VelriRex.BL.ClientDataHandler.ClientData.UseEventPrinting() && !String.IsNullOrEmpty(ClientData.ReportPrinter()))
                {
                    try
                    {
                        rptClass.SetParameterValue("ShowReportStructure", ShowReportStructure);
                        rptClass.SetParameterValue("PrintDateTime", PrintDateTime);

                        rptClass.PrintOptions.PrinterName = VelriRex.BL.ClientDataHandler.ClientData.ReportPrinter();
                        // Unlike the headless path, this print call asks for collated output.
                        rptClass.PrintToPrinter(1, true, 0, 0);
                    }
                    catch (System.Exception ex)
                    {
                        // Shows the full exception text, including the stack trace.
                        MessageBox.Show(ex.ToString());
                    }
                }

            }
        }
        #endregion

        #region PrepareReport
        /// <summary>
        /// Rebuilds rptClass and oSet and, when rows exist, hands oSet to the base class through
        /// oBaseReportSet before PreviewReport.
        /// </summary>
        protected override void PrepareReport()
        {
            if (!IsDataExist(_InList))
            {
                return;
            }

            ProcessReport();

            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                oBaseReportSet = oSet;
                PreviewReport(rptClass);
            }

        }
        #endregion

        #region Private Methods

        #region ProcessReport
		/// <summary>
		/// Processes the report.
		/// </summary>
		private void ProcessReport()
        {
            // When no partition is selected the user is told and oSet is cleared, so no earlier
            // report is used.
            if (cboPartition.SelectedIndex < 0)
            {
                oSet = null;
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"), LanguageLoader.GetText("String_Information"));
                return;
            }
            // The wait cursor stays until the template is built, and it is reset before the data
            // is reshaped.
            this.Cursor = Cursors.WaitCursor;

            // Copies the user's report-structure choices into the base properties that the print
            // and preview calls read.
            ReportTitle = _ucReportStructure.ReportTitle;
            ShowReportStructure = _ucReportStructure.ShowReportStructure;
            this.Is24HourTimeFormat = _ucReportStructure.Is24HourTimeFormat;

			#region Filter for multiple Badge Holders selection
			// Takes the rows that pass the grid's own row filters and builds an IN expression, so
			// the report matches what the user sees. With two rows whose IDs are A and B, the
			// result is "PersonID IN( CONVERT('A','System.Guid'), CONVERT('B','System.Guid'))".
			// When no row passes, no RowFilter is set and every row is reported.
			Infragistics.Win.UltraWinGrid.UltraGridRow[] NonGroupByRows = grdBadgeHolders.Rows.GetFilteredInNonGroupByRows();
			// Works on a copy, so this sort and filter leave the grid-bound table untouched.
			DataView dv = _InList.Tables[0].Copy().DefaultView;
			dv.Sort = "Name ASC";
			
			if (NonGroupByRows.Length > 0)
			{
				String NumberInExpr = String.Empty;
				foreach (UltraGridRow dr in NonGroupByRows)
				{
					NumberInExpr = NumberInExpr + "CONVERT('" + (dr.Cells["PersonID"].Value).ToString() + "','System.Guid'), ";
				}
				// Drops the trailing ", " left by the loop.
				NumberInExpr = NumberInExpr.Substring(0, NumberInExpr.Length - 2);
				NumberInExpr = "PersonID IN( " + NumberInExpr + ")";
				dv.RowFilter = NumberInExpr;
			}
			#endregion

			// A new template is created on every run, so parameters and formulas from an earlier
			// run do not carry over.
			if (chkInlistGeneralReport.Checked) {
				rptClass = new VelriRex.Reports.InList.CrystalTemplate.InListGeneralReport();
			} else {
				rptClass = new VelriRex.Reports.InList.CrystalTemplate.InListReport();
			}
			SetLanguageResource(ref rptClass);

			this.Cursor = Cursors.Default;

            // oSet is replaced before the empty check, so an empty result leaves a non-null oSet
            // with no rows, and callers then skip printing and preview.
            oSet = new System.Data.DataSet();
			oSet.Tables.Add(PrepairedData(dv.ToTable()));

            if (!IsDataExist(oSet))
            {
                return;
            }
			// Translates the APBIn and TAIn cell values using the "String" resource group.
			LanguageLoader.TranslateTable(oSet.Tables[0], "String", "APBIn");
			LanguageLoader.TranslateTable(oSet.Tables[0], "String", "TAIn");
            rptClass.SetDataSource(oSet.Tables[0]);

            if (this.timeFormat == 1)
            {
                rptClass.SetParameterValue("Col1", LanguageLoader.GetText("EventsGrid_UTCOffset"));
                rptClass.DataDefinition.FormulaFields[0].Text = "ToText({InList.UTCOffset}, '###')";
            }
            else
            {
                rptClass.SetParameterValue("Col1", String.Empty);
            }

            // Index 0 is the "None" item, so the user-field parameter is left blank and its
            // formula is not set.
            if (cboUserField.SelectedIndex <= 0)
            {
				rptClass.SetParameterValue("userfield", string.Empty);
                return;
            }

			//// String "UserField" column not on ReporPage,Rather we can see value directly.
			var header = LanguageLoader.GetText("String_" + cboUserField.SelectedItem);
			rptClass.SetParameterValue("userfield", header ?? cboUserField.SelectedItem.ToString());
            // Points the formula at UserField, which PrepairedData filled from the grid's "None"
            // column.
            rptClass.DataDefinition.FormulaFields["userField"].Text = "{InList.UserField}";
        }
        #endregion

        #region private DataTable PrepairedData(DataTable dataSet)
        /// <summary>
        /// Builds a fixed-schema "InList" table with the field names the report template reads.
        /// Time becomes a preformatted string, so the report shows the 12- or 24-hour choice made
        /// in _ucReportStructure, and UserField carries the value that FilterData placed in "None".
        /// </summary>
        private DataTable PrepairedData(DataTable dataSet)
        {
            DataTable inlistTable = new DataTable("InList");
            inlistTable.Columns.Add("Name", typeof(string));
            inlistTable.Columns.Add("Reader", typeof(string));
            inlistTable.Columns.Add("Time", typeof(string));
            inlistTable.Columns.Add("APBArea", typeof(string));
            inlistTable.Columns.Add("APBIn", typeof(string));
            inlistTable.Columns.Add("TAIn", typeof(string));
            inlistTable.Columns.Add("UTCOffset", typeof(Int32));
            inlistTable.Columns.Add("UserField", typeof(string));
            DataRow row = null;

            foreach (DataRow dtRow in dataSet.Rows)
            {
                row = inlistTable.NewRow();
                row["Name"] = dtRow["Name"].ToString();
                row["Reader"] = dtRow["Reader"].ToString();

                // For a pattern "hh:mm tt", an entry at 14:05 reads "02:05 PM" in 12-hour mode and
                // "14:05" in 24-hour mode.
                if (this._ucReportStructure.Is24HourTimeFormat)
                {
                    row["Time"] = ((DateTime)dtRow["Time"]).ToString(this.formatStringFor24Hours);
                }
                else
                {
                    row["Time"] = ((DateTime)dtRow["Time"]).ToString(this.formatStringFor12Hours);
                }

                row["APBArea"] = dtRow["APBArea"].ToString();
                row["APBIn"] = dtRow["APBIn"].ToString();
                row["TAIn"] = dtRow["TAIn"].ToString();
                row["UTCOffset"] = dtRow["UTCOffset"];
                row["UserField"] = dtRow["None"];
                inlistTable.Rows.Add(row);
            }
            return inlistTable;
        }
        #endregion

        #region SetFieldData
        /// <summary>
        /// SetUserField must run after _StaticData is loaded, because it reads and extends its
        /// "UserField" table.
        /// </summary>
        private void SetFieldData()
        {
            _StaticData = GetInListParameterData();
            SetUserField();

            _FieldData = _StaticData.Tables["Filter"];
            VelriRex.Languages.LanguageHelper.SetLookupDisplayMember(ref _FieldData, "ID", "Text", "1");
            this.cboFilter.DataSource = _FieldData;
            this.cboFilter.DisplayMember = "Text";
            this.cboFilter.ValueMember = "ID";
            this.cboFilter.RefreshList();
            // Selecting the first filter can raise cboFilter_ValueChanged, which is how the first
            // load can happen.
            this.cboFilter.SelectedIndex = 0;
        }
        #endregion

        #region SetUserField
        /// <summary>
        /// The "0" None item is always first, followed by the UserField rows and the four built-in
        /// fields, sorted by name. The built-ins are added to _StaticData's own table, so a second
        /// call would add them again; only SetupData calls this method.
        /// </summary>
        private void SetUserField()
        {
            this.cboUserField.Items.Add(new Infragistics.Win.ValueListItem("0", VelriRex.Languages.LanguageLoader.GetText("String_None")));

            if (_StaticData.Tables["UserField"] != null)
            {
                // The ID is stored as an int, but each combo item gets the ToString form, so
                // FilterData compares data values against strings such as "-1".
                DataRow dr = _StaticData.Tables["UserField"].NewRow();
                dr["UserFieldID"] = (int)CustomField.Company;
                dr["UserFieldName"] = VelriRex.Languages.LanguageLoader.GetText("String_Company");
                _StaticData.Tables["UserField"].Rows.Add(dr);

                dr = _StaticData.Tables["UserField"].NewRow();
                dr["UserFieldID"] = (int)CustomField.Supervisor;
                dr["UserFieldName"] = VelriRex.Languages.LanguageLoader.GetText("String_Supervisor");
                _StaticData.Tables["UserField"].Rows.Add(dr);

                dr = _StaticData.Tables["UserField"].NewRow();
                dr["UserFieldID"] = (int)CustomField.Department;
                dr["UserFieldName"] = VelriRex.Languages.LanguageLoader.GetText("String_Dept"); 
                _StaticData.Tables["UserField"].Rows.Add(dr);

                dr = _StaticData.Tables["UserField"].NewRow();
                dr["UserFieldID"] = (int)CustomField.Location;
                dr["UserFieldName"] = VelriRex.Languages.LanguageLoader.GetText("String_Location");
                _StaticData.Tables["UserField"].Rows.Add(dr);
                

                // An empty filter returns every row, sorted by display name.
                DataRow[] drUserFieldSorted = _StaticData.Tables["UserField"].Select("", "UserFieldName ASC");

                if (drUserFieldSorted != null && drUserFieldSorted.Length > 0)
                {
                    foreach (DataRow dr1 in drUserFieldSorted)
                        this.cboUserField.Items.Add(new Infragistics.Win.ValueListItem(dr1["UserFieldID"].ToString(), dr1["UserFieldName"].ToString()));
                }
            }

        }
        #endregion

		#region Data Getter Methods

		/// <summary>
		/// Gets the in-list data.
		/// </summary>
		private void GetInListData()
        {
			// cboFilter.SelectedItem is read below, so nothing is loaded while no item is
			// selected.
			if (cboFilter.SelectedItem == null)
				return;

			// The selected filter's value picks the query. _FieldData and the _filter column mode
			// set by the context menu are passed along with it.
			int filterType = Convert.ToInt32(cboFilter.SelectedItem.DataValue);
			_InList = GetInListFor("InList", filterType, _FieldData, _filter);
			// Translates APBArea values using the "SystemSettingsView" resource group.
			LanguageLoader.TranslateTable(_InList.Tables[0], "SystemSettingsView", "APBArea");
			// Preview is enabled only when the reload returned rows.
			ultraToolbarsManager1.Tools["Preview"].SharedProps.Enabled = _InList.Tables[0].Rows.Count > 0;

            // An empty placeholder that FilterData fills with the chosen user-field value for each
            // person.
            DataColumn _Column1 = new DataColumn("None");
            _InList.Tables[0].Columns.Add(_Column1);

			#region Sort by DataView Object instead of Grid binding
			// Sorting the DefaultView and calling ToTable yields a name-ordered copy that replaces
			// _InList. The grid and every later step therefore use this copy, not the table that
			// was loaded.
			DataView dv = _InList.Tables[0].DefaultView;
			dv.Sort = "Name ASC";
			DataSet workingCopy = new DataSet();
			workingCopy.Tables.Add(dv.ToTable());
			_InList = workingCopy;
			#endregion
			grdBadgeHolders.DataSource = _InList;
            // UTCTime, PersonID, Badge, Facility, AreaNo and PanelTime stay in the data for time
            // conversion, user-field matching and badge removal, but are hidden. UTCOffset shows
            // only when timeFormat is 1.
            grdBadgeHolders.DisplayLayout.Bands[0].Columns["UTCTime"].Hidden = true;
            grdBadgeHolders.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = (this.timeFormat != 1);
            grdBadgeHolders.DisplayLayout.Bands[0].Columns["None"].Hidden = true; //Hide the "None" Column
            grdBadgeHolders.DisplayLayout.Bands[0].Columns["PersonID"].Hidden = true;
			

            this.grdBadgeHolders.DisplayLayout.Bands[0].Columns["TAin"].Header.VisiblePosition = 3;
            grdBadgeHolders.Rows.Band.Columns["Badge"].Hidden = true;
            grdBadgeHolders.Rows.Band.Columns["Facility"].Hidden = true;
            grdBadgeHolders.Rows.Band.Columns["AreaNo"].Hidden = true;

            grdBadgeHolders.Rows.Band.Columns["PanelTime"].Hidden = true;

            // Time is first recomputed from UTCTime and then given its display pattern, so both
            // follow the current settings after each reload.
            DoSetTimeFormat();

            SetColumnTimeFormat();

            grdBadgeHolders.Text = LanguageLoader.GetText("String_Badge_Holder_In") + " ";
            
            // Filter value 1 gets the facility title; any other filter appends its display text to
            // the base title.
            if (((cboFilter.SelectedItem.DataValue).Equals(1)))
            {
                grdBadgeHolders.Text = LanguageLoader.GetText("Report_InList_BadgeHoldersinFacility") + " ";
            }
            else
            {
                grdBadgeHolders.Text += cboFilter.SelectedItem.DisplayText;
            }

            // Counts every row in the reloaded table, regardless of any grid row filter.
            lblTotalBadges.Text = LanguageLoader.GetText("Report_Inlist_Total_Badge_Holders") + ": " + _InList.Tables[0].Rows.Count.ToString();
			TranslateColumns("Report_InList", grdBadgeHolders);

            //Widened the columns so that column name values are visible
            this.grdBadgeHolders.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            // The reloaded table's "None" column is empty, so the user-field values are filled in
            // again on every refresh.
            FilterData();
        }
        #endregion

        #region private void SetColumnTimeFormat()
        /// <summary>
        /// Skips quietly when no Time column is bound, as before the first load.
        /// </summary>
        private void SetColumnTimeFormat()
        {
            if (grdBadgeHolders.DisplayLayout.Bands[0].Columns.Exists("Time"))
            {
                if (this._ucReportStructure.Is24HourTimeFormat)
                {
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["Time"].Format = this.formatStringFor24Hours;
                }
                else
                {
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["Time"].Format = this.formatStringFor12Hours;

                }

            }
        }

        #endregion

        #region cboFilter_ValueChanged
        private void cboFilter_ValueChanged(object sender, System.EventArgs e)
        {
            GetInListData();
        }
        #endregion

        #region DoSetTimeFormat
        /// <summary>
        /// Does nothing on an empty or missing list.
        /// </summary>
        private void DoSetTimeFormat()
        {
            if (_InList != null && _InList.Tables.Count > 0 && _InList.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in _InList.Tables[0].Rows)
                {
                    SetTimeFormat(dr);
                }
            }
        }
        #endregion

        #region SetTimeFormat
        /// <summary>
        /// Computes the displayed Time from UTCTime. Mode 0 adds GetUTCOffset minutes, mode 1 adds
        /// the row's own offset, and mode 2 keeps UTC. For example, 12:00 UTC with an offset of
        /// -300 shows 07:00 in mode 1. Any other mode leaves Time as it is. Each row sets the
        /// UTCOffset column's visibility to the same value.
        /// </summary>
        private void SetTimeFormat(DataRow dr)
        {
            Int32 offset = CheckIntNull("UTCOffSet", dr);
            DateTime eventTime = Convert.ToDateTime(dr["UTCTime"]);

            switch (this.timeFormat)
            {

                case 0:
                    dr["Time"] = eventTime.AddMinutes(GetUTCOffset);
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = true;
                    break;
                case 1:
                    dr["Time"] = eventTime.AddMinutes((double)offset);
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = false;
                    break;
                case 2:
                    dr["Time"] = eventTime;
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = true;
                    break;


            }

        }
        #endregion        

        #region private void cboUserField_ValueChanged(object sender, EventArgs e)
        /// <summary>
        /// Rebuilds the user-field column for the existing rows without reloading.
        /// </summary>
        private void cboUserField_ValueChanged(object sender, System.EventArgs e)
        {
            FilterData();
        }
        #endregion

        #region FilterData
		/// <summary>
		/// Fills "None" by matching each person's PersonID against the table returned by
		/// GetUserField. Built-in fields (-1 to -4) read the column named by the enum, so -3 reads
		/// "Supervisor". Other fields read "UserFieldValue". The first match wins, and a person
		/// with no match gets an empty string.
		/// </summary>
		private void FilterData()
		{
			DataTable dt = null;
			String columnName = String.Empty;

			// The None choice hides the column and leaves its old values as they are.
			if (cboUserField.SelectedIndex <= 0)
			{
				grdBadgeHolders.Rows.Band.Columns["None"].Hidden = true; //Hide the "None" Column
				return;
			}

			if (_InList != null && _InList.Tables.Count > 0 && _InList.Tables[0].Rows.Count > 0)
			{
				if (cboUserField.SelectedItem != null)
				{
					if ((cboUserField.SelectedItem.DataValue).Equals("-1") ||
						(cboUserField.SelectedItem.DataValue).Equals("-2") ||
						(cboUserField.SelectedItem.DataValue).Equals("-3") ||
						(cboUserField.SelectedItem.DataValue).Equals("-4"))
					{
						String customFieldExpression = Enum.GetName(typeof(CustomField), Convert.ToInt32(cboUserField.SelectedItem.DataValue));
						dt = GetUserField(_InList.Tables[0], cboUserField.SelectedItem.DataValue.ToString(), false);
						columnName = customFieldExpression;
					}
					else
					{
						dt = GetUserField(_InList.Tables[0], cboUserField.SelectedItem.DataValue.ToString(), true);
						columnName = "UserFieldValue";
					}
				}
			}

			if (_InList != null && _InList.Tables.Count > 0)
			{
				foreach (DataRow dr in _InList.Tables[0].Rows)
				{
					dr["None"] = String.Empty;

					// Compares every list row with every user-field row; PersonID is compared as
					// text.
					foreach (DataRow drCust in dt.Rows)
					{
						if ((dr["PersonID"].ToString()).Equals(drCust["PersonID"].ToString()))
						{
							dr["None"] = drCust[columnName];
							break;
						}
					}
				}
			}

			// Conupted GUI, if use the name of column when we edit it (Even by select in Combobox)
			grdBadgeHolders.Rows.Band.Columns["None"].Header.Caption = cboUserField.Text;
			grdBadgeHolders.Rows.Band.Columns["None"].Hidden = false; //The column:: UserField
			grdBadgeHolders.Rows.Band.Columns["None"].Header.ToolTipText = cboUserField.Text;

		} 
		#endregion
		#endregion

		#region MenuItemClick

		/// <summary>
		/// The first five items switch which APB and TA columns are visible and set _filter to 0 to
		/// 4. Every click, including removal, ends with GetInListData, so the new _filter reaches
		/// the query and removed badges drop out of the list.
		/// </summary>
		private void mnuInlist_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            grdBadgeHolders.ContextMenuStrip.Hide();
			switch (e.ClickedItem.Name)
            {

                case "showAllToolStripMenuItem":
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["APBArea"].Hidden = false;
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["APBIn"].Hidden = false;
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["TAIn"].Hidden = false;
                    _filter = 0;
                    break;

                case "showTAOnlyToolStripMenuItem":
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["APBArea"].Hidden = true;
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["APBIn"].Hidden = true;
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["TAIn"].Hidden = false;
                    _filter = 1;
                    break;

                case "showAPBAreasOnlyToolStripMenuItem":
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["APBIn"].Hidden = true;
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["APBArea"].Hidden = false;
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["TAIn"].Hidden = true;
                    _filter = 2;
                    break;

                case "showAPBOnlyToolStripMenuItem":
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["APBIn"].Hidden = false;
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["APBArea"].Hidden = true;
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["TAIn"].Hidden = true;
                    _filter = 3;
                    break;

                case "dontShowTToolStripMenuItem":
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["APBArea"].Hidden = false;
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["APBIn"].Hidden = false;
                    grdBadgeHolders.DisplayLayout.Bands[0].Columns["TAIn"].Hidden = true;
                    _filter = 4;
                    break;

				case "mnuRemoveHighLightedBadge":

					// Check if we have to ask the user (before deleting the On-Site PIN) if we should remove the badge holder 
					// from the list as well, or just deleting the on-site pin from the list)
					if (grdBadgeHolders.Selected.Rows.Count > 0)
					{
						// Starts true when the user has already confirmed once in this form, so no
						// prompt is shown.
						bool validRemoval = warnOnlyOnceRemoveHighLightedBadge;
						if (!validRemoval)
						{
							validRemoval = PluginBase.ShowMessageOkCancel(LanguageLoader.GetText("String_RemoveHiLite_Prompt"), LanguageLoader.GetText("String_Badge_Holder_In"), MessageBoxOptions.DefaultDesktopOnly) == DialogResult.OK;
							warnOnlyOnceRemoveHighLightedBadge = validRemoval;
						}
						if (validRemoval)
						{
							// Uses each selected row's hidden Badge, Facility and AreaNo cells.
							// The first non-empty error message is shown and stops the remaining
							// removals.
							foreach (UltraGridRow gridRow in grdBadgeHolders.Selected.Rows)
							{
								var errorMessage = VelriRex.BL.ClientDataHandler.ClientData.RemoveBadgeFromInlist(Convert.ToInt64(gridRow.Cells["Badge"].Value), Convert.ToInt32(gridRow.Cells["Facility"].Value), Convert.ToInt32(gridRow.Cells["AreaNo"].Value));
								if (!string.IsNullOrEmpty(errorMessage))
								{
									PluginBase.ShowMessage(errorMessage);
									break;
								}
							}
						}
					}
                    break;

            }
            GetInListData();
        }
		#endregion

		#endregion

		#region Additional methods for handling screen behaviours

		protected override string SecurityScreenName => ScreenName;

		protected override int ScreenDeviceType => 9;

		/// <summary>
		/// Starting and stopping here is the only control of the timer apart from the tick handler
		/// and closing.
		/// </summary>
		private void chkAutoRefresh_CheckedChanged(object sender, EventArgs e)
		{

			if ((chkAutoRefresh.Checked))
				_Timer.Start();
			else
				_Timer.Stop();

		}

		/// <summary>
		/// opens the screen.
		/// assigns security property to controls.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void InListParameter_Load(object sender, EventArgs e)
        {
            // Applies security to the report-structure control. The remove item is then limited by
            // screen name, and by security level: level 1 disables it and level 2 hides it.
            this.ApplySecurity(_ucReportStructure);
            //since this is available only in ScreenUserParameter form, other screens doesnt require this button so hide it .
            mnuRemoveHighLightedBadge.Visible = !(this.ScreenName == "Report Inlist");
            grdBadgeHolders.ContextMenuStrip = mnuInlist;

            int securityLevel = GetSecurityLevel("mnuRemoveHighLightedBadge");
            if (securityLevel == 1)
            {
                this.mnuRemoveHighLightedBadge.Enabled = false;
            }
            else if (securityLevel == 2)
            {
                this.mnuRemoveHighLightedBadge.Visible = false;
            }
            // Runs once more on Load so the Time column follows the 24-hour default of
            // _ucReportStructure.
            SetColumnTimeFormat();
        }

		/// <summary>
		/// stop timer while form is closing.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void InListParameter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // _Timer is null when the form came from the string constructor.
            if (_Timer != null)
            {
                _Timer.Stop();
            }
        }

		/// <summary>
		/// triggers when mouse clicking in ContextMenuStrip.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void grdBadgeHolders_MouseDown(object sender, MouseEventArgs e)
		{
			// Each right-click first shows every item and recomputes the remove item's visibility.
			// A hit test then finds the row under the cursor, which is selected and activated so
			// removal acts on it. Off a data row, only the first item (Show All) stays visible.
			if (e.Button == MouseButtons.Right)
			{
				SetVisibleStatusToContextMenu(true);
				mnuRemoveHighLightedBadge.Visible = !(this.ScreenName == "Report Inlist") && GetSecurityLevel("mnuRemoveHighLightedBadge") != 2;

				UltraGridRow row = ((UltraGrid)sender).DisplayLayout.UIElement.ElementFromPoint(e.Location).GetContext(typeof(UltraGridRow)) as UltraGridRow;

				if (row != null && row.IsDataRow)
				{
					row.Selected = true;
					row.Activate();
					grdBadgeHolders.ContextMenuStrip = mnuInlist;
				}
				else
				{
					SetVisibleStatusToContextMenu(false);
					mnuInlist.Items[0].Visible = true;
				}
			}
		}

		/// <summary>
		/// to hide some items in ContextMenuStrip
		/// </summary>
		/// <param name="b"></param>
		private void SetVisibleStatusToContextMenu(bool b)
		{
			foreach (ToolStripItem t in mnuInlist.Items)
				t.Visible = b;
		}
		#endregion

		#region Designer Generated Methods
		protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand _grdBadgeHolders_Band_0 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _grdBadgeHolders_Band_0_Column_2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _grdBadgeHolders_Band_0_Column_3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("APBArea");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _grdBadgeHolders_Band_0_Column_9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("APBIn");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _grdBadgeHolders_Band_0_Column_5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TAIn");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _grdBadgeHolders_Band_0_Column_6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Reader");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _grdBadgeHolders_Band_0_Column_1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Time");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _grdBadgeHolders_Band_0_Column_7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("None");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _grdBadgeHolders_Band_0_Column_8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("UTCOffset");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _grdBadgeHolders_Band_0_Column_4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("UTCTime");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn _dmInlist_Band_0_Column_2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn _dmInlist_Band_0_Column_3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("APBArea");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn _dmInlist_Band_0_Column_9 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("APBIn");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn _dmInlist_Band_0_Column_5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("TAIn");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn _dmInlist_Band_0_Column_6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Reader");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn _dmInlist_Band_0_Column_1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Time");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn _dmInlist_Band_0_Column_7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("None");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn _dmInlist_Band_0_Column_8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("UTCOffset");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn _dmInlist_Band_0_Column_4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("UTCTime");
            this.grdBadgeHolders = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSource3 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.mnuInlist = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAPBAreasOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAPBOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTAOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dontShowTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRemoveHighLightedBadge = new System.Windows.Forms.ToolStripMenuItem();
            this.cboFilter = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblSelectFilter = new Infragistics.Win.Misc.UltraLabel();
            this.cboUserField = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblUserField = new Infragistics.Win.Misc.UltraLabel();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this._ucReportStructure = new VelriRex.Reports.ucReportStructure();
            this.chkAutoRefresh = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblTotalBadges = new Infragistics.Win.Misc.UltraLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkInlistGeneralReport = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
            this.gboBaseReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdBadgeHolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource3)).BeginInit();
            this.mnuInlist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserField)).BeginInit();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoRefresh)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkInlistGeneralReport)).BeginInit();
            this.SuspendLayout();
            // 
            // gboBaseReport
            // 
            this.gboBaseReport.ContentPadding.Bottom = 3;
            this.gboBaseReport.ContentPadding.Left = 3;
            this.gboBaseReport.ContentPadding.Right = 3;
            this.gboBaseReport.ContentPadding.Top = 8;
            this.gboBaseReport.Controls.Add(this.grdBadgeHolders);
            this.gboBaseReport.Controls.Add(this.panel1);
            this.gboBaseReport.Controls.Add(this.ultraPanel1);
            this.gboBaseReport.Size = new System.Drawing.Size(744, 539);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            // 
            // grdBadgeHolders
            // 
            this.grdBadgeHolders.DataSource = this.ultraDataSource3;
            _grdBadgeHolders_Band_0_Column_2.Header.VisiblePosition = 0;
            _grdBadgeHolders_Band_0_Column_2.Width = 78;
            _grdBadgeHolders_Band_0_Column_3.Header.VisiblePosition = 1;
            _grdBadgeHolders_Band_0_Column_3.Width = 66;
            _grdBadgeHolders_Band_0_Column_9.Header.VisiblePosition = 2;
            _grdBadgeHolders_Band_0_Column_9.Width = 84;
            _grdBadgeHolders_Band_0_Column_5.Header.VisiblePosition = 3;
            _grdBadgeHolders_Band_0_Column_5.Width = 80;
            _grdBadgeHolders_Band_0_Column_6.Header.VisiblePosition = 4;
            _grdBadgeHolders_Band_0_Column_6.Width = 85;
            _grdBadgeHolders_Band_0_Column_1.Header.VisiblePosition = 5;
            _grdBadgeHolders_Band_0_Column_1.Width = 80;
            _grdBadgeHolders_Band_0_Column_7.Header.VisiblePosition = 6;
            _grdBadgeHolders_Band_0_Column_7.Width = 72;
            _grdBadgeHolders_Band_0_Column_8.Header.VisiblePosition = 7;
            _grdBadgeHolders_Band_0_Column_8.Width = 80;
            _grdBadgeHolders_Band_0_Column_4.Header.VisiblePosition = 8;
            _grdBadgeHolders_Band_0_Column_4.Width = 79;
            _grdBadgeHolders_Band_0.Columns.AddRange(new object[] {
            _grdBadgeHolders_Band_0_Column_2,
            _grdBadgeHolders_Band_0_Column_3,
            _grdBadgeHolders_Band_0_Column_9,
            _grdBadgeHolders_Band_0_Column_5,
            _grdBadgeHolders_Band_0_Column_6,
            _grdBadgeHolders_Band_0_Column_1,
            _grdBadgeHolders_Band_0_Column_7,
            _grdBadgeHolders_Band_0_Column_8,
            _grdBadgeHolders_Band_0_Column_4});
            _grdBadgeHolders_Band_0.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdBadgeHolders.DisplayLayout.BandsSerializer.Add(_grdBadgeHolders_Band_0);
            this.grdBadgeHolders.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.grdBadgeHolders.DisplayLayout.Override.FilterOperandStyle = Infragistics.Win.UltraWinGrid.FilterOperandStyle.Combo;
            this.grdBadgeHolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdBadgeHolders.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdBadgeHolders.Location = new System.Drawing.Point(6, 43);
            this.grdBadgeHolders.Name = "grdBadgeHolders";
            this.fieldSecurityComponent.SetSecurityKey(this.grdBadgeHolders, "Badge Holders in Facility");
            this.grdBadgeHolders.Size = new System.Drawing.Size(732, 367);
            this.grdBadgeHolders.TabIndex = 2;
            this.grdBadgeHolders.Text = "Badge Holders in Facility";
            this.grdBadgeHolders.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdBadgeHolders_MouseDown);
            // 
            // ultraDataSource3
            // 
            this.ultraDataSource3.Band.Columns.AddRange(new object[] {
            _dmInlist_Band_0_Column_2,
            _dmInlist_Band_0_Column_3,
            _dmInlist_Band_0_Column_9,
            _dmInlist_Band_0_Column_5,
            _dmInlist_Band_0_Column_6,
            _dmInlist_Band_0_Column_1,
            _dmInlist_Band_0_Column_7,
            _dmInlist_Band_0_Column_8,
            _dmInlist_Band_0_Column_4});
            // 
            // mnuInlist
            // 
            this.mnuInlist.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showAllToolStripMenuItem,
            this.showAPBAreasOnlyToolStripMenuItem,
            this.showAPBOnlyToolStripMenuItem,
            this.showTAOnlyToolStripMenuItem,
            this.dontShowTToolStripMenuItem,
            this.mnuRemoveHighLightedBadge});
            this.mnuInlist.Name = "mnuInlist";
            this.mnuInlist.Size = new System.Drawing.Size(223, 136);
            this.mnuInlist.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuInlist_ItemClicked);
            // 
            // showAllToolStripMenuItem
            // 
            this.showAllToolStripMenuItem.Name = "showAllToolStripMenuItem";
            this.showAllToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.showAllToolStripMenuItem.Text = "Show All";
            // 
            // showAPBAreasOnlyToolStripMenuItem
            // 
            this.showAPBAreasOnlyToolStripMenuItem.Name = "showAPBAreasOnlyToolStripMenuItem";
            this.showAPBAreasOnlyToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.showAPBAreasOnlyToolStripMenuItem.Text = "Show APB Areas Only";
            // 
            // showAPBOnlyToolStripMenuItem
            // 
            this.showAPBOnlyToolStripMenuItem.Name = "showAPBOnlyToolStripMenuItem";
            this.showAPBOnlyToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.showAPBOnlyToolStripMenuItem.Text = "Show APB Only";
            // 
            // showTAOnlyToolStripMenuItem
            // 
            this.showTAOnlyToolStripMenuItem.Name = "showTAOnlyToolStripMenuItem";
            this.showTAOnlyToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.showTAOnlyToolStripMenuItem.Text = "Show T&&A Only";
            // 
            // dontShowTToolStripMenuItem
            // 
            this.dontShowTToolStripMenuItem.Name = "dontShowTToolStripMenuItem";
            this.dontShowTToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.dontShowTToolStripMenuItem.Text = "Dont Show T&&A ";
            // 
            // mnuRemoveHighLightedBadge
            // 
            this.mnuRemoveHighLightedBadge.Name = "mnuRemoveHighLightedBadge";
            this.mnuRemoveHighLightedBadge.Size = new System.Drawing.Size(222, 22);
            this.mnuRemoveHighLightedBadge.Text = "Remove HighLighted Badge";
            // 
            // cboFilter
            // 
            this.cboFilter.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboFilter.Location = new System.Drawing.Point(68, 3);
            this.cboFilter.Name = "cboFilter";
            this.fieldSecurityComponent.SetSecurityKey(this.cboFilter, "Select Filter");
            this.cboFilter.Size = new System.Drawing.Size(212, 21);
            this.cboFilter.TabIndex = 0;
            this.cboFilter.ValueChanged += new System.EventHandler(this.cboFilter_ValueChanged);
            // 
            // lblSelectFilter
            // 
            this.lblSelectFilter.Location = new System.Drawing.Point(0, 4);
            this.lblSelectFilter.Name = "lblSelectFilter";
            this.fieldSecurityComponent.SetSecurityKey(this.lblSelectFilter, "Select Filter");
            this.lblSelectFilter.Size = new System.Drawing.Size(79, 18);
            this.lblSelectFilter.TabIndex = 3;
            this.lblSelectFilter.Text = "Select Filter:";
            // 
            // cboUserField
            // 
            this.cboUserField.DropDownListWidth = -1;
            this.cboUserField.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboUserField.Location = new System.Drawing.Point(347, 3);
            this.cboUserField.Name = "cboUserField";
            this.fieldSecurityComponent.SetSecurityKey(this.cboUserField, "User Field");
            this.cboUserField.Size = new System.Drawing.Size(162, 21);
            this.cboUserField.TabIndex = 11;
            this.cboUserField.ValueChanged += new System.EventHandler(this.cboUserField_ValueChanged);
            // 
            // lblUserField
            // 
            this.lblUserField.AutoSize = true;
            this.lblUserField.Location = new System.Drawing.Point(286, 6);
            this.lblUserField.Name = "lblUserField";
            this.fieldSecurityComponent.SetSecurityKey(this.lblUserField, "User Field");
            this.lblUserField.Size = new System.Drawing.Size(56, 14);
            this.lblUserField.TabIndex = 12;
            this.lblUserField.Text = "User Field";
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.chkInlistGeneralReport);
            this.ultraPanel1.ClientArea.Controls.Add(this._ucReportStructure);
            this.ultraPanel1.ClientArea.Controls.Add(this.chkAutoRefresh);
            this.ultraPanel1.ClientArea.Controls.Add(this.lblTotalBadges);
            this.ultraPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ultraPanel1.Location = new System.Drawing.Point(6, 410);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(732, 123);
            this.ultraPanel1.TabIndex = 13;
            // 
            // _ucReportStructure
            // 
            this._ucReportStructure.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._ucReportStructure.Is24HourTimeFormat = true;
            this._ucReportStructure.Location = new System.Drawing.Point(0, 28);
            this._ucReportStructure.Name = "_ucReportStructure";
            this._ucReportStructure.ReportTitle = "";
            this.fieldSecurityComponent.SetSecurityKey(this._ucReportStructure, "Report Criteria");
            this._ucReportStructure.ShowReportStructure = true;
            this._ucReportStructure.Size = new System.Drawing.Size(732, 95);
            this._ucReportStructure.TabIndex = 16;
            // 
            // chkAutoRefresh
            // 
            this.chkAutoRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAutoRefresh.Location = new System.Drawing.Point(510, 5);
            this.chkAutoRefresh.Name = "chkAutoRefresh";
            this.fieldSecurityComponent.SetSecurityKey(this.chkAutoRefresh, "Auto Refresh");
            this.chkAutoRefresh.Size = new System.Drawing.Size(89, 21);
            this.chkAutoRefresh.TabIndex = 14;
            this.chkAutoRefresh.Text = "Auto Refresh";
            // 
            // lblTotalBadges
            // 
            this.lblTotalBadges.AutoSize = true;
            this.lblTotalBadges.Location = new System.Drawing.Point(9, 8);
            this.lblTotalBadges.Name = "lblTotalBadges";
            this.fieldSecurityComponent.SetSecurityKey(this.lblTotalBadges, "Total Badge Holders");
            this.lblTotalBadges.Size = new System.Drawing.Size(26, 14);
            this.lblTotalBadges.TabIndex = 15;
            this.lblTotalBadges.Text = "total";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cboFilter);
            this.panel1.Controls.Add(this.cboUserField);
            this.panel1.Controls.Add(this.lblSelectFilter);
            this.panel1.Controls.Add(this.lblUserField);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(6, 11);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(732, 32);
            this.panel1.TabIndex = 14;
            // 
            // chkInlistGeneralReport
            // 
            this.chkInlistGeneralReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkInlistGeneralReport.AutoSize = true;
            this.chkInlistGeneralReport.Location = new System.Drawing.Point(434, 82);
            this.chkInlistGeneralReport.Name = "chkInlistGeneralReport";
            this.fieldSecurityComponent.SetSecurityKey(this.chkInlistGeneralReport, "Show report without Reader group");
            this.chkInlistGeneralReport.Size = new System.Drawing.Size(193, 17);
            this.chkInlistGeneralReport.TabIndex = 18;
            this.chkInlistGeneralReport.Text = "Show report without Reader group";
            // 
            // InListParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 564);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(750, 588);
            this.Name = "InListParameter";
            this.ShowInTaskbar = true;
            this.Text = "Badge Holders In";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InListParameter_FormClosing);
            this.Load += new System.EventHandler(this.InListParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
            this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdBadgeHolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource3)).EndInit();
            this.mnuInlist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserField)).EndInit();
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ClientArea.PerformLayout();
            this.ultraPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoRefresh)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkInlistGeneralReport)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#region Local Variables
		/// <summary>
		/// Bound at design time to ultraDataSource3 for its column layout; GetInListData later
		/// rebinds it to _InList.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraGrid grdBadgeHolders;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cboFilter;
        private Infragistics.Win.Misc.UltraLabel lblSelectFilter;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource3;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboUserField;
        private Infragistics.Win.Misc.UltraLabel lblUserField;
        private ContextMenuStrip mnuInlist;
        private ToolStripMenuItem showAllToolStripMenuItem;
        private ToolStripMenuItem showAPBAreasOnlyToolStripMenuItem;
        private ToolStripMenuItem showAPBOnlyToolStripMenuItem;
        private ToolStripMenuItem showTAOnlyToolStripMenuItem;
        private ToolStripMenuItem dontShowTToolStripMenuItem;
        private ToolStripMenuItem mnuRemoveHighLightedBadge;
        /// <summary>
        /// Supplies the title, report-structure flag and 24-hour choice that ProcessReport,
        /// PrepairedData and SetColumnTimeFormat read.
        /// </summary>
        private VelriRex.Reports.ucReportStructure _ucReportStructure;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAutoRefresh;
        private Infragistics.Win.Misc.UltraLabel lblTotalBadges;
		private Panel panel1;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkInlistGeneralReport;

		#endregion

	}
}
