/*
 * Localizes and colors the Crystal Reports badge report layouts, and keeps the parameter screen's
 * filter controls enabled in step with their check boxes and option groups. SetLanguageResource
 * takes a loaded ReportDocument by reference and the chosen BadgeReportType. It writes
 * language-loader text into named report objects section by section, colors sections through
 * SetColor, and records the report type in CurrentReportType. The check-box handlers fill a combo
 * box through a set… loader before enabling it, and disable it again when unchecked. The two
 * dialog forms are created on first use and kept in fields, so later clicks reopen the same
 * instance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using VelriRex.Reports;
using VelriRex.Plugin.Common;
using Infragistics.Win.UltraWinGrid;

namespace VelriRex.Reports
{
    public partial class BadgeParameter : BaseReportScreen
	{
		#region ELC
        #region Set Language Resource
        /// <summary>
        /// Rewrites label text and colors on the report's design objects before the report is
        /// shown. Each object is found by name at a fixed section index; Sections[0] is what the
        /// inline comments call section1, so Sections[1] is "section2". Every named object must
        /// exist in that section and be of the cast type, because the direct cast throws otherwise.
        /// Renaming or moving a label in a layout therefore needs a matching change here.
        /// </summary>
        private void SetLanguageResource(ref ReportDocument rptClass, BadgeReportType ReportType)
        {
            ((TextObject)rptClass.ReportDefinition.Sections[0].ReportObjects["txtHeader"]).Text = Languages.LanguageLoader.GetText("String_BadgeReport");
            ((TextObject)rptClass.ReportDefinition.Sections[0].ReportObjects["txtPDate"]).Text = Languages.LanguageLoader.GetText("String_ReportDate");
            if (ReportType != BadgeReportType.CompressedReport) //Compress Report does not have this object
            {
                ((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtStructure"]).Text = Languages.LanguageLoader.GetText("String_ReportStructure");
            }


            // Stored before the switch so every type, including those with no case below, leaves
            // its enum member name here; PanelReport, for example, gives "PanelReport".
            this.CurrentReportType = ReportType.ToString();

            switch (ReportType)
            {
                case BadgeReportType.AccessGroupListReport:
                    // Section numbers and colors are passed as two arrays of equal length in
                    // matching order. Here three sections receive Green, White and Green.
                    SetColor(ref rptClass, new int[] { 1, 3, 4 }, new Color[] { this.Green, this.White, this.Green });
                    //Set Theme & Header

                    //section2
                    TextObject txtBadgeHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtBadgeID"];
                    // One TextObject variable is reused for each column header: look it up by
                    // name, set its localized text, then set it to White.
                    txtBadgeHeader.Text = Languages.LanguageLoader.GetText("String_BadgeID");
                    txtBadgeHeader.Color = this.White;

                    txtBadgeHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtFacility"];
                    txtBadgeHeader.Text = Languages.LanguageLoader.GetText("String_Facility");
                    txtBadgeHeader.Color = this.White;

                    txtBadgeHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastNameFirstName"];
                    txtBadgeHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_LastNameFirstName");
                    txtBadgeHeader.Color = this.White;
                    break;
                case BadgeReportType.AllDataBadgeReport:
                case BadgeReportType.WithPersonnelBadgeReport:
                    // Both report types share this set-up. The only branch between them is the
                    // user-fields header further down, so only the all-data layout has to contain
                    // txtUserFields. Every other object looked up in this case must exist in both
                    // layouts.
                    SetColor(ref rptClass, new int[] { 1, 3, 5, 6, 7 }, new Color[] { this.Green, this.Green, this.White, this.Green, this.Green });
                    TextObject txtBadgeInfoHeader;
                    //section2
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastNameFirstName"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_LastNameFirstName");
                    txtBadgeInfoHeader.Color = this.White;

                    //section4
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[3].ReportObjects["txtPersonalInfo"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_PersonnelInformation");
                    txtBadgeInfoHeader.Color = this.DarkBlue;

                    //section4 personnel name label white.
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[3].ReportObjects["txtLastNameFrstName"];
                    // Only the color of this label changes; its text stays as designed in the
                    // report.
                    txtBadgeInfoHeader.Color = this.White;


                    //section6
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[5].ReportObjects["txtCategories"];
                    // The Sections[5] headers are all localized and set to DarkBlue, so they share
                    // one look regardless of the resource text.
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_Categories");
                    txtBadgeInfoHeader.Color = this.DarkBlue;
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[5].ReportObjects["txtShuntHeader"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_ShuntScreen");
                    txtBadgeInfoHeader.Color = this.DarkBlue;
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[5].ReportObjects["txtAccGroups"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_Access_Groups");
                    txtBadgeInfoHeader.Color = this.DarkBlue;
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[5].ReportObjects["txtlastAccess"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_LastAccessInformation");
                    txtBadgeInfoHeader.Color = this.DarkBlue;
                    // The personnel-only variant skips this lookup, so its layout may omit the
                    // user-fields header entirely.
                    if (ReportType == BadgeReportType.AllDataBadgeReport)
                    {
                        txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[5].ReportObjects["txtUserFields"];
                        txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_UserFields");
                        txtBadgeInfoHeader.Color = this.DarkBlue;
                    }

                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[5].ReportObjects["txtFacility"];
                    // These two captions get a trailing " : " separator. If String_Facility
                    // resolves to "Facility", the label reads "Facility : ".
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_Facility") + " : ";
                    txtBadgeInfoHeader.Color = this.White;

                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[5].ReportObjects["txtBadge"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_Badge") + " : ";
                    txtBadgeInfoHeader.Color = this.White;


                    // Field objects show data rather than fixed text, so only their color is set.
                    // Both must be FieldObject instances in Sections[3], or the cast throws.
                    FieldObject fieldObj;
                    fieldObj = (FieldObject)rptClass.ReportDefinition.Sections[3].ReportObjects["BadgeID1"];
                    fieldObj.Color = this.White;

                    fieldObj = (FieldObject)rptClass.ReportDefinition.Sections[3].ReportObjects["FacilityID1"];
                    fieldObj.Color = this.White;

                    //section2
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtFacilityBadge"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_FacilityBadge");
                    txtBadgeInfoHeader.Color = this.White;
                    // The remaining page-header labels keep their designed colors; only their text
                    // is replaced.
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtBasicInformationOther"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_BasicInformationBooleanType");
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtAccessGroups"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_Access_Groups");
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtHireDate"];
                    // This header is built from two resource strings joined by a single space.
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_LastAccessInformation") + " " + Languages.LanguageLoader.GetText("BadgeDesignerView_Other");
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtCustomFieldsValues"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_CustomFieldsValues");
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtCagegories"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_Categories");
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtPageHeaderShunt"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_ShuntScreen");
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtPersonalInformation"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_PersonnelInformation");

                    //section4 label rename
                    foreach (ReportObject obj in rptClass.ReportDefinition.Sections[3].ReportObjects)
                    {
                        // Labels in this section are translated by naming convention rather than
                        // one by one. The exact-type test skips field objects, other objects and
                        // any subclass of TextObject. A "ptxt" prefix marks a label whose resource
                        // key is the rest of its name.
                        if (obj.GetType() == typeof(TextObject))
                        {
                            txtBadgeInfoHeader = (TextObject)obj;
                            if (txtBadgeInfoHeader.Name.Substring(0, 4).Equals("ptxt"))
                            {
                                // For example, an object named ptxtString_Badge drops its
                                // four-character prefix, looks up String_Badge, and shows that
                                // text followed by " : ". A new label added to Sections[3] with
                                // this prefix is picked up without code changes, provided the rest
                                // of its name is a resource key.
                                txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText(txtBadgeInfoHeader.Name.Substring(4, txtBadgeInfoHeader.Name.Length - 4)) + " : ";
                            }
                        }
                    }

                    //section7 label rename
                    foreach (ReportObject obj in rptClass.ReportDefinition.Sections[6].ReportObjects)
                    {
                        // The same convention applies to the Sections[6] labels, this time with a
                        // "dtxt" prefix.
                        if (obj.GetType() == typeof(TextObject))
                        {
                            txtBadgeInfoHeader = (TextObject)obj;
                            // Labels without the prefix are left untouched. This lets the loop run
                            // over a section that also holds hand-set headers.
                            if (txtBadgeInfoHeader.Name.Substring(0, 4).Equals("dtxt"))
                            {
                                txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText(txtBadgeInfoHeader.Name.Substring(4, txtBadgeInfoHeader.Name.Length - 4)) + " : ";
                            }
                        }
                    }
                    break;
                case BadgeReportType.MinimalBadgeReport:
                    CurrentReportType = "MinimalBadgeReport";
                    // The minimal layout colors four sections: Green, White, Green and Green, in
                    // the same order as the section numbers.
                    SetColor(ref rptClass, new int[] { 1, 3, 5, 6 }, new Color[] { this.Green, this.White, this.Green, this.Green });
                    //section2
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastNameFirstName"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_LastNameFirstName");
                    txtBadgeInfoHeader.Color = this.White;
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtFacilityBadge"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_FacilityBadge");
                    txtBadgeInfoHeader.Color = this.White;
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtBasicInformationOther"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_BasicInformationBooleanType");
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtAccessGroups"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_Access_Groups");
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtCagegories"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_Categories");
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtPageHeaderShunt"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_ShuntScreen");
                    // The last-access header in Sections[1] is named txtLastAccess here. Its
                    // counterpart in Sections[5] further down uses a different spelling, and each
                    // lookup must match its layout exactly.
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastAccess"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_LastAccessInformation");

                    //section4
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[3].ReportObjects["txtLastNameFirstName1"];
                    // Only the color of this name label is set; its text comes from the layout.
                    txtBadgeInfoHeader.Color = this.White;
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[3].ReportObjects["txtFacility"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_Facility") + " : ";
                    txtBadgeInfoHeader.Color = this.White;
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[3].ReportObjects["txtBadge"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_Badge") + " : ";
                    txtBadgeInfoHeader.Color = this.White;
                    //section4 - badge & facility
                    fieldObj = (FieldObject)rptClass.ReportDefinition.Sections[3].ReportObjects["facilityID"];
                    fieldObj.Color = this.White;
                    fieldObj = (FieldObject)rptClass.ReportDefinition.Sections[3].ReportObjects["BadgeID"];
                    fieldObj.Color = this.White;

                    //section6
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[5].ReportObjects["txtlasAccess"];
                    // Looked up as txtlasAccess. The string must match the object name in the
                    // minimal layout's Sections[5].
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_LastAccessInformation");
                    txtBadgeInfoHeader.Color = this.DarkBlue;
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[5].ReportObjects["txtAccGroups"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_Access_Groups");
                    txtBadgeInfoHeader.Color = this.DarkBlue;
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[5].ReportObjects["txtCategory"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_Categories");
                    txtBadgeInfoHeader.Color = this.DarkBlue;
                    txtBadgeInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[5].ReportObjects["txtShuntHeader"];
                    txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText("String_ShuntScreen");
                    txtBadgeInfoHeader.Color = this.DarkBlue;

                    //section6 label rename
                    foreach (ReportObject obj in rptClass.ReportDefinition.Sections[5].ReportObjects)
                    {
                        if (obj.GetType() == typeof(TextObject))
                        {
                            txtBadgeInfoHeader = (TextObject)obj;
                            if (txtBadgeInfoHeader.Name.Substring(0, 4).Equals("dtxt"))
                            {
                                txtBadgeInfoHeader.Text = Languages.LanguageLoader.GetText(txtBadgeInfoHeader.Name.Substring(4, txtBadgeInfoHeader.Name.Length - 4)) + " : ";
                            }
                        }
                    }
                    break;
                case BadgeReportType.PanelReport:
                    // The panel report only replaces the text of two column headers; their colors
                    // stay as designed.
                    SetColor(ref rptClass, new int[] { 1, 3, 4 }, new Color[] { this.Green, this.White, this.Green });
                    //Set Theme & Header

                    //section2
                    TextObject txtReaderHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanelNoReaderNo"];
                    txtReaderHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_PanelNoReaderNoReaderName");
                    txtReaderHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtTimeSchedule"];
                    txtReaderHeader.Text = Languages.LanguageLoader.GetText("String_TimeSchedule");
                    break;
                case BadgeReportType.ReaderAccessListReport:
                    // Three sections are colored here: Green, White and Green.
                    SetColor(ref rptClass, new int[] { 1, 3, 5 }, new Color[] { this.Green, this.White, this.Green });
                    //Set Theme & Header

                    //section2
                    TextObject txtReaderAccessHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastFirstName"];
                    // The first three headers are also set to White; the access-group and
                    // time-schedule headers keep their designed color.
                    txtReaderAccessHeader.Text = Languages.LanguageLoader.GetText("Report_Badges_BadgeLastNameFirstName");
                    txtReaderAccessHeader.Color = this.White;

                    txtReaderAccessHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtBadgeIDLastName"];
                    txtReaderAccessHeader.Text = Languages.LanguageLoader.GetText("String_BadgeID");
                    txtReaderAccessHeader.Color = this.White;

                    txtReaderAccessHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtFacility"];
                    txtReaderAccessHeader.Text = Languages.LanguageLoader.GetText("String_Facility");
                    txtReaderAccessHeader.Color = this.White;

                    txtReaderAccessHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtAccessGroupName"];
                    txtReaderAccessHeader.Text = Languages.LanguageLoader.GetText("AccessGroupsView_AccessGroupName");

                    txtReaderAccessHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtTimeZoneName"];
                    txtReaderAccessHeader.Text = Languages.LanguageLoader.GetText("String_TimeSchedule");
                    break;

                case BadgeReportType.BadgeHolderNameReport:
                    SetColor(ref rptClass, new int[] { 1, 3, 4 }, new Color[] { this.Green, this.White, this.Green });
                    //Set Theme & Header

                    //section2
                    TextObject txtReaderInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanelNoReaderNo"];
                    // The column caption joins three resource strings with " - ". Resolved strings
                    // A, B and C produce "A - B - C".
                    txtReaderInfoHeader.Text = Languages.LanguageLoader.GetText("String_PanelNo") + " - " + Languages.LanguageLoader.GetText("ReaderView_ReaderNo") + " - " + Languages.LanguageLoader.GetText("String_ReaderName");
                    txtReaderInfoHeader.Color = this.White;

                    txtReaderInfoHeader = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtTimeSchedule"];
                    txtReaderInfoHeader.Text = Languages.LanguageLoader.GetText("String_TimeSchedule");
                    txtReaderInfoHeader.Color = this.White;

                    break;

                case BadgeReportType.UserFieldsBadgeReport:
                    // The number 1 is absent from the section list here, so only three sections
                    // receive a color, all Green.
                    SetColor(ref rptClass, new int[] { 3, 5, 6 }, new Color[] { this.Green, this.Green, this.Green });

                    TextObject txtUserFields;
                    //section2
                    txtUserFields = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtName"];
                    // The name, facility and badge-number headers each appear twice under
                    // different object names. Both copies get the same resource text.
                    txtUserFields.Text = Languages.LanguageLoader.GetText("String_Name");

                    txtUserFields = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtBadgeName"];
                    txtUserFields.Text = Languages.LanguageLoader.GetText("String_Name");

                    txtUserFields = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtFacility"];
                    txtUserFields.Text = Languages.LanguageLoader.GetText("String_Facility");

                    txtUserFields = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtBadgeFacility"];
                    txtUserFields.Text = Languages.LanguageLoader.GetText("String_Facility");

                    txtUserFields = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtBadgeNo"];
                    txtUserFields.Text = Languages.LanguageLoader.GetText("String_BadgeNo");

                    txtUserFields = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtBadgebadge"];
                    txtUserFields.Text = Languages.LanguageLoader.GetText("String_BadgeNo");

                    txtUserFields = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtCustomFieldsValues"];
                    txtUserFields.Text = Languages.LanguageLoader.GetText("String_CustomFieldsValues");

                    //section4 personnel name label white.
                    txtUserFields = (TextObject)rptClass.ReportDefinition.Sections[3].ReportObjects["txtFirstLastName"];
                    // Only the color of the personnel name label is changed, as in the other
                    // personnel layouts.
                    txtUserFields.Color = this.White;
                    break;

                case BadgeReportType.CompressedReport:
                    //section3
                    TextObject txtCompressedObject;
                    // This layout's column captions are read from Sections[2], not Sections[1],
                    // and no section colors are applied for it.
                    txtCompressedObject = (TextObject)rptClass.ReportDefinition.Sections[2].ReportObjects["txtBadge"];
                    txtCompressedObject.Text = Languages.LanguageLoader.GetText("String_BadgeNo");
                    txtCompressedObject = (TextObject)rptClass.ReportDefinition.Sections[2].ReportObjects["txtName"];
                    txtCompressedObject.Text = Languages.LanguageLoader.GetText("Report_Badges_BadgeLastNameFirstName");
                    txtCompressedObject = (TextObject)rptClass.ReportDefinition.Sections[2].ReportObjects["txtEnabled"];
                    txtCompressedObject.Text = Languages.LanguageLoader.GetText("String_Enabled");
                    txtCompressedObject = (TextObject)rptClass.ReportDefinition.Sections[2].ReportObjects["txtEscort"];
                    txtCompressedObject.Text = Languages.LanguageLoader.GetText("String_Escort");
                    txtCompressedObject = (TextObject)rptClass.ReportDefinition.Sections[2].ReportObjects["txtTracked"];
                    txtCompressedObject.Text = Languages.LanguageLoader.GetText("String_Tracked");
                    txtCompressedObject = (TextObject)rptClass.ReportDefinition.Sections[2].ReportObjects["txtResident"];
                    txtCompressedObject.Text = Languages.LanguageLoader.GetText("Report_Badges_Resident");
                    txtCompressedObject = (TextObject)rptClass.ReportDefinition.Sections[2].ReportObjects["txtDoorShunt"];
                    txtCompressedObject.Text = Languages.LanguageLoader.GetText("String_DoorShunting");
                    txtCompressedObject = (TextObject)rptClass.ReportDefinition.Sections[2].ReportObjects["txtDedicated"];
                    txtCompressedObject.Text = Languages.LanguageLoader.GetText("String_DedicatedAccess");
                    // In this method, isTitleB is cleared only in this case.
                    isTitleB = false;
                    break;

                case BadgeReportType.FirstInAreaAccessReport:
                    ((TextObject)rptClass.ReportDefinition.Sections[0].ReportObjects["txtHeader"]).Text = Languages.LanguageLoader.GetText("String_Area_Access_Report");
                    TextObject txtFirstInArea = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtArea"];
                    // Only text is replaced in this layout. Colors and section fills stay as
                    // designed, because no SetColor call is made for this type.
                    txtFirstInArea.Text = Languages.LanguageLoader.GetText("String_Area");

                    txtFirstInArea = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtBadgeID"];
                    txtFirstInArea.Text = Languages.LanguageLoader.GetText("String_DateRange");

                    txtFirstInArea = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastNameFirstName"];
                    txtFirstInArea.Text = Languages.LanguageLoader.GetText("Report_Badges_BadgeLastNameFirstName");

                    txtFirstInArea = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtBadgeNo"];
                    txtFirstInArea.Text = Languages.LanguageLoader.GetText("String_BadgeNo");

                    txtFirstInArea = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtDateTime"];
                    txtFirstInArea.Text = Languages.LanguageLoader.GetText("String_Date_Time");

                    txtFirstInArea = (TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtReader"];
                    txtFirstInArea.Text = Languages.LanguageLoader.GetText("String_Reader");
                    break;
                // Any other report type gets only the header, report-date and structure labels set
                // before the switch, plus CurrentReportType.
                default:
                    break;
            }
        }
		#endregion
		#endregion

		#region Method

        #region Event handlers

        /// <summary>
        /// Checking the box reloads the access-group choices through setAccessGroup before enabling
        /// the combo, so the list is refreshed on every check. Unchecking only disables the combo
        /// and keeps its last selection.
        /// </summary>
        private void chkAccessGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAccessGroup.Checked)
            {
                setAccessGroup();
                cboAccessGroup.Enabled = true;
            }
            else
            {
                cboAccessGroup.Enabled = false;
            }
        }

        /// <summary>
        /// The same pattern as the access-group box: setBadgeDepartmentLocation fills the list,
        /// then the department combo is enabled.
        /// </summary>
        private void chkDepartment_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDepartment.Checked)
            {
                setBadgeDepartmentLocation();
                cboDepartment.Enabled = true;
            }
            else
            {
                cboDepartment.Enabled = false;
            }
        }

        /// <summary>
        /// Checking the box runs setBadgeDepartmentLocation before enabling the shunt-group combo;
        /// unchecking only disables the combo.
        /// </summary>
        private void chkAlartShuntGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAlarmShuntGroup.Checked)
            {
                setBadgeDepartmentLocation();
                cboAlartShuntGroup.Enabled = true;
            }
            else
            {
                cboAlartShuntGroup.Enabled = false;
            }

        }

        /// <summary>
        /// Checking the box runs the same loader as the department box before enabling the location
        /// combo.
        /// </summary>
        private void chkLocation_CheckedChanged(object sender, EventArgs e)
        {
            if (chkLocation.Checked)
            {
                setBadgeDepartmentLocation();
                cboLocation.Enabled = true;
            }
            else
            {
                cboLocation.Enabled = false;
            }
        }

        /// <summary>
        /// The date filters have no loader. Each check box only toggles its picker, and a disabled
        /// picker keeps its value.
        /// </summary>
        private void chkDateActivation_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDateActivation.Checked)
            {
                dateActivation.Enabled = true;
            }
            else
            {
                dateActivation.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles the deactivation date picker in the same way as the activation date.
        /// </summary>
        private void chkDateDeactivation_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDateDeactivation.Checked)
            {
                dateDeactivation.Enabled = true;
            }
            else
            {
                dateDeactivation.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles the hire date picker to match its check box.
        /// </summary>
        private void chkDateHire_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDateHire.Checked)
            {
                dateHire.Enabled = true;
            }
            else
            {
                dateHire.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles the last-edit date picker to match its check box.
        /// </summary>
        private void chkDateLastEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDateLastEdit.Checked)
            {
                dateLastEdit.Enabled = true;
            }
            else
            {
                dateLastEdit.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles the unused date picker to match its check box.
        /// </summary>
        private void chkDateUnused_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDateUnused.Checked)
            {
                dateUnused.Enabled = true;
            }
            else
            {
                dateUnused.Enabled = false;
            }
        }

        /// <summary>
        /// One check box governs both ends of the badge number range, so the two spin controls are
        /// enabled or disabled together.
        /// </summary>
        private void chkBadges_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBadges.Checked)
            {
                spinBadgeFrom.Enabled = true;
                spinBadgeTo.Enabled = true;
            }
            else
            {
                spinBadgeFrom.Enabled = false;
                spinBadgeTo.Enabled = false;
            }
        }

        private void btnOtherSearch_Click(object sender, EventArgs e)
        {
            // The form is built once with _StaticDataSet and then reused, so choices made in it
            // survive between clicks.
            if (_AdvancedSearchForm == null)
            {
                _AdvancedSearchForm = new BadgeAdvanceSearchForm(this._StaticDataSet);
            }
            // The checked report-content value is shifted down by one before it reaches the form;
            // a DataValue of 1 becomes ReportContent 0. It is reassigned on every click, so the
            // form follows the current selection even when the instance is reused.
            _AdvancedSearchForm.ReportContent = Convert.ToInt32(rgReportContent.CheckedItem.DataValue) - 1;
            // ShowDialog blocks until the form closes.
            _AdvancedSearchForm.ShowDialog();

        }

        private void btnSortOption_Click(object sender, EventArgs e)
        {
            // Created on first use and kept, so the sort choices persist between clicks.
            if (_SortOptionForm == null)
            {
                _SortOptionForm = new SortOptionForm();
            }

            this._SortOptionForm.ShowDialog();
            // Read only after the modal dialog closes. The text box is overwritten with the
            // current order conditions whatever the dialog result.
            this.tbSortOption.Text = _SortOptionForm.GetOrderConditions();

        }

        /// <summary>
        /// The access-list option group picks one of three sources: index 0 is reader descriptions,
        /// index 1 access groups, index 2 badge holder names. Each branch loads its list, enables
        /// only its own combo, and disables and clears the option check boxes of the other
        /// branches. Any other index, such as none checked, changes nothing.
        /// </summary>
        private void rgAccessList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rgAccessList.CheckedIndex == 0)
            {
                setReaderDescription();
                cboReaderDescription.Enabled = true;
                cboAccessGroupList.Enabled = false;
                cboBadgeHolderName.Enabled = false;
                chkRAInBadgeNo.Enabled = true;
                chkRAInDisabledBadge.Enabled = true;
                chkAGInBadgeNo.Enabled = false;
                chkAGInDisabledBadge.Enabled = false;
                // Disabling a check box leaves its Checked state as it was, so the access-group
                // options are also cleared here. This keeps them from staying checked while hidden
                // from use.
                if (chkAGInBadgeNo.Checked)
                    chkAGInBadgeNo.Checked = false;
                if (chkAGInDisabledBadge.Checked)
                    chkAGInDisabledBadge.Checked = false;
            }
            else if (rgAccessList.CheckedIndex == 1)
            {
                // Index 1 mirrors index 0: the access-group combo and its two options are enabled,
                // and the reader options are disabled and cleared.
                setAccessGroup();
                cboReaderDescription.Enabled = false;
                cboAccessGroupList.Enabled = true;
                cboBadgeHolderName.Enabled = false;
                chkRAInBadgeNo.Enabled = false;
                chkRAInDisabledBadge.Enabled = false;
                chkAGInBadgeNo.Enabled = true;
                chkAGInDisabledBadge.Enabled = true;
                if (chkRAInBadgeNo.Checked)
                    chkRAInBadgeNo.Checked = false;
                if (chkRAInDisabledBadge.Checked)
                    chkRAInDisabledBadge.Checked = false;
            }
            else if (rgAccessList.CheckedIndex == 2)
            {
                // Index 2 has no option check boxes of its own, so all four are disabled and any
                // that are checked are cleared.
                setBadgeDepartmentLocation();
                cboReaderDescription.Enabled = false;
                cboAccessGroupList.Enabled = false;
                cboBadgeHolderName.Enabled = true;
                chkRAInBadgeNo.Enabled = false;
                chkRAInDisabledBadge.Enabled = false;
                chkAGInBadgeNo.Enabled = false;
                chkAGInDisabledBadge.Enabled = false;
                if (chkAGInBadgeNo.Checked)
                    chkAGInBadgeNo.Checked = false;
                if (chkRAInBadgeNo.Checked)
                    chkRAInBadgeNo.Checked = false;
                if (chkRAInDisabledBadge.Checked)
                    chkRAInDisabledBadge.Checked = false;
                if (chkAGInDisabledBadge.Checked)
                    chkAGInDisabledBadge.Checked = false;
            }

        }
        #endregion
		#endregion
	}
}
