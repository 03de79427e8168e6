/*
 * Collects optional panel and link filters, checks them, fetches the links report data and binds
 * it to a localised Crystal report for preview or direct printing. The lookup data is loaded once
 * in the constructor, but each combo is bound only when its filter is first ticked. PrintReport
 * and PrepareReport both call ProcessReport first. ProcessReport resets oSet, reads the report
 * structure settings, validates, fetches, and builds a fresh rptClass, so both callers see the
 * current filters. The panel_Selection and link_Selection handlers keep each combo and its number
 * range mutually exclusive, with a bool guard per filter to stop them re-entering each other.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using CrystalDecisions.CrystalReports.Engine;
using Infragistics.Win;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;

namespace VelriRex.Reports
{
    /// <summary>
    /// Parameter screen for the links report. Panel and link filters each take either a number
    /// range or a single name from a combo, and choosing one side resets the other.
    /// </summary>
    public class LinksParameter : BaseReportScreen
    {
        #region "Global DataSet"

        /// <summary>
        /// Filled once by SetupData. SetDataPanelCombo and SetDataToLinkCombo read its Panels and
        /// Links tables, and each returns without binding when its table is absent.
        /// </summary>
        DataSet staticDataSet = null;             // dataset contains data to populate combos on the form

        #endregion

        /// <summary>
        /// Result of the last ProcessReport call. PrintReport and PrepareReport read it right after
        /// calling ProcessReport, so it must be set before either uses it.
        /// </summary>
        DataSet oSet = null;

        #region Constructor

        /// <summary>
        /// InitializeComponent has to run first, because both the report structure setting and the
        /// label texts below write to controls it creates.
        /// </summary>
        public LinksParameter()
        {
            InitializeComponent();

            // This overrides the designer, which sets ShowReportStructure to true, so the report
            // structure starts hidden.
            _ucReportStructure.ShowReportStructure = false;
            // The parameterless overload only labels the form's own controls. The report overload
            // runs later, once for each report ProcessReport builds.
            SetLanguageResource();

            // Combos are not filled here. They are bound lazily when their filter is first ticked.
            SetupData();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fetches the lookup set under the "Links" key. The panel and link combos are both built
        /// from this one result.
        /// </summary>
        private void SetupData()
        {
            staticDataSet = GetLookupData("Links");
        }
        /// <summary>
        /// Localises and colours a freshly built LinkReport. It must run on every new report
        /// instance, because ProcessReport creates a new one each time.
        /// </summary>
        private void SetLanguageResource(ref ReportDocument rptClass)
        {
            // The two arrays line up by position, one colour for each listed section, so they are
            // kept the same length.
            int[] sections = { 1, 3, 4 };
            Color[] colors = { Green, Green, Green };

            SetColor(ref rptClass, sections, colors);

            (rptClass.ReportDefinition.Sections[0].ReportObjects["rtxtHeader"] as TextObject).Text = LanguageLoader.GetText("String_LinksReport");
            (rptClass.ReportDefinition.Sections[0].ReportObjects["rtxtPDate"] as TextObject).Text = LanguageLoader.GetText("String_ReportDate");

            (rptClass.ReportDefinition.Sections[1].ReportObjects["rtxtStructure"] as TextObject).Text = LanguageLoader.GetText("String_ReportStructure");
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanelID"] as TextObject).Color = White;
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanelDescription"] as TextObject).Color = White;
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as TextObject).Color = White;
            (rptClass.ReportDefinition.Sections[3].ReportObjects["LastUpdated"] as TextObject).Color = White;
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtProgNo"] as TextObject).Color = White;
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtDescription"] as TextObject).Color = White;

            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtPanelIDName"] as TextObject).Color = White;
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtLinkIDName"] as TextObject).Color = White;
            (rptClass.ReportDefinition.Sections[3].ReportObjects["rtxtInputs"] as TextObject).Text = LanguageLoader.GetText("Report_Links_CT_InputLIST");
            (rptClass.ReportDefinition.Sections[3].ReportObjects["rtxtON"] as TextObject).Text = LanguageLoader.GetText("Report_Links_CT_OutputsON");
            (rptClass.ReportDefinition.Sections[3].ReportObjects["rtxtOFF"] as TextObject).Text = LanguageLoader.GetText("Report_Links_CT_OutputsOFF");
            (rptClass.ReportDefinition.Sections[3].ReportObjects["rtxtTRACK"] as TextObject).Text = LanguageLoader.GetText("Report_Links_CT_OutputsTRACK");

            // Builds each label's resource key from its name without the "txt" prefix, e.g.
            // "txtPanelID" looks up "Report_Links_CT_" with "PanelID".
            foreach (ReportObject oObject in rptClass.ReportDefinition.Sections[1].ReportObjects)
            {
                // The exact type is compared, so only plain TextObject instances pass, and the
                // following cast cannot yield null.
                if (oObject.GetType() == typeof(TextObject))
                {
                    TextObject txtObject = oObject as TextObject;

                    // The translation is assigned whatever comes back, so an empty lookup result
                    // replaces the designed text in section 1, unlike the section 3 loop below.
                    if (txtObject.Name.Substring(0, 3).Equals("txt"))
                        txtObject.Text = LanguageLoader.ReportGetString("Report_Links_CT_", txtObject.Name.Substring(3, txtObject.Name.Length - 3));
                }
            }

            // Same scheme for "rtxt" labels in section 3. Here the designed text is kept when no
            // translation comes back.
            foreach (ReportObject oObject in rptClass.ReportDefinition.Sections[3].ReportObjects)
            {
                if (oObject.GetType() == typeof(TextObject))
                {
                    TextObject txtObject = oObject as TextObject;

                    // Four characters are stripped here, so "rtxtON" looks up "Report_Links_CT_"
                    // with "ON". This loop runs after the explicit assignments above, so a
                    // non-empty lookup overwrites rtxtInputs, rtxtON, rtxtOFF and rtxtTRACK.
                    if (txtObject.Name.Substring(0, 4).Equals("rtxt"))
                    {
                        string text = LanguageLoader.ReportGetString("Report_Links_CT_", txtObject.Name.Substring(4, txtObject.Name.Length - 4));
                        if (!string.IsNullOrEmpty(text))
                        {
                            txtObject.Text = text;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets the form caption and the filter labels. The panel and link groups share the same
        /// Start, End and Name resource keys.
        /// </summary>
        private void SetLanguageResource()
        {
            Text = LanguageLoader.GetText("String_LinksReport");

            chkShowPanel.Text = LanguageLoader.GetText("String_Panels");
            lblPanelStart.Text = LanguageLoader.GetText("Report_Links_Start");
            lblPanelEnd.Text = LanguageLoader.GetText("Report_Links_End");
            lblPanelName.Text = LanguageLoader.GetText("String_Name");

            chkShowLink.Text = LanguageLoader.GetText("String_Links");
            lblLinkStart.Text = LanguageLoader.GetText("Report_Links_Start");
            lblLinkEnd.Text = LanguageLoader.GetText("Report_Links_End");
            lblName.Text = LanguageLoader.GetText("String_Name");
        }

        /// <summary>
        /// Inserts a "No filter" row with PanelNo 0 at the top. ProcessReport reads value 0 as "use
        /// the number range instead".
        /// </summary>
        private void SetDataPanelCombo()
        {
            // The DataTableCollection string indexer returns null for a missing name, which is
            // what the check below catches.
            DataTable dtb = staticDataSet.Tables[TableName.Panels.ToString()];

            if (dtb == null)
                return;

            // NewRow takes the table's schema. Only the name and number columns are filled, and
            // the rest keep their defaults.
            DataRow dr = dtb.NewRow();
            dr["PanelName"] = LanguageLoader.GetText("String_No_Filter");
            dr["PanelNo"] = 0;
            // This changes the cached lookup table itself. It is only called while the combo is
            // empty, so the row is not added twice.
            dtb.Rows.InsertAt(dr, 0);

            // DataSource is set before DisplayMember and ValueMember, so the member names resolve
            // against this table.
            this.cboPanel.DataSource = dtb;

            this.cboPanel.DisplayMember = "PanelName";

            this.cboPanel.ValueMember = "PanelNo";

            // Selecting the first row changes the combo value. That raises ValueChanged into
            // panel_Selection, which zeroes both panel range fields.
            this.cboPanel.SelectedIndex = 0;
        }

        private void SetDataToLinkCombo()
        {
            // Unlike the panel table, this one is copied below before the "No filter" row is
            // added.
            DataTable dtb = staticDataSet.Tables[TableName.Links.ToString()];

            if (dtb == null)
                return;

            // ToTable copies the rows in sorted order. The "No filter" row is then inserted at
            // index 0 of that copy, so it stays first and the cached table is left unchanged.
            dtb.DefaultView.Sort = "LinkName ASC";

            // For example, links named "B" and "A" come out as A, B, and after the insert the
            // order is No filter, A, B.
            dtb = dtb.DefaultView.ToTable();

            DataRow dr = dtb.NewRow();
            dr["LinkName"] = LanguageLoader.GetText("String_No_Filter");
            // Guid.Empty marks "No filter", and ProcessReport reads it as "use the link number
            // range".
            dr["caObjectID"] = Guid.Empty;
            dtb.Rows.InsertAt(dr, 0);

            this.cboLink.DataSource = dtb;

            this.cboLink.DisplayMember = "LinkName";

            this.cboLink.ValueMember = "caObjectID";

            this.cboLink.SelectedIndex = 0;
        }

        /// <summary>
        /// Wired to CheckedChanged in InitializeComponent. Both group boxes start disabled there,
        /// matching the unticked boxes.
        /// </summary>
        private void chkShowPanel_CheckedChanged(object sender, EventArgs e)
        {
            gboPanel.Enabled = chkShowPanel.Checked;

            // The combo is filled only the first time the filter is ticked. Unticking just
            // disables the group and keeps the current selection.
            if (chkShowPanel.Checked && cboPanel.Items.Count <= 0)
            {
                SetDataPanelCombo();
            }
        }

        /// <summary>
        /// Same lazy fill for the link combo, which is bound through SetDataToLinkCombo only when
        /// it is still empty.
        /// </summary>
        private void chkShowLink_CheckedChanged(object sender, EventArgs e)
        {
            gboLink.Enabled = chkShowLink.Checked;

            if (chkShowLink.Checked && cboLink.Items.Count <= 0)
            {
                SetDataToLinkCombo();
            }

        }

        /// <summary>
        /// Re-entrancy guard. Resetting the other control fires ValueChanged back into this
        /// handler, and without the flag the combo and number editors would keep resetting each
        /// other.
        /// </summary>
        bool pnlSelection = false;

        /// <summary>
        /// Wired to ValueChanged of cboPanel, txtPanelStart and txtPanelEnd. For example, typing 5
        /// into the start field sets the combo to index 0. The combo's own ValueChanged then
        /// re-enters with pnlSelection true and returns at once, so the 5 is kept.
        /// </summary>
        private void panel_Selection(object sender, EventArgs e)
        {
            if (!pnlSelection)
            {
                pnlSelection = true;

                // Typing a number switches to range mode by selecting the "No filter" row. Picking
                // a name zeroes both range fields.
                if (sender is UltraNumericEditor)
                {
                    cboPanel.SelectedIndex = 0;
                }
                else if (sender is UltraComboEditor)
                {
                    // The values are set as strings. ValidateParameterData and ProcessReport read
                    // them back through Convert.ToInt32, which turns "0" into 0.
                    txtPanelStart.Value = "0";
                    txtPanelEnd.Value = "0";
                }

                pnlSelection = false;
            }
        }

        /// <summary>
        /// Guards link_Selection the same way pnlSelection guards the panel handler.
        /// </summary>
        bool linkSelection = false;

        /// <summary>
        /// Same mutual reset for the link filter, guarded by linkSelection.
        /// </summary>
        private void link_Selection(object sender, EventArgs e)
        {
            if (!linkSelection)
            {
                linkSelection = true;

                if (sender is UltraNumericEditor)
                {
                    cboLink.SelectedIndex = 0;
                }
                else if (sender is UltraComboEditor)
                {
                    txtLinkStart.Value = "0";
                    txtLinkEnd.Value = "0";
                }

                linkSelection = false;
            }
        }

        /// <summary>
        /// Checks the range only while the matching filter is ticked. It returns false after
        /// showing a message and focusing the field at fault.
        /// </summary>
        bool ValidateParameterData()
        {
            // Panel ranges are checked only while the "No filter" row (value 0) is selected. A
            // null selection skips the checks, and ProcessReport then reads the combo value.
            if (chkShowPanel.Checked)
            {
                if (cboPanel.SelectedItem != null && cboPanel.SelectedItem.DataValue.Equals(0))
                {
                    // A start of 0 is allowed, but the end must be at least 1. For example, start
                    // 0 with end 0 is rejected at the end field.
                    if (Convert.ToInt32(txtPanelStart.Value) < 0)
                    {
                        MessageBox.Show(LanguageLoader.GetText("String_PanelID"));
                        txtPanelStart.Focus();
                        return false;
                    }
                    if (Convert.ToInt32(txtPanelEnd.Value) <= 0)
                    {
                        MessageBox.Show(LanguageLoader.GetText("String_LinkID"));
                        txtPanelEnd.Focus();
                        return false;
                    }

                    // The range is inclusive and must not run backwards, e.g. a start of 5 with an
                    // end of 3 is rejected.
                    if (Convert.ToInt32(txtPanelStart.Value) > Convert.ToInt32(txtPanelEnd.Value))
                    {
                        MessageBox.Show(LanguageLoader.GetText("String_StartEndValue"));
                        txtPanelStart.Focus();
                        return false;
                    }
                }
            }

            // For links, a null selection is validated as range mode, the same as the Guid.Empty
            // "No filter" row.
            if (chkShowLink.Checked)
            {
                if (cboLink.SelectedItem == null || cboLink.SelectedItem.DataValue.Equals(Guid.Empty))
                {
                    if (Convert.ToInt32(txtLinkStart.Value) < 0)
                    {
                        MessageBox.Show(LanguageLoader.GetText("String_PanelID"));
                        txtLinkStart.Focus();
                        return false;
                    }
                    if (Convert.ToInt32(txtLinkEnd.Value) <= 0)
                    {
                        MessageBox.Show(LanguageLoader.GetText("String_LinkID"));
                        txtLinkEnd.Focus();
                        return false;
                    }
                    if (Convert.ToInt32(txtLinkStart.Value) > Convert.ToInt32(txtLinkEnd.Value))
                    {
                        MessageBox.Show(LanguageLoader.GetText("String_StartEndValue"));
                        txtLinkStart.Focus();
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Prints straight to the printer only when event printing is on and a report printer is
        /// configured. Otherwise nothing is printed, and an empty result does nothing either.
        /// </summary>
        protected override void PrintReport()
        {
            // ProcessReport replaces oSet and, when data is fetched, rptClass, so the checks below
            // always see the current run's result.
            ProcessReport();


            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                // The data source is bound before any printer check. LastUpdated is bound as
                // fetched here, without the per-row formatting PrepareReport applies.
                rptClass.SetDataSource(oSet.Tables[0]);
                // Both conditions come from ClientData. If either fails, the report is bound but
                // never printed, and no message is shown.
                if (ClientData.UseEventPrinting() && !string.IsNullOrEmpty(ClientData.ReportPrinter()))
                {
                    try
                    {
                        rptClass.SetParameterValue("ShowReportStructure", ShowReportStructure);
                        rptClass.SetParameterValue("PrintDateTime", PrintDateTime);
                        rptClass.PrintOptions.PrinterName = ClientData.ReportPrinter();
                        // Prints one copy, collated. Start and end page 0 ask Crystal for all
                        // pages.
                        rptClass.PrintToPrinter(1, true, 0, 0);
                    }
                    catch (Exception ex)
                    {
                        // Print failures are shown in full rather than rethrown, so the screen
                        // stays open.
                        MessageBox.Show(ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Builds the preview. LastUpdated values are formatted in place before the same DataSet is
        /// kept as oBaseReportSet and shown.
        /// </summary>
        protected override void PrepareReport()
        {
            // Returns early without showing anything when ProcessReport produced no rows or no
            // set.
            ProcessReport();

            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                // The column test keeps FormatDateTimeExt from being called with a column the
                // fetched table lacks. Each row is rewritten in place.
                if (oSet.Tables[0].Columns.Contains("LastUpdated"))
                {
                    foreach (DataRow dr in oSet.Tables[0].Rows)
                    {
                        FormatDateTimeExt(dr, "LastUpdated");
                    }
                }

                // The same formatted DataSet is kept in oBaseReportSet and passed to ShowReport.
                oBaseReportSet = oSet;
                ShowReport(oSet, rptClass, ReportTitle);
            }
        }

        /// <summary>
        /// Reads the filters, fetches the data and builds a new localised report. Any early return
        /// leaves oSet null or empty, so callers must check it.
        /// </summary>
        private void ProcessReport()
        {
            // Cleared first, so a partition or validation failure leaves oSet null and both
            // callers skip showing or printing.
            oSet = null;
            // This check comes before the wait cursor is set, so its early return needs no cursor
            // reset.
            if (cboPartition.SelectedIndex < 0)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"), LanguageLoader.GetText("String_Information"));
                return;
            }

            // The wait cursor is set before validation and reset on every failure path, so a
            // rejected input does not leave it spinning.
            this.Cursor = Cursors.WaitCursor;

            // These settings are copied from the report structure control before validation, so
            // they are updated even when validation then fails.
            ReportTitle = _ucReportStructure.ReportTitle;
            ShowReportStructure = _ucReportStructure.ShowReportStructure;
            Is24HourTimeFormat = _ucReportStructure.Is24HourTimeFormat;

            if (!ValidateParameterData())
            {
                this.Cursor = Cursors.Default;
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // Null bounds and Guid.Empty mean no restriction is sent for that part of the filter.
            int? iPanelIDStart = null;
            int? iPanelIDEnd = null;
            int? iLinkIDStart = null;
            int? iLinkIDEnd = null;
            Guid linkID = Guid.Empty;

            // Value 0 means the "No filter" row, so the range is sent. Any other value sends a
            // single panel number as the start only, with the end left null.
            if (chkShowPanel.Checked)
            {
                if (cboPanel.SelectedItem != null && cboPanel.SelectedItem.DataValue.Equals(0))
                {
                    iPanelIDStart = Convert.ToInt32(txtPanelStart.Value);
                    iPanelIDEnd = Convert.ToInt32(txtPanelEnd.Value);

                }
                else
                {
                    // For example, a selected panel with PanelNo 7 sends iPanelIDStart 7 and
                    // leaves iPanelIDEnd null.
                    iPanelIDStart = Convert.ToInt32(cboPanel.Value);
                }
            }

            // Link filtering is either by number range or by the selected link's object ID.
            // Guid.Empty is passed when no single link is chosen.
            if (chkShowLink.Checked)
            {
                // When a real link is chosen, its object ID goes in linkID and both link range
                // values stay null.
                if (cboLink.SelectedItem != null && cboLink.SelectedItem.DataValue.Equals(Guid.Empty))
                {
                    iLinkIDStart = Convert.ToInt32(txtLinkStart.Value);
                    iLinkIDEnd = Convert.ToInt32(txtLinkEnd.Value);

                }
                else if (chkShowLink.Checked && !((Guid)cboLink.Value).Equals(Guid.Empty))
                {
                    linkID = (Guid)cboLink.Value;
                }
            }

            try
            {
                oSet = new DataSet();
                // The new DataSet is replaced at once by the fetched one.
                oSet = GetDataForLinksReport(iPanelIDStart, iPanelIDEnd, iLinkIDStart, iLinkIDEnd, linkID);
            }
            catch (Exception ex)
            {
                // When the fetch throws, oSet stays the empty DataSet created above. It has no
                // tables, so the callers' Tables.Count checks skip it, and only the exception
                // message is shown.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
                return;
            }

            // The schedule columns are translated before the report is bound, so the report shows
            // the user's language.
            LanguageLoader.TranslateTable(oSet.Tables[0], "String", "EnableSchedule");
            LanguageLoader.TranslateTable(oSet.Tables[0], "String", "TrackSchedule");

            // A new report object is built on every run, so the localisation and colouring in
            // SetLanguageResource must be applied again each time.
            rptClass = new Links.CrystalTemplate.LinkReport();
            SetLanguageResource(ref rptClass);
            // The cursor is restored before the UTC offset changes. Those changes affect only the
            // report layout.
            this.Cursor = Cursors.Default;

            // UTC offset fields are hidden because the shown times are already formatted.
            SuppressUTCOffset(rptClass);

            // The as-cast gives null when the object is not a FieldObject, and the colour change
            // is then skipped.
            FieldObject objUTC = (rptClass.ReportDefinition.Sections[1].ReportObjects["txtUTCOffset"]) as FieldObject;
            if (objUTC != null) objUTC.Color = White;


            // Same guarded recolouring for the section 3 offset field.
            FieldObject obj = (rptClass.ReportDefinition.Sections[3].ReportObjects["UTCOffset1"]) as FieldObject;
            if (obj != null)
                obj.Color = White;

        }
        #endregion

        #region Implement Override Methods

        /// <summary>
        /// Key under which security rights for this screen are looked up. Renaming it changes which
        /// permissions apply.
        /// </summary>
        protected override string SecurityScreenName
        {
            get { return "Report Links"; }
        }

        /// <summary>
        /// Reports the screen's device type as the integer value of CommDevice.ReportClient.
        /// </summary>
        protected override int ScreenDeviceType
        {
            get { return (int)(CommDevice.ReportClient); }
        }
        #endregion

        /// <summary>
        /// Security is applied on Load rather than in the constructor, after the designer has
        /// created the report structure control.
        /// </summary>
        private void LinksParameter_Load(object sender, EventArgs e)
        {
            // Handled on Load, which InitializeComponent wires up, and passes the report structure
            // control to ApplySecurity.
            ApplySecurity(this._ucReportStructure);
        }

        /// <summary>
        /// Applies SetTimeFormat to every row of the first table. It does nothing when the set is
        /// null or empty.
        /// </summary>
        private void DoSetTimeFormat(DataSet ds)
        {
            if (ds != null &&
                ds.Tables.Count > 0 &&
                ds.Tables[0].Rows.Count > 0)
            {
                // Rows are updated in place, so the same DataSet carries the adjusted LastUpdated
                // values afterwards.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SetTimeFormat(dr);
                }
            }
        }


        /// <summary>
        /// In UTC mode the stored offset in minutes is added, e.g. 10:00 with UTCOffSet 60 becomes
        /// 11:00. The general and local modes keep the value as stored.
        /// </summary>
        private void SetTimeFormat(DataRow dr)
        {
            // The offset is read in minutes, as the UTC case below adds it with AddMinutes.
            int utcOffSet = CheckIntNull("UTCOffSet", dr);
            // Convert.ToDateTime throws InvalidCastException for DBNull, so every row must carry a
            // LastUpdated value.
            DateTime lastUpdated = Convert.ToDateTime(dr["LastUpdated"]);

            // A timeFormat value that matches none of the cases leaves the row unchanged.
            switch (timeFormat)
            {
                case (int)enumTimeFormat.GenaralTime:
                    // just display the selected time.
                    dr["LastUpdated"] = lastUpdated;
                    break;

                case (int)enumTimeFormat.UTCTime:
                    dr["LastUpdated"] = lastUpdated.AddMinutes(utcOffSet);
                    break;
                case (int)enumTimeFormat.LocalTime:
                    dr["LastUpdated"] = lastUpdated;
                    break;
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private UltraCheckEditor chkShowLink;
        private UltraGroupBox gboLink;
        private UltraComboEditor cboLink;
        private UltraNumericEditor txtLinkEnd;
        private UltraNumericEditor txtLinkStart;
        private UltraLabel lblLinkEnd;
        private UltraLabel lblName;
        private UltraLabel lblLinkStart;
        private UltraCheckEditor chkShowPanel;
        private UltraGroupBox gboPanel;
        private UltraComboEditor cboPanel;
        private UltraNumericEditor txtPanelEnd;
        private UltraNumericEditor txtPanelStart;
        private UltraLabel lblPanelEnd;
        private UltraLabel lblPanelName;
        private UltraLabel lblPanelStart;
        private ucReportStructure _ucReportStructure;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// The components container is disposed only when disposing is true, and base.Dispose runs
        /// in both cases.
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
        /// Builds the two filter groups, each made of a checkbox in its own top-docked panel above
        /// a disabled group box. The report structure control is docked at the bottom. Each
        /// editor's ValueChanged is routed to its filter's selection handler, and each control gets
        /// a field security key through fieldSecurityComponent. The BeginInit and SuspendLayout
        /// calls are matched by EndInit and ResumeLayout at the end, so layout and initialisation
        /// finish only after all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkShowLink = new UltraCheckEditor();
            this.gboLink = new UltraGroupBox();
            this.cboLink = new UltraComboEditor();
            this.txtLinkEnd = new UltraNumericEditor();
            this.txtLinkStart = new UltraNumericEditor();
            this.lblLinkEnd = new UltraLabel();
            this.lblName = new UltraLabel();
            this.lblLinkStart = new UltraLabel();
            this.chkShowPanel = new UltraCheckEditor();
            this.gboPanel = new UltraGroupBox();
            this.cboPanel = new UltraComboEditor();
            this.txtPanelEnd = new UltraNumericEditor();
            this.txtPanelStart = new UltraNumericEditor();
            this.lblPanelEnd = new UltraLabel();
            this.lblPanelName = new UltraLabel();
            this.lblPanelStart = new UltraLabel();
            this._ucReportStructure = new ucReportStructure();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
            this.gboBaseReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboLink)).BeginInit();
            this.gboLink.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLinkEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLinkStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboPanel)).BeginInit();
            this.gboPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPanelEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPanelStart)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboBaseReport
            // 
            this.gboBaseReport.ContentPadding.Bottom = 3;
            this.gboBaseReport.ContentPadding.Left = 3;
            this.gboBaseReport.ContentPadding.Right = 3;
            this.gboBaseReport.ContentPadding.Top = 6;
            this.gboBaseReport.Controls.Add(this._ucReportStructure);
            this.gboBaseReport.Controls.Add(this.panel2);
            this.gboBaseReport.Controls.Add(this.panel1);
            this.gboBaseReport.Size = new System.Drawing.Size(471, 297);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            // 
            // chkShowLink
            // 
            this.chkShowLink.AutoSize = true;
            this.chkShowLink.Location = new System.Drawing.Point(17, 6);
            this.chkShowLink.Name = "chkShowLink";
            this.fieldSecurityComponent.SetSecurityKey(this.chkShowLink, "Links");
            this.chkShowLink.Size = new System.Drawing.Size(48, 17);
            this.chkShowLink.TabIndex = 8;
            this.chkShowLink.Text = "Links";
            this.chkShowLink.CheckedChanged += new System.EventHandler(this.chkShowLink_CheckedChanged);
            // 
            // gboLink
            // 
            this.gboLink.Controls.Add(this.cboLink);
            this.gboLink.Controls.Add(this.txtLinkEnd);
            this.gboLink.Controls.Add(this.txtLinkStart);
            this.gboLink.Controls.Add(this.lblLinkEnd);
            this.gboLink.Controls.Add(this.lblName);
            this.gboLink.Controls.Add(this.lblLinkStart);
            this.gboLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gboLink.Enabled = false;
            this.gboLink.Location = new System.Drawing.Point(0, 12);
            this.gboLink.Name = "gboLink";
            this.gboLink.Size = new System.Drawing.Size(459, 78);
            this.gboLink.TabIndex = 7;
            // 
            // cboLink
            // 
            this.cboLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboLink.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboLink.Location = new System.Drawing.Point(57, 40);
            this.cboLink.Name = "cboLink";
            this.fieldSecurityComponent.SetSecurityKey(this.cboLink, "Link Name");
            this.cboLink.Size = new System.Drawing.Size(385, 21);
            this.cboLink.TabIndex = 9;
            this.cboLink.ValueChanged += new System.EventHandler(this.link_Selection);
            // 
            // txtLinkEnd
            // 
            this.txtLinkEnd.Location = new System.Drawing.Point(208, 13);
            this.txtLinkEnd.Name = "txtLinkEnd";
            this.txtLinkEnd.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.txtLinkEnd, "Link End");
            this.txtLinkEnd.Size = new System.Drawing.Size(79, 21);
            this.txtLinkEnd.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.txtLinkEnd.TabIndex = 6;
            this.txtLinkEnd.ValueChanged += new System.EventHandler(this.link_Selection);
            // 
            // txtLinkStart
            // 
            this.txtLinkStart.Location = new System.Drawing.Point(57, 13);
            this.txtLinkStart.Name = "txtLinkStart";
            this.txtLinkStart.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.txtLinkStart, "Link Start");
            this.txtLinkStart.Size = new System.Drawing.Size(79, 21);
            this.txtLinkStart.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.txtLinkStart.TabIndex = 7;
            this.txtLinkStart.ValueChanged += new System.EventHandler(this.link_Selection);
            // 
            // lblLinkEnd
            // 
            this.lblLinkEnd.AutoSize = true;
            this.lblLinkEnd.Location = new System.Drawing.Point(178, 16);
            this.lblLinkEnd.Name = "lblLinkEnd";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLinkEnd, "Link End");
            this.lblLinkEnd.Size = new System.Drawing.Size(27, 14);
            this.lblLinkEnd.TabIndex = 3;
            this.lblLinkEnd.Text = "End:";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(17, 43);
            this.lblName.Name = "lblName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblName, "Link Name");
            this.lblName.Size = new System.Drawing.Size(38, 14);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "Name:";
            // 
            // lblLinkStart
            // 
            this.lblLinkStart.AutoSize = true;
            this.lblLinkStart.Location = new System.Drawing.Point(17, 16);
            this.lblLinkStart.Name = "lblLinkStart";
            this.fieldSecurityComponent.SetSecurityKey(this.lblLinkStart, "Link Start");
            this.lblLinkStart.Size = new System.Drawing.Size(31, 14);
            this.lblLinkStart.TabIndex = 5;
            this.lblLinkStart.Text = "Start:";
            // 
            // chkShowPanel
            // 
            this.chkShowPanel.AutoSize = true;
            this.chkShowPanel.Location = new System.Drawing.Point(17, 6);
            this.chkShowPanel.Name = "chkShowPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.chkShowPanel, "Panels");
            this.chkShowPanel.Size = new System.Drawing.Size(56, 17);
            this.chkShowPanel.TabIndex = 6;
            this.chkShowPanel.Text = "Panels";
            this.chkShowPanel.CheckedChanged += new System.EventHandler(this.chkShowPanel_CheckedChanged);
            // 
            // gboPanel
            // 
            this.gboPanel.Controls.Add(this.cboPanel);
            this.gboPanel.Controls.Add(this.txtPanelEnd);
            this.gboPanel.Controls.Add(this.txtPanelStart);
            this.gboPanel.Controls.Add(this.lblPanelEnd);
            this.gboPanel.Controls.Add(this.lblPanelName);
            this.gboPanel.Controls.Add(this.lblPanelStart);
            this.gboPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gboPanel.Enabled = false;
            this.gboPanel.Location = new System.Drawing.Point(0, 12);
            this.gboPanel.Name = "gboPanel";
            this.gboPanel.Size = new System.Drawing.Size(459, 78);
            this.gboPanel.TabIndex = 5;
            // 
            // cboPanel
            // 
            this.cboPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPanel.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboPanel.Location = new System.Drawing.Point(57, 44);
            this.cboPanel.Name = "cboPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.cboPanel, "Panel Name");
            this.cboPanel.Size = new System.Drawing.Size(385, 21);
            this.cboPanel.TabIndex = 3;
            this.cboPanel.ValueChanged += new System.EventHandler(this.panel_Selection);
            // 
            // txtPanelEnd
            // 
            this.txtPanelEnd.Location = new System.Drawing.Point(208, 17);
            this.txtPanelEnd.Name = "txtPanelEnd";
            this.txtPanelEnd.NullText = "0";
            this.txtPanelEnd.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.txtPanelEnd, "Panel End");
            this.txtPanelEnd.Size = new System.Drawing.Size(79, 21);
            this.txtPanelEnd.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.txtPanelEnd.TabIndex = 1;
            this.txtPanelEnd.ValueChanged += new System.EventHandler(this.panel_Selection);
            // 
            // txtPanelStart
            // 
            this.txtPanelStart.Location = new System.Drawing.Point(57, 17);
            this.txtPanelStart.MinValue = 0;
            this.txtPanelStart.Name = "txtPanelStart";
            this.txtPanelStart.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.txtPanelStart, "Panel Start");
            this.txtPanelStart.Size = new System.Drawing.Size(79, 21);
            this.txtPanelStart.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.txtPanelStart.TabIndex = 1;
            this.txtPanelStart.ValueChanged += new System.EventHandler(this.panel_Selection);
            // 
            // lblPanelEnd
            // 
            this.lblPanelEnd.AutoSize = true;
            this.lblPanelEnd.Location = new System.Drawing.Point(180, 20);
            this.lblPanelEnd.Name = "lblPanelEnd";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPanelEnd, "Panel End");
            this.lblPanelEnd.Size = new System.Drawing.Size(27, 14);
            this.lblPanelEnd.TabIndex = 0;
            this.lblPanelEnd.Text = "End:";
            // 
            // lblPanelName
            // 
            this.lblPanelName.AutoSize = true;
            this.lblPanelName.Location = new System.Drawing.Point(12, 47);
            this.lblPanelName.Name = "lblPanelName";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPanelName, "Panel Name");
            this.lblPanelName.Size = new System.Drawing.Size(38, 14);
            this.lblPanelName.TabIndex = 0;
            this.lblPanelName.Text = "Name:";
            // 
            // lblPanelStart
            // 
            this.lblPanelStart.AutoSize = true;
            this.lblPanelStart.Location = new System.Drawing.Point(14, 20);
            this.lblPanelStart.Name = "lblPanelStart";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPanelStart, "Panel Start");
            this.lblPanelStart.Size = new System.Drawing.Size(31, 14);
            this.lblPanelStart.TabIndex = 0;
            this.lblPanelStart.Text = "Start:";
            // 
            // _ucReportStructure
            // 
            this._ucReportStructure.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._ucReportStructure.Is24HourTimeFormat = true;
            this._ucReportStructure.Location = new System.Drawing.Point(6, 196);
            this._ucReportStructure.Name = "_ucReportStructure";
            this._ucReportStructure.ShowReportStructure = true;
            this._ucReportStructure.Size = new System.Drawing.Size(459, 95);
            this._ucReportStructure.TabIndex = 9;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkShowPanel);
            this.panel1.Controls.Add(this.gboPanel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(6, 6);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.panel1.Size = new System.Drawing.Size(459, 90);
            this.panel1.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkShowLink);
            this.panel2.Controls.Add(this.gboLink);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(6, 96);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.panel2.Size = new System.Drawing.Size(459, 90);
            this.panel2.TabIndex = 11;
            // 
            // LinksParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 343);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(477, 361);
            this.Name = "LinksParameter";
            this.ShowInTaskbar = true;
            this.Load += new System.EventHandler(this.LinksParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
            this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboLink)).EndInit();
            this.gboLink.ResumeLayout(false);
            this.gboLink.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLinkEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLinkStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboPanel)).EndInit();
            this.gboPanel.ResumeLayout(false);
            this.gboPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPanelEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPanelStart)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
