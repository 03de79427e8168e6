/*
 * Runs the modem cluster report: a cluster lookup fills the combo box, and the partition choice,
 * cluster index and report-structure settings drive the report. PrepareReport and PrintReport both
 * call ProcessReport first, and ProcessReport leaves its result in oSet. oSet is null when no
 * partition is selected, and it has no rows when fetching fails or IsDataExist rejects the data.
 * Only a set with rows in its first table reaches ShowReport or the printer, through a new
 * ModemReport whose formula fields are set from timeFormat.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.Reports.Modem.CrystalTemplate;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Plugin.Common;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

namespace VelriRex.Reports
{
    /// <summary>
    /// popup screen to filter modem report
    /// </summary>
    public class ModemParameter : BaseReportScreen
    {
        #region private objects
        /// <summary>
        /// Holds the lookup data loaded by SetupData; only its first table is bound to the cluster
        /// combo box.
        /// </summary>
        private DataSet staticDataSet;
        /// <summary>
        /// Holds the result of the latest ProcessReport call and is replaced on every preview or
        /// print.
        /// </summary>
        private DataSet oSet;
        private IContainer components;

        private UltraComboEditor cmbClusterName;

        private UltraLabel lblClusterName;

        /// <summary>
        /// Supplies the title, the report-structure flag and the 24-hour flag, which ProcessReport
        /// reads again on each run.
        /// </summary>
        private ucReportStructure oucReportStructure;

        #endregion
        #region constructors
        public ModemParameter()
        {
            InitializeComponent();
            // Language text and lookup data are loaded only outside design mode, so the designer
            // does not need a data connection.
            if (!DesignMode)
            {
                SetLanguageResource();
                SetupData();
            }
        }

        /// <summary>
        /// Populate all data
        /// </summary>
        void SetupData()
        {
            staticDataSet = GetLookupData("Modem");			
            DataTable dt = staticDataSet.Tables[0];
            // The table is passed by ref, so the helper may replace dt before it is bound below.
            LanguageHelper.SetLookupDisplayMember(ref dt, "ValueMember","DisplayMember", "0");
            cmbClusterName.DataSource = dt;
            cmbClusterName.DisplayMember = "DisplayMember";
            cmbClusterName.ValueMember = "ValueMember";
            // Selects the first entry by default; this index is the value ProcessReport later
            // passes to the data call.
            cmbClusterName.SelectedIndex = 0;
        }

        #endregion
        #region overriden properties
        public override string DisplayCaption
        {
            get
            {
                return LanguageLoader.GetText("Report_Modem_Heading");
            }
        }
        #endregion
        #region protected functions
        private void SetLanguageResource()
        {
            lblClusterName.Text = LanguageLoader.GetText("Report_Modem_ClusterName");
        }		

        /// <summary>
        /// Print current report
        /// </summary>
        protected override void PrintReport()
        {
            // ProcessReport can return early with oSet null or empty, so the row check below
            // decides whether anything is printed.
            ProcessReport();
            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                rptClass.SetDataSource(oSet.Tables[0]);
                // Printing happens only when event printing is on and a printer name is set;
                // otherwise the data source is assigned and nothing is printed.
                if (ClientData.UseEventPrinting() && !string.IsNullOrEmpty(ClientData.ReportPrinter()))
                {
                    try
                    {
						rptClass.SetParameterValue("ShowReportStructure", ShowReportStructure);	//Must pass in the setting for the report structure view
                        rptClass.SetParameterValue("PrintDateTime", PrintDateTime);	//Must pass in the setting for the print date time view

						rptClass.PrintOptions.PrinterName = ClientData.ReportPrinter();
                        // Prints one collated copy; the start and end page of 0 mean all pages.
                        rptClass.PrintToPrinter(1, true, 0, 0);
                    }
                    catch (System.Exception e)						//Catch the exception if any		
                    {
                        MessageBox.Show(e.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Prepare current report
        /// </summary>
        protected override void PrepareReport()
        {
            ProcessReport();
            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                // The displayed set is also kept in the base class field, alongside the preview.
                oBaseReportSet = oSet;
                ShowReport(oSet, rptClass, ReportTitle);
            }
        }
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
            // These values are copied into the base properties before the data call, so they are
            // updated even when the run later fails.
            ReportTitle = oucReportStructure.ReportTitle;
            ShowReportStructure = oucReportStructure.ShowReportStructure;
			Is24HourTimeFormat =  oucReportStructure.Is24HourTimeFormat;
            // try to build the report
            oSet = new DataSet();
            // The combo box's SelectedIndex is passed, not its ValueMember. If the call throws,
            // oSet keeps the empty DataSet created just above, so no report is shown.
            try
            {
                // get the data for the report
                oSet = GetDataForModemReport(cmbClusterName.SelectedIndex);
            }
            catch (Exception e)
            {
                // send a error message box.
                MessageBox.Show(e.Message);
                // The cursor is reset before this return, so the wait cursor does not stay after
                // the message.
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
            rptClass = new ModemReport();
				// Formula text uses Crystal formula syntax, so the values are quoted string
				// literals. A timeFormat of 1 sets isVisible to 'false' and UTCOffset to the
				// localized label. Any other value sets 'true' and leaves UTCOffset empty.
				if(timeFormat == 1)
				{
				rptClass.DataDefinition.FormulaFields["isVisible"].Text = "'false'";
				rptClass.DataDefinition.FormulaFields["UTCOffset"].Text = "'" + LanguageLoader.GetText("EventsGrid_UTCOffset") + "'";
				}
				else
				{
				rptClass.DataDefinition.FormulaFields["isVisible"].Text = "'true'";
				rptClass.DataDefinition.FormulaFields["UTCOffset"].Text = string.Empty;
				}
            // After the wait cursor is set, the cursor is reset on each exit path.
            Cursor = Cursors.Default;
        }
        #endregion
        #region overriden properties
        protected override string SecurityScreenName
        {
            get
            {
                // Used as the screen's name for security checks; changing it changes which
                // permissions apply.
                return "Report Modem";
            }
        }

        protected override int ScreenDeviceType
        {
            get { return 0; }
        }
        #endregion
        #region event handlers
        /// <summary>
        /// to set the form security
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModemParameter_Load(object sender, System.EventArgs e)
        {
            // apply the securities
            ApplySecurity(oucReportStructure);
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
			this.cmbClusterName = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblClusterName = new Infragistics.Win.Misc.UltraLabel();
			this.oucReportStructure = new VelriRex.Reports.ucReportStructure();
			((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
			this.gboBaseReport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbClusterName)).BeginInit();
			this.SuspendLayout();
			// 
			// gboBaseReport
			// 
			this.gboBaseReport.ContentPadding.Bottom = 3;
			this.gboBaseReport.ContentPadding.Left = 3;
			this.gboBaseReport.ContentPadding.Right = 3;
			this.gboBaseReport.ContentPadding.Top = 6;
			this.gboBaseReport.Controls.Add(this.oucReportStructure);
			this.gboBaseReport.Controls.Add(this.cmbClusterName);
			this.gboBaseReport.Controls.Add(this.lblClusterName);
			this.gboBaseReport.Size = new System.Drawing.Size(426, 178);
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
			this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
			// 
			// cmbClusterName
			// 
			this.cmbClusterName.Location = new System.Drawing.Point(135, 39);
			this.cmbClusterName.Name = "cmbClusterName";
			this.fieldSecurityComponent.SetSecurityKey(this.cmbClusterName, "Cluster Name");
			this.cmbClusterName.Size = new System.Drawing.Size(226, 21);
			this.cmbClusterName.TabIndex = 4;
			// 
			// lblClusterName
			// 
			this.lblClusterName.Location = new System.Drawing.Point(12, 39);
			this.lblClusterName.Name = "lblClusterName";
			this.lblClusterName.Size = new System.Drawing.Size(100, 21);
			this.lblClusterName.TabIndex = 3;
			this.lblClusterName.Text = "Cluster Name:";
			this.fieldSecurityComponent.SetSecurityKey(this.lblClusterName, "Cluster Name");
			// 
			// ucReportStructure1
			// 
			this.oucReportStructure.Is24HourTimeFormat = true;
			this.oucReportStructure.Location = new System.Drawing.Point(2, 80);
			this.oucReportStructure.Name = "ucReportStructure1";
			this.oucReportStructure.ReportTitle = "";
			this.fieldSecurityComponent.SetSecurityKey(this.oucReportStructure, "Report Criteria");
			this.oucReportStructure.ShowReportStructure = true;
			this.oucReportStructure.Size = new System.Drawing.Size(419, 86);
			this.oucReportStructure.TabIndex = 5;
			// 
			// ModemParameter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(426, 224);
			this.Name = "ModemParameter";
			this.Text = "Modem Cluster Report";
			this.Load += new System.EventHandler(this.ModemParameter_Load);
			((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
			this.gboBaseReport.ResumeLayout(false);
			this.gboBaseReport.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbClusterName)).EndInit();
			this.ResumeLayout(false);

		}
        #endregion
	}
}
