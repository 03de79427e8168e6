/*
 * Runs the operators report, which has no filters beyond the partition and the report-structure
 * settings. ProcessReport checks the partition and fetches the data into oSet. When rows exist, it
 * also builds a new OperatorsReport and writes localized labels and colours into the report's
 * objects. PrepareReport formats LastEdited and stores the set in oBaseReportSet for the preview.
 * Export2Excel later exports a copy of that stored set without the PK column. PrintReport sends
 * the same data to the configured printer without the date formatting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.Reports.Operators.CrystalTemplate;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Logging;
using CrystalDecisions.CrystalReports.Engine;

namespace VelriRex.Reports
{
    /// <summary>
    /// popup screen to filter operators report
    /// </summary>
    public class OperatorsParameter : BaseReportScreen
    {
        #region private objects
        private DataSet oSet;
        private IContainer components;
        /// <summary>
        /// Supplies the title, the report-structure flag and the 24-hour flag, which ProcessReport
        /// reads on each run.
        /// </summary>
        private ucReportStructure _ucReportStructure;
        /// <summary>
        /// Assigned last in the constructor, which is why Export2Excel checks it for null before
        /// logging.
        /// </summary>
        private ILog Log;
        #endregion	

        #region constructors
        public OperatorsParameter()
        {
            InitializeComponent();
            {
                SetupData();

                SetLanguageResource();
                // Overrides the designer default of true, so the report-structure option starts
                // switched off.
                _ucReportStructure.ShowReportStructure = false;
                Log = Logger.GetLogger<OperatorsParameter>();
            }
            
        }

        #region Set Data
        private void SetLanguageResource()
        {
            Text = LanguageLoader.GetText("Report_Operators_Heading");
        }
        private void SetLanguageResource(ref CrystalDecisions.CrystalReports.Engine.ReportDocument rptClass)
        {
			// Gives three section indices matched by position to the three colours below.
			int[] iSections = new int[] { 1, 3, 4 };
			

			System.Drawing.Color[] cLogoColors = new System.Drawing.Color[3];
			cLogoColors[0] = Green;
			cLogoColors[1] = White;
			cLogoColors[2] = Green;
			// After the colours are applied, each named text object in sections 0, 1 and 2 is
			// looked up. The 'as' cast gives null for a missing or non-text object, so renaming a
			// template object makes these assignments throw a NullReferenceException.
			SetColor(ref rptClass, iSections, cLogoColors);

            (rptClass.ReportDefinition.Sections[0].ReportObjects["txtHeader"] as
                CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("Report_Operators_Heading");

            (rptClass.ReportDefinition.Sections[0].ReportObjects["txtPDate"] as
                CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_ReportDate");

            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtStructure"] as
                CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_ReportStructure");

            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtName"] as
                CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_Name");
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtName"] as
            CrystalDecisions.CrystalReports.Engine.TextObject).Color = White;

            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtScreenName"] as
                CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_Screen_Name");

            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtPrivilege"] as
                CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("Report_Operators_Privilege");

            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtAckTime"] as
                CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("Report_Operators_AckTime");

            (rptClass.ReportDefinition.Sections[2].ReportObjects["txtAckTimeUnit1"] as
            CrystalDecisions.CrystalReports.Engine.TextObject).Text = LanguageLoader.GetText("Common_Seconds");

            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as
               CrystalDecisions.CrystalReports.Engine.TextObject).Text =
               LanguageLoader.GetText("String_LastEdited");
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as
            CrystalDecisions.CrystalReports.Engine.TextObject).Color = White;
        }

        /// <summary>
        /// Called from the constructor; it has no body, so no lookup data is bound on this screen.
        /// </summary>
        private void SetupData()
        {

        }

        #endregion
        #endregion

        #region overriden properties
        #region Print Functions Overriden
        /// <summary>
        /// Print current report
        /// </summary>
        protected override void PrintReport()
        {
            // ProcessReport may leave oSet null or without rows; the check below decides whether
            // anything prints.
            ProcessReport();
            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                rptClass.SetDataSource(oSet.Tables[0]);
                // Nothing is printed unless event printing is on and a printer name is configured.
                if (ClientData.UseEventPrinting() && !string.IsNullOrEmpty(ClientData.ReportPrinter()))
                {
                    try
                    {
						rptClass.SetParameterValue("ShowReportStructure", ShowReportStructure);	//To Print out the Report Structure Information
						rptClass.SetParameterValue("PrintDateTime", PrintDateTime);	//To Print out the Report Date & Time
                        rptClass.PrintOptions.PrinterName = ClientData.ReportPrinter();
                        // Prints one collated copy of all pages, since a start and end page of 0
                        // mean the whole report.
                        rptClass.PrintToPrinter(1, true, 0, 0);
                    }
                    catch (System.Exception e)						//catch the exception					
                    {
                        MessageBox.Show(e.ToString());
                    }                 
                }
            }
        }
        #endregion
        /// <summary>
        /// Prepare current report
        /// </summary>
        protected override void PrepareReport()
        {
            ProcessReport();
            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                // LastEdited is formatted only on this preview path and only when the column
                // exists; PrintReport sends the unformatted values.
                if (oSet.Tables[0].Columns.Contains("LastEdited"))
                {
                    foreach (DataRow dr in oSet.Tables[0].Rows)
                    {
                        FormatDateTimeExt(dr, "LastEdited");
                    }
                }

                // This stored set is what Export2Excel later reads, so the export reflects the
                // last preview shown.
                oBaseReportSet = oSet;
                ShowReport(oSet, rptClass, ReportTitle);
            }
        }
        #region Export to Excel Overriden
        protected override void Export2Excel(string output_xls)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Reads the first table from the last successful PrepareReport, not from the
                // current oSet.
                DataTable dt = oBaseReportSet.Tables[0];

                // Works on a copy, so removing the PK column does not change the table behind the
                // preview.
                dt = RemoveCols(dt);

                SaveReportDataToExcel(dt, output_xls);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("Export2Excel : ex.message : {0} | ex.StackTrace: {1}", ex.Message, ex.StackTrace);

                // The error is logged and then thrown again so the caller sees it; the finally
                // block still restores the cursor.
                throw ex;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Remove the PK Column
        /// </summary>
        /// <param name="dtOrig"></param>
        /// <returns></returns>
        private DataTable RemoveCols(DataTable dtOrig)
        {
            // Copy duplicates both schema and rows; when there is no PK column, the copy is
            // returned unchanged.
            DataTable dt = dtOrig.Copy();
            if (dt.Columns.Contains("PK"))
                dt.Columns.Remove("PK");

            return dt;
        }
        #endregion

        #endregion
        #region private functions
        private void ProcessReport()
        {
            // check if partion is selected
            if (cboPartition.SelectedIndex < 0)
            {
                PluginBase.ShowInformationMessage(
                    LanguageLoader.GetText("String_Partition_Not_Assigned"),
                    LanguageLoader.GetText("String_Information"));
                // Clearing oSet makes the row checks in PrintReport and PrepareReport skip the
                // report.
                oSet = null;
                return;
            }

            // Change the cursor to the wait cursor.
            Cursor = Cursors.WaitCursor;

            // try to build the report
            ReportTitle = _ucReportStructure.ReportTitle;
            // These values are read before the data call, so they are updated even when no report
            // is produced.
            ShowReportStructure = _ucReportStructure.ShowReportStructure;
			Is24HourTimeFormat =  _ucReportStructure.Is24HourTimeFormat;
            
            try
            {
                // get the data for the report
                oSet = GetDataForOperatorsReport();
            }
            catch (Exception e)
            {
                // send a error message box.
                MessageBox.Show(e.Message);
                // Clearing oSet here stops the row checks from using data from an earlier run.
                oSet = null;
                // The cursor is reset before this return and before the one after the empty data
                // check.
                Cursor = Cursors.Default;
                return;
            }

            // check if the data set exists
            if (!IsDataExist(oSet))
            {
                Cursor = Cursors.Default;
                return;
            }

            // instantiate a variable of type CrystalReport.
            rptClass = new OperatorsReport();
           
            // Labels and colours must be applied to each new report instance, because a fresh
            // OperatorsReport carries only its template text.
            SetLanguageResource(ref rptClass);

            Cursor = Cursors.Default;
            
            // The cursor is already reset at this point, so the UTC changes below run under the
            // normal cursor.
            SuppressUTCOffset(rptClass);

			// The 'as' cast gives null when txtUTCOffset is missing or is not a field object, and
			// the colour change is then skipped.
			FieldObject utc = rptClass.ReportDefinition.Sections[1].ReportObjects["txtUTCOffset"] as FieldObject;
			
            //Modify For UTC Offset -TimeZone
            if (utc != null)
            {
                utc.Color = White;
            }
        }
        #endregion
        #region overriden properties
        protected override string SecurityScreenName
        {
            get
            {
                // Used as the screen's name for security checks; changing it changes which
                // permissions apply.
                return "Report Operator";
            }
        }
        
        protected override int ScreenDeviceType
        {
            get { return 34; }
        }
        #endregion
        #region event handlers
        /// <summary>
        /// to set the form security
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OperatorsParameter_Load(object sender, System.EventArgs e)
        {
            // apply the securities
            ApplySecurity(_ucReportStructure);
        }
        #endregion

        #region Timezone Convertion


        /// <summary>
        /// Does nothing for a null set, a set with no tables or an empty first table; otherwise it
        /// adjusts every row of the first table.
        /// </summary>
        private void DoSetTimeFormat(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0)
                if (ds.Tables[0].Rows.Count > 0)
                    foreach (DataRow dr in ds.Tables[0].Rows)
                        SetTimeFormat(dr);
        }

        private void SetTimeFormat(DataRow dr)
        {
            // Reads the per-row offset in minutes through CheckIntNull under the column name
            // UTCOffSet.
            int UTCOffset = CheckIntNull("UTCOffSet", dr); //Added for TimeZone
            // Convert.ToDateTime throws when LastEdited holds DBNull, so every row must have a
            // value here.
            DateTime Triggertime = Convert.ToDateTime(dr["LastEdited"]);
            switch (timeFormat)
            {
                case 0:     //Server Time
                    dr["LastEdited"] = Triggertime;
                    break;
                case 1:     //UTC Time
                    // For a timeFormat of 1, the offset is added in minutes; for example, 10:00
                    // with an offset of 120 becomes 12:00. Values 0 and 2 write back the unchanged
                    // time, and any other value leaves the row untouched.
                    dr["LastEdited"] = Triggertime.AddMinutes(UTCOffset);
                    break;
                case 2:     //Local Time
                    dr["LastEdited"] = Triggertime;
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region dispose's region
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region component designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._ucReportStructure = new VelriRex.Reports.ucReportStructure();
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
            this.gboBaseReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gboBaseReport
            // 
            this.gboBaseReport.ContentPadding.Bottom = 3;
            this.gboBaseReport.ContentPadding.Left = 3;
            this.gboBaseReport.ContentPadding.Right = 3;
            this.gboBaseReport.ContentPadding.Top = 6;
            this.gboBaseReport.Controls.Add(this._ucReportStructure);
            this.gboBaseReport.Size = new System.Drawing.Size(419, 117);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            // 
            // _ucReportStructure
            // 
            this._ucReportStructure.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._ucReportStructure.Is24HourTimeFormat = true;
            this._ucReportStructure.Location = new System.Drawing.Point(6, 18);
            this._ucReportStructure.Name = "_ucReportStructure";
            this.fieldSecurityComponent.SetSecurityKey(this._ucReportStructure, "Report Criteria");
            this._ucReportStructure.ShowReportStructure = true;
            this._ucReportStructure.Size = new System.Drawing.Size(407, 93);
            this._ucReportStructure.TabIndex = 0;
            // 
            // OperatorsParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 163);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(425, 177);
            this.Name = "OperatorsParameter";
            this.ShowInTaskbar = true;
            this.Load += new System.EventHandler(this.OperatorsParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
            this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
	}
}
