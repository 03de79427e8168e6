/*
 * Sets translated captions on the badge-import and report controls, and keeps the event
 * checklists, the device list and the alternate-database combos consistent with each other. Each
 * event checklist (panel, door, input, output, Telratix) has an "all" checkbox that checks every
 * item and locks the list, while unchecking it clears the list. The access and violation lists
 * share one such box. cboDeviceType filters the shared DeviceList view into clbDevice. On the
 * Export Events tab it refuses a type whose matching events are all unchecked, resetting to index
 * 0 through clbDeviceMsg, and the checklist handlers call SetDevTypeComboIndex when a selection
 * stops matching the chosen type. Picking a server filters the DatabaseList table into two
 * database combos.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using VelriRex.Languages;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Logging;




namespace VelriRex.Reports
{
    public partial class ImportExportUtilityParameter : BaseReportScreen
    {
        /// <summary>
        /// This function will assign language based resources in the form.
        /// This function will get called when ever there is change in language at runtime.
        /// </summary>
        private void SetLanguageResourceForImportBadges()
        {
            // Every caption is read again from LanguageLoader keys, so calling this after a
            // language switch refreshes the form in place; the group box caption keeps a run of
            // leading spaces ahead of the translated text.
            gboSelectBatchCriteria.Text = "       " + LanguageLoader.GetText("Report_BadgeMode");
            chkSendBadgesToPanels.Text = LanguageLoader.GetText("BatchModifyView_SendBadgesToPanels");
            lblBadgeRange.Text = LanguageLoader.GetText("String_BadgeRange");
            lblTo.Text = LanguageLoader.GetText("String_To");
            lblFacility.Text = LanguageLoader.GetText("String_Facility");
            // The sixteen access group labels use numbered keys, so label N always takes key
            // BatchModifyView_AccessGroupN.
            lblAccessGroup1.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup1");
            lblAccessGroup2.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup2");
            lblAccessGroup3.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup3");
            lblAccessGroup4.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup4");
            lblAccessGroup5.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup5");
            lblAccessGroup6.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup6");
            lblAccessGroup7.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup7");
            lblAccessGroup8.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup8");
            lblAccessGroup9.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup9");
            lblAccessGroup10.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup10");
            lblAccessGroup11.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup11");
            lblAccessGroup12.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup12");
            lblAccessGroup13.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup13");
            lblAccessGroup14.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup14");
            lblAccessGroup15.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup15");
            lblAccessGroup16.Text = LanguageLoader.GetText("BatchModifyView_AccessGroup16");
            lblFirstName.Text = LanguageLoader.GetText("String_First_Name");
            lblMiddleName.Text = LanguageLoader.GetText("String_MiddleName");
            lblLastName.Text = LanguageLoader.GetText("String_Last_Name");
            lblReissue.Text = LanguageLoader.GetText("String_ReIssue");
            lblCredentialSeries.Text = LanguageLoader.GetText("PersonnelView_CredentialSeries");
            lblPINCode.Text = LanguageLoader.GetText("PersonnelView_PINCode");
            lblEnabled.Text = LanguageLoader.GetText("String_Enabled");
            lblTrack.Text = LanguageLoader.GetText("String_Tracked");
            lblStayOnPanel.Text = LanguageLoader.GetText("PersonnelView_StayonPanel");
            lblInitialDownload.Text = LanguageLoader.GetText("PersonnelView_InitialDownload");
            lblDurationUse.Text = LanguageLoader.GetText("PersonnelView_DurationUse");
            lblShunt.Text = LanguageLoader.GetText("PersonnelView_ShuntByDesignatedReader");
            lblExemptfromAPBAreaChecking.Text = LanguageLoader.GetText("PersonnelView_ExemptfromAPBAreaChecking");
            lblEscorted.Text = LanguageLoader.GetText("PersonnelView_Escorted");
            lblFirstInControl.Text = LanguageLoader.GetText("PersonnelView_FirstInControl");
            lblApbControl.Text = LanguageLoader.GetText("String_APBSetting");
            lblHolidayCalendar.Text = LanguageLoader.GetText("PersonnelView_HolidayCalendar");
            lblPersOrg.Text = LanguageLoader.GetText("String_PersOrg");
            lblOrgCategory.Text = LanguageLoader.GetText("String_OrgCat");
            lblOrgId.Text = LanguageLoader.GetText("String_OrgId");
            lblExpirationDate.Text = LanguageLoader.GetText("PersonnelView_AccessTime");
            lblInArea.Text = LanguageLoader.GetText("PersonnelView_InAPBArea");
            lblBadgeUseLimit.Text = LanguageLoader.GetText("PersonnelView_BadgeUseLimit");
            lblVehicleTag.Text = LanguageLoader.GetText("String_VehicleTag");
            lblSupervisorFlag.Text = LanguageLoader.GetText("String_Supervisor");
            lblActivationDate.Text = LanguageLoader.GetText("PersonnelView_ActivationDate");
            lblExpirationDate.Text = LanguageLoader.GetText("String_ExpirationDate");
            lblEmbossedID.Text = LanguageLoader.GetText("PersonnelView_EmbossedID");
            lblAgencyCode.Text = LanguageLoader.GetText("String_AgencyCode");
            lblDepartment.Text = LanguageLoader.GetText("String_Department");
            lblSupervisor.Text = LanguageLoader.GetText("String_Supervisor");
            lblLocation.Text = LanguageLoader.GetText("String_Location");
            lblVehicleMake.Text = LanguageLoader.GetText("PersonnelView_VehicleMake");
            lblLicensePlate.Text = LanguageLoader.GetText("PersonnelView_LicensePlate");
            lblPhone.Text = LanguageLoader.GetText("PersonnelView_Phone");
            lblPhoneExt.Text = LanguageLoader.GetText("PersonnelView_PhoneExt");
            lblSocSecNum.Text = LanguageLoader.GetText("PersonnelView_SocSecNum");
            lblShuntGroup.Text = LanguageLoader.GetText("PersonnelView_ShuntGroup");
            lblHireDate.Text = LanguageLoader.GetText("String_HireDate");
            lblDateOfBirth.Text = LanguageLoader.GetText("PersonnelView_DateofBirth");
            lblCompanyId.Text = LanguageLoader.GetText("String_Company");
            lblGender.Text = LanguageLoader.GetText("PersonnelView_Gender");
            // The A-prefixed and X-prefixed date labels form two parallel sets of sixteen,
            // numbered the same way as the access group labels above.
            lblAAccessGroup1Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup1Date");
            lblAAccessGroup2Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup2Date");
            lblAAccessGroup3Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup3Date");
            lblAAccessGroup4Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup4Date");
            lblAAccessGroup5Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup5Date");
            lblAAccessGroup6Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup6Date");
            lblAAccessGroup7Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup7Date");
            lblAAccessGroup8Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup8Date");
            lblAAccessGroup9Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup9Date");
            lblAAccessGroup10Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup10Date");
            lblAAccessGroup11Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup11Date");
            lblAAccessGroup12Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup12Date");
            lblAAccessGroup13Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup13Date");
            lblAAccessGroup14Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup14Date");
            lblAAccessGroup15Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup15Date");
            lblAAccessGroup16Date.Text = LanguageLoader.GetText("BatchModifyView_AAccessGroup16Date");
            lblXAccessGroup1Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup1Date");
            lblXAccessGroup2Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup2Date");
            lblXAccessGroup3Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup3Date");
            lblXAccessGroup4Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup4Date");
            lblXAccessGroup5Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup5Date");
            lblXAccessGroup6Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup6Date");
            lblXAccessGroup7Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup7Date");
            lblXAccessGroup8Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup8Date");
            lblXAccessGroup9Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup9Date");
            lblXAccessGroup10Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup10Date");
            lblXAccessGroup11Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup11Date");
            lblXAccessGroup12Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup12Date");
            lblXAccessGroup13Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup13Date");
            lblXAccessGroup14Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup14Date");
            lblXAccessGroup15Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup15Date");
            lblXAccessGroup16Date.Text = LanguageLoader.GetText("BatchModifyView_XAccessGroup16Date");
            // Tab captions are set on each page's Tab object, not on the page control itself.
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            tpAccessGroups.Tab.Text = LanguageLoader.GetText("String_Access_Groups");
            tpControl.Tab.Text = LanguageLoader.GetText("String_Control");
            tpPersonal.Tab.Text = LanguageLoader.GetText("String_Personal");
            tpCustom.Tab.Text = LanguageLoader.GetText("PersonnelView_Custom");
            lblAccessTime.Text = LanguageLoader.GetText("PersonnelView_AccessTime");
            // The sixteen category labels follow the same numbered key pattern, with label N
            // taking key String_CategoryN.
            lblCategory1.Text = LanguageLoader.GetText("String_Category1");
            lblCategory2.Text = LanguageLoader.GetText("String_Category2");
            lblCategory3.Text = LanguageLoader.GetText("String_Category3");
            lblCategory4.Text = LanguageLoader.GetText("String_Category4");
            lblCategory5.Text = LanguageLoader.GetText("String_Category5");
            lblCategory6.Text = LanguageLoader.GetText("String_Category6");
            lblCategory7.Text = LanguageLoader.GetText("String_Category7");
            lblCategory8.Text = LanguageLoader.GetText("String_Category8");
            lblCategory9.Text = LanguageLoader.GetText("String_Category9");
            lblCategory10.Text = LanguageLoader.GetText("String_Category10");
            lblCategory11.Text = LanguageLoader.GetText("String_Category11");
            lblCategory12.Text = LanguageLoader.GetText("String_Category12");
            lblCategory13.Text = LanguageLoader.GetText("String_Category13");
            lblCategory14.Text = LanguageLoader.GetText("String_Category14");
            lblCategory15.Text = LanguageLoader.GetText("String_Category15");
            lblCategory16.Text = LanguageLoader.GetText("String_Category16");
            btnViewReport.Text = LanguageLoader.GetText("String_View_Report");
            ultraGroupBox2.Text = LanguageLoader.GetText("String_Output_Field");
            // Each output-field caption is the translated name followed by a fixed run of dots, so
            // the dot count does not change with the language chosen.
            ultraLabel1.Text = LanguageLoader.GetText("String_BadgeNumber") + " ..................";
            ultraLabel3.Text = LanguageLoader.GetText("String_Type") + " ..................................";
            ultraLabel4.Text = LanguageLoader.GetText("String_Description") + " ........................";
            ultraLabel5.Text = LanguageLoader.GetText("String_Location_Name") + " ..................";
            ultraLabel6.Text = LanguageLoader.GetText("String_Date_Time") + " ..................";
        }

        /// <summary>
        /// Do not check box value to determine device type selection
        /// but check the number of selected devices
        /// </summary>
        private void clbDoorEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the last door event is unchecked while the device type is still Reader (index
            // 2), no selected event matches the listed devices any more, so the type is reset to
            // index 0 and clbDevice is emptied.
            if (clbDoorEvents.CheckedItems.Count == 0 && cboDeviceType.SelectedIndex == 2)
                SetDevTypeComboIndex();
        }

        /// <summary>
        /// This event is fired when SelectAll Check/Uncheck
        /// </summary>
        private void chkDoorAll_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the all box marks every door event; the list is disabled at the end, so
            // single items cannot be changed while the box stays on.
            if (chkDoorAll.Checked == true)
            {
                for (int i = 0; i < clbDoorEvents.Items.Count; i++)
                {
                    clbDoorEvents.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                }
            }
            else
            {
                // Unchecking the all box leaves no door event selected, so a Reader type chosen
                // earlier is reset in the same way as in clbDoorEvents_SelectedIndexChanged.
                for (int i = 0; i < clbDoorEvents.Items.Count; i++)
                {
                    clbDoorEvents.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                }
                if (cboDeviceType.SelectedIndex == 2)
                    SetDevTypeComboIndex();
            }
            // In both branches the list's enabled state is the inverse of the all box.
            clbDoorEvents.Enabled = !chkDoorAll.Checked;
        }

        /// <summary>
        /// Same as above but Input
        /// </summary>
        private void clbInputEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same rule applies to inputs, with Input at device type index 3: once the checked
            // count drops to zero, the type and the device list are reset.
            if (clbInputEvents.CheckedItems.Count == 0 && cboDeviceType.SelectedIndex == 3)
                SetDevTypeComboIndex();
        }

        private void chkInputAll_CheckedChanged(object sender, EventArgs e)
        {
            // Checks or clears every input event, mirroring chkDoorAll_CheckedChanged.
            if (chkInputAll.Checked == true)
            {
                for (int i = 0; i < clbInputEvents.Items.Count; i++)
                {
                    clbInputEvents.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                }
            }
            else
            {
                for (int i = 0; i < clbInputEvents.Items.Count; i++)
                {
                    clbInputEvents.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                }
                // Clearing all input events voids an Input device type, so the type goes back to
                // index 0.
                if (cboDeviceType.SelectedIndex == 3)
                    SetDevTypeComboIndex();
            }
            clbInputEvents.Enabled = !chkInputAll.Checked;
        }

        /// <summary>
        /// Same as above but Output
        /// </summary>
        private void clbOutputEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Output item 0 pairs with Relay (index 4) and item 1 with Link (index 5). Here the
            // specific item is tested, not the checked count. For example, unchecking only item 1
            // while Relay is chosen leaves the type as it is, but doing so while Link is chosen
            // resets it.
            if ((!clbOutputEvents.GetItemChecked(0) && cboDeviceType.SelectedIndex == 4)
                || (!clbOutputEvents.GetItemChecked(1) && cboDeviceType.SelectedIndex == 5))
                SetDevTypeComboIndex();
        }

        private void chkOutputAll_CheckedChanged(object sender, EventArgs e)
        {
            // Checks or clears every output event, mirroring the other all boxes.
            if (chkOutputAll.Checked == true)
            {
                for (int i = 0; i < clbOutputEvents.Items.Count; i++)
                {
                    clbOutputEvents.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                }
            }
            else
            {
                for (int i = 0; i < clbOutputEvents.Items.Count; i++)
                {
                    clbOutputEvents.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                }
                // Both output-based types, Relay and Link, depend on this list, so either one is
                // reset once it is cleared.
                if (cboDeviceType.SelectedIndex == 4 || cboDeviceType.SelectedIndex == 5)
                    SetDevTypeComboIndex();
            }

            clbOutputEvents.Enabled = !chkOutputAll.Checked;
        }

        /// <summary>
        /// Same as above but Panel
        /// </summary>
        private void clbPanelEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Panel is device type index 1; the type resets as soon as the panel list has nothing
            // checked.
            if (clbPanelEvents.CheckedItems.Count == 0 && cboDeviceType.SelectedIndex == 1)
                SetDevTypeComboIndex();
        }

        private void chkPanelAll_CheckedChanged(object sender, EventArgs e)
        {
            // Checks or clears every panel event, mirroring the other all boxes.
            if (chkPanelAll.Checked == true)
            {
                for (int i = 0; i < clbPanelEvents.Items.Count; i++)
                {
                    clbPanelEvents.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                }
            }
            else
            {
                for (int i = 0; i < clbPanelEvents.Items.Count; i++)
                {
                    clbPanelEvents.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                }
                // Clearing all panel events voids a Panel device type, so it is reset to index 0.
                if (cboDeviceType.SelectedIndex == 1)
                    SetDevTypeComboIndex();
            }
            clbPanelEvents.Enabled = !chkPanelAll.Checked;
        }

        /// <summary>
        /// Telratix
        /// </summary>
        private void chkTelratixAll_CheckedChanged(object sender, EventArgs e)
        {
            // No device type index is tied to the Telratix list, so unchecking this box clears the
            // items without any SetDevTypeComboIndex reset.
            if (chkTelratixAll.Checked == true)
            {
                for (int i = 0; i < clbTelratixEvents.Items.Count; i++)
                {
                    clbTelratixEvents.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                }
            }
            else
            {
                for (int i = 0; i < clbTelratixEvents.Items.Count; i++)
                {
                    clbTelratixEvents.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                }
            }
            clbTelratixEvents.Enabled = !chkTelratixAll.Checked;
        }

        private void chkContiguous_CheckedChanged(object sender, EventArgs e)
        {
            // Only the caption of the hour label changes here: one text for contiguous hours,
            // another for hours between bounds.
            if (chkContiguous.Checked)
                lblHour.Text = "Contiguous Hours";
            else
                lblHour.Text = "Between Hours";
        }

        /// <summary>
        /// Select or Deselect all Access & Violation Events
        /// </summary>
        private void chkAllBadge_CheckedChanged(object sender, EventArgs e)
        {
            // Access and violation events always move together. Checking the box fills both lists
            // and disables their group boxes, and unchecking it clears both lists and enables the
            // boxes again.
            if (chkAllBadge.Checked)
            {
                //Select all Access Group Events
                for (int i = 0; i < clbAccessEvent.Items.Count; i++)
                {
                    clbAccessEvent.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                }
                //Select all Violation Group Events
                for (int i = 0; i < clbViolation.Items.Count; i++)
                {
                    clbViolation.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                }

                gboAccessEvents.Enabled = false;
                gboViolations.Enabled = false;
            }
            else
            {
                //Deselect all Access Group Events
                for (int i = 0; i < clbAccessEvent.Items.Count; i++)
                {
                    clbAccessEvent.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                }
                //Deselect all Violation Group Events
                for (int i = 0; i < clbViolation.Items.Count; i++)
                {
                    clbViolation.SetItemCheckState(i, System.Windows.Forms.CheckState.Unchecked);
                }
                gboAccessEvents.Enabled = true;
                gboViolations.Enabled = true;
            }
        }

        /// <summary>
        /// Browse the database for alternate archive if the check box is checked.
        /// Use the database currently connected with if the check box is not checked.
        /// </summary>
        private void chkAlternateDatabase_CheckedChanged(object sender, EventArgs e)
        {
            // Turning the alternate database on enables the server combo and both database combos.
            if (chkAlternateDatabase.Checked)
            {
                cboServerName.Enabled = true;
                cboDatabaseName.Enabled = true;
                cboEventDBName.Enabled = true;
                // The server list is built only when the combo is still empty, so it is filled the
                // first time the box is checked and reused on later toggles.
                if (cboServerName.Items.Count <= 0)
                {
                    //Get the ServerName and populate
                    DataTable dtDatabases = _StaticData.Tables[TableName.DatabaseList.ToString()];
                    // A separate DataView is built so that the table's DefaultView and its filters
                    // are not touched.
                    DataView viewData = new DataView(dtDatabases);
                    // ToTable(true, "ServerName") keeps the distinct values of that one column.
                    // For example, rows (S1,A), (S1,B) and (S2,C) give just S1 and S2, so a server
                    // holding several databases is listed once.
                    dtDatabases = viewData.ToTable(true,"ServerName");
                    //Set the DataSource for the ultracombo
                    cboServerName.DataSource = dtDatabases.DefaultView;
                    cboServerName.DisplayMember = "ServerName";
                    // Index -1 leaves no server chosen after binding, so the user must pick one.
                    cboServerName.SelectedIndex = -1;
                }
            }
            else
            {
                // Turning the box off disables the three combos and clears the server and database
                // selections.
                cboServerName.Enabled = false;
                cboDatabaseName.Enabled = false;
                cboEventDBName.Enabled = false;
                cboServerName.SelectedIndex = -1;
                cboDatabaseName.SelectedIndex = -1;
            }
        }

        private void cboTemplates_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// This function will filter clbDevice device by panel or door or input or output
        /// </summary>
        private void cboDeviceType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // DefaultView is the table's single shared view, so the RowFilter set below also
            // applies wherever else DeviceList's DefaultView is bound.
            DataView viewDevices = _StaticData.Tables["DeviceList"].DefaultView;
            // Index 0 means no device type; the device list is emptied and the filter is left as
            // it was.
            if (cboDeviceType.SelectedIndex == 0)
            {
                clbDevice.DataSource = null;
                return;
            }
            if (cboDeviceType.SelectedIndex == 1)
            {
                // Panel is refused only when the selected tab's text is exactly "Export Events"
                // and neither the all box nor any panel event is checked; on other tabs the filter
                // is applied without this check.
                if (!this.chkPanelAll.Checked && this.clbPanelEvents.CheckedIndices.Count == 0 && this.tcGeneral.SelectedTab.Text.Equals("Export Events"))
                {
                    this.clbDeviceMsg(LanguageLoader.GetText("Report_Events_SelectPaneltypeevent"));
                    return;
                }
                else
                    viewDevices.RowFilter = "DeviceType='Panel'";
            }
            else if (cboDeviceType.SelectedIndex == 2)
            {
                // Reader follows the same rule against the door event list and its all box.
                if (!this.chkDoorAll.Checked && this.clbDoorEvents.CheckedIndices.Count == 0 && this.tcGeneral.SelectedTab.Text.Equals("Export Events"))
                {
                    this.clbDeviceMsg(LanguageLoader.GetText("Report_Events_SelectDoorReadertypeevent"));
                    return;
                }
                else
                    viewDevices.RowFilter = "DeviceType='Reader'";
            }
            else if (cboDeviceType.SelectedIndex == 3)
            {
                // Input follows the same rule against the input event list and its all box.
                if (!this.chkInputAll.Checked && this.clbInputEvents.CheckedIndices.Count == 0 && this.tcGeneral.SelectedTab.Text.Equals("Export Events"))
                {
                    this.clbDeviceMsg(LanguageLoader.GetText("Report_Events_SelectInputtypeevent"));
                    return;

                }
                else
                    viewDevices.RowFilter = "DeviceType='Input'";
            }
            else if (cboDeviceType.SelectedIndex == 4)
            {
                // For Relay the compound test comes down to output item 0 being unchecked. Item 0
                // off with item 1 on, or both off, shows the message; item 0 on passes whatever
                // item 1 is. When the check passes, or the all box is on, control falls through to
                // the filter.
                if (!this.chkOutputAll.Checked && this.tcGeneral.SelectedTab.Text.Equals("Export Events"))
                {
                    if ((this.clbOutputEvents.GetItemChecked(1) && !this.clbOutputEvents.GetItemChecked(0)) ||
                        (!this.clbOutputEvents.GetItemChecked(0) && !this.clbOutputEvents.GetItemChecked(1)))
                    {
                        this.clbDeviceMsg(LanguageLoader.GetText("Report_Events_SelectRelaytypeevent"));
                        return;
                    }
                }
                viewDevices.RowFilter = "DeviceType='Relay'";
            }
            else if (cboDeviceType.SelectedIndex == 5)
            {
                // For Link the test comes down to output item 1 being unchecked. Item 1 on passes
                // whatever item 0 is.
                if (!this.chkOutputAll.Checked && this.tcGeneral.SelectedTab.Text.Equals("Export Events"))
                {
                    if ((this.clbOutputEvents.GetItemChecked(0) && !this.clbOutputEvents.GetItemChecked(1)) ||
                        (!this.clbOutputEvents.GetItemChecked(0) && !this.clbOutputEvents.GetItemChecked(1)))
                    {
                        this.clbDeviceMsg(LanguageLoader.GetText("Report_Events_SelectLinktypeevent"));
                        return;
                    }
                }
                viewDevices.RowFilter = "DeviceType='Link'";
            }
            // This is reached only when a type from 1 to 5 passed its check. The filtered view is
            // bound with Description shown and DeviceId as the value.
            clbDevice.DataSource = viewDevices;
            clbDevice.DisplayMember = "Description";
            clbDevice.ValueMember = "DeviceId";
        }

        /// <summary>
        /// Empties the device list before showing the message, then puts the type back to index 0.
        /// If that reset raises cboDeviceType_SelectedIndexChanged, its index-0 branch only empties
        /// the list again.
        /// </summary>
        private void clbDeviceMsg(string msg)
        {
            clbDevice.DataSource = null;
            MessageBox.Show(msg);
            cboDeviceType.SelectedIndex = 0;
        }
        /// <summary>
        /// Used by the checklist handlers as the silent form of clbDeviceMsg: the list is emptied
        /// and the type reset to index 0, with no message.
        /// </summary>
        private void SetDevTypeComboIndex()
        {
            clbDevice.DataSource = null;
            cboDeviceType.SelectedIndex = 0;
        }

        /// <summary>
        /// This function will filter Database Name on the basis of Server selected
        /// </summary>
        private void cboServerName_ValueChanged(object sender, System.EventArgs e)
        {
            // Single quotes are doubled so the name stays a valid literal in the filter
            // expression. For example, a server named A'B becomes 'A''B' inside the RowFilter.
            string serverName = cboServerName.Text.Replace("'", "''");
            // Each combo gets its own new DataView. Sharing one view would leave both combos on
            // whichever filter was set last.
            DataView viewDatabases = new DataView(_StaticData.Tables[TableName.DatabaseList.ToString()]);
            // Rows with DatabaseType 0 feed cboDatabaseName, and only rows for the chosen server
            // are kept.
            viewDatabases.RowFilter = "ServerName='" + serverName + "' AND DatabaseType = 0";
            cboDatabaseName.DataSource = viewDatabases;
            cboDatabaseName.DisplayMember = "DatabaseName";
            viewDatabases = new DataView(_StaticData.Tables[TableName.DatabaseList.ToString()]);
            // A second view over the same table keeps rows with DatabaseType 1 for cboEventDBName,
            // filtered by the same server name.
            viewDatabases.RowFilter = "ServerName='" + serverName + "' AND DatabaseType = 1";
            cboEventDBName.DataSource = viewDatabases;
            cboEventDBName.DisplayMember = "DatabaseName";
        }
    }
      
}
