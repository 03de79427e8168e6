/*
 * Saves and deletes the named report templates of the event report parameter screen, keeping the
 * in-memory Templates table of _StaticData in step with each change. Saving checks the name and
 * report type, asks before overwriting a template whose name matches, packs the checked devices
 * and the current control states into strings for UpdateTemplate, and then puts the returned row
 * in place of any row with the same name. Deleting reads the stored report type of the selected
 * template through a filtered view, calls DeleteTemplate with it, and on success removes the row
 * at the combo's selected row index. Both handlers clear cboTemplates afterwards.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using CardAccess;
using VelriRex.Languages;
using Infragistics.Win.UltraWinGrid;

using Logging = VelriRex.Logging;
using VelriRex.Reports.Properties;

namespace VelriRex.Reports
{
    public partial class EventParameter : BaseReportScreen
    {
        #region Event Handlers

        /// <summary>
        /// Runs in a fixed order: trim and check the name, check the report type, confirm any
        /// overwrite, build the device list, build the settings for the chosen report type, then
        /// swap the row in the Templates table. Any failed check returns before the table is
        /// touched.
        /// </summary>
        private void btnSaveTemplate_Click(object sender, EventArgs e)
        {
            // The trimmed text is written back to the box, so the empty check, the duplicate
            // search and the saved name all see the same value; for example "  Night  " is saved
            // as "Night".
            if (tbTemplateName.Text != null)
            {
                // trim leading and tail spaces before saving template
                tbTemplateName.Text = tbTemplateName.Text.Trim();
            }

            // check if the user specified template name
            if (null == tbTemplateName.Text || tbTemplateName.Text.Equals(string.Empty))
            {
                // A name that is empty after trimming shows an error and puts focus on the name
                // box, so nothing is saved.
                MessageBox.Show(LanguageLoader.GetText("Report_Events_Setatitlefortemplate"),
                    LanguageLoader.GetText("String_Error"),
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Error);
                tbTemplateName.Focus();
                return;

            }

            // A CheckedIndex of -1 means no report type option is selected; below, index 0 is
            // treated as activity and any other index as access.
            if (rgReportType.CheckedIndex == -1)
            {
                MessageBox.Show(LanguageLoader.GetText("Report_Events_Selectatemplatetype"),
                            LanguageLoader.GetText("String_Error"),
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Error);
                rgReportType.Focus();
                return;
            }

            // check if the template name already exist.
            // if already exist ask the user if wants to override the same
            if (_StaticData.Tables[TableName.Templates.ToString()] != null)
            {
                // Only the first row whose name matches triggers the prompt, because the loop
                // breaks after it; the match ignores case under the current culture, so "night"
                // matches "Night".
                foreach (DataRow dataRow in _StaticData.Tables[TableName.Templates.ToString()].Rows)
                {
                    if (dataRow["Name"].ToString().Equals(tbTemplateName.Text.Trim(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Answering No leaves the form and the table unchanged; answering Yes only
                        // breaks out of the loop, and the old row is replaced once the new row has
                        // been built.
                        if (MessageBox.Show(LanguageLoader.GetText("Report_Events_Overrideexistingtemplate"),
                                            LanguageLoader.GetText("String_Confirmation"),
                                                     MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                        break;
                    }
                }
            }
            else
                //get the templates from the database
                PopulateTemplateCombo();

            // get the checked device id's
            StringBuilder deviceBuilder;
            deviceBuilder = new StringBuilder();
            // Each checked device adds "PanelId,DeviceId;" to the string, so panel 3 with devices
            // 12 and 14 checked gives "3,12;3,14;"; with no devices checked the string stays
            // empty.
            foreach (DataRowView deviceItem in clbDevice.CheckedItems)
            {
                deviceBuilder.Append(deviceItem["PanelId"].ToString());
                deviceBuilder.Append(",");
                deviceBuilder.Append(deviceItem["DeviceId"].ToString());
                deviceBuilder.Append(";");
            }

            DataRow saveTemplateRow;
            // The row stays null if UpdateTemplate returns null, and the failure message is then
            // shown instead of saving.
            saveTemplateRow = null;
            // Activity templates pass an empty string for search conditions. Their settings are
            // "Key=Value" strings, with booleans written as "True" or "False" and dates through
            // ToShortDateString, so dates follow the current culture's short format. The last
            // three entries have no key and hold only the server, database and event database
            // display text, or "Not Set" when nothing is selected.
            if (rgReportType.CheckedIndex == 0) // activity
            {
                // Each GetItemChecked index stands for a fixed position in its checked list, so
                // reordering the items in clbDoorEvents, clbInputEvents, clbOutputEvents,
                // clbPanelEvents or clbTelratixEvents changes what each saved key records.
                // cboDeviceType.SelectedItem is read with no selection check.
                saveTemplateRow = UpdateTemplate(tbTemplateName.Text,
                                                rgReportType.CheckedIndex,
                                                rgReportingInterval.CheckedIndex,
                                                rgWhichInterval.CheckedIndex,
                                                string.Empty,
                                                deviceBuilder.ToString(),
    _StaticData.Tables[TableName.Templates.ToString()].NewRow(),
                                                new string[] 
                                                {
                                 "AllDoors="                + chkDoorAll.Checked.ToString()                                ,
                                 "DoorForced="              + clbDoorEvents.GetItemChecked(0).ToString()   ,
                                 "DoorFreeAccess="          + clbDoorEvents.GetItemChecked(1).ToString()   ,
                                 "DoorLock="                + clbDoorEvents.GetItemChecked(2).ToString()   ,
                                 "DoorByPass="              + clbDoorEvents.GetItemChecked(3).ToString()   ,
                                 "DoorOTL="                 + clbDoorEvents.GetItemChecked(4).ToString()   ,
                                 "AllInputs="               + chkInputAll.Checked.ToString()               ,
                                 "InputAbnormal="           + clbInputEvents.GetItemChecked(0).ToString()  ,
                                 "InputTrouble="            + clbInputEvents.GetItemChecked(1).ToString()  ,
                                 "AllOutputs="              + chkOutputAll.Checked.ToString()              ,
                                 "OutputOnOff="             + clbOutputEvents.GetItemChecked(0).ToString() ,
                                 "LinkActDeact="            + clbOutputEvents.GetItemChecked(1).ToString() ,
                                 "AllPanels="               + chkPanelAll.Checked.ToString()               ,
                                 "PanelDataLoad="           + clbPanelEvents.GetItemChecked(0).ToString()  ,
                                 "PanelDialUp="             + clbPanelEvents.GetItemChecked(1).ToString()  ,
                                 "PanelPowerFail="          + clbPanelEvents.GetItemChecked(2).ToString()  ,
                                 "PanelFirmwareLoad="       + clbPanelEvents.GetItemChecked(3).ToString()  ,
                                 "PanelTrouble="            + clbPanelEvents.GetItemChecked(4).ToString()  ,
                                 "PanelManualShunt="        + clbPanelEvents.GetItemChecked(5).ToString()  ,
                                 "ActivityLinks="           + clbPanelEvents.GetItemChecked(6).ToString()  ,
                                 "CategoryCounters="        + clbPanelEvents.GetItemChecked(7).ToString()  ,
                                 "AllTELRATIX="                + chkTelratixAll.Checked.ToString()               ,
                                 "TELRATIXPanel="              + clbTelratixEvents.GetItemChecked(0).ToString()  ,
                                 "TELRATIXArea="               + clbTelratixEvents.GetItemChecked(1).ToString()  ,
                                 "TELRATIXZone="               + clbTelratixEvents.GetItemChecked(2).ToString()  ,
                                 "TELRATIXArmDisarm="          + clbTelratixEvents.GetItemChecked(3).ToString()  ,
                                 "AllDVR="                  + chkDVRAll.Checked.ToString()                 ,
                                 "ALLPhotos="               + chkEventPhotos.Checked.ToString()            ,
                                 "SortOption="              + rgGeneralSearch.CheckedIndex.ToString()      ,
                                 "DateFrom="                + dateFrom.DateTime.ToShortDateString()        ,
                                 "DateTo="                  + dateTo.DateTime.ToShortDateString()          ,
                                 "HourFrom="                + spinHourFrom.Value.ToString()                ,
                                 "HourTo="                  + spinHourTo.Value.ToString()                  ,
                                 "IsContiguous="            + chkContiguous.Checked.ToString()             ,
                                 "ResponseMsg="             + chkShowAlertResponse.Checked.ToString()      ,
                                 "PrintFile="               + chkPrintToFile.Checked.ToString()            ,
                                 "DeviceType="              + cboDeviceType.SelectedItem.DisplayText       ,
                                 "ReportTitle="             + (_ucReportStructure.ReportTitle == null? "" :
                                                                                  _ucReportStructure.ReportTitle)            ,
                                 "ShowReportStructure="     + _ucReportStructure.ShowReportStructure.ToString() ,
                                 "Is24HourTimeFormat="      + _ucReportStructure.Is24HourTimeFormat.ToString() ,
                                 "UseAlternateDatabase="    + chkAlternateDatabase.Checked.ToString()      ,
                                 cboServerName.SelectedIndex != -1 ?  cboServerName.SelectedItem.DisplayText : "Not Set"         ,
                                 cboDatabaseName.SelectedIndex != -1 ?  cboDatabaseName.SelectedItem.DisplayText : "Not Set"     ,
                                 cboEventDBName.SelectedIndex != -1 ?  cboEventDBName.SelectedItem.DisplayText : "Not Set"       ,
                                    });
            }
            else // access
            {
                // Access templates take their search conditions from advanceSearchForm when it has
                // been created, and an empty string otherwise. Badge name and vehicle description
                // are saved as empty strings when their combos have no selection.
                // EventArmDisarmRequest (access item 6) and EventCategorynomatch (violation item
                // 9) come after ShowReportStructure rather than next to the other event flags, and
                // this branch adds no server or database entries.
                saveTemplateRow = UpdateTemplate(tbTemplateName.Text,
                                                rgReportType.CheckedIndex,
                                                rgReportingInterval.CheckedIndex,
                                                rgWhichInterval.CheckedIndex,
                                                advanceSearchForm == null ? "" : advanceSearchForm.GetSearchConditionsForTemplate(),
                                                deviceBuilder.ToString(),
        _StaticData.Tables[TableName.Templates.ToString()].NewRow(),
                                                new string[] 
                                                {
                              "AllBadges="               + chkAllBadge.Checked.ToString()              ,
                              "EventValid="              + clbAccessEvent.GetItemChecked(0).ToString() ,
                              "EventClockInOut="         + clbAccessEvent.GetItemChecked(1).ToString() ,
                              "EventAPBIO="              + clbAccessEvent.GetItemChecked(2).ToString() ,
                              "EventDuress="             + clbAccessEvent.GetItemChecked(3).ToString() ,
                              "EventOverride="           + clbAccessEvent.GetItemChecked(4).ToString() ,
                              "EventDegraded="           + clbAccessEvent.GetItemChecked(5).ToString() ,
                              "EventVoid="               + clbViolation.GetItemChecked(0).ToString()  ,
                              "EventUnauthorized="       + clbViolation.GetItemChecked(1).ToString()  ,
                              "EventTimeOfDay="          + clbViolation.GetItemChecked(2).ToString()  ,
                              "EventPinCode="            + clbViolation.GetItemChecked(3).ToString()  ,
                              "EventFacility="           + clbViolation.GetItemChecked(4).ToString()  ,
                              "EventReIssue="            + clbViolation.GetItemChecked(5).ToString()  ,
                              "EventTwoMan="             + clbViolation.GetItemChecked(6).ToString()  ,
                              "EventAPB="                + clbViolation.GetItemChecked(7).ToString()  ,
                              "EventVehicle="            + clbViolation.GetItemChecked(8).ToString()  ,
                              "ShowTrack="               + chkOnlyTracked.Checked.ToString()           ,
                              "IsBadgeRange="            + chkBadgeRange.Checked.ToString()            ,
                              "BadgeRangeFrom="          + spinBadgeFrom.Value.ToString()              ,
                              "BadgeRangeTo="            + spinBadgeTo.Value.ToString()                ,
                              "IsBadgeName="             + chkBadgeName.Checked.ToString()             ,
                              "BadgeName="               +
                                                    (cboBadgeName.SelectedIndex == -1 ? "" :cboBadgeName.SelectedItem.DisplayText.ToString())   ,
                              "MatchName="               + chkMatchBadgeName.Checked.ToString()        ,
                              "IsFacility="              + chkFacility.Checked.ToString()              ,
                              "BadgeFacility="           + spinFacility.Value.ToString()               ,
                              "IsVehicleTag="            + chkVehicle.Checked.ToString()               ,
                              "VehicleDesc="             +
                                                    (cboVehicleDescription.SelectedIndex == -1 ? "" : cboVehicleDescription.SelectedItem.DisplayText.ToString())        ,
                              "SortOption="              + rgSortPersonnel.CheckedIndex.ToString()             ,
                              "DateFrom="                + dateFrom.DateTime.ToShortDateString()               ,
                              "DateTo="                  + dateTo.DateTime.ToShortDateString()                 ,
                              "HourFrom="                + spinHourFrom.Value.ToString()                       ,
                              "HourTo="                  + spinHourTo.Value.ToString()                         ,
                              "IsContiguous="            + chkContiguous.Checked.ToString()                    ,
                              "ResponseMsg="             + chkShowAlertResponse.Checked.ToString()             ,
                              "PrintFile="               + chkPrintToFile.Checked.ToString()                   ,
                              "DeviceType="              + cboDeviceType.SelectedItem.DisplayText              ,
                              "ReportTitle="             +
                                                               (_ucReportStructure.ReportTitle == null ? "" : _ucReportStructure.ReportTitle),
                              "ShowReportStructure="     + _ucReportStructure.ShowReportStructure.ToString(),
                              "EventArmDisarmRequest="   + clbAccessEvent.GetItemChecked(6).ToString(),
                              "EventCategorynomatch="    + clbViolation.GetItemChecked(9).ToString(),
                              "Is24HourTimeFormat="      + _ucReportStructure.Is24HourTimeFormat.ToString(),
                              "UseAlternateDatabase="    + chkAlternateDatabase.Checked.ToString(),
                                                });
            }


            // The row passed to UpdateTemplate came from NewRow on the Templates table, so it is
            // not yet in the table's Rows until the Add below.
            if (saveTemplateRow != null)
            {
                // remove row to over pre-existing row
                DataRow oPreExistingRow;
                // Any row already holding this name is removed first, so the table does not end up
                // with two templates of the same name after the add.
                oPreExistingRow = null;

                if (_StaticData.Tables[TableName.Templates.ToString()] != null)
                {
                    foreach (DataRow existingRow in _StaticData.Tables[TableName.Templates.ToString()].Rows)
                    {
                        // The name box was trimmed at the start of the handler, so this search
                        // ignores case in the same way as the duplicate check and finds the same
                        // row.
                        if (existingRow["Name"].ToString().Equals(tbTemplateName.Text, StringComparison.CurrentCultureIgnoreCase))
                        {
                            oPreExistingRow = existingRow;
                            break;
                        }
                    }
                }
                if (oPreExistingRow != null)
                {
                    try
                    {
                        // Any exception from Remove is caught and ignored, and the new row is
                        // still added afterwards.
                        _StaticData.Tables[TableName.Templates.ToString()].Rows.Remove(oPreExistingRow);
                    }
                    catch
                    {
                    }
                }

                // add new row
                _StaticData.Tables[TableName.Templates.ToString()].Rows.Add(saveTemplateRow);

                // After the row is added, the combo's selection and text are cleared, so no
                // template is shown as loaded once the save is done.
                MessageBox.Show(LanguageLoader.GetText("Report_Events_Templateissaved"),
                    LanguageLoader.GetText("String_Information"),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Information);

                cboTemplates.SelectedRow = null;
                cboTemplates.Text = "";

            }
            else
            {
                // Shown when UpdateTemplate returned no row; the Templates table is left unchanged
                // in this case.
                MessageBox.Show(LanguageLoader.GetText("Report_Events_Failedtosavetemplate"),
                    LanguageLoader.GetText("Report_Events_Failure"),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the template selected in cboTemplates: it finds the stored report type, asks
        /// DeleteTemplate to remove the template, and on success removes the row from the in-memory
        /// table and clears the combo.
        /// </summary>
        private void btnDeleteTemplate_Click(object sender, EventArgs e)
        {
            // check if any template is selected from dropdown
            if (cboTemplates.SelectedRow == null)
            {
                // With no row selected, this shows an error and focuses the combo without calling
                // DeleteTemplate.
                MessageBox.Show(LanguageLoader.GetText("Report_Events_Selectatemplate"),
                               LanguageLoader.GetText("String_Error"),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
                cboTemplates.Focus();
                return;
            }
            // templateType starts at -1 and is replaced by the RptType of the first matching row;
            // the value is then cast to TemplateType for DeleteTemplate.
            int templateType = -1;
            DataView dvTemplate = new DataView(_StaticData.Tables[TableName.Templates.ToString()]);
            if(dvTemplate != null)
            {
                // Single quotes in the name are doubled so the filter expression stays well
                // formed; for example O'Neil becomes Name='O''Neil'.
                dvTemplate.RowFilter = "Name='" + cboTemplates.SelectedRow.Cells["Name"].Value.ToString().Replace("'", "''") + "'";
                // RptType is read as text and converted with Convert.ToInt32, and dvTemplate[0] is
                // the first row that passes the filter.
                templateType = Convert.ToInt32(dvTemplate[0]["RptType"].ToString());
            }

            // delete template 

            if (DeleteTemplate(cboTemplates.SelectedRow.Cells["Name"].Value.ToString(), (TemplateType)templateType))
            {
                // On success the table row is removed here too, so the in-memory Templates table
                // matches what DeleteTemplate removed.
                MessageBox.Show(LanguageLoader.GetText("Report_Events_Selectatemplate_Templateisdeleted"),
                               LanguageLoader.GetText("String_Confirmation"),
                               MessageBoxButtons.OK);

                // The index of the selected combo row is used as the position in the Templates
                // table's Rows collection, so the row removed is the one at that position.
                int rowIndexToRemove = cboTemplates.SelectedRow.Index;
                if (rowIndexToRemove > -1)
                {
                    try
                    {
                        // Any exception from RemoveAt, such as an index past the end of the rows,
                        // is caught and ignored, and the combo is still cleared.
                        _StaticData.Tables[TableName.Templates.ToString()].Rows.RemoveAt(rowIndexToRemove);
                    }
                    catch (Exception)
                    {
                    }
                }
                // Clearing both the selected row and the text leaves the combo empty after a
                // delete.
                cboTemplates.SelectedRow = null;
                cboTemplates.Text = "";
            }
            else
            {
                // Shown when DeleteTemplate returns false; the table and the combo selection are
                // left as they were.
                MessageBox.Show(LanguageLoader.GetText("Report_Events_Failedtodeletetemplate"),
                               LanguageLoader.GetText("String_Error"),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
