/*
 * Sets up the badge access group grid and loads the selected badge into the Personnel screen, then
 * adjusts visibility and enabled state of controls by badge type and security level.
 * SetupAccessGroupsGrid first pads the write data BadgeAccess table to one row per sequence slot
 * and binds the grid straight to that table, so grid edits change the rows that are saved.
 * LoadObjectFromId reads the badge and facility keys before the base load, then fills person,
 * partition, photo, toolbar and credential controls from the loaded Badge table. The security
 * helpers fetch a field level once, cache it in a flag and field pair, and reuse it on later
 * calls. The rest covers new-record setup, validation checks and splitting fixed-width PIV text
 * into fields.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Reflection;
using System.Resources;
using System.Data.OleDb;
using System.Timers;
using Telratix.Common;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Interface;
using VelriRex.Plugin.Common;
using CardAccess.Settings;
using VelriRex.Languages;
using VelriRex.Messaging;

using Infragistics.Win.UltraWinEditors;

namespace VelriRex.Personnel
{
    public partial class PersonnelView : PluginGridNoNameTabBase
    {
        #region Access Groups

        /// <summary>
        /// Setup the grid control that display access group assignment
        /// </summary>
        private void SetupAccessGroupsGrid()
        {
            // Must run before the grid binds: it ensures a row exists for each sequence from 1 to
            // MaxAccessGroups, so the grid shows fixed numbered slots rather than only the
            // assigned groups.
            PopulateDefaultAGSeq();

            BackUpBadgeAccess();
            // Binding to bc.WriteData.Data itself, not a copy, means changes made in the grid land
            // in the BadgeAccess table that is later saved.
            grdAccessGroups.DataSource = bc.WriteData.Data;
            grdAccessGroups.DataMember = BadgeAccessTableName;
            
            SetupAccessGroupLookup(cboAccessGroup, GetFreshTable(AccessGroupLookupName()));

            //Which columns is visible
            foreach (UltraGridColumn ugc in grdAccessGroups.DisplayLayout.Bands[0].Columns)
            {
                // Every column starts hidden, so only the four configured below appear; any other
                // column in the table stays out of view.
                ugc.Hidden = true;
            }

            //AGSeq
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGSeq"].Hidden = false;
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGSeq"].Header.Caption = LanguageLoader.GetText("String_Seq_No");
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGSeq"].Header.VisiblePosition = 0;
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGSeq"].Width = 50;
            // The sequence number is read only because each slot's number is fixed by
            // PopulateDefaultAGSeq.
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGSeq"].CellActivation = Activation.NoEdit;
            
            //AGroupNo
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupNo"].Hidden = false;
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupNo"].Header.Caption = LanguageLoader.GetText("String_AccessGroup");
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupNo"].Header.VisiblePosition = 1;

            cboAccessGroup.DropDownStyle = DropDownStyle.DropDown;
            cboAccessGroup.LimitToList = true;
            // With LimitToList and RevertValue together, text that matches no access group in the
            // combo puts the cell back to its previous value instead of keeping the typed text.
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupNo"].EditorComponent = this.cboAccessGroup;
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupNo"].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupNo"].Width = 350;
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupNo"].CellActivation = Activation.AllowEdit;
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupNo"].InvalidValueBehavior = InvalidValueBehavior.RevertValue;

            //AGroupActivationDate
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupActivationDate"].Hidden = false;
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupActivationDate"].Header.Caption = LanguageLoader.GetText("PersonnelView_ActivationDate");
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupActivationDate"].Header.VisiblePosition = 2;
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupActivationDate"].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;

            //AGroupExpirationDate
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupExpirationDate"].Hidden = false;
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupExpirationDate"].Header.Caption = LanguageLoader.GetText("String_ExpirationDate");
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupExpirationDate"].Header.VisiblePosition = 3;
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupExpirationDate"].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;


            // Set width for Loaction 6/1/2016
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupActivationDate"].Width = 150;
            // The {LOC} prefix makes the mask take date and time separators from the current
            // culture.
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupActivationDate"].MaskInput = "{LOC}" + LanguageHelper.GLOBAL_ULTRA_FORMAT_DATE_HOUR;
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupExpirationDate"].Width = 150;
            grdAccessGroups.DisplayLayout.Bands[0].Columns["AGroupExpirationDate"].MaskInput = "{LOC}" + LanguageHelper.GLOBAL_ULTRA_FORMAT_DATE_HOUR;


            // Add new rows
            while (ClientData.MaxAccessGroups() > grdAccessGroups.Rows.Count)
            {
                // Adds rows until the grid holds MaxAccessGroups; for example a limit of 8 with 5
                // rows adds rows numbered 6, 7 and 8, each numbered as the current count plus one.
                AddNewAccessGroup(grdAccessGroups.Rows.Count + 1);
            }

            // Activate the first row
            grdAccessGroups.Rows[0].Activate();

            // Called after the rows exist so the dedicated access state reaches every slot,
            // including ones just added.
            SetDisabledToAGroupCell(chkDedicatedAccess.Checked);

            // Kept in dsAG for use outside this method.
            dsAG = ClientData.GetResultSet("accessgroupslookup");
        }

        /// <summary>
        /// Two ways to fill the access group combo. The paging way applies only when the combo is a
        /// PagingComboEditor, a controller exists and the AGroupNo field of BadgeAccess has a GUI
        /// field entry; its data comes from that field's LookUpQuery. If the combo then reports
        /// NeedsPaging it loads on demand through GetAGByBadgeFacility; otherwise the dt passed in
        /// is translated and bound.
        /// </summary>
        private void SetupAccessGroupLookup(UltraComboEditor pCbo, DataTable dt)
        {
            // Paging Logic support 
            bool needPaging = false;
            // IsAssignableFrom also accepts subclasses of PagingComboEditor, so the casts below
            // never yield null inside this branch.
            if (typeof(PagingComboEditor).IsAssignableFrom(pCbo.GetType()) && bc != null)
            {
                // setup parameter 
                GuiFieldObj fld = bc.StaticData.GuiFieldList.Item("AGroupNo", "BadgeAccess");

                if (fld != null)
                {
                    // Override the normal dt to refresh from server. 
                    DataTable dtAG = GetFreshTable(fld.LookUpQuery);
                    // Display text is translated before binding so the combo shows localized names
                    // while ValueMember keeps the stored group number.
                    LanguageLoader.TranslateTable(dtAG, "ValueMember", "DisplayMember");

                    (pCbo as PagingComboEditor).DataSource = dtAG;
                    pCbo.DisplayMember = "DisplayMember";
                    pCbo.ValueMember = "ValueMember";
                    // NeedsPaging is read after the data source is set, so it reflects the table
                    // just bound.
                    needPaging = (pCbo as PagingComboEditor).NeedsPaging;
                }
            }

            // needPaging can only be true on the paging path, so the casts here always refer to a
            // PagingComboEditor.
            if (needPaging && ((pCbo as PagingComboEditor).NeedsPaging))
            {
                // Loading Partition on demand. 
                (pCbo as PagingComboEditor).DtLookup = GetAGByBadgeFacility;
            }
            else
            {
                string ds = AccessGroupLookupName();
                LanguageLoader.TranslateTable(dt, "ValueMember", "DisplayMember");

                // non Paging Similalr Old Logic 
                if (!string.IsNullOrEmpty(ds))
                {
                    // Binding is skipped when the lookup name is empty, leaving whatever data
                    // source the combo had before.
                    pCbo.DataSource = dt;
                    pCbo.DisplayMember = "DisplayMember";
                    pCbo.ValueMember = "ValueMember";
                }
            }
        }

        /// <summary>
        /// Returns null when there is no controller or StaticData has no tables. With
        /// DelayedLookups the table is fetched from the server, scoped to the current badge,
        /// facility and operator, and the first result table is used; otherwise the cached static
        /// table of that name is returned, which is null when no table has that name.
        /// </summary>
        private DataTable GetFreshTable(string pTableName)
        {
            DataTable dt = null;
            if (bc != null && bc.StaticData.Data.Tables.Count > 0)
            {
                // Special logic flag 
                if (DelayedLookups)
                {
                    QueryParamList parmList = new QueryParamList();
                    // Badge and Facility must already hold the current keys, as GetPrimaryKeys
                    // sets them, or the query targets the wrong badge.
                    parmList.AddParam("Badge", System.Data.DbType.Int64, Badge);
                    parmList.AddParam("Facility", System.Data.DbType.Int32, Facility);
                    parmList.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    System.Data.DataSet ds = ClientData.GetResultSet(pTableName, parmList);
                    if (MiscUtils.GotData(ds))
                        dt = ds.Tables[0];
                }
                else
                {
                    // Old Logic. 
                    dt = bc.StaticData.Data.Tables[pTableName];
                }
            }
            return dt;
        }

        #endregion

        #region Set Control
        /// <summary>
        /// Runs only at run time in GridParts display. It decides whether Badge and Facility come
        /// from the grid row or from the text boxes: the text boxes win while inserting with a
        /// badge number typed, after the badge number was changed, or when the grid gives -1 for
        /// the badge.
        /// </summary>
        protected override void GetPrimaryKeys()
        {
            if (!DesignMode && ClientData.DisplayType == ClientAppDisplayType.GridParts)
            {
                // If in the Badging module, get badge and facility from the Personnel Textbox and
                // in case the Personnel grid is not loaded yet.
                bool newBadge = false;

                newBadge = (InsertMode && !string.IsNullOrEmpty(txtBadgeNumber.Text));

                if (!newBadge)
                    newBadge = badgeNumberChanged;

                if (!newBadge)
                {
                    // Change to Int64 to fix type cast time
                    Badge = caGrid.GetInt64FieldValue("Badge");
                    Facility = caGrid.GetIntFieldValue("Facility");

                    // A grid badge of -1 is treated as no selected row, so a typed badge number is
                    // used instead.
                    if (Badge.Equals(-1))
                        newBadge = !string.IsNullOrEmpty(txtBadgeNumber.Text);
                }

                if (newBadge && !string.IsNullOrEmpty(txtBadgeNumber.Text))
                {
                    // Example: inserting with "1234" in the badge box and "5" in the facility box
                    // gives Badge 1234 and Facility 5; an empty facility box leaves Facility at
                    // its earlier value.
                    Badge = Convert.ToInt64(txtBadgeNumber.Text);
                    if (!string.IsNullOrEmpty(seFacility.Text))
                        Facility = Convert.ToInt32(seFacility.Text);
                }
                // The object id and group number always come from the grid, even when Badge was
                // taken from the text box.
                CurrentObjectId = caGrid.CurrentSelectedObjectId;                
                accessGroupNo = caGrid.GetIntFieldValue("aGroupNo");
            }
        }

        /// <summary>
        /// To ensure the seq order, we need to loop and check
        /// </summary>
        private void PopulateDefaultAGSeq()
        {
            // Each missing sequence gets a placeholder row: group 0, no dates, a new object id,
            // the current badge and facility, and the current operator, UTC time and workstation.
            // It is inserted at index row - 1 so position follows sequence; with a limit of 4 and
            // rows holding 1 and 3, sequence 2 goes in at index 1 and sequence 4 at index 3.
            int maximum = ClientData.MaxAccessGroups();
            for (int row = 1; row <= maximum; row++)
            {
                // The filter is built as text, for example "AGSeq = 3", and matched against the
                // current rows.
                DataRow[] rows = bc.WriteData.Data.Tables[BadgeAccessTableName].Select("AGSeq = " + row);
                if (rows != null & rows.Length == 0)
                {
                    DataRow newRow = bc.WriteData.Data.Tables[BadgeAccessTableName].NewRow();
                    newRow["AGroupActivationDate"] = DBNull.Value;
                    newRow["AGroupExpirationDate"] = DBNull.Value;
                    newRow["AGroupNo"] = 0;
                    newRow["AGSeq"] = row;
                    newRow["Badge"] = Badge;
                    newRow["caObjectID"] = Guid.NewGuid();
                    newRow["Facility"] = Facility;
                    newRow["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                    newRow["LastUpdated"] = DateTime.UtcNow;
                    newRow["LastWorkStation"] = ClientData.WorkStationName;
                    newRow["PointAccess"] = 0;
                    newRow["UTCOffset"] = MiscUtils.GetUTCOffset;
                    bc.WriteData.Data.Tables[BadgeAccessTableName].Rows.InsertAt(newRow, row - 1);
                }
            }
            if (bc.WriteData.Data.Tables[BadgeAccessTableName].Rows.Count > 0)
            {
                // Rows at positions past the limit are passed to Delete; with a limit of 4 and 6
                // rows, indexes 4 and 5 are reached.
                if (maximum < bc.WriteData.Data.Tables[BadgeAccessTableName].Rows.Count)
                {
                    for (int i = maximum; i < bc.WriteData.Data.Tables[BadgeAccessTableName].Rows.Count; i++)
                    {
                        bc.WriteData.Data.Tables[BadgeAccessTableName].Rows[i].Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Load the badge via the badge object id passed.
        /// </summary>
        /// <param name="pObjectId"></param>
        /// <returns>false when badge was not found</returns>
        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            // BadgeObjectId comes from the grid selection rather than from pObjectId. Returns
            // false in the designer or when the base load fails; otherwise fills the person,
            // partition, photo, toolbar and credential controls and returns true.
            BadgeObjectId = caGrid.CurrentSelectedObjectId;

            if (!DesignMode)
            {
                // Keys are read before the base load so Badge and Facility are current for
                // anything that filters by them.
                GetPrimaryKeys();

                // Reset the count to zero; in Personnel, this is the count of Badges 
                // used to display in the toolbar
                SetCount(0);

                // The badge count shown in the toolbar was zeroed just above, so it stays zero if
                // this load fails.
                if (base.LoadObjectFromId(pObjectId))
                {
                    // Need to load Person from the database and fill to the 
                    // controls
                    if (FindPersonnel(PersonnelSearchType.PersonIdC, CurrentSelectedPersonId, false))
                    {
                        // Partitions are loaded only when the person is found.
                        LoadPartitionts(cboPartitionGroups, this.CurrentSelectedPersonId);
                    }
                    lblMiddleNamePersonal.Visible = false;
                    txtMiddleNamePersonal.Visible = false;

                    // load access Group and operator that assign this badger to floor group
                    if (grdAccessGroups != null && grdAccessGroups.Rows.Count > 0)
                    {
                        // The first grid row's group number and its display text are both kept,
                        // the text being the combo's shown name.
                        ShowAgrpNo = Convert.ToInt32(grdAccessGroups.Rows[0].Cells["AGroupNo"].Value.ToString());
                        AgrpName = grdAccessGroups.Rows[0].Cells["AGroupNo"].Text;
                    }
                    // Joined as "first last" with one space between.
                    BadgeName = txtFirstName.Text.ToString() + " " + txtLastName.Text.ToString();

                    // Badge photo
                    LoadBadgePhotoData();

                    if (bc != null)
                    {
                        EnableFacBadgeControl();
                        SetPrivilegeToCustomTabs();
                        gboFacBadge.Visible = (!btnFacBadge.Visible ? btnFacBadge.Visible : !(btnFacBadge.Visible));

                        DataTable dt = bc.WriteData.Data.Tables["badge"];
                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                //Prevent nullreference error by checking the column value before passing it to the frame work method
                                object oLastParams = dt.Rows[0]["lastUpdated"];

                                // A null or DBNull lastUpdated falls back to the current time.
                                if (oLastParams != null && oLastParams != DBNull.Value)
                                    this.SetLastChange((DateTime)oLastParams);
                                else
                                    this.SetLastChange(DateTime.UtcNow);

                                // Caption shows the person's first and last name and the number of
                                // badge rows in caGrid, each labelled with translated text.
                                tbmPersonnel.Tools["LabelToolDisplay"].SharedProps.Caption = string.Format("   [  {0}  :  {1} {2}  ]    [  {3}  :  {4}  ]",
                                                                                                            LanguageLoader.GetText("PersonnelView_Person"), txtFirstName.Text, txtLastName.Text,
                                                                                                            LanguageLoader.GetText("String_Badges"), caGrid.Rows.Count);

                                // Replaces the zero set at the start of the load with the real
                                // badge row count.
                                SetCount(caGrid.Rows.Count);
                                lblPartitionInfo.Visible = false;

                                // A DBNull value is not null, so it passes this check; its text is
                                // empty, TryParse fails and the badge type stays 0.
                                object oBadgeType = dt.Rows[0]["BadgeType"];
                                if (oBadgeType != null)
                                {
                                    int iBadgeType = 0;
                                    int.TryParse(oBadgeType.ToString(), out iBadgeType);

                                    // Mobile credential badges show the email button and hide the
                                    // facility, embossed ID and reissue fields; every other type
                                    // shows them.
                                    btnPhoneBadgeEmail.Visible = (iBadgeType == MiscUtils.BadgeType.MobileCredentials);
                                    lblFacility.Visible = seFacility.Visible = (iBadgeType != MiscUtils.BadgeType.MobileCredentials);
                                    lblEmbossedID.Visible = txtEmbossedID.Visible = (iBadgeType != MiscUtils.BadgeType.MobileCredentials);
                                    lblReIssue.Visible = seReIssue.Visible = (iBadgeType != MiscUtils.BadgeType.MobileCredentials);

                                    EnableBadgeNumberControl(iBadgeType);
                                }

                                EnablePrivacyControl();

                            }// only if there are rows
                        } // data table not null.
                    } // back controller not null
                    // Runs after all the visibility changes above, so whatever it sets is the last
                    // word on this path.
                    fieldSecurityComponent.ApplySecurity();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }   // LoadObjectFromId



        private void btnNew_Click(object sender, EventArgs e)
        {
            AddNew();
        }

        /// <summary>
        /// Calls the base first, then resets controls a previous badge load may have changed, such
        /// as restoring the facility, embossed ID and reissue fields a mobile credential badge hid.
        /// </summary>
        public override void AddNew()
        {
            base.AddNew();
            EnableFacBadgeControl();
            EnablePrivacyControl();

            gboFacBadge.Visible = (!btnFacBadge.Visible ? btnFacBadge.Visible : !(btnFacBadge.Visible));
            tbmPersonnel.Tools["LabelToolDisplay"].SharedProps.Caption = string.Empty;
            DisplayUserString("");

            // Check when add new person
            // Fixed Add new Person not Checked Con enable Feature
            chkFeature1.Checked = true;

            this.lblMiddleNamePersonal.Visible = false;
            this.txtMiddleNamePersonal.Visible = false;
            //Only new badge have show mobile credentials
            btnNewMobileCredential.Visible = _showMobileCredentials && txtBadgeNumber.Text.Trim().Length < 2;

            lblFacility.Visible = seFacility.Visible = true;
            lblEmbossedID.Visible = txtEmbossedID.Visible = true;
            lblReIssue.Visible = seReIssue.Visible = true;
            fieldSecurityComponent.ApplySecurityAfter();
            // Field security is applied after the defaults above so it can override them.
            SetupFindOrAll(!ChangesMade);
        }

        private void EnablePartitionFindControl()
        {
            // The level is looked up once and cached behind the loaded flag for later calls.
            if (!partitionFindSecurityLevelLoaded)
            {
                securityLevelPartitionFind = GetSecurityLevel(cboPartitionFind.Name);
                partitionFindSecurityLevelLoaded = true;
            }

            // Only ReadOnly changes the control, and it is never re-enabled here.
            if (securityLevelPartitionFind == (int)FieldSecurityLevel.ReadOnly)
                cboPartitionFind.Enabled = false;
        }

        private void EnableFacBadgeControl()
        {
            if (!facBadgeButtonSecurityLevelLoaded)
            {
                securityLevelFacBadgeButton = GetSecurityLevel(btnFacBadge.Name);
                facBadgeButtonSecurityLevelLoaded = true;
            }

            // Visibility starts from the FacBadge setting; only Hidden overrides it, and ReadOnly
            // also disables the button.
            btnFacBadge.Visible = ClientData.FacBadge();
            if (securityLevelFacBadgeButton == (int)FieldSecurityLevel.FullAccess)
            {
                btnFacBadge.Visible = ClientData.FacBadge();
            }
            else if (securityLevelFacBadgeButton == (int)FieldSecurityLevel.ReadOnly)
            {
                btnFacBadge.Enabled = false;
                btnFacBadge.Visible = ClientData.FacBadge(); ;
            }
            else if (securityLevelFacBadgeButton == (int)FieldSecurityLevel.Hidden)
            {
                btnFacBadge.Visible = false;
            }
        }

        private void EnableBadgeNumberControl(int badgeType)
        {
            if (!badgeFieldSecurityLevelLoaded)
            {
                securityLevelBadgeField = GetSecurityLevel(txtBadgeNumber.Name);
                badgeFieldSecurityLevelLoaded = true;
            }

            if (securityLevelBadgeField == (int)FieldSecurityLevel.FullAccess)
            {
                // With full access the box is enabled for every badge type except mobile
                // credentials; ReadOnly disables it, and Hidden or any other level leaves its
                // state as it was.
                txtBadgeNumber.Enabled = (badgeType != MiscUtils.BadgeType.MobileCredentials);
            }
            else if (securityLevelBadgeField == (int)FieldSecurityLevel.ReadOnly)
            {
                txtBadgeNumber.Enabled = false;
            }
            else if (securityLevelBadgeField == (int)FieldSecurityLevel.Hidden)
            {
                //Do nothing
            }

        }

        private void EnablePrivacyControl()
        {
            // Shown only when privacy settings are enabled in the system settings.
            chkExcludeFromPrivacyMode.Visible = ClientData.SystemSettings().EnablePrivacySettings;
        }

        /// <summary>
        /// For each i from 1 to customTabCount it finds the tab page named customTabPagePreName
        /// plus i and the grid inside named customGridPreName plus i; with a count of 2 the pages
        /// end in 1 and 2. Each check only disables or hides, so the strictest of the screen level,
        /// the grdCustom field level and the explicit restriction wins.
        /// </summary>
        private void SetPrivilegeToCustomTabs()
        {
            //Gets the custom Grid pre tab count
            if (customTabCount > 0)
            {
                //Get Security level for custom grids
                int customPrivilege = GetSecurityLevel("grdCustom");

                for (int i = 1; i <= customTabCount; i++)
                {
                    string pageControlName = customTabPagePreName + i.ToString();
                    UltraTabPageControl foundTab = null;
                    //Getting ultra tab page control name
                    foreach (UltraTab tab in tcMain.Tabs)
                    {
                        // string.Compare is case sensitive here, so the page name must match
                        // exactly.
                        if (string.Compare(tab.TabPage.Name, pageControlName) == 0)
                        {
                            foundTab = tab.TabPage;
                            break;
                        }
                    }

                    //Getting Custom grid from Ultra Tab page Control
                    UltraGrid ultraGrid = null;

                    if (foundTab != null)
                    {
                        ultraGrid = foundTab.Controls[customGridPreName + i.ToString()] as UltraGrid;
                    }
                    // Check privilege by getting security level for custom tab page.
                    if (ultraGrid != null)
                    {
                        // Screen levels ReadOnly and Disable both disable the grid without hiding
                        // it.
                        if (this.SecurityLevel == (int)ScreenSecurityLevel.ReadOnly)
                        {
                            ultraGrid.Enabled = false;
                        }
                        else if (this.SecurityLevel == (int)ScreenSecurityLevel.Disable)
                        {
                            ultraGrid.Enabled = false;
                        }
                    }

                    // Set Field Security for Grid
                    if (customPrivilege == (int)FieldSecurityLevel.ReadOnly)
                    {
                        ultraGrid.Enabled = false;
                    }
                    else if (customPrivilege == (int)FieldSecurityLevel.Hidden)
                    {
                        ultraGrid.Visible = false;
                    }

                    // Set Explicit Field Security for Grid
                    if (ultraGrid != null && fieldSecurityComponent.Restriction == 1)
                    {
                        ultraGrid.Enabled = false;
                    }
                    else if (ultraGrid != null && fieldSecurityComponent.Restriction == 2)
                    {
                        ultraGrid.Visible = false;
                    }
                }

            }
        }


        /// <summary>
        /// Get the Security level of the Field
        /// </summary>
        /// <param name="ctrlName">The Control name whose security level need to access</param>
        /// <returns>Normal: 0, Disable: 1, Hidden: 2</returns>
        private int GetSecurityLevel(string ctrlName)
        {
            return VelriRex.Plugin.Common.ToolbarHelper.GetCustomButtonSecurity(ctrlName, SecurityScreenName);
        }

        #endregion

        #region Override Methods

        protected override void PreAddNewToView()
        {
            if (!DesignMode)
            {
                // Set before the view is cleared for the new record.
                AddingNew = true;

                // Backup the old badge so it can be deleted on save
                badgeBeforeNew = this.Badge;
                // Taken before the new record replaces the keys, since afterwards Badge and
                // Facility describe the new badge.
                facilityBeforeNew = this.Facility;
            }
        }

        protected override void PostAddNewToView()
        {
            if (!DesignMode)
            {
                // Badge photo
                LoadBadgePhotoData();

                // Marks the view as changed so the blank record counts as unsaved work.
                SetChangesMade();
                txtBadgeNumber.Focus();
            }
        }
        #endregion

        /// <summary>
        /// Scans modified Badge rows only, since added rows have no original version to compare. On
        /// the first row whose APBArea differs from its original it stores the new area and stops;
        /// PName takes the matching person's name as "last,first" for each modified row it visits.
        /// </summary>
        private bool ApbAreaChanged()
        {
            bool dirty = false;
            foreach (DataRow row in bc.WriteData.Data.Tables["Badge"].Rows)
            {
                if (row.RowState.Equals(DataRowState.Modified))
                {
                    int original = Convert.ToInt32(row["APBArea", DataRowVersion.Original]);
                    if (!original.Equals(row["APBArea", DataRowVersion.Current]))
                    {
                        APBArea = MiscUtils.CheckIntNull("ApbArea", row);
                        dirty = true;
                    }
                    foreach (DataRow prow in bc.WriteData.Data.Tables["Person"].Rows)
                    {
                        if (row["PersonId"].ToString() == prow["PersonId"].ToString())
                        {
                            PName = MiscUtils.CheckNull("LastName", prow) + "," + MiscUtils.CheckNull("FrstName", prow);
                            break;
                        }
                    }
                    if (dirty)
                        break;
                }
            }
            return dirty;
        }

        // For badge skip the validation if no badge was added.
        protected override bool SkipValidation(string table)
        {
            bool skip = false;
            
            // Both names are compared ignoring case, so "badge" and "BADGE" match too.
            if (string.Compare(table, "BadgeAccess", true).Equals(0) || string.Compare(table, "Badge", true).Equals(0))
            {
                if (MiscUtils.GotTable(bc.WriteData.Data) && bc.WriteData.Data.Tables[BadgeAccessTableName] != null)
                    skip = bc.WriteData.Data.Tables["Badge"].Rows.Count.Equals(0);
            }
         
            return skip;
        }

        private bool TrapBadgeNumberZero()
        {
            bool retValue = false;
            Int64 badge_num = -1;
            try
            {
                // badgeType 0 reads the badge number box and 1 the credential box; any other value
                // keeps -1, which passes as non-zero.
                if (badgeType == 0)
                    badge_num = Convert.ToInt64(txtBadgeNumber.Text);
                else if (badgeType == 1)
                    badge_num = Convert.ToInt64(txtBadgeCredential.Text);
            }
            catch (Exception)
            {
                // A number too large or not a number is refused with the too-large message, as
                // leaving the box refuses it.
                PluginBase.ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge"));
                // An empty box also lands here, since Convert.ToInt64 throws on empty text.
                return false;
            }

            // Example: "0" shows the zero message and returns false, while "42" returns true.
            if (!badge_num.Equals(0))
                retValue = true;
            else
                PluginBase.ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeZeroError"));

            return retValue;
        }     

        /// <summary>
        /// Builds 16 rows with Name "0" to "15" and Value 0 to 15, so each row's index equals its
        /// value and SelectedIndex can be set straight from a number.
        /// </summary>
        private DataTable CreateTempValueTable()
        {
            //Create temp table 
            DataTable dtTemp = new DataTable();
            dtTemp.Columns.Add("Name");
            dtTemp.Columns.Add("Value");

            for (int i = 0; i < 16; i++)
            {
                dtTemp.Rows.Add(new object[] { i.ToString(), i });
            }
            return dtTemp;
        }

        private void DoPiviPropertySet()
        {
            int iTemp = 0;

            //Create Temp Tables and add to control
            (cboOrgCategory as UltraComboEditor).DataSource = CreateTempValueTable();
            (cboPersOrg as UltraComboEditor).DataSource = CreateTempValueTable();

            //Set To upper 
            txtPiviData.Text = txtPiviData.Text.ToUpper();

            //Get the values from the PIV data
            string sPv = txtPiviData.Text;

            // The text is cut at fixed positions: 4 characters agency, 4 site, 6 badge, 1 series,
            // 1 reissue, 10 PIV person id kept as is, 1 organisation category, 4 organisation id
            // and 1 person organisation, 32 in all. Shorter text makes Substring throw before
            // every field is set.
            txtAgencyCode.Text = HexToDecimal(sPv.Substring(0, 4));
            txtSiteNo.Text = HexToDecimal(sPv.Substring(4, 4));
            txtBadgeNumber.Text = HexToDecimal(sPv.Substring(8, 6));
            seCredentialSeries.Text = HexToDecimal(sPv.Substring(14, 1)).Trim();
            seReIssue.Text = HexToDecimal(sPv.Substring(15, 1)).Trim();
            txtPIVPersonId.Text = sPv.Substring(16, 10);

            // TryParse sets iTemp to 0 when it fails, so the first row of the 0 to 15 list is
            // chosen.
            int.TryParse(HexToDecimal(sPv.Substring(26, 1)), out iTemp);
            (cboOrgCategory as UltraComboEditor).SelectedIndex = iTemp;

            txtOrgId.Text = HexToDecimal(sPv.Substring(27, 4));

            int.TryParse(HexToDecimal(sPv.Substring(31, 1)), out iTemp);
            (cboPersOrg as UltraComboEditor).SelectedIndex = iTemp;
        }

        /// <summary>
        /// Toggles focus between two fixed controls on the General, Personal or Control tab; on the
        /// General tab, focus on the last name moves to the badge number and from anywhere else to
        /// the last name. Other tabs are left alone.
        /// </summary>
        private void setFocus()
        {
            if (this.tcMain.ActiveTab.TabPage.Equals(this.tpGeneral))
            {
                if (this.txtLastName.Focused)
                    this.txtBadgeNumber.Focus();
                else
                    this.txtLastName.Focus();
            }
            else if (this.tcMain.ActiveTab.TabPage.Equals(this.tpPersonal))
            {
                if (this.txtRemarks.Focused)
                    this.txtSocSecNum.Focus();
                else
                    this.txtRemarks.Focus();
            }
            else if (this.tcMain.ActiveTab.TabPage.Equals(this.tpControl))
            {
                if (this.chkDurationUse.Focused)
                    this.chkExemptfromAPBAreaChecking.Focus();
                else
                    this.chkDurationUse.Focus();

            }
        }
    }
}
