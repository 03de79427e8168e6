/*
 * A user control for report criteria: a title box, a show-structure checkbox and a 24-hour format
 * checkbox inside one group box. Its properties read and write those editors directly, with the
 * title getter trimming whitespace. Captions are swapped for language resources right after the
 * designer builds the controls, and ApplySecurity sets the screen key before applying field
 * security.
 */
using System;
using System.Windows.Forms;

namespace VelriRex.Reports
{
    public partial class ucReportStructure : UserControl
    {
        public ucReportStructure()
        {
            InitializeComponent();

            // Runs after InitializeComponent so the localized text overwrites the designer's
            // English captions.
            SetLanguageResource();
        }

        public string ReportTitle
        {
            // Trimmed on read, so a title typed as "  Sales  " comes back as "Sales".
            get { return txtReportTitle.Text.Trim(); }
            set { txtReportTitle.Text = value; }
        }

        public bool ShowReportStructure
        {
            get { return chkShowReportStructure.Checked; }
            set { chkShowReportStructure.Checked = value; }
        }

        public bool Is24HourTimeFormat
        {
            get { return chk24HourTimeFormat.Checked; }
            set { chk24HourTimeFormat.Checked = value; }
        }

        public void HideReportTitle()
        {
            txtReportTitle.Visible = false;
            lblReportTitle.Visible = false;
        }

        public void VisibleReportTitle()
        {
            txtReportTitle.Visible = true;
            lblReportTitle.Visible = true;
        }

        private void SetLanguageResource()
        {
            gboReportCriteria.Text = VelriRex.Languages.LanguageLoader.GetText("Report_ReportCriteria");
            lblReportTitle.Text = VelriRex.Languages.LanguageLoader.GetText("Report_ReportTitle");
            chkShowReportStructure.Text = VelriRex.Languages.LanguageLoader.GetText("Report_ShowReportStructure");
            chk24HourTimeFormat.Text = VelriRex.Languages.LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
        }

        public void ApplySecurity(string securityScreenName)
        {
            // The screen key is set first because ApplySecurity takes no arguments.
            fieldSecurityComponent.ScreenKey = securityScreenName;
            fieldSecurityComponent.ApplySecurity();
        }

        public void SetHidden24HoursFormat(bool b)
        {
            // Passing true makes the checkbox visible; false hides it.
            chk24HourTimeFormat.Visible = b;
        }

        public void FreezeShowReportStructureSelection(bool enabled)
        {
            // With true the box is locked checked but stays shown; with false it is forced
            // unchecked and hidden, so ShowReportStructure then returns false.
            if (enabled)
            {
                chkShowReportStructure.Checked = true;
                chkShowReportStructure.Enabled = false;
            }
            else
            {
                chkShowReportStructure.Checked = false;
                chkShowReportStructure.Visible = false;
            }
        }
    }
}
