/*
 * Builds a parameter screen for an access-group report. The constructor loads the AccessGroup
 * lookup into the combo and sets default filters, and the checkbox, combo and two spinners keep
 * each other consistent through their change handlers. Print and preview both run ProcessReport
 * first. It requires a partition, turns the filters into all groups, one group or a from/thru
 * range, and fetches the data into oSet. When data exists it also builds a fresh Crystal report.
 * PrepareReport then reformats LastEdit and shows the report, while PrintReport sends it to the
 * configured printer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.BL.ClientDataHandler;
using Infragistics.Win.UltraWinGrid;

namespace VelriRex.Reports
{
	public class AccessGroupParameter : BaseReportScreen
	{
		#region constructor
		public AccessGroupParameter()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Lookup and language setup run only at runtime, so the designer can open the form
			// without calling GetLookupData.
			if (!DesignMode)
			{
				SetLanguageResource();

				SetupData();
			}
		}

		#endregion

		#region properties

		protected override string SecurityScreenName
		{
			get
			{
				return "Report Access Groups";
			}
		}

		protected override int ScreenDeviceType
		{
			get
			{
				return 8;
			}
		}

		/// <summary>
		/// Holds the AccessGroup lookup; its first table is bound to the combo.
		/// </summary>
		private DataSet staticDataSet;
		/// <summary>
		/// Result of the last ProcessReport run, read by PrintReport and PrepareReport; null after
		/// a fetch failure or a missing partition.
		/// </summary>
		private DataSet oSet;
		public override string DisplayCaption
		{
			get
			{
				return LanguageLoader.GetText("ReportAccessGroup");
			}
		}
		#endregion

		#region packages setup
		private void SetupData()
		{
			staticDataSet = GetLookupData("AccessGroup");

			DataTable dtAccessGrp = staticDataSet.Tables[0];
			// The table is passed by ref, so the combo is bound to whatever table the helper
			// leaves in dtAccessGrp.
			LanguageHelper.SetLookupDisplayMember(ref dtAccessGrp, "Agno", "Description", "0");

			cmbAccessGroup.DataSource = dtAccessGrp;
			cmbAccessGroup.DisplayMember = "Description";
			cmbAccessGroup.ValueMember = "Agno";

			// 1 and 1000 are the values the spinner handlers treat as untouched, so these
			// assignments do not clear the all-groups choice.
			chkAllGroup.Checked = true;
			cmbAccessGroup.SelectedIndex = -1;
			spnFrom.Text = "1";
			spnThru.Text = "1000";
		}
		#endregion

		#region language

		private void SetLanguageResource()
		{
			gboSearchOption.Text = LanguageLoader.GetText("ReportAccessGroup_SearchOption");

			chkAllGroup.Text = LanguageLoader.GetText("ReportAccessGroup_AllGroup");
			lblAccessGroup.Text = LanguageLoader.GetText("String_AccessGroup");
			lblAccGroupRange.Text = LanguageLoader.GetText("ReportAccessGroup_AccGroupRange");
			lblTo.Text = LanguageLoader.GetText("String_tolowercase");
			chkNewPage.Text = LanguageLoader.GetText("ReportAccessGroup_NewPage");

			// Set the default report title
			Text = LanguageLoader.GetText("ReportAccessGroup");
		}

		private void SetLanguageResourceAndColor(ref ReportDocument rptClass)
		{
			SetColor(ref rptClass, 1, Green);

			SetColor(ref rptClass, 3, DarkBlue);

			SetColor(ref rptClass, 4, White);

			SetColor(ref rptClass, 5, Green);

			((TextObject)rptClass.ReportDefinition.Sections[0].ReportObjects["txtHeader"]).Text = DisplayCaption;
			((TextObject)rptClass.ReportDefinition.Sections[0].ReportObjects["txtRDate"]).Text = LanguageLoader.GetText("String_ReportDate");
			((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtStructure"]).Text = LanguageLoader.GetText("String_ReportStructure");

			((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtAccessGroup"]).Text = LanguageLoader.GetText("String_AccessGroup");
			((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtAccessGroup"]).Color = DarkBlue;
			((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanel"]).Text = LanguageLoader.GetText("String_Panel");
			((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanel"]).Color = White;
			((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtReader"]).Text = LanguageLoader.GetText("String_Reader");
			((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtSchedule"]).Text = LanguageLoader.GetText("String_Schedule");
			((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastEdit"]).Text = LanguageLoader.GetText("String_Last_Edit");
			((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastEdit"]).Color = DarkBlue;
		}

		#endregion

		#region print / select report

		protected override void PrintReport()
		{
			// each time we press "print" button
			// we'll process the report again

			// ProcessReport() will manage the printing status
			// so we don't need to use "if (cboPartition.SelectedIndex < 0)" here,
			ProcessReport();

			// Output happens only when ProcessReport left a set whose first table has rows;
			// otherwise the method does nothing.
			if (oSet != null)
			{
				if (oSet.Tables.Count > 0)
				{
					if (oSet.Tables[0].Rows.Count > 0)
					{
						rptClass.SetDataSource(oSet.Tables[0]);

						// Needs event printing on and a non-empty printer name; otherwise nothing
						// prints and no message is shown.
						if (ClientData.UseEventPrinting() && !String.IsNullOrEmpty(ClientData.ReportPrinter()))
						{
							try
							{
								// print as usual
								if (chkNewPage.Checked == true)
								{
									// InNewPage is 1 or 0, following chkNewPage.
									rptClass.SetParameterValue("InNewPage", 1);
								}
								else
								{
									rptClass.SetParameterValue("InNewPage", 0);
								}
								//added totaldata for checking empty panel and empty reader
								rptClass.SetParameterValue("TotalRecord", oSet.Tables[0].Rows.Count);
								rptClass.SetParameterValue("ShowReportStructure", ShowReportStructure);
								rptClass.SetParameterValue("PrintDateTime", PrintDateTime);

								rptClass.PrintOptions.PrinterName = ClientData.ReportPrinter();
								// One collated copy; a page range of 0 to 0 asks Crystal for all
								// pages.
								rptClass.PrintToPrinter(1, true, 0, 0);
							}
							catch (Exception ex)
							{
								// Any failure while setting parameters or printing is shown as the
								// full exception text, and the method returns normally.
								MessageBox.Show(ex.ToString());
							}
						}
					}
				}
			}
		}


		protected override void PrepareReport()
		{
			// ProcessReport() will manage the printing status
			// so we don't need to use "if (cboPartition.SelectedIndex < 0)" here,
			ProcessReport();

			if (oSet != null)
			{
				if (oSet.Tables.Count > 0)
				{
					if (oSet.Tables[0].Rows.Count > 0)
					{
						//do evaluate Time
						if (oSet.Tables[0].Columns.Contains("LastEdit"))
						{
							foreach (DataRow dr in oSet.Tables[0].Rows)
							{
								FormatDateTimeExt(dr, "LastEdit");
							}
						}

						// need to assigned data set to global report data set
						// to view the detail event
						oBaseReportSet = oSet;

						ShowReport(oSet, rptClass, chkNewPage.Checked);
					}
				}
			}
		}

		private void ProcessReport()
		{
			// This return clears oSet, so Print and Preview do not reuse data from an
			// earlier run.
			if (cboPartition.SelectedIndex < 0)
			{
				PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"), LanguageLoader.GetText("String_Information"));
				oSet = null;
				return;
			}

			Cursor = Cursors.WaitCursor;

			// Both stay 0 for all groups; a single group leaves iAccessGroupRange at 0, and a
			// range fills both bounds.
			int iAccessGroup = 0;
			int iAccessGroupRange = 0;

			// Get AllGroup, AccessGroup, AccessGroupRangeFrom and AccessGroupRangeTo.
			if (chkAllGroup.Checked == false)
			{
				// Index 0 counts as no selection and falls to the range branch, like -1.
				if (cmbAccessGroup.SelectedIndex > 0)
				{
					// Use the acc group instead of Range because either Acc Group or Range must be chosen but not both
					iAccessGroup = Convert.ToInt32(cmbAccessGroup.SelectedItem.DataValue);
				}
				else
				{
					// Null text falls back to the same 1 and 1000 defaults. With all groups
					// unchecked, no combo pick and spinners at 5 and 20, the fetch gets (false, 5,
					// 20). Non-numeric text makes Convert.ToInt32 throw.
					iAccessGroup = Convert.ToInt32(spnFrom.Text == null ? "1" : spnFrom.Text);
					iAccessGroupRange = Convert.ToInt32(spnThru.Text == null ? "1000" : spnThru.Text);
				}
			}

			// Title, structure flag and time format are copied from the report-structure control
			// before the fetch.
			ReportTitle = oucReportStructure.ReportTitle;
			ShowReportStructure = oucReportStructure.ShowReportStructure;
			Is24HourTimeFormat = oucReportStructure.Is24HourTimeFormat;

			try
			{
				oSet = GetDataForAccessGroupReport(chkAllGroup.Checked, iAccessGroup, iAccessGroupRange);
			}
			catch (Exception ex)
			{
				// Restores the cursor and clears oSet, so the callers' null check stops both print
				// and preview.
				Cursor = Cursors.Default;
				oSet = null;
				MessageBox.Show(ex.Message);
				return;
			}

			// Returns before building a report when IsDataExist finds no data; the callers'
			// row-count checks then skip output.
			if (!IsDataExist(oSet))
			{
				Cursor = Cursors.Default;
				return;
			}

			// A new instance on each run means labels, colors and formulas start from the
			// template.
			rptClass = new VelriRex.Reports.AccessGroups.CrystalTemplate.AccessGroups();

			SetLanguageResourceAndColor(ref rptClass);

			Cursor = Cursors.Default;

            // timeFormat 1 sets the first formula to 'false' and puts the localized caption in
            // UTCOffset; any other value sets 'true' and blanks the caption. The values are quoted
            // as Crystal string literals.
            if (timeFormat == 1)
            {
                rptClass.DataDefinition.FormulaFields[0].Text = "'false'";
                rptClass.DataDefinition.FormulaFields["UTCOffset"].Text = "'" + LanguageLoader.GetText("EventsGrid_UTCOffset") + "'";
                ((FieldObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtUTCOffset"]).Color = DarkBlue;
            }
            else
            {
                rptClass.DataDefinition.FormulaFields[0].Text = "'true'";
                rptClass.DataDefinition.FormulaFields["UTCOffset"].Text = string.Empty;
            }
		}


		#endregion

		/// <summary>
		/// Resets the spinners to the values their handlers ignore, so picking a group is not
		/// undone by those handlers.
		/// </summary>
		private void cmbAccessGroup_SelectionChangeCommitted(object sender, EventArgs e)
		{
			chkAllGroup.Checked = false;
			spnFrom.Text = "1";
			spnThru.Text = "1000";
		}

		private void spnFrom_ValueChanged(object sender, EventArgs e)
		{
			// Any value other than 1 means a range was chosen: changing From to 5 unchecks all
			// groups and clears the combo.
			if (spnFrom.Value.ToString() != "1")
			{
				chkAllGroup.Checked = false;
				cmbAccessGroup.SelectedIndex = -1;
			}
		}

		private void spnThru_ValueChanged(object sender, EventArgs e)
		{

			// Same rule for Thru, where 1000 counts as untouched.
			if (spnThru.Value.ToString() != "1000")
			{
				chkAllGroup.Checked = false;
				cmbAccessGroup.SelectedIndex = -1;
			}

		}

		private void chkAllGroup_CheckedChanged(object sender, EventArgs e)
		{
			// All three filter inputs are disabled while all groups is checked.
			cmbAccessGroup.Enabled = !chkAllGroup.Checked;
			spnFrom.Enabled = !chkAllGroup.Checked;
			spnThru.Enabled = !chkAllGroup.Checked;
		}

	private void AccessGroupParameter_Load(object sender, EventArgs e)
		{
			ApplySecurity(oucReportStructure);
			// Called directly so the enabled states match the checkbox even if no CheckedChanged
			// event fired before load.
			chkAllGroup_CheckedChanged(sender, e);
		}
		
		/// <summary>
		/// Applies SetTimeFormat to each row of the first table; null, table-less or empty sets do
		/// nothing.
		/// </summary>
		private void DoSetTimeFormat(System.Data.DataSet ds)
		{
			if (ds != null)
			{
				if (ds.Tables.Count > 0)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							SetTimeFormat(dr);
						}
					}
				}
			}
		}

		/// <summary>
		/// Shifts LastEdit in place by timeFormat: 0 adds GetUTCOffset minutes, 1 adds the row's
		/// UTCOffSet minutes, 2 and any other value leave it as is. LastEdit 10:00 with UTCOffSet
		/// 60 under format 1 becomes 11:00.
		/// </summary>
		private void SetTimeFormat(DataRow dr)
		{
			int timeFormat = this.timeFormat;
			int iControllerFormat = CheckIntNull("UTCOffSet", dr); //converting at controller will give date in controller time
			// Convert.ToDateTime throws when LastEdit holds DBNull.
			DateTime dTemp = Convert.ToDateTime(dr["LastEdit"]);

			switch (timeFormat)
			{
				case 0:
					dr["LastEdit"] = dTemp.AddMinutes(GetUTCOffset);
					break;
				case 1:
					dr["LastEdit"] = dTemp.AddMinutes(iControllerFormat);
					break;
				case 2:
					dr["LastEdit"] = dTemp;
					break;
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkNewPage = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.panel1 = new System.Windows.Forms.Panel();
			this.oucReportStructure = new ucReportStructure();
			this.gboSearchOption = new Infragistics.Win.Misc.UltraGroupBox();
			this.spnThru = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.lblTo = new Infragistics.Win.Misc.UltraLabel();
			this.spnFrom = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.lblAccGroupRange = new Infragistics.Win.Misc.UltraLabel();
			this.cmbAccessGroup = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblAccessGroup = new Infragistics.Win.Misc.UltraLabel();
			this.chkAllGroup = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
			this.gboBaseReport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkNewPage)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gboSearchOption)).BeginInit();
			this.gboSearchOption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spnThru)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spnFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbAccessGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAllGroup)).BeginInit();
			this.SuspendLayout();
			// 
			// gboBaseReport
			// 
			this.gboBaseReport.ContentPadding.Bottom = 3;
			this.gboBaseReport.ContentPadding.Left = 3;
			this.gboBaseReport.ContentPadding.Right = 3;
			this.gboBaseReport.ContentPadding.Top = 6;
			this.gboBaseReport.Controls.Add(this.panel1);
			this.gboBaseReport.Size = new System.Drawing.Size(487, 315);
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
			this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
			// 
			// chkNewPage
			// 
			this.chkNewPage.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.chkNewPage.Location = new System.Drawing.Point(0, 274);
			this.chkNewPage.Name = "chkNewPage";
			this.fieldSecurityComponent.SetSecurityKey(this.chkNewPage, "Start New Page for each Access Group");
			this.chkNewPage.Size = new System.Drawing.Size(475, 20);
			this.chkNewPage.TabIndex = 12;
			this.chkNewPage.Text = "Start New Page for each Access Group";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.oucReportStructure);
			this.panel1.Controls.Add(this.gboSearchOption);
			this.panel1.Controls.Add(this.chkNewPage);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(6, 6);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.panel1.Size = new System.Drawing.Size(475, 297);
			this.panel1.TabIndex = 0;
			// 
			// oucReportStructure
			// 
			this.oucReportStructure.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oucReportStructure.Is24HourTimeFormat = true;
			this.oucReportStructure.Location = new System.Drawing.Point(0, 166);
			this.oucReportStructure.Name = "oucReportStructure";
			this.oucReportStructure.ReportTitle = "";
			this.fieldSecurityComponent.SetSecurityKey(this.oucReportStructure, "Report Criteria");
			this.oucReportStructure.ShowReportStructure = true;
			this.oucReportStructure.Size = new System.Drawing.Size(475, 108);
			this.oucReportStructure.TabIndex = 16;
			// 
			// gboSearchOption
			// 
			this.gboSearchOption.Controls.Add(this.spnThru);
			this.gboSearchOption.Controls.Add(this.lblTo);
			this.gboSearchOption.Controls.Add(this.spnFrom);
			this.gboSearchOption.Controls.Add(this.lblAccGroupRange);
			this.gboSearchOption.Controls.Add(this.cmbAccessGroup);
			this.gboSearchOption.Controls.Add(this.lblAccessGroup);
			this.gboSearchOption.Controls.Add(this.chkAllGroup);
			this.gboSearchOption.Dock = System.Windows.Forms.DockStyle.Top;
			this.gboSearchOption.Location = new System.Drawing.Point(0, 0);
			this.gboSearchOption.Name = "gboSearchOption";
			this.fieldSecurityComponent.SetSecurityKey(this.gboSearchOption, "Search Option");
			this.gboSearchOption.Size = new System.Drawing.Size(475, 166);
			this.gboSearchOption.TabIndex = 15;
			this.gboSearchOption.Text = "Search Option";
			// 
			// spnThru
			// 
			this.spnThru.Location = new System.Drawing.Point(310, 73);
			this.spnThru.MaxValue = 32000;
			this.spnThru.MinValue = 1;
			this.spnThru.Name = "spnThru";
			this.spnThru.PromptChar = ' ';
			this.fieldSecurityComponent.SetSecurityKey(this.spnThru, "Acc Group Range To");
			this.spnThru.Size = new System.Drawing.Size(87, 21);
			this.spnThru.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.spnThru.TabIndex = 6;
			this.spnThru.Value = 1000;
			this.spnThru.ValueChanged += new System.EventHandler(this.spnThru_ValueChanged);
			// 
			// lblTo
			// 
			this.lblTo.Location = new System.Drawing.Point(272, 73);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(23, 21);
			this.lblTo.TabIndex = 5;
			this.lblTo.Text = "to: ";
			// 
			// spnFrom
			// 
			this.spnFrom.Location = new System.Drawing.Point(171, 73);
			this.spnFrom.MaxValue = 1000;
			this.spnFrom.MinValue = 1;
			this.spnFrom.Name = "spnFrom";
			this.spnFrom.PromptChar = ' ';
			this.fieldSecurityComponent.SetSecurityKey(this.spnFrom, "Acc Group Range From");
			this.spnFrom.Size = new System.Drawing.Size(87, 21);
			this.spnFrom.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.spnFrom.TabIndex = 4;
			this.spnFrom.Value = 1;
			this.spnFrom.ValueChanged += new System.EventHandler(this.spnFrom_ValueChanged);
			// 
			// lblAccGroupRange
			// 
			this.lblAccGroupRange.Location = new System.Drawing.Point(65, 73);
			this.lblAccGroupRange.Name = "lblAccGroupRange";
			this.lblAccGroupRange.Size = new System.Drawing.Size(100, 21);
			this.lblAccGroupRange.TabIndex = 3;
			this.lblAccGroupRange.Text = "Acc Group Range: ";
			// 
			// cmbAccessGroup
			// 
			this.cmbAccessGroup.Location = new System.Drawing.Point(171, 44);
			this.cmbAccessGroup.Name = "cmbAccessGroup";
			this.fieldSecurityComponent.SetSecurityKey(this.cmbAccessGroup, "Access Group");
			this.cmbAccessGroup.Size = new System.Drawing.Size(226, 21);
			this.cmbAccessGroup.TabIndex = 2;
			this.cmbAccessGroup.SelectionChangeCommitted += new System.EventHandler(this.cmbAccessGroup_SelectionChangeCommitted);
			// 
			// lblAccessGroup
			// 
			this.lblAccessGroup.Location = new System.Drawing.Point(65, 44);
			this.lblAccessGroup.Name = "lblAccessGroup";
			this.lblAccessGroup.Size = new System.Drawing.Size(100, 21);
			this.lblAccessGroup.TabIndex = 1;
			this.lblAccessGroup.Text = "Access Group:";
			// 
			// chkAllGroup
			// 
			this.chkAllGroup.Location = new System.Drawing.Point(65, 20);
			this.chkAllGroup.Name = "chkAllGroup";
			this.fieldSecurityComponent.SetSecurityKey(this.chkAllGroup, "All Group");
			this.chkAllGroup.Size = new System.Drawing.Size(100, 20);
			this.chkAllGroup.TabIndex = 0;
			this.chkAllGroup.Text = "All Group";
			this.chkAllGroup.CheckedChanged += new System.EventHandler(this.chkAllGroup_CheckedChanged);
			// 
			// AccessGroupParameter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(487, 361);
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(493, 312);
			this.Name = "AccessGroupParameter";
			this.ShowInTaskbar = true;
			this.Load += new System.EventHandler(this.AccessGroupParameter_Load);
			((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
			this.gboBaseReport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkNewPage)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gboSearchOption)).EndInit();
			this.gboSearchOption.ResumeLayout(false);
			this.gboSearchOption.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spnThru)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spnFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbAccessGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAllGroup)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            // Child components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// May stay null, which the Dispose check allows.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkNewPage;
		private System.Windows.Forms.Panel panel1;
		private ucReportStructure oucReportStructure;
		private Infragistics.Win.Misc.UltraGroupBox gboSearchOption;
		/// <summary>
		/// The designer limits spnThru to 1 through 32000 and spnFrom to 1 through 1000.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor spnThru;
		private Infragistics.Win.Misc.UltraLabel lblTo;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor spnFrom;
		private Infragistics.Win.Misc.UltraLabel lblAccGroupRange;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbAccessGroup;
		private Infragistics.Win.Misc.UltraLabel lblAccessGroup;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAllGroup;
	}
}
