/*
 * Maintains personnel records and their badges inside a grid-based plugin form, working on the
 * data set held in bc.WriteData. Creating a person or badge calls ClientData for an empty record
 * and then fills its rows with default values. Key, leave and tab events restrict what can be
 * typed and record auto-add text for lookup combos. Searches and grid columns are configured
 * through field and column mappings, with the middle-name entry present only when
 * ClientData.HideMiddleName() is false. Cached values such as Badge, Facility, accessGroupNo and
 * the dedicated-access data set carry state between these steps.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Plugin.Interface;
using VelriRex.KnownObjects;
using Telratix.Common;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Common;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;

using VelriRex.Languages;
using VelriRex.Database;

namespace VelriRex.Personnel
{
    /// <summary>
    /// This form allows maintenance of personnel information.
    /// </summary>
    public partial class PersonnelView : PluginGridNoNameTabBase
    {
        #region Form Events and properties
        /// <summary>
        /// Fires when the user presses down the arrow key.  Causes a dropdown to be shown for the Access Group
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdAccessGroups_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Down is handled in this branch; Up, Left and Right fall through to the else
            // branch, where they are explicitly left unsuppressed.
            if (e.KeyCode.Equals(Keys.Down))
            {
                // On the access group number cell, a paging combo needs its own dropdown call
                // because its list is loaded on demand.
                if (grdAccessGroups.ActiveCell != null &&
                    grdAccessGroups.ActiveCell.Column.Key.Equals("AGroupNo") &&
                    cboAccessGroup.NeedsPaging)
                {
                    cboAccessGroup.DoDropDown(grdAccessGroups);
                    // Returning without setting SuppressKeyPress lets the grid keep handling the
                    // key as well. A Down key in any other column, or on a non-paging combo, does
                    // nothing here.
                    return;
                }
            }
            else
            {
                // The access group number column is edited through the combo, so every key there
                // is passed through untouched.
                if (grdAccessGroups.ActiveCell != null &&
                    grdAccessGroups.ActiveCell.Column.Key.Equals("AGroupNo"))
                {
                    return;
                }

                // The flag starts true for every key except Tab, and true means the key is
                // suppressed; the checks below clear it for keys that are allowed.
                bool digitOrAlpha = !e.KeyCode.Equals(Keys.Tab);

                if (digitOrAlpha)
                {
                    if (grdAccessGroups.ActiveCell != null)
                    {
                        // Date columns accept digits and the letters A, P and M, so times such as
                        // "10:30 PM" can be typed. For example, "X" in the activation date column
                        // keeps the flag true and is swallowed.
                        if ((grdAccessGroups.ActiveCell.Column.Key.Equals("AGroupActivationDate") ||
                            grdAccessGroups.ActiveCell.Column.Key.Equals("AGroupExpirationDate")))
                        {
                            if (e.KeyCode.Equals(Keys.A) ||
                                e.KeyCode.Equals(Keys.P) ||
                                e.KeyCode.Equals(Keys.M) ||
                                MiscUtils.IsNumericKey(e.KeyValue, e.KeyCode) ||
                                MiscUtils.IsNumberKey(e.KeyValue, e.KeyCode))
                            {
                                digitOrAlpha = false;
                            }
                        }
                    }
                    // Arrow keys are always allowed so the user can move between cells.
                    if (e.KeyCode.Equals(Keys.Up) ||
                        e.KeyCode.Equals(Keys.Down) ||
                        e.KeyCode.Equals(Keys.Left) ||
                        e.KeyCode.Equals(Keys.Right))
                    {
                        digitOrAlpha = false;
                    }
                    if (e.KeyCode.Equals(Keys.Delete) ||
                        e.KeyCode.Equals(Keys.Back))
                    {
                        // Delete and Backspace start as allowed, then become suppressed again
                        // unless the active cell is one of the two date columns. For example,
                        // Backspace in the activation date column passes, while Backspace in any
                        // other non-AGroupNo column is swallowed.
                        digitOrAlpha = false;
                        if (!digitOrAlpha)
                        {
                            digitOrAlpha = ((grdAccessGroups.ActiveCell == null ||
                                !grdAccessGroups.ActiveCell.Column.Key.Equals("AGroupActivationDate")));
                            if (digitOrAlpha)
                            {
                                digitOrAlpha = ((grdAccessGroups.ActiveCell == null ||
                                    !grdAccessGroups.ActiveCell.Column.Key.Equals("AGroupExpirationDate")));
                            }
                        }
                    }
                }
                // Any key not cleared above, such as a letter in a non-date column, is dropped
                // before it reaches the cell.
                e.SuppressKeyPress = digitOrAlpha;
            }
        }

        /// <summary>
        /// Fires when the user enters a value in the Agency Code control.  Only Number keys are allowed.
        /// Allows a maximum of 4 characters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void txtAgencyCode_KeyDown(object sender, KeyEventArgs e)
        {
            // The limit is reapplied on every key press; a key for which IsNumberKeys returns
            // false is swallowed.
            txtAgencyCode.MaxLength = 4;
            if (!IsNumberKeys(e.KeyCode))
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Fires when the user enters a value in the Site Number control.  Only Number keys are allowed.
        /// Allows a maximum of 4 characters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void txtSiteNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Same four-character, number-key-only rule as the agency code field.
            txtSiteNo.MaxLength = 4;
            if (!IsNumberKeys(e.KeyCode))
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Badge key filtering is shared with the other badge number fields through
        /// HandleBadgeKeys.
        /// </summary>
        void txtBadgeCredential_KeyDown(object sender, KeyEventArgs e)
        {
            HandleBadgeKeys(txtBadgeCredential, e);
        }

        /// <summary>
        /// Leaving the field runs the shared badge-number leave handling for this text box.
        /// </summary>
        void txtBadgeCredential_Leave(object sender, EventArgs e)
        {
            BadgeNumberLeave(txtBadgeCredential);
        }

        /// <summary>
        /// Fires after the user has moved to another Badge Tab.  Moves the Name panel group to the current selected tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tcBadge_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            if (tcBadge.SelectedTab != null)
            {
                // A single name panel is moved onto whichever badge tab is selected, so every tab
                // shows the same controls without duplicating them.
                pnlName.Parent = tcBadge.SelectedTab.TabPage;
            }
        }

        /// <summary>
        /// Created lazily on first use and stored on bc.WriteData, so the pending auto-add text
        /// lives with the current record and is replaced when bc is replaced. Keys are bound field
        /// names and values are the typed text.
        /// </summary>
        Hashtable htAutoAdd
        {
            get
            {
                if (bc.WriteData.AutoAddLookupHash == null)
                {
                    bc.WriteData.AutoAddLookupHash = new Hashtable();
                }
                return bc.WriteData.AutoAddLookupHash;
            }
        }
        
        /// <summary>
        /// Fires when the control is exiting edit mode.  Inserts the name of the control into a table, to be used for auto-add
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cboAutoAddLookup_AfterExitEditMode(object sender, EventArgs e)
        {
            PagingComboEditor pce = sender as PagingComboEditor;
            if (pce != null)
            {
                // Only data-bound combos take part, because the hash key is the first binding's
                // field name.
                if (pce.DataBindings.Count > 0)
                {
                    int idx = pce.SelectedIndex;
                    // When an item is selected and its text matches the value's string form
                    // ignoring case, the entry is treated as an existing value and nothing is
                    // recorded. Otherwise, including when no item is selected (index -1), the
                    // typed text is stored for auto-add.
                    if (!idx.Equals(-1))
                    {
                        int comparison = string.Compare(pce.Text, pce.Value.ToString(), true);
                        if (comparison.Equals(0))
                        {
                            return;
                        }
                    }

                    string text = pce.Text.ToString();
                    // put the name of the data bound control into the hash table with the text found in the control to be auto added.
                    // when the user changes badge, we'll use the Hash Table to add the user entered information
                    htAutoAdd[pce.DataBindings[0].BindingMemberInfo.BindingField] = text;
                }
            }
        }

        /// <summary>
        /// Fires when the Company control is left.  When auto-add text was entered for the bound field,
        /// the control's lookup is rebuilt from that text and the current value of the bound field.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cboCompanyID_Leave(object sender, EventArgs e)
        {
            PagingComboEditor pce = sender as PagingComboEditor;
            if (pce != null)
            {
                if (pce.DataBindings.Count > 0)
                {
                    // Only fields with recorded, non-empty auto-add text get their lookup rebuilt;
                    // otherwise the combo is left as it is.
                    if (htAutoAdd[pce.DataBindings[0].BindingMemberInfo.BindingField] != null)
                    {
                        string text = htAutoAdd[pce.DataBindings[0].BindingMemberInfo.BindingField].ToString();
                        if (!string.IsNullOrEmpty(text))
                        {
                            // The parent key defaults to 1 and is clamped to at least 1. For
                            // example, an empty Person field gives 1, a stored 0 gives 1, and a
                            // stored 7 gives 7. The value is read from the first row of the Person
                            // table.
                            int parentKey = 1;
                            if (!string.IsNullOrEmpty(bc.WriteData.Data.Tables["Person"].Rows[0][pce.DataBindings[0].BindingMemberInfo.BindingField].ToString()))
                            {
                                parentKey = Convert.ToInt32(bc.WriteData.Data.Tables["Person"].Rows[0][pce.DataBindings[0].BindingMemberInfo.BindingField]);
                            }

                            // The old source and member are cleared before the new lookup table is
                            // assigned, so the combo does not try to resolve the old member
                            // against the new table.
                            pce.DataSource = null;
                            pce.DataMember = null;

                            // The combo is rebound to a one-entry lookup built from the parent key
                            // and the typed text, and that entry is then selected through Value.
                            pce.DataSource = PluginBase.SetupOneLookup((parentKey < 1 ? 1 : parentKey), text, "ValueMember", "DisplayMember");
                            pce.DisplayMember = "DisplayMember";
                            pce.ValueMember = "ValueMember";
                            pce.Value = (parentKey < 1 ? 1 : parentKey);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If the user has clicked on the ACL tab, then they want to see the dedicated access, so bring that focus forward
        /// else bring the person focus forward.
        /// </summary>
        protected override Control FirstControlToFocus
        {
            get
            {
                // On the access groups tab, focus is moved to the dedicated access check box and
                // then to the access group grid. The getter still returns the first name box in
                // every case.
                if (tcMain.ActiveTab.TabPage.Equals(tpAccessGroups))
                {
                    chkDedicatedAccess.Focus();
                    grdAccessGroups.Focus();
                }
                return txtFirstName;
            }
        }

        /// <summary>
        /// Last name control
        /// </summary>
        protected override Control ControlToFocus
        {
            get
            {
                // Used where the form wants the last name box as its focus target.
                return txtLastName;
            }
        }

        /// <summary>
        /// Refreshes the full access group lookup for delayed lookup clients
        /// </summary>
        /// <param name="pLookup"></param>
        protected override void RefreshStaticData(string pLookup)
        {
            base.RefreshStaticData(pLookup);
            // The comparison is case-sensitive, so only this exact lookup name triggers the
            // refresh; the base handling runs first for every name.
            if (string.Compare("accessgroupslookup", pLookup).Equals(0))
            {
                // A fresh access group table is loaded and applied to the access group combo.
                DataTable tbl = GetFreshTable(AccessGroupLookupName());
                SetupAccessGroupLookup(cboAccessGroup, tbl);
                // When dsAG already holds data, its first table is swapped for a copy of the fresh
                // table, so dsAG does not share the instance that was handed to the combo.
                // UpdateBadgeAccess then reapplies the badge access using the new groups.
                if (MiscUtils.GotData(dsAG))
                {
                    dsAG.Tables.RemoveAt(0);
                    dsAG.Tables.Add(tbl.Copy());
                    UpdateBadgeAccess();
                }
            }
        }

        /// <summary>
        /// Resets the sixteen category check boxes and then sets them from two sources.
        /// BadgeCategories decides which boxes are checked, and ThreatLevelSelect supplies their
        /// captions. A box whose control name is missing is skipped.
        /// </summary>
        private void SetupCategories()
        {
            for (int i = 1; i <= 16; i++)
            {
                UltraCheckEditor temp = gboCategoryCounters.Controls["chkCategory" + i.ToString()] as UltraCheckEditor;
                if (temp != null)
                {
                    temp.Enabled = true;
                    temp.Checked = false;
                }
            }
            // Every box is first cleared and enabled. Each CatNumber found in the badge's category
            // rows then checks the matching "chkCategoryN" box, and numbers outside 1 to 16 find
            // no control and are ignored.
            DataTable threatLevels = BadgeCategories;
            if (threatLevels != null && threatLevels.Rows.Count > 0)
            {
                foreach (DataRow threatLevelRow in threatLevels.Rows)
                {
                    int catNumber = MiscUtils.CheckIntNull("CatNumber", threatLevelRow);
                    UltraCheckEditor temp = gboCategoryCounters.Controls["chkCategory" + catNumber.ToString()] as UltraCheckEditor;
                    if (temp != null)
                    {
                        temp.Checked = true;
                    }
                }
            }

            threatLevels = ThreatLevelSelect;
            if (threatLevels != null && threatLevels.Rows.Count > 0)
            {
                foreach (DataRow threatLevelRow in threatLevels.Rows)
                {
                    int catNumber = MiscUtils.CheckIntNull("CatNumber", threatLevelRow);
                    UltraCheckEditor temp = gboCategoryCounters.Controls["chkCategory" + catNumber.ToString()] as UltraCheckEditor;
                    if (temp != null)
                    {
                        // no harm in trying to get text, as all values should be in the resource file.
                        temp.Text = LanguageLoader.GetText("String_" + MiscUtils.CheckNull("Description", threatLevelRow).Replace(" ", ""));
                        if (temp.Text == null)
                        {
                            temp.Text = MiscUtils.CheckNull("Description", threatLevelRow).Replace(" ", "");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the check boxes back into the badge category table. A checked box with no row
        /// gets one new row for the current Badge and Facility. An unchecked box has all its rows
        /// deleted. A checked box that already has rows is left alone, even if it has more than
        /// one.
        /// </summary>
        private void SaveCategories()
        {
            DataTable categories = BadgeCategories;
            if (categories != null)
            {
                for (int i = 1; i <= 16; i++)
                {
                    UltraCheckEditor temp = gboCategoryCounters.Controls["chkCategory" + i.ToString()] as UltraCheckEditor;
                    if (temp != null)
                    {
                        // DataTable.Select with only a filter returns current rows, so rows
                        // deleted earlier are not counted. Re-checking a box after unchecking it
                        // therefore adds a fresh row.
                        DataRow[] catRows = categories.Select("CatNumber = " + i.ToString());
                        if (temp.Checked)
                        {
                            int count = catRows.Length;
                            if (count.Equals(0))
                            {
                                DataRow newRow = categories.NewRow();
                                newRow["CatNumber"] = i;
                                newRow["Badge"] = Badge;
                                newRow["Facility"] = Facility;
                                categories.Rows.Add(newRow);
                            }
                        }
                        else
                        {
                            if (catRows.Length > 0)
                            {
                                foreach (DataRow delRow in catRows)
                                {
                                    delRow.Delete();
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion Form Events

        #region Abstract and Virtual properties
        /// <summary>
        /// The caption text comes from the language resources.
        /// </summary>
        protected override string GetEditorCaption
        {
            get
            {
                return LanguageLoader.GetText("String_Personnel");
            }
        }

        protected override string GetDataItemName
        {
            get
            {
                // This data item name identifies the grid data that the base class loads.
                return "personnelgrid";
            }
        }

        protected override string KeyFieldName
        {
            get
            {
                // Grid rows are keyed by this field.
                return "caObjectId";
            }
        }

        protected override ArrayList HideColumnsArray()
        {
            // Identifier columns that stay in the grid data but are not shown.
            return new ArrayList { "PersonId", "caObjectId", "aGroupNo" };
        }

        #endregion

        #region Form Actions
        /// <summary>
        /// The steps run in order: the initiated notification is sent, the current object is
        /// cleared, and the batch dialog is shown modally. When it closes, its FormClosed handler
        /// sends the completed notification.
        /// </summary>
        private void BatchModify()
        {
            BatchModifyView bmv = new BatchModifyView();
            bmv.SetupBatchModify();
            bmv.SecurityLevel = SecurityLevel;
            bmv.FormClosed += new FormClosedEventHandler(bmv_FormClosed);
            PersonnelAddIn.Instance.FireShellNotify(new ShellNotifyEventArgs { ShellNotify = "BATCH_PROCESS_INITIATED" });
            CurrentObjectId = Guid.Empty;
            bmv.ShowDialog();
            // The badge range string is read before Dispose, while the dialog is still usable.
            // When it is non-empty, a badge-list search loads the affected badges.
            string bl = bmv.GetBadgeRangeString;
            bmv.Dispose();
            if (!string.IsNullOrEmpty(bl))
            {
                FindPersonnel(PersonnelSearchType.BadgeList, bl, true);
            }
        }

        void bmv_FormClosed(object sender, FormClosedEventArgs e)
        {
            PersonnelAddIn.Instance.FireShellNotify(new ShellNotifyEventArgs { ShellNotify = "BATCH_PROCESS_COMPLETED" });
        }

        /// <summary>
        /// The table passed in is not used; the dialog is filled from the form's Data.
        /// </summary>
        private void ShowLegacyCheck(DataTable dt)
        {
            LegacyCheckView lcv = new LegacyCheckView();
            lcv.SetupLegacyCheck(Data);
            lcv.ShowDialog();
        }
        #endregion

        #region Paged Search
        /// <summary>
        /// Maps grid column names to paged result fields. The list is cleared first so that
        /// repeated calls do not add duplicate keys.
        /// </summary>
        protected override void SetFieldMappings()
        {
            FieldMappings.Clear();
            FieldMappings.Add("personID", PagedItemResultField.caObjectId);
            FieldMappings.Add("ItemName", PagedItemResultField.ItemName);
            FieldMappings.Add("Facility", PagedItemResultField.Facility);
            FieldMappings.Add("Badge", PagedItemResultField.BadgeID);
            FieldMappings.Add("LastUpdated", PagedItemResultField.LastModified);
            FieldMappings.Add("LastName", PagedItemResultField.LastName);
            FieldMappings.Add("FrstName", PagedItemResultField.FirstName);
            // MiddleName is mapped only when the client shows it, matching PagedColumnsArray and
            // SetResultFieldMappings.
            if (!ClientData.HideMiddleName())
            {
                FieldMappings.Add("MiddleName", PagedItemResultField.MiddleName);
            }
            FieldMappings.Add("ActvDate", PagedItemResultField.DateField1);
            FieldMappings.Add("ExprDate", PagedItemResultField.DateField2);
            FieldMappings.Add("Enabled", PagedItemResultField.IsEnabled);
            FieldMappings.Add("PIVI", PagedItemResultField.PIVI);
        }

        private Dictionary<string, PagedItemResultField> ResultFieldMappings
        {
            get { return resultFieldMappings; }
            set { resultFieldMappings = value; }
        }

        /// <summary>
        /// Nothing is cleared here, so a second call on the same dictionary would throw on the
        /// duplicate "Facility" key.
        /// </summary>
        private void SetResultFieldMappings()
        {
            ResultFieldMappings.Add("Facility", PagedItemResultField.Facility);
            ResultFieldMappings.Add("Badge", PagedItemResultField.BadgeID);
            ResultFieldMappings.Add("LastName", PagedItemResultField.LastName);
            ResultFieldMappings.Add("FrstName", PagedItemResultField.FirstName);
            if (!ClientData.HideMiddleName())
            {
                ResultFieldMappings.Add("MiddleName", PagedItemResultField.MiddleName);
            }
        }

        /// <summary>
        /// The fourth argument is the column position. MiddleName is given 9, after PIVI, even
        /// though it is added third, and when it is hidden positions 0 to 8 remain.
        /// </summary>
        protected override ColumnCollection PagedColumnsArray()
        {
            ColumnCollection cols = new ColumnCollection();

            cols.AddColumn("person", "LastName", "LastName", 0, LanguageLoader.GetText("String_Last_Name"));
            cols.AddColumn("person", "FrstName", "FrstName", 1, LanguageLoader.GetText("String_First_Name"));
            if (!ClientData.HideMiddleName())
            {
                cols.AddColumn("person", "MiddleName", "MiddleName", 9, LanguageLoader.GetText("String_MiddleName"));
            }
            cols.AddColumn("badge", "Facility", "Facility", 2, LanguageLoader.GetText("String_Facility"));
            cols.AddColumn("badge", "Badge", "Badge", 3, LanguageLoader.GetText("String_BadgeNo"));
            cols.AddColumn("badge", "Enabled", "Enabled", 4, LanguageLoader.GetText("String_Enabled"));
            cols.AddColumn("badge", "ActvDate", "ActvDate", 5, LanguageLoader.GetText("PersonnelView_ActivationDate"));
            cols.AddColumn("badge", "ExprDate", "ExprDate", 6, LanguageLoader.GetText("String_ExpirationDate"));
            cols.AddColumn("badge", "LastUpdated", "LastUpdated", 7, LanguageLoader.GetText("String_Last_Edit"));
            cols.AddColumn("badge", "PIVI", "PIVI", 8, "PIVI");

            return cols;
        }

        /// <summary>
        /// Same columns as the paged grid but limited to name, facility and badge, with source
        /// names prefixed by table aliases such as "p." for person and "b." for badge.
        /// </summary>
        private ColumnCollection PagedResultColumnsArray()
        {
            ColumnCollection cols = new ColumnCollection();

            cols.AddColumn("person", "p.LastName", "LastName", 0, LanguageLoader.GetText("String_Last_Name"));
            cols.AddColumn("person", "p.FrstName", "FrstName", 1, LanguageLoader.GetText("String_First_Name"));
            cols.AddColumn("badge", "b.Facility", "Facility", 2, LanguageLoader.GetText("String_Facility"));
            cols.AddColumn("badge", "b.Badge", "Badge", 3, LanguageLoader.GetText("String_BadgeNo"));

            return cols;
        }
        #endregion

        #region Properties

        private Guid BadgeObjectId
        {
            get { return badgeObjectId; }
            set { badgeObjectId = value; }
        }


        private bool APBChanged
        {
            get { return aPBChanged; }
            set { aPBChanged = value; }
        }

        private bool APBAreaChanged
        {
            get { return aPBAreaChanged; }
            set { aPBAreaChanged = value; }
        }

        private int APBArea
        {
            get { return aPBArea; }
            set { aPBArea = value; }
        }

        /// <summary>
        /// Backed by the field named name.
        /// </summary>
        string PName
        {
            get { return name; }
            set { name = value; }
        }

        public int Facility
        {
            get { return facility; }
            set { facility = value; }
        }

        public string PIVBadge
        {
            get { return pivBadge; }
            set { pivBadge = value; }
        }

        public long Badge
        {
            get { return badge; }
            set { badge = value; }
        }

        int AccessGroupNo
        {
            get { return accessGroupNo; }
            set { accessGroupNo = value; }
        }
        /// <summary>
        /// ShowAgrpNo and AccessGroupNo read and write the same accessGroupNo field, so setting
        /// either one changes both.
        /// </summary>
        public int ShowAgrpNo
        {
            get { return accessGroupNo; }
            set { accessGroupNo = value; }
        }
        public string AgrpName
        {
            get { return agrpName; }
            set { agrpName = value; }
        }
        public string BadgeName
        {
            get { return badgeName; }
            set { badgeName = value; }
        }
        /// <summary>
        /// Table name used for the badge's access group rows in bc.WriteData.
        /// </summary>
        string BadgeAccessTableName
        {
            get { return "BadgeAccess"; }
        }

        string CustomTableName
        {
            get { return "UserFields"; }
        }

        protected override string ScreenName
        {
            get { return "Personnel"; }
        }

        protected override bool DelayedLookups
        {
            get { return true; }
        }

        #endregion Properties

        #region Overridden Methods

        /// <summary>
        /// Search type values are split at 65. Values of 65 and above go to the custom search with
        /// the offset removed; for example, 67 becomes custom search 2. Lower values use the
        /// standard search.
        /// </summary>
        private DataSet SearchPersonnel(ref string pErrString, PersonnelSearchType pPersonnelSearchType, object pValue)
        {
            DataSet personnel = null;
            int customBase = 65;
            int sType = (int)pPersonnelSearchType;
            if (sType >= customBase)
            {
                personnel = ClientData.SearchPersonnelCustom(sType - customBase, pValue, ref pErrString);
            }
            else
            {
                // Only badge number searches are validated. Any other type always proceeds.
                bool dontQuit = !pPersonnelSearchType.Equals(PersonnelSearchType.BadgeNumber);
                if (!dontQuit)
                {
                    // A badge number must be numeric and shorter than 20 characters. For example,
                    // "12345" is searched, while "12a" shows a message and the method returns
                    // null.
                    dontQuit = MiscUtils.IsNumeric(pValue.ToString()) && pValue.ToString().Length < 20;
                    if (!dontQuit)
                    {
                        PluginBase.ShowMessage(LanguageLoader.GetText("String_EnterValidBadgeNumber"));
                    }
                }
                if (dontQuit)
                {
                    personnel = ClientData.SearchPersonnel(pPersonnelSearchType, pValue, ref pErrString);
                }
            }
            // For a person-by-badge search, the first row's person id becomes the current object;
            // an empty result leaves CurrentObjectId unchanged.
            if (pPersonnelSearchType == PersonnelSearchType.PersonIDForBadge)
            {
                if (personnel != null && personnel.Tables.Count > 0 && personnel.Tables[0].Rows.Count > 0)
                    CurrentObjectId = new Guid(personnel.Tables[0].Rows[0]["personid"].ToString());
            }
            return personnel;
        }


        /// <summary>
        /// The parameters come from the form's current person, badge and facility, not from
        /// pObjectId.
        /// </summary>
        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList ql = new QueryParamList();
            ql.AddParam("PersonID", System.Data.DbType.Guid, CurrentSelectedPersonId);
            ql.AddParam("badge", System.Data.DbType.Int64, Badge);
            ql.AddParam("facility", System.Data.DbType.Int32, Facility);
            // The access group id stays empty unless a group number is set, bc exists, and the
            // filter finds a point-access row for it; only then is its guid fetched from
            // ClientData.
            Guid accessGroupId;
            Guid empty = Guid.Empty;
            accessGroupId = new Guid(empty.ToString());
            if (!accessGroupNo.Equals(0) && bc != null)
            {
                var dRows = bc.WriteData.Data.Tables[BadgeAccessTableName].Select("AGroupNo=" + accessGroupNo + "AND PointAccess=" + 1);
                if (dRows.Any())
                {
                    string err = null;
                    accessGroupId = ClientData.GetAccessGroupGuid(AccessGroupNo, ref err);
                }
            }
            // Both the group's guid and its number are sent, so a missing guid still leaves the
            // number available.
            ql.AddParam("caObjectID", System.Data.DbType.Guid, accessGroupId);
            ql.AddParam("AgNo", System.Data.DbType.Int32, accessGroupNo);
            return ql;
        }

        
        /// <summary>
        /// Sets badge specific default values.
        /// </summary>
        /// <param name="dr"></param>
        private void SetBadgeDefaults(DataRow dr)
        {
            if (dr == null)
            {
                return;
            }
            dr["Enabled"] = true;
            dr["Resident"] = true;
            dr["InitLoad"] = true;
            dr["Track"] = false;
            dr["Shunt"] = false;
            dr["DurUse"] = false;
            dr["Escort"] = false;
            dr["AccessTime"] = 0;
            dr["ShuntId"] = 0;
            dr["UseCount"] = 0;
            dr["APBArea"] = 0xFF;
            dr["APBSet"] = 3;
            dr["VehicleTag"] = false;
            dr["HolidayCalendar"] = 0;
            dr["MApbExempt"] = false;
            dr["AgencyCode"] = 0;
            dr["OrgCategory"] = 0;
            dr["OrgAssoc"] = 0;
            dr["SiteNo"] = 0;
        }

        /// <summary>
        /// Creates a new person and badge. It returns the new id, or Guid.Empty after showing the
        /// error message.
        /// </summary>
        protected override Guid CreateNewDevice()
        {
            string err = null;

            // Clearing the cached dedicated-access set makes the AccessGroupDataSet getter query
            // again for the new badge and facility.
            AccessGroupDataSet = null;

            bc = ClientData.AddNewPerson(ref err, DelayedLookups);

            Guid id;
            id = new Guid();

            if (string.IsNullOrEmpty(err))
            {
                gboFind.Expanded = false;

                AddingNew = true;
                // The same new guid is used as both the object id and the person id of the main
                // row, and as the person id on the first badge row.
                id = System.Guid.NewGuid();
                
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = id;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PersonID"] = id;
                bc.WriteData.Data.Tables["Badge"].Rows[0]["TELRATIXPermissionId"] = 0;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Gender"] = 0;

                bc.WriteData.Data.Tables["Badge"].Rows[0]["PersonID"] = id;
                bc.WriteData.Data.Tables["Badge"].Rows[0]["DefaultFloor"] = 0;
                bc.WriteData.Data.Tables["Badge"].Rows[0]["DoorType"] = 0;

                // SetBadgeDefaults runs first, then BadgeDefaults, which sets several of the same
                // fields to 0 again and gives the badge row its own new object id.
                SetBadgeDefaults(bc.WriteData.Data.Tables["Badge"].Rows[0]);

                CurrentObjectId = id;
                BadgeDefaults();
                // The backing fields are loaded straight from the new badge row so that later
                // queries use this badge and facility.
                badge = Convert.ToInt64(bc.WriteData.Data.Tables["Badge"].Rows[0]["badge"]);
                facility = Convert.ToInt32(bc.WriteData.Data.Tables["Badge"].Rows[0]["facility"]);

                badgeType = 0;
                PIVBadge = "0";
                
                tcBadge.SelectedTab = tcBadge.Tabs[0];
            }
            else
            {
                id = Guid.Empty;
                PluginBase.ShowMessage(err);
            }
            // Focus moves to the badge number even when the creation failed.
            txtBadgeNumber.Focus();            
            return id;
        }


        /// <summary>
        /// Checks to see if the badge has legacy access group assignments.
        /// If so, shows a window displaying the legacy access group assignments
        /// </summary>
        /// <returns></returns>
        private bool LegacyCheck()
        {
            // Returns true and shows the legacy dialog when any row returned by the
            // "checkforlegacy" query has a value above 2 in its fifth column (index 4). The scan
            // stops at the first such row.
            bool retVal = false;
            // we need to determine if legacy access groups are assigned
            QueryParamList ql = new QueryParamList();
            ql.AddParam("facility", System.Data.DbType.Int32, Facility);
            ql.AddParam("badge", System.Data.DbType.Int64, Badge);
            DataSet legacyCheck = ClientData.GetResultSet("checkforlegacy", ql);
            if (legacyCheck != null && legacyCheck.Tables.Count > 0)
            {
                if (legacyCheck.Tables[0].Rows.Count > 0)
                {
                    DataTable dt = legacyCheck.Tables[0];
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (Convert.ToInt32(dr[4]) > 2)
                        {
                            retVal = true;
                            break;
                        }
                    }
                    if (retVal)
                        ShowLegacyCheck(dt);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Adds a badge to the currently selected person. The previous object id is saved first so
        /// it can be restored, and the add and insert flags are set before the call.
        /// </summary>
        private void AddNewBadge()
        {
            string err = null;

            ObjectIdBeforeNew = CurrentObjectId;
            AddingNew = true;
            InsertMode = true;
            bc = ClientData.AddNewBadge(ref err, CurrentSelectedPersonId, DelayedLookups);
            // On error, no message is shown and Badge and Facility keep their previous values,
            // while the add and insert flags stay set.
            if (string.IsNullOrEmpty(err))
            {
                // set new guids
                BadgeDefaults();
                
                Badge = Convert.ToInt64(bc.WriteData.Data.Tables["badge"].Rows[0]["badge"]);
                Facility = Convert.ToInt32(bc.WriteData.Data.Tables["badge"].Rows[0]["facility"]);

                badgeType = 0;
                tcBadge.SelectedTab = tcBadge.Tabs[0];
            }
        }

        /// <summary>
        /// Works on the first Badge row of bc, so bc must already hold a new record. Each call
        /// gives that row a fresh object id and zeroes its numbering and PIV fields.
        /// </summary>
        void BadgeDefaults()
        {
            DataRow dr = bc.WriteData.Data.Tables["Badge"].Rows[0];
            dr["caObjectID"] = Guid.NewGuid();
            dr["FirstInControl"] = 0;
            dr["issue"] = 0;
            dr["series"] = 0;
            dr["SiteNo"] = 0;
            dr["AgencyCode"] = 0;
            dr["PersPIVId"] = 0;
            dr["OrgCategory"] = 0;
            dr["OrgId"] = 0;
            dr["OrgAssoc"] = 0;
            dr["TELRATIXPermissionId"] = 0;
            dr["DefaultFloor"] = 0;
            dr["DoorType"] = 0;
        }

        /// <summary>
        /// The new row gets access group number 0 as an empty slot to be filled in later, is not
        /// point access, and is stamped with the current UTC time and offset. The sequence number
        /// comes from the caller.
        /// </summary>
        private void AddNewAccessGroup(int pSeqNo)
        {
            DataTable targetTable = bc.WriteData.Data.Tables[BadgeAccessTableName];
            DataRow newAGRow = targetTable.NewRow();
            newAGRow["LastUpdated"] = DateTime.UtcNow;
            newAGRow["caObjectID"] = Guid.NewGuid();
            newAGRow["Badge"] = Badge;
            newAGRow["facility"] = Facility;
            newAGRow["PointAccess"] = false;
            newAGRow["AGSeq"] = pSeqNo;
            newAGRow["AGroupNo"] = 0;
            newAGRow["UTCOffset"] = MiscUtils.GetUTCOffset;
            targetTable.Rows.Add(newAGRow);
        }

        /// <summary>
        /// The source table depends on paging: with paging, the badge and facility access groups
        /// are used; without it, the fresh table for the access group lookup name is used. Template
        /// entries are then appended to that same table, and null is returned when there is no
        /// source.
        /// </summary>
        private DataTable RefreshTemplateLookup(int pAccessGroupNo, string pDescription, bool pNeedsPaging)
        {
            DataTable agLookup = null;
            if(pNeedsPaging)
            {
                agLookup = GetAGByBadgeFacility;
            }
            else
            {
                string name = AccessGroupLookupName();
                if (!string.IsNullOrEmpty(name))
                {
                    agLookup = GetFreshTable(name);
                }
            }
            if (agLookup != null)
            {
                string name = "templateaccessgroupslookup";
                DataTable tbl = GetFreshTable(name);
                if (tbl != null)
                {
                    // Only the value and display columns are copied, so the source table must have
                    // both.
                    foreach (DataRow dr in tbl.Rows)
                    {
                        DataRow newRow = agLookup.NewRow();
                        newRow["ValueMember"] = dr["ValueMember"];
                        newRow["DisplayMember"] = dr["DisplayMember"];
                        agLookup.Rows.Add(newRow);
                    }
                }
            }
            return agLookup;
        }

        /// <summary>
        /// Deletes only the first live row with the given access group number. Rows already deleted
        /// are skipped because their fields cannot be read.
        /// </summary>
        private void DeleteAG(int pKey)
        {
            DataTable agTable = bc.WriteData.Data.Tables[BadgeAccessTableName];
            foreach (DataRow dr in agTable.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (MiscUtils.CheckIntNull("AGroupNo", dr).Equals(pKey))
                    {
                        dr.Delete();
                        // Stopping here also matters because deleting a row that was added but
                        // never saved removes it from Rows, which would break the foreach.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the error text from ClientData, empty or null on success. Badge and Facility are
        /// zeroed only after a successful delete, so no badge is current afterwards.
        /// </summary>
        private string DeleteBadge()
        {
            QueryParamList ql = new QueryParamList();

            ql.AddParam("PersonId", DbType.Guid, CurrentObjectId);
            ql.AddParam("Badge", DbType.Int64, Badge);
            ql.AddParam("Facility", DbType.Int32, Facility);
            string errStr = ClientData.DeleteBadge(ql, BadgeObjectId);
            if (string.IsNullOrEmpty(errStr))
            {
                Badge = 0;
                Facility = 0;
            }
            return errStr;
        }

        /// <summary>
        /// Returns the access group table of the current record held in bc.
        /// </summary>
        private DataTable BadgeAccessTable()
        {
            return bc.WriteData.Data.Tables[BadgeAccessTableName];
        }

        /// <summary>
        /// The dedicated-access result is loaded once for the Badge and Facility current at first
        /// read and kept afterwards. Setting the property to null forces the next read to query
        /// again, as CreateNewDevice does.
        /// </summary>
        protected DataSet AccessGroupDataSet
        {
            get
            {
                if (accessGroupDataSet == null)
                {
                    QueryParamList qpl = new QueryParamList();
                    qpl.AddParam("badge", DbType.Int64, Badge);
                    qpl.AddParam("facility", DbType.Int32, Facility);
                    string err = string.Empty;
                    accessGroupDataSet = ClientData.GetResultSet("dedicatedaccess", qpl, ref err);
                }
                return accessGroupDataSet;
            }
            set { accessGroupDataSet = value; }
        }
        #endregion
    }
}
