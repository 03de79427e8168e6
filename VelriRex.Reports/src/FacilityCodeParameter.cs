/*
 * Builds and outputs the facility code report: it fetches report data, fills a localized Crystal
 * report template and either hands it to ShowReport or prints it. PrintReport and PrepareReport
 * each call ProcessReport first. ProcessReport reads the title, structure flag and time format
 * from the report-structure control, fills oSet and builds a new rptClass. Each caller then checks
 * oSet for rows again before using it, because ProcessReport can return with oSet null or empty.
 * PrepareReport formats LastEdit per row before showing; PrintReport binds the first table and
 * prints only when event printing is configured.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;

using VelriRex.Plugin.Common;
using VelriRex.Reports.FacilityCode.CrystalTemplate;
using VelriRex.Languages;

namespace VelriRex.Reports
{
	public class FacilityCodeParameter : BaseReportScreen
	{
		/// <summary>
		/// Result of the most recent ProcessReport call, read by PrintReport and PrepareReport; set
		/// to null when no partition is selected.
		/// </summary>
		private DataSet		oSet;
		private System.ComponentModel.IContainer components;

        private ucReportStructure _ucReportStructure;

		public FacilityCodeParameter()
		{
			InitializeComponent();

			SetupData();

			this.Text = LanguageLoader.GetText("String_FacilityCodeReport");
		}

		/// <summary>
		/// Colors three report sections, then sets localized captions on named text objects in
		/// sections 0 and 1; each named object must be a TextObject, since the as-cast yields null
		/// and the following assignment would throw.
		/// </summary>
		private void SetLanguageResource(ref ReportDocument rptClass)
		{
			// Paired by position with formatTextColor, so section 1 gets green, section 3 white
			// and section 4 green; both arrays must keep the same length.
			int[] formatSectionIndex = {1, 3, 4};
			Color[] formatTextColor = {	Color.Green,
										Color.White,
										Color.Green
									   };

			SetColor(ref rptClass, formatSectionIndex, formatTextColor);

			(rptClass.ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject).Text =  LanguageLoader.GetText("String_FacilityCodeReport");
			(rptClass.ReportDefinition.Sections[0].ReportObjects["txtPDate"] as TextObject).Text = LanguageLoader.GetText("String_ReportDate");

			(rptClass.ReportDefinition.Sections[1].ReportObjects["txtStructure"] as TextObject).Text = LanguageLoader.GetText("String_ReportStructure");

			(rptClass.ReportDefinition.Sections[1].ReportObjects["txtFacilityCode1"] as TextObject).Text = LanguageLoader.GetText("String_FacilityCode");
			(rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanelID"] as TextObject).Text = LanguageLoader.GetText("String_PanelNo");
			(rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanelID"] as TextObject).Color = Color.White;
			(rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanel"] as TextObject).Text = LanguageLoader.GetText("String_Panel");
			(rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanel"] as TextObject).Color = Color.White;
			(rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastEdit"] as TextObject).Text = LanguageLoader.GetText("String_LastEdited");
			(rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastEdit"] as TextObject).Color = Color.White;

			(rptClass.ReportDefinition.Sections[1].ReportObjects["txtSL1"] as TextObject).Text = LanguageLoader.GetText("Report_SL");

			(rptClass.ReportDefinition.Sections[1].ReportObjects["txtFacilityCode2"] as TextObject).Text = LanguageLoader.GetText("String_FacilityCode");
			(rptClass.ReportDefinition.Sections[1].ReportObjects["txtSL2"] as TextObject).Text = LanguageLoader.GetText("Report_SL");
			
			(rptClass.ReportDefinition.Sections[1].ReportObjects["txtFacilityCode3"] as TextObject).Text = LanguageLoader.GetText("String_FacilityCode");
			(rptClass.ReportDefinition.Sections[1].ReportObjects["txtSL3"] as TextObject).Text = LanguageLoader.GetText("Report_SL");
			
			(rptClass.ReportDefinition.Sections[1].ReportObjects["txtFacilityCode4"] as TextObject).Text = LanguageLoader.GetText("String_FacilityCode");
			(rptClass.ReportDefinition.Sections[1].ReportObjects["txtSL4"] as TextObject).Text = LanguageLoader.GetText("Report_SL");
		}

		private void SetupData (){
			
		}

		protected override void PrintReport() 
		{
			ProcessReport();

			// The guard is repeated because ProcessReport returns early when no partition is
			// selected, the fetch fails or no data exists. In those cases oSet is null or holds
			// no rows.
			if( oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0 )
			{
				// Only the first table is bound to the report.
				rptClass.SetDataSource(oSet.Tables[0]);

				// With event printing off or no printer name configured, the data is bound but
				// nothing is printed.
				if ( VelriRex.BL.ClientDataHandler.ClientData.UseEventPrinting() && !string.IsNullOrEmpty(VelriRex.BL.ClientDataHandler.ClientData.ReportPrinter()) )
				{	
					try
					{
						// These parameters are set only on this print path, using the values
						// ProcessReport copied from the structure control.
						rptClass.SetParameterValue("ShowReportStructure", ShowReportStructure);
						rptClass.SetParameterValue("PrintDateTime", PrintDateTime);

						rptClass.PrintOptions.PrinterName = VelriRex.BL.ClientDataHandler.ClientData.ReportPrinter();
						// Prints one collated copy; start and end page 0 print all pages.
						rptClass.PrintToPrinter(1, true, 0, 0);
					}
					catch(Exception exp)
					{
						// Print failures are shown with the full exception text and are not
						// rethrown.
						MessageBox.Show( exp.ToString());
					}
				}
			}
		}

		protected override void PrepareReport() 
		{
			ProcessReport();

			if( oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0 )
			{	
                // The column check is done once for the table, so FormatDateTimeExt is applied to
                // each row only when LastEdit exists.
                bool useTimezone = oSet.Tables[0].Columns.Contains("LastEdit");

				foreach(DataRow row in oSet.Tables[0].Rows)
				{
					if (useTimezone)
					{
						FormatDateTimeExt(row, "LastEdit");
					}
				}	

				// Keeps the formatted set on the base class before showing the report.
				oBaseReportSet = oSet;
				
				// call ShowReport here
				ShowReport(oSet, rptClass, ReportTitle);	
			}					
		}

		/// <summary>
		/// Order matters: the partition check runs before any fetch, the control values are copied
		/// before the data request, and the template is built only after data exists.
		/// </summary>
		private void ProcessReport() 
		{	
			// With no partition selected, nothing is fetched, oSet is cleared and rptClass keeps
			// its previous value.
			if( cboPartition.SelectedIndex < 0 )
			{
				oSet = null;
				PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"), LanguageLoader.GetText("String_Information"));
				return; 
			}

			this.Cursor =  Cursors.WaitCursor;

			ReportTitle = _ucReportStructure.ReportTitle;
			ShowReportStructure = _ucReportStructure.ShowReportStructure;
			
			Is24HourTimeFormat = _ucReportStructure.Is24HourTimeFormat;

			try
			{
				oSet = new DataSet();
				oSet = GetDataForReport("FacilityCode");						
			}
			catch(Exception exp)
			{
				// If GetDataForReport throws, oSet still holds the empty DataSet created above, so
				// the callers' Tables.Count check fails and nothing is shown or printed.
				this.Cursor = Cursors.Default;
				MessageBox.Show( exp.Message );
				return;
			}
			
			// With no data, this returns before a new template is built, and rptClass keeps
			// whatever a previous run left in it.
			if( IsDataExist(oSet) == false )
				return;		

			// A fresh template is built on every run, so localization and coloring start from the
			// template defaults.
			rptClass = new FacilityCodeReport();			
			SetLanguageResource(ref rptClass);

			this.Cursor = Cursors.Default;

            SuppressUTCOffset(rptClass);

            // The as-cast tolerates a missing or non-field object here; the color is set only when
            // a FieldObject is found.
            FieldObject field = rptClass.ReportDefinition.Sections[1].ReportObjects["txtUTCOffset"] as FieldObject;
            if (field != null)
            {
                field.Color = Color.White;
            }       
		}

        /// <summary>
        /// Applies SetTimeFormat to every row of the first table; does nothing when the set is
        /// null, has no tables or has no rows.
        /// </summary>
        private void DoSetTimeFormat(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    SetTimeFormat(row);
                }
            }
        }
        /// <summary>
        /// Only the ServerTime option changes LastEdit, adding the UTCOffSet minutes; for example
        /// 10:00 with an offset of -300 becomes 05:00. UTC and ClientTime write the value back
        /// unchanged, and any other option leaves the row untouched. LastEdit must not be DBNull,
        /// since Convert.ToDateTime throws on it.
        /// </summary>
        private void SetTimeFormat(DataRow dr)
        {
            int utcOffSet = CheckIntNull("UTCOffSet", dr);

            DateTime temp = Convert.ToDateTime(dr["LastEdit"]);

            switch (this.timeFormat)
            {
                case (int)RptTimeFormatOption.UTC:
                    dr["LastEdit"] = temp;
                    break;
                case (int)RptTimeFormatOption.ServerTime:
                    dr["LastEdit"] = temp.AddMinutes(utcOffSet);
                    break;
                case (int)RptTimeFormatOption.ClientTime:
                    dr["LastEdit"] = temp;
                    break;
                default:
                    break;
            }
        }

		protected override string SecurityScreenName
		{
			get { return "Report Facility Codes"; }
		}

        protected override int ScreenDeviceType
        {
            get { return 15; }
        }

		/// <summary>
		/// Security is applied to the structure control when the form loads.
		/// </summary>
		private void FacilityCodeParameter_Load(object sender, EventArgs e)
		{
			ApplySecurity(_ucReportStructure);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._ucReportStructure = new ucReportStructure();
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
            this.gboBaseReport.ContentPadding.Top = 8;
            this.gboBaseReport.Controls.Add(this._ucReportStructure);
            this.gboBaseReport.Size = new System.Drawing.Size(446, 104);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            // 
            // _ucReportStructure
            // 
            this._ucReportStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ucReportStructure.Is24HourTimeFormat = true;
            this._ucReportStructure.Location = new System.Drawing.Point(6, 8);
            this._ucReportStructure.Name = "_ucReportStructure";
            this._ucReportStructure.ReportTitle = "";
            this.fieldSecurityComponent.SetSecurityKey(this._ucReportStructure, "Report Criteria");
            this._ucReportStructure.ShowReportStructure = true;
            this._ucReportStructure.Size = new System.Drawing.Size(434, 90);
            this._ucReportStructure.TabIndex = 0;
            // 
            // FacilityCodeParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 150);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(452, 174);
            this.Name = "FacilityCodeParameter";
            this.ShowInTaskbar = true;
            this.Load += new System.EventHandler(this.FacilityCodeParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
            this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
