/*
 * Fills in the display text of the personnel view's menus, buttons, labels, check boxes, radio
 * buttons, tabs, group boxes, grid headers, tooltip and toolbar tools with strings in the current
 * language. It does this by overriding SetLanguageResource from PluginGridNoNameTabBase. Each
 * caption comes from LanguageLoader.GetText with a resource key, and several keys serve more than
 * one control. Each assignment stands alone, so the steps can run in any order. The one exception
 * is the access group grid: its column headers and the show events menu item are set only when the
 * grid already has a band with columns.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;
using VelriRex.Plugin.Common;
using VelriRex.Languages;

namespace VelriRex.Personnel
{
    /// <summary>
    /// Summary description for PersonnelView.
    /// </summary>
    public partial class PersonnelView : PluginGridNoNameTabBase
    {
        #region Member Functions

        /// <summary>
        /// Each control gets its caption from a key, so a key that has no entry changes only the
        /// control it is tied to. Shared keys keep paired controls worded the same; for example,
        /// String_Supervisor labels both lblSupervisor and chkSupervisor.
        /// </summary>
        protected override void SetLanguageResource()
        {
            // These are the batch menu entries (modify, delete, show access list) that act on the
            // personnel grid selection.
            mnuBatchModify.Text = LanguageLoader.GetText("PersonnelView_ModifyEntry");
            mnuBatchDelete.Text = LanguageLoader.GetText("PersonnelView_DeleteEntry");
            mnuShowAccessList.Text = LanguageLoader.GetText("String_Show_Access_List");

            // These are the find panel captions: the show all button, the criteria group box, the
            // field and value labels, and the find button.
            btnShowAll.Text = LanguageLoader.GetText("String_Show_All");
            gboFind.Text = LanguageLoader.GetText("PersonnelView_FindCriteria");
            lblField.Text = LanguageLoader.GetText("String_Field");
            lblValue.Text = LanguageLoader.GetText("String_Value");
            btnFind.Text = LanguageLoader.GetText("PersonnelView_Find");

            // These are the General tab and its field labels, followed by the tab captions for the
            // other pages of the detail area.
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            lblFirstName.Text = LanguageLoader.GetText("String_First_Name");
            lblMiddleName.Text = LanguageLoader.GetText("String_MiddleName");
            lblLastName.Text = LanguageLoader.GetText("String_Last_Name");
            lblAgencyCode.Text = LanguageLoader.GetText("String_AgencyCode");
            lblBadgeNumber.Text = LanguageLoader.GetText("String_BadgeNumber");            
            lblFacility.Text = LanguageLoader.GetText("String_Facility");            
            lblEmbossedID.Text = LanguageLoader.GetText("PersonnelView_EmbossedID");           
            lblReIssue.Text = LanguageLoader.GetText("String_ReIssue");            
            lblPINCode.Text = LanguageLoader.GetText("PersonnelView_PINCode");            
            lblAccessTime.Text = LanguageLoader.GetText("PersonnelView_AccessTime");            
            lblBadgeUseLimit.Text = LanguageLoader.GetText("PersonnelView_BadgeUseLimit");            
            lblHolidayCalendar.Text = LanguageLoader.GetText("PersonnelView_HolidayCalendar");            
            lblActivationDate.Text = LanguageLoader.GetText("PersonnelView_ActivationDate");            
            lblExpirationDate.Text = LanguageLoader.GetText("PersonnelView_ExpirationDate");            
            chkEnabled.Text = LanguageLoader.GetText("String_Enabled");            
            chkTracked.Text = LanguageLoader.GetText("String_Tracked");            
            chkEscorted.Text = LanguageLoader.GetText("PersonnelView_Escorted");           
            chkStayonPanel.Text = LanguageLoader.GetText("PersonnelView_StayonPanel");           
            chkInitialDownload.Text= LanguageLoader.GetText("PersonnelView_InitialDownload");            
            chkVehicleTag.Text= LanguageLoader.GetText("String_VehicleTag");            
            // The two access group tab pages share one key, so both show the same caption.
            tpAccessGroups.Tab.Text = LanguageLoader.GetText("String_Access_Groups");            
            tpAccessGroupsDet.Tab.Text = LanguageLoader.GetText("String_Access_Groups");            
            tpDedicatedAccess.Tab.Text = LanguageLoader.GetText("String_DedicatedAccess");           
            tpControl.Tab.Text = LanguageLoader.GetText("String_Control");            
            tpPersonal.Tab.Text = LanguageLoader.GetText("String_Personal");            
            tpBadging.Tab.Text = LanguageLoader.GetText("String_Badging");            
            // The new and delete access group buttons use the general toolbar shortcut keys rather
            // than keys specific to this view.
            btnNewAG.Text = LanguageLoader.GetText("String_Toolbar_NewShortCut");            
            btnDeleteAG.Text = LanguageLoader.GetText("String_Toolbar_DeleteShortCut");            
            gboApbControl.Text=LanguageLoader.GetText("String_APBControl");            
            gboAlarmShuntControl.Text=LanguageLoader.GetText("PersonnelView_AlarmShuntControl");            
            gboCategoryCounters.Text=LanguageLoader.GetText("String_Categories");            
            // Category check boxes 1 to 16 each have their own key, numbered to match the control
            // name.
            chkCategory1.Text = LanguageLoader.GetText("String_Category1");            
            chkCategory2.Text= LanguageLoader.GetText("String_Category2");            
            chkCategory3.Text= LanguageLoader.GetText("String_Category3");            
            chkCategory4.Text = LanguageLoader.GetText("String_Category4");            
            chkCategory5.Text = LanguageLoader.GetText("String_Category5");            
            chkCategory6.Text = LanguageLoader.GetText("String_Category6");            
            chkCategory7.Text = LanguageLoader.GetText("String_Category7");            
            chkCategory8.Text= LanguageLoader.GetText("String_Category8");            
            chkCategory9.Text= LanguageLoader.GetText("String_Category9");            
            chkCategory10.Text = LanguageLoader.GetText("String_Category10");            
            chkCategory11.Text = LanguageLoader.GetText("String_Category11");            
            chkCategory12.Text = LanguageLoader.GetText("String_Category12");            
            chkCategory13.Text = LanguageLoader.GetText("String_Category13");            
            chkCategory14.Text = LanguageLoader.GetText("String_Category14");            
            chkCategory15.Text = LanguageLoader.GetText("String_Category15");           
            chkCategory16.Text= LanguageLoader.GetText("String_Category16");            
            chkDurationUse.Text=LanguageLoader.GetText("PersonnelView_DurationUse");            
            chkExemptfromAPBAreaChecking.Text=LanguageLoader.GetText("PersonnelView_ExemptfromAPBAreaChecking");            
            chkShuntByDesignatedReader.Text=LanguageLoader.GetText("PersonnelView_ShuntByDesignatedReader");            
            // These radio buttons choose the anti-passback and shunt state, and the labels after
            // them describe the current area, shunt group and state.
            rbSetINOUTonNextUse.Text=LanguageLoader.GetText("PersonnelView_SetINOUTonNextUse");            
            rbAPBIn.Text=LanguageLoader.GetText("String_APBIn");            
            rbAPBOut.Text=LanguageLoader.GetText("PersonnelView_APBOut");            
            rbExemptfromAPB.Text=LanguageLoader.GetText("PersonnelView_ExemptfromAPB");            
            rbInactive.Text=LanguageLoader.GetText("PersonnelView_Inactive");            
            rbShunting.Text=LanguageLoader.GetText("PersonnelView_Shunting");            
            lblInArea.Text=LanguageLoader.GetText("PersonnelView_InArea");            
            lblShuntGroup.Text=LanguageLoader.GetText("PersonnelView_ShuntGroup");            
            lblCurrentState.Text=LanguageLoader.GetText("PersonnelView_CurrentState");            
            lblSocSecNum.Text=LanguageLoader.GetText("PersonnelView_SocSecNum");            
            lblCompanyID.Text=LanguageLoader.GetText("String_Company");            
            lblDepartment.Text=LanguageLoader.GetText("String_Department");            
            lblLocation.Text=LanguageLoader.GetText("String_Location");            
            lblHireDate.Text=LanguageLoader.GetText("String_HireDate");            
            lblSupervisor.Text=LanguageLoader.GetText("String_Supervisor");            
            lblDateofBirth.Text=LanguageLoader.GetText("PersonnelView_DateofBirth");            
            lblGender.Text=LanguageLoader.GetText("PersonnelView_Gender");            
            lblPhone.Text=LanguageLoader.GetText("PersonnelView_Phone");            
            lblPhoneExt.Text=LanguageLoader.GetText("PersonnelView_PhoneExt");            
            lblVehicleMake.Text=LanguageLoader.GetText("PersonnelView_VehicleMake");            
            lblLicensePlate.Text=LanguageLoader.GetText("PersonnelView_LicensePlate");            
            lblRemarks.Text = LanguageLoader.GetText("String_Remarks");            
            // The Personal tab has its own middle name label, but it reuses the General tab's
            // String_MiddleName key so the two stay the same.
            lblMiddleNamePersonal.Text=LanguageLoader.GetText("String_MiddleName");            
            chkDedicatedAccess.Text=LanguageLoader.GetText("String_DedicatedAccess");            
            lblAccessGroupName.Text = LanguageLoader.GetText("AccessGroupsView_AccessGroupName");            
            lblGetTemplate.Text = LanguageLoader.GetText("String_GetTemplate");            
            btnLegacyCheck.Text = LanguageLoader.GetText("PersonnelView_LegacyCheck");            
            lblFacBadge.Text = LanguageLoader.GetText("PersonnelView_FacBadge");            
            lblTELRATIXPermissions.Text = LanguageLoader.GetText("String_TELRATIX_Permissions");

            // These are the credential sub-tabs (standard, PIV, PIVI) and the labels for the PIV
            // credential fields that follow.
            tsStd.Tab.Text = LanguageLoader.GetText("PersonnelView_StdTab");
            tsPIV.Tab.Text = LanguageLoader.GetText("String_PIV");
			tsPIVI.Tab.Text = LanguageLoader.GetText("String_PIVI");
			lblBadgeCredential.Text = LanguageLoader.GetText("PersonnelView_BadgeCredential");
			lblSiteNo.Text = LanguageLoader.GetText("PersonnelView_SiteNo");
			lblPIVPersonId.Text = LanguageLoader.GetText("PersonnelView_PIVPersonId");
            lblPersOrg.Text = LanguageLoader.GetText("String_PersOrg");
            // The PIV reissue label shares String_ReIssue with lblReIssue on the General tab.
            lblPIVReIssue.Text = LanguageLoader.GetText("String_ReIssue");
			lblCredentialSeries.Text = LanguageLoader.GetText("PersonnelView_CredentialSeries");
            lblOrgCategory.Text = LanguageLoader.GetText("String_OrgCat");
            lblOrgId.Text = LanguageLoader.GetText("String_OrgId");
            chkSupervisor.Text= LanguageLoader.GetText("String_Supervisor");            
            chkFirstIn.Text=LanguageLoader.GetText("PersonnelView_FirstInControl");
            chkExcludeFromPrivacyMode.Text = LanguageLoader.GetText("PersonnelView_ExcludeFromPrivacyMode");

            // Indexing BandsSerializer[0] with no bands would throw, so the headers are set only
            // when a first band with columns exists.
            if (grdAccessGroups.DisplayLayout.BandsSerializer.Count > 0 &&
                grdAccessGroups.DisplayLayout.BandsSerializer[0].Columns.Count > 0)
            {
                // Columns are looked up by key, so each key string here must match a column key in
                // the grid's band layout.
                grdAccessGroups.DisplayLayout.BandsSerializer[0].Columns["AccessGroup"].Header.Caption=
                                    LanguageLoader.GetText("String_AccessGroup");
                grdAccessGroups.DisplayLayout.BandsSerializer[0].Columns["ActivationDate"].Header.Caption =
                                LanguageLoader.GetText("PersonalView_ActivationDate");
                grdAccessGroups.DisplayLayout.BandsSerializer[0].Columns["ExpirationDate"].Header.Caption =
                                LanguageLoader.GetText("String_ExpirationDate");
				// This line sits inside the guard, so the show events menu item keeps its earlier
				// text whenever the grid has no band or no columns.
				showEventsToolStripMenuItem.Text = LanguageLoader.GetText("String_ShowEvents");
            }

            // The tooltip is built with a fixed English string, but its ToolTipText is replaced on
            // the next line. The English text is therefore never what the user finally sees.
            UltraToolTipInfo adjusterTipInfo = new UltraToolTipInfo("Edit Fac Badge", ToolTipImage.Default, null, DefaultableBoolean.Default);

            adjusterTipInfo.ToolTipText = LanguageLoader.GetText("String_EditFacBadge");
            // The tooltip manager ttMgr attaches the localized tip to btnFacBadge. Because of
            // this, the tip must be fully set up before this call.
            ttMgr.SetUltraToolTip(btnFacBadge, adjusterTipInfo);
            // Toolbar tools are found by their key strings in tbmPersonnel. Setting
            // SharedProps.Caption changes the caption on every instance of the tool.
            this.tbmPersonnel.Tools["New Badge"].SharedProps.Caption = LanguageLoader.GetText("PersonnelView_NewBadge");
            this.tbmPersonnel.Tools["Delete Badge"].SharedProps.Caption = LanguageLoader.GetText("PersonnelView_DeleteBadge");
            this.tbmPersonnel.Tools["Find"].SharedProps.Caption = LanguageLoader.GetText("PersonnelView_Find");

            // The mobile credential action is reached both from a toolbar tool and from a button,
            // so both get the same localized text.
            this.tbmPersonnel.Tools["NewMobileCredential"].SharedProps.Caption = LanguageLoader.GetText("PersonnelView_NewMobileCredential");
            this.btnNewMobileCredential.Text = LanguageLoader.GetText("PersonnelView_NewMobileCredential");

            // The elevator tab borrows its caption from the reader view's resource keys.
            tpElevetor.Tab.Text = LanguageLoader.GetText("ReaderView_Elevator");
            lblDefaultFloor.Text = LanguageLoader.GetText("String_Default_floor");
            lblDoor.Text = LanguageLoader.GetText("String_Door");
            gbFeatures.Text = LanguageLoader.GetText("String_Features");
            // Each feature check box gets its own key. Feature 6 is set before feature 5, but each
            // assignment is separate, so the order has no effect.
            chkFeature1.Text = LanguageLoader.GetText("String_Standard");
            chkFeature2.Text = LanguageLoader.GetText("String_Disability");
            chkFeature3.Text = LanguageLoader.GetText("String_VIP");
            chkFeature4.Text = LanguageLoader.GetText("String_Vertigo");
            chkFeature6.Text = LanguageLoader.GetText("String_Vertigo2");
            chkFeature5.Text = LanguageLoader.GetText("String_Split_Group_Operation");
            chkFeature7.Text = LanguageLoader.GetText("String_Cart_Svc");
            chkFeature8.Text = LanguageLoader.GetText("String_CIM_override");

            // These are the partition filter label in the find area and the label that explains a
            // person's partition.
            lblPartitionFind.Text = LanguageLoader.GetText("String_Partition_Filter");
            lblPartitionInfo.Text = LanguageLoader.GetText("String_partition_the_person");
        }

        #endregion
    }
}
