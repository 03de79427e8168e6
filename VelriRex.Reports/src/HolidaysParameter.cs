/*
 * Builds and prints or shows the holidays report screen: criteria come from the embedded
 * report-structure control, data is fetched as "Holidays" through the base screen, and a new
 * HolidaysReport document gets localized captions and colors. PrepareReport and PrintReport both
 * start with ProcessReport, which sets oSet and rptClass, and each goes on only when the first
 * table has at least one row. PrepareReport then writes a combined Schedule text into every row
 * and formats LastEdit before calling ShowReport.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;

using Infragistics.Win.UltraWinToolbars;

using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Reports.Holidays.CrystalTemplate;

namespace VelriRex.Reports
{
	/// <summary>
	/// Holidays Report
	/// </summary>
	public class HolidaysParameter: BaseReportScreen
	{
		#region private members
        /// <summary>
        /// Result of the latest ProcessReport run; null when no partition is chosen, and an empty
        /// DataSet with no tables if the data fetch throws.
        /// </summary>
        private DataSet				oSet;
		#endregion


		/// <summary>
		/// Supplies the report title and the structure and 24-hour options read on every run; also
		/// handed to ApplySecurity when the form loads.
		/// </summary>
		ucReportStructure _ucReportStructure;

		#region Constructor-Distructor
		/// <summary>
		/// Constructor of the Class
		/// </summary>
		public HolidaysParameter()
		{
			// 
			// Required for Windows Form Designer support
			// 
			InitializeComponent();
			SetupData();

            SetLanguageResource();
		}

        private void SetLanguageResource()
        {
            this.Text = LanguageLoader.GetText("Report_Holidays_Heading");
        }

        /// <summary>
        /// The section list and the color list are kept the same length, three entries each, and
        /// passed together to SetColor.
        /// </summary>
        private void SetLanguageResource(ref ReportDocument rptClass)
        {
            //	Set the color to the header
            int[] res = new int[]{1, 3, 4};
            Color[] clr = new Color[]{Color.Green, Color.White, Color.Green};
            this.SetColor(ref rptClass, res, clr);

            //Report Header
            TextObject txtobjHeader= rptClass.ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject;
            txtobjHeader.Text = LanguageLoader.GetText("Report_Holidays_Heading");

            //Report Date
            TextObject txtobjReportDate = rptClass.ReportDefinition.Sections[0].ReportObjects["txtPDate"] as TextObject;
            txtobjReportDate.Text = LanguageLoader.GetText("String_ReportDate");

            //Report Structure
            TextObject txtobjStruct = rptClass.ReportDefinition.Sections[1].ReportObjects["txtStructure"] as TextObject;
            txtobjStruct.Text = LanguageLoader.GetText("String_ReportStructure");
            
            //Holiday
            TextObject txtobjHoliday= rptClass.ReportDefinition.Sections[1].ReportObjects["txtHoliday"] as TextObject;
            txtobjHoliday.Text = LanguageLoader.GetText("String_Holiday");            

            //Calendar
            TextObject txtobjCalendar = rptClass.ReportDefinition.Sections[1].ReportObjects["txtCalendar"] as TextObject;
            txtobjCalendar.Text = LanguageLoader.GetText("Report_Holidays_Calendar");
            txtobjCalendar.Color = Color.White;
            
            //Last Edit		
            TextObject txtobjLastEdit = rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastEdit"] as TextObject;
            txtobjLastEdit.Text = LanguageLoader.GetText("String_LastEdited");
            txtobjLastEdit.Color = Color.White;
        }
		#endregion

		#region private methods
		/// <summary>
		/// set holidays report data
		/// </summary>
		private void SetupData()
		{

		}
		#endregion



		#region overrides
		/// <summary>
		/// Print the Report 
		/// </summary>
		protected override void PrintReport()
		{
			// ProcessReport rebuilds the data and the document first, so a print always reflects
			// the current criteria.
			ProcessReport();
			if(oSet!=null && oSet.Tables.Count > 0  && oSet.Tables[0].Rows.Count > 0)
			{
				#region printing the report to printer from plugin
				
				rptClass.SetDataSource(oSet.Tables[0]);
				// Parameters are set and printing happens only when event printing is on and a
				// printer name is configured; otherwise only the data source is bound.
				if(ClientData.UseEventPrinting() && !string.IsNullOrEmpty(ClientData.ReportPrinter()))
				{
					try
					{
						rptClass.SetParameterValue("ShowReportStructure", ShowReportStructure);
						rptClass.SetParameterValue("PrintDateTime", PrintDateTime);
						rptClass.PrintOptions.PrinterName = ClientData.ReportPrinter();
						// One copy, collated; start and end pages of zero make Crystal print all
						// pages.
						rptClass.PrintToPrinter(1,true,0,0);
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.ToString());
					}
				}
				#endregion
			}
		}

		/// <summary>
		/// Create the Report 
		/// </summary>
		protected override void PrepareReport()
		{
			ProcessReport();
			if(oSet!=null && oSet.Tables.Count > 0  && oSet.Tables[0].Rows.Count > 0)
			{
				// Schedule is written only when both columns exist, and a row with an empty SDate
				// keeps its old Schedule value. If FormatTimeExt returns "08:00" and "17:00",
				// Schedule becomes the formatted date followed by " 08:00 - 17:00".
				if(oSet.Tables[0].Columns.Contains("Schedule") && oSet.Tables[0].Columns.Contains("LastEdit"))
				{
					foreach(DataRow dr in oSet.Tables[0].Rows)
					{
						//Schedule
						if(!string.IsNullOrEmpty(dr["SDate"].ToString()))
						{
							string date = Convert.ToDateTime(dr["SDate"]).ToString(LanguageHelper.GLOBAL_FORMAT_DATE);
							string fromTime = FormatTimeExt(dr, "FromTime");
							string toTime = FormatTimeExt(dr, "ToTime");
							dr["Schedule"] = date + " " + fromTime + " - " + toTime;
						}
						// LastEdit is formatted for every row, whether or not it has an SDate.
						FormatDateTimeExt(dr,"LastEdit");
					}
				}
				//---Create a link between the report data and the dataset to be shown.
				oBaseReportSet = oSet;
				
				ShowReport(oSet,rptClass,ReportTitle);
			}
		}  

		/// <summary>
		/// Processes the Report criteria 
		/// </summary>
		private void ProcessReport()
		{
			 
            // A partition must be selected; setting oSet to null makes both callers' row checks
            // fail, so nothing is shown or printed.
            if (cboPartition.SelectedIndex < 0)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"), LanguageLoader.GetText("String_Information"));
                oSet = null;
                return;
            }
			
			// Change the mouse cursor to a hour glass while report is being procesed.
			this.Cursor = Cursors.WaitCursor;

            //Reset title
            ReportTitle = _ucReportStructure.ReportTitle;
            // Options are copied from the control on each run so edits made since the previous run
            // take effect.
            ShowReportStructure = _ucReportStructure.ShowReportStructure;
            Is24HourTimeFormat = _ucReportStructure.Is24HourTimeFormat;
			
			try
			{
				oSet = new DataSet();
				
                // If this throws, oSet stays the empty DataSet created just before, which has no
                // tables, so the callers stop.
                oSet = GetDataForReport("Holidays");
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message); 
				this.Cursor = Cursors.Default;
				return;
			}

			// is data exist for the report
			if(!this.IsDataExist(oSet))
			{
				this.Cursor = Cursors.Default;
				return;
			}
			// A fresh document is built per run so captions and colors are applied to a clean
			// template.
			rptClass = new HolidaysReport();

            SetLanguageResource(ref rptClass);

			this.Cursor = Cursors.Default;

            SuppressUTCOffset(rptClass);
            FieldObject fo = rptClass.ReportDefinition.Sections[1].ReportObjects["txtUTCOffset"] as FieldObject;
            if (rptClass != null)
                fo.Color = Color.White;
		}

		protected override string SecurityScreenName
		{
			get { return "Report Holiday"; }
		}

		protected override int ScreenDeviceType
		{
            get { return 14; }
		}

		#endregion

		#region Events
		private void HolidaysParameter_Load(object sender, EventArgs e)
		{
			//Apply the security all of the screen
			ApplySecurity(_ucReportStructure);
		}
		#endregion

		/// <summary>
		/// Runs SetTimeFormat over every row of the first table; a null set, a set with no tables
		/// or an empty table is left alone.
		/// </summary>
		private void DoSetTimeFormat(DataSet ds)
		{
			if(ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				foreach(DataRow dr in ds.Tables[0].Rows)
				{
					SetTimeFormat(dr);
				}
			}
		}

		private void SetTimeFormat(DataRow dr)
		{
			int iUTCOffset = CheckIntNull("UTCOffSet",dr);
			DateTime lastEdit = Convert.ToDateTime(dr["LastEdit"]);
            // Case 1 shifts LastEdit by the row's UTC offset in minutes, e.g. an offset of 120
            // turns 10:00 into 12:00; cases 0 and 2 write the value back unchanged, and any other
            // value leaves the column untouched.
            switch (this.timeFormat)
            {
                case 0:
					dr["LastEdit"] = lastEdit;
                    break;
                case 1:
					dr["LastEdit"] = lastEdit.AddMinutes(iUTCOffset);
                    break;
                case 2:
					dr["LastEdit"] = lastEdit;
                    break;
            }
		}

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here; the base class handles the rest.
			if(disposing && components != null)			
				components.Dispose();

			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;
    
		/// <summary>
		/// Adds a "TimeFormat" combo and its label to the toolbar manager and docks the structure
		/// control inside the criteria group box, with layout suspended until all settings are in
		/// place.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("TimeFormat");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("lblTimeFormat");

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
            this.gboBaseReport.Size = new System.Drawing.Size(497, 104);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            comboBoxTool1.SharedProps.Caption = "Time Format";
            comboBoxTool1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            valueListItem1.DataValue = ((short)(0));
            valueListItem1.DisplayText = "as Local";
            valueListItem2.DataValue = ((short)(0));
            valueListItem2.DisplayText = "as UTC";
            valueList1.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            comboBoxTool1.ValueList = valueList1;
            labelTool1.SharedProps.Caption = "Time Format";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            comboBoxTool1,
            labelTool1});
            // 
            // _ucReportStructure
            // 
            this._ucReportStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ucReportStructure.Is24HourTimeFormat = true;
            this._ucReportStructure.Location = new System.Drawing.Point(6, 6);
            this._ucReportStructure.Name = "_ucReportStructure";
            this._ucReportStructure.ReportTitle = "";
            this._ucReportStructure.ShowReportStructure = true;
            this._ucReportStructure.Size = new System.Drawing.Size(485, 92);
            this._ucReportStructure.TabIndex = 2;
            this.fieldSecurityComponent.SetSecurityKey(this._ucReportStructure, "Report Criteria");
            // 
            // HolidaysParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(497, 150);
            this.MinimumSize = new System.Drawing.Size(503, 174);
            this.Name = "HolidaysParameter";
            this.ShowInTaskbar = true;
            this.MaximizeBox = false;
            this.Load += new System.EventHandler(this.HolidaysParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
            this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

    }
}
