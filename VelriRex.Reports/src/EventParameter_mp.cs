/*
 * Restores a saved report template into the screen's controls. The method finds the grid row whose
 * Name text equals the requested name, selects it, and reads the matching row from the Templates
 * table in _StaticData. RptType picks one of two branches: the general-event tab (index 0) or the
 * second tab (index 1). Each branch reads numbered DataN columns holding "Key=Value" text, either
 * by exact comparison with "Key=True" or by taking the text after the first '='. The column
 * positions differ between the branches. In both, the device type is matched and LoadDevice is
 * called before the DevList pairs are ticked in clbDevice.
 */
using Infragistics.Win.UltraWinGrid;
using System;
using System.Data;
using System.Text;

namespace VelriRex.Reports
{
    public partial class EventParameter:BaseReportScreen
    {
        /// <summary>
        /// Returns without changing anything when no row's Name cell text equals templateName
        /// exactly (case-sensitive); the first matching row is selected.
        /// </summary>
        public void ApplyTemplate(string templateName)
        {
            bool found = false;
            foreach (UltraGridRow row in cboTemplates.Rows)
            {
                if (row.Cells["Name"].Text == templateName)
                {
                    cboTemplates.SelectedRow = row;
                    found = true;
                    break;
                }
            }
            // The SelectedRow check also stops the method if the grid did not take the selection
            // made in the loop.
            if (!found || cboTemplates.SelectedRow == null)
                return;

            DataRowView drv;

            // The filter is built as text, so single quotes are doubled. For example, O'Neil
            // becomes Name='O''Neil'. The name comes from the cell Value, while the search above
            // compared the cell Text.
            DataView dataView = new DataView(_StaticData.Tables[(Enum.GetName(typeof(TableName), TableName.Templates))]) { RowFilter = "Name='" + cboTemplates.SelectedRow.Cells["Name"].Value.ToString().Replace("'", "''") + "'" };
            // If the filter yields no rows, indexing [0] throws; if several templates share the
            // name, the first row in the view is used.
            drv = dataView[0];

            // RptType is compared as an integer with TemplateType.GeneralEvent; every other value
            // falls to the second branch.
            if (Convert.ToInt32(dataView[0]["RptType"]) == Convert.ToInt32(TemplateType.GeneralEvent))
            {
                tcGeneral.SelectedTab = tcGeneral.Tabs[0];
                tbTemplateName.Text = drv["Name"].ToString();
                rgReportType.CheckedIndex = 0;
                // Period text is used directly as the radio index, so a stored "2" selects the
                // third option. When Previous is true, the second interval option is chosen.
                rgReportingInterval.CheckedIndex = Convert.ToInt32(drv["Period"].ToString());
                rgWhichInterval.CheckedIndex = Convert.ToBoolean(drv["Previous"].ToString()) ? 1 : 0;

                // Only the exact text "Key=True" checks a box; "Key=False", an empty value or any
                // other text unchecks it. Checklist positions are fixed, so Data2 to Data6 map to
                // items 0 to 4, and reordering the list items would restore the wrong flags.
                chkDoorAll.Checked = drv["Data1"].ToString().Equals("AllDoors=True") ? true : false;
                clbDoorEvents.SetItemChecked(0, drv["Data2"].ToString().Equals("DoorForced=True") ? true : false);
                clbDoorEvents.SetItemChecked(1, drv["Data3"].ToString().Equals("DoorFreeAccess=True") ? true : false);
                clbDoorEvents.SetItemChecked(2, drv["Data4"].ToString().Equals("DoorLock=True") ? true : false);
                clbDoorEvents.SetItemChecked(3, drv["Data5"].ToString().Equals("DoorByPass=True") ? true : false);
                clbDoorEvents.SetItemChecked(4, drv["Data6"].ToString().Equals("DoorOTL=True") ? true : false);

                chkInputAll.Checked = drv["Data7"].ToString().Equals("AllInputs=True") ? true : false;
                clbInputEvents.SetItemChecked(0, drv["Data8"].ToString().Equals("InputAbnormal=True") ? true : false);
                clbInputEvents.SetItemChecked(1, drv["Data9"].ToString().Equals("InputTrouble=True") ? true : false);

                chkOutputAll.Checked = drv["Data10"].ToString().Equals("AllOutputs=True") ? true : false;
                clbOutputEvents.SetItemChecked(0, drv["Data11"].ToString().Equals("OutputOnOff=True") ? true : false);
                clbOutputEvents.SetItemChecked(1, drv["Data12"].ToString().Equals("LinkActDeact=True") ? true : false);

                chkPanelAll.Checked = drv["Data13"].ToString().Equals("AllPanels=True") ? true : false;
                clbPanelEvents.SetItemChecked(0, drv["Data14"].ToString().Equals("PanelDataLoad=True") ? true : false);
                clbPanelEvents.SetItemChecked(1, drv["Data15"].ToString().Equals("PanelDialUp=True") ? true : false);
                clbPanelEvents.SetItemChecked(2, drv["Data16"].ToString().Equals("PanelPowerFail=True") ? true : false);
                clbPanelEvents.SetItemChecked(3, drv["Data17"].ToString().Equals("PanelFirmwareLoad=True") ? true : false);
                clbPanelEvents.SetItemChecked(4, drv["Data18"].ToString().Equals("PanelTrouble=True") ? true : false);
                clbPanelEvents.SetItemChecked(5, drv["Data19"].ToString().Equals("PanelManualShunt=True") ? true : false);
                clbPanelEvents.SetItemChecked(6, drv["Data20"].ToString().Equals("ActivityLinks=True") ? true : false);
                clbPanelEvents.SetItemChecked(7, drv["Data21"].ToString().Equals("CategoryCounters=True") ? true : false);
                chkTelratixAll.Checked = drv["Data22"].ToString().Equals("AllTELRATIX=True") ? true : false;
                clbTelratixEvents.SetItemChecked(0, drv["Data23"].ToString().Equals("TELRATIXPanel=True") ? true : false);
                clbTelratixEvents.SetItemChecked(1, drv["Data24"].ToString().Equals("TELRATIXArea=True") ? true : false);
                clbTelratixEvents.SetItemChecked(2, drv["Data25"].ToString().Equals("TELRATIXZone=True") ? true : false);
                clbTelratixEvents.SetItemChecked(3, drv["Data26"].ToString().Equals("TELRATIXArmDisarm=True") ? true : false);

                chkDVRAll.Checked = drv["Data27"].ToString().Equals("AllDVR=True") ? true : false;
                chkEventPhotos.Checked = drv["Data28"].ToString().Equals("ALLPhotos=True") ? true : false;
                // Takes the text after the first '='. For example, "Search=2" yields "2", which
                // selects radio index 2. If there is no '=', IndexOf gives -1 and the whole string
                // is parsed; non-numeric text makes Convert throw.
                rgGeneralSearch.CheckedIndex = Convert.ToInt32(drv["Data29"].ToString().Substring(drv["Data29"].ToString().IndexOf("=") + 1));
                // Convert.ToDateTime parses with the current culture, so stored date text must
                // match the culture the screen runs under.
                dateFrom.DateTime = Convert.ToDateTime(drv["Data30"].ToString().Substring(drv["Data30"].ToString().IndexOf("=") + 1));
                dateTo.DateTime = Convert.ToDateTime(drv["Data31"].ToString().Substring(drv["Data31"].ToString().IndexOf("=") + 1));
                spinHourFrom.Value = Convert.ToInt32(drv["Data32"].ToString().Substring(drv["Data32"].ToString().IndexOf("=") + 1));
                spinHourTo.Value = Convert.ToInt32(drv["Data33"].ToString().Substring(drv["Data33"].ToString().IndexOf("=") + 1));
                chkContiguous.Checked = drv["Data34"].ToString().Equals("IsContiguous=True") ? true : false;
                chkShowAlertResponse.Checked = drv["Data35"].ToString().Equals("ResponseMsg=True") ? true : false;
                chkPrintToFile.Checked = drv["Data36"].ToString().Equals("PrintFile=True") ? true : false;
    
                // The device type is matched by display text, and the first match wins. LoadDevice
                // runs only when a match is found; with no match, the selection stays as it was.
                string deviceType = drv["Data37"].ToString().Substring(drv["Data37"].ToString().IndexOf("=") + 1);
                for (int i = 0; i < cboDeviceType.Items.Count; i++)
                {
                    if (cboDeviceType.Items[i].DisplayText == deviceType)
                    {
                        cboDeviceType.SelectedIndex = i;
                        LoadDevice(i);
                        break;
                    }
                }

                // Only the first '=' separates key from value, so a stored "Title=A=B" restores
                // the title "A=B".
                _ucReportStructure.ReportTitle = drv["Data38"].ToString().Substring(drv["Data38"].ToString().IndexOf("=") + 1);
                _ucReportStructure.ShowReportStructure = drv["Data39"].ToString().Equals("ShowReportStructure=True") ? true : false;
                _ucReportStructure.Is24HourTimeFormat = drv["Data40"].ToString().Equals("Is24HourTimeFormat=True") ? true : false;

                chkAlternateDatabase.Checked = drv["Data41"].ToString().Equals("UseAlternateDatabase=True") ? true : false;
                // "Not Set" clears the server choice. Otherwise the loop has no break, so the last
                // item with matching text wins, and with no match the earlier selection is kept.
                if (drv["Data42"].ToString().Equals("Not Set"))
                {
                    cboServerName.SelectedIndex = -1;
                }
                else
                {
                    for (int i = 0; i < cboServerName.Items.Count; i++)
                    {
                        if (cboServerName.Items[i].DisplayText == drv["Data42"].ToString())
                        {
                            cboServerName.SelectedIndex = i;
                        }
                    }
                }

                // Same rule as the server name: "Not Set" clears the selection, the last matching
                // item wins, and no match keeps the earlier choice.
                if (drv["Data43"].ToString().Equals("Not Set"))
                {
                    cboDatabaseName.SelectedIndex = -1;
                }
                else
                {
                    for (int i = 0; i < cboDatabaseName.Items.Count; i++)
                    {
                        if (cboDatabaseName.Items[i].DisplayText == drv["Data43"].ToString())
                        {
                            cboDatabaseName.SelectedIndex = i;
                        }
                    }
                }

                // Same rule again for the event database combo, read from Data44.
                if (drv["Data44"].ToString().Equals("Not Set"))
                {
                    cboEventDBName.SelectedIndex = -1;
                }
                else
                {
                    for (int i = 0; i < cboEventDBName.Items.Count; i++)
                    {
                        if (cboEventDBName.Items[i].DisplayText == drv["Data44"].ToString())
                        {
                            cboEventDBName.SelectedIndex = i;
                        }
                    }
                }

                // DevList bytes are decoded as UTF-8 and split on ';' into "PanelId,DeviceId"
                // pairs, for example "3,12;3,14". The cast throws if the column holds DBNull. This
                // runs after LoadDevice, so it matches against whatever items clbDevice holds at
                // that point.
                string[] checkedList = Encoding.UTF8.GetString((byte[])drv["DevList"]).Split(';');
                for (int i = 0; i < clbDevice.Items.Count; i++)
                {
                    // The key joins the item's PanelId and DeviceId with a comma to match the
                    // stored pair format. Items are only ever checked here, never unchecked, so
                    // earlier checks remain.
                    string item = ((DataRowView)clbDevice.Items[i])["PanelId"] + "," + ((DataRowView)clbDevice.Items[i])["DeviceId"];
                    foreach (string value in checkedList)
                    {
                        if (value.ToString().Equals(item))
                        {
                            clbDevice.SetItemChecked(i, true);
                            break;
                        }
                    }
                }
            }
            else
            {
                // The second branch fills the same header fields, but its DataN layout is shifted.
                // For example, the date range starts at Data29 here and at Data30 in the general
                // branch.
                tcGeneral.SelectedTab = tcGeneral.Tabs[1];
                tbTemplateName.Text = drv["Name"].ToString();
                rgReportType.CheckedIndex = 1;
                rgReportingInterval.CheckedIndex = Convert.ToInt32(drv["Period"].ToString());
                rgWhichInterval.CheckedIndex = Convert.ToBoolean(drv["Previous"].ToString()) ? 1 : 0;

                // Filter bytes are decoded as ASCII, with NUL characters removed and whitespace
                // trimmed. The advanced search form is created and given the filter only when none
                // exists yet and the filter is non-empty. An existing form is not given this
                // template's filter.
                byte[] filterValue = (byte[])drv["Filter"];
                string filter = Encoding.ASCII.GetString(filterValue, 0, filterValue.Length).Replace("\0", "").Trim();

                if (advanceSearchForm == null && filter.Length > 0)
                {
                    advanceSearchForm = new BadgeAdvanceSearchForm2(_StaticData);
                    advanceSearchForm.SetSearchConditionsForTemplate(filter);
                }

                chkAllBadge.Checked = drv["Data1"].ToString().Equals("AllBadges=True") ? true : false;
                clbAccessEvent.SetItemChecked(0, drv["Data2"].ToString().Equals("EventValid=True") ? true : false);
                clbAccessEvent.SetItemChecked(1, drv["Data3"].ToString().Equals("EventClockInOut=True") ? true : false);
                clbAccessEvent.SetItemChecked(2, drv["Data4"].ToString().Equals("EventAPBIO=True") ? true : false);
                clbAccessEvent.SetItemChecked(3, drv["Data5"].ToString().Equals("EventDuress=True") ? true : false);
                clbAccessEvent.SetItemChecked(4, drv["Data6"].ToString().Equals("EventOverride=True") ? true : false);
                clbAccessEvent.SetItemChecked(5, drv["Data7"].ToString().Equals("EventDegraded=True") ? true : false);
                // Data39 holds this access-event flag here, while in the general branch the same
                // column holds the ShowReportStructure flag.
                clbAccessEvent.SetItemChecked(6, drv["Data39"].ToString().Equals("EventArmDisarmRequest=True") ? true : false);

                clbViolation.SetItemChecked(0, drv["Data8"].ToString().Equals("EventVoid=True") ? true : false);
                clbViolation.SetItemChecked(1, drv["Data9"].ToString().Equals("EventUnauthorized=True") ? true : false);
                clbViolation.SetItemChecked(2, drv["Data10"].ToString().Equals("EventTimeOfDay=True") ? true : false);
                clbViolation.SetItemChecked(3, drv["Data11"].ToString().Equals("EventPinCode=True") ? true : false);
                clbViolation.SetItemChecked(4, drv["Data12"].ToString().Equals("EventFacility=True") ? true : false);
                clbViolation.SetItemChecked(5, drv["Data13"].ToString().Equals("EventReIssue=True") ? true : false);
                clbViolation.SetItemChecked(6, drv["Data14"].ToString().Equals("EventTwoMan=True") ? true : false);
                clbViolation.SetItemChecked(7, drv["Data15"].ToString().Equals("EventAPB=True") ? true : false);
                clbViolation.SetItemChecked(8, drv["Data16"].ToString().Equals("EventVehicle=True") ? true : false);
                // Data40 likewise holds a violation flag here, where the general branch stores
                // Is24HourTimeFormat in it.
                clbViolation.SetItemChecked(9, drv["Data40"].ToString().Equals("EventCategorynomatch=True") ? true : false);

                chkOnlyTracked.Checked = drv["Data17"].ToString().Equals("ShowTrack=True") ? true : false;
                chkBadgeRange.Checked = drv["Data18"].ToString().Equals("IsBadgeRange=True") ? true : false;
                // The enabled states copy the checkbox just set above, so these lines must stay
                // after the Checked assignment.
                spinBadgeFrom.Enabled = chkBadgeRange.Checked;
                spinBadgeTo.Enabled = chkBadgeRange.Checked;
                // Badge bounds are parsed with Convert.ToDecimal from the text after '='. Values
                // outside the spin controls' ranges depend on how those controls handle
                // assignment.
                spinBadgeFrom.Value = Convert.ToDecimal(drv["Data19"].ToString().Substring(drv["Data19"].ToString().IndexOf("=") + 1));
                spinBadgeTo.Value = Convert.ToDecimal(drv["Data20"].ToString().Substring(drv["Data20"].ToString().IndexOf("=") + 1));
                chkBadgeName.Checked = drv["Data21"].ToString().Equals("IsBadgeName=True") ? true : false;
                cboBadgeName.Enabled = chkBadgeName.Checked;
                // The badge name is restored as free text into the combo, even when no list item
                // has that name.
                cboBadgeName.Text = drv["Data22"].ToString().Substring(drv["Data22"].ToString().IndexOf("=") + 1);
                chkMatchBadgeName.Checked = drv["Data23"].ToString().Equals("MatchName=True") ? true : false;
                chkFacility.Checked = drv["Data24"].ToString().Equals("IsFacility=True") ? true : false;
                spinFacility.Enabled = chkFacility.Checked;
                // Unlike the other numeric spins, this receives the raw substring rather than a
                // converted number.
                spinFacility.Value = drv["Data25"].ToString().Substring(drv["Data25"].ToString().IndexOf("=") + 1);
                chkVehicle.Checked = drv["Data26"].ToString().Equals("IsVehicleTag=True") ? true : false;
                // The vehicle description is restored only when the tag box is checked,
                // BadgesForParam exists and has rows, and at least one row has VehicleTag = 1. The
                // combo is enabled whenever that table has rows, even if none are vehicle-tagged.
                if (chkVehicle.Checked)
                {
                    if (_StaticData.Tables[(Enum.GetName(typeof(TableName), TableName.BadgesForParam))] != null)
                    {
                        if (_StaticData.Tables[(Enum.GetName(typeof(TableName), TableName.BadgesForParam))].Rows.Count > 0)
                        {
                            DataView dvBadge = new DataView(_StaticData.Tables[(Enum.GetName(typeof(TableName), TableName.BadgesForParam))]) { RowFilter = "VehicleTag = 1" };
                            if (dvBadge.Count > 0)
                                cboVehicleDescription.Text = drv["Data27"].ToString().Substring(drv["Data27"].ToString().IndexOf("=") + 1);
                            cboVehicleDescription.Enabled = true;
                        }
                    }
                }
                // The sort order index comes from the text after '=' in Data28; non-numeric text
                // throws.
                rgSortPersonnel.CheckedIndex = Convert.ToInt32(drv["Data28"].ToString().Substring(drv["Data28"].ToString().IndexOf("=") + 1));
                dateFrom.DateTime = Convert.ToDateTime(drv["Data29"].ToString().Substring(drv["Data29"].ToString().IndexOf("=") + 1));
                dateTo.DateTime = Convert.ToDateTime(drv["Data30"].ToString().Substring(drv["Data30"].ToString().IndexOf("=") + 1));
                spinHourFrom.Value = Convert.ToInt32(drv["Data31"].ToString().Substring(drv["Data31"].ToString().IndexOf("=") + 1));
                spinHourTo.Value = Convert.ToInt32(drv["Data32"].ToString().Substring(drv["Data32"].ToString().IndexOf("=") + 1));
                // These three flags use the same keys as the general branch but sit one column
                // earlier.
                chkContiguous.Checked = drv["Data33"].ToString().Equals("IsContiguous=True") ? true : false;
                chkShowAlertResponse.Checked = drv["Data34"].ToString().Equals("ResponseMsg=True") ? true : false;
                chkPrintToFile.Checked = drv["Data35"].ToString().Equals("PrintFile=True") ? true : false;

                // Same device-type matching as the general branch, read from Data36. LoadDevice
                // runs only for a matching display text.
                string deviceType = drv["Data36"].ToString().Substring(drv["Data36"].ToString().IndexOf("=") + 1);
                for (int i = 0; i < cboDeviceType.Items.Count; i++)
                {
                    if (cboDeviceType.Items[i].DisplayText == deviceType)
                    {
                        cboDeviceType.SelectedIndex = i;
                        LoadDevice(i);
                        break;
                    }
                }

                _ucReportStructure.ReportTitle = drv["Data37"].ToString().Substring(drv["Data37"].ToString().IndexOf("=") + 1);
                // This branch does not set Is24HourTimeFormat, the alternate-database checkbox or
                // the server and database combos, so those controls keep their previous values.
                _ucReportStructure.ShowReportStructure = drv["Data38"].ToString().Equals("ShowReportStructure=True") ? true : false;

                // The same DevList decoding and pair matching as in the general branch. It only
                // checks items and throws if the column is DBNull.
                string[] checkedList = Encoding.UTF8.GetString((byte[])drv["DevList"]).Split(';');
                for (int i = 0; i < clbDevice.Items.Count; i++)
                {
                    string item = ((DataRowView)clbDevice.Items[i])["PanelId"] + "," + ((DataRowView)clbDevice.Items[i])["DeviceId"];
                    foreach (string value in checkedList)
                    {
                        if (value.ToString().Equals(item))
                        {
                            clbDevice.SetItemChecked(i, true);
                            break;
                        }
                    }
                }
            }
        }
    }
}
