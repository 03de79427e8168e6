/*
 * Manages the editing controls of the personnel view. It keeps a per-search-type list of recent
 * find values in the GUI registry and refreshes the value combo from that list. It reads settings
 * that decide PIN and SSN masking, PIN length and whether the holiday calendar is shown, and it
 * reacts to coded messages. The main flow is SetupControlsForEdit, which takes an edit mode and
 * calls ClearAllData, ClearData, EnableData and the person, badge and access-group helpers to
 * clear editor values and turn controls on or off. SetCustomGrid walks the numbered custom tabs,
 * finds each tab's grid and applies one action to every grid it finds.
 */
using System;
using System.Data;
using System.Drawing; 
using System.Linq;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;

using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Messaging;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using CardAccess.Settings;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Telratix.Common;
using CAM = VelriRex.Messaging.Common.Messages;
using MAM = VelriRex.Messaging.Common.Messages;
using CAL = VelriRex.Logging;

namespace VelriRex.Personnel
{
    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// UI view for PersonnelMethods class.
    /// </summary>
    public partial class PersonnelView : PluginGridNoNameTabBase
    {
        #region MRU - WriteFindCriteriaRegValue

        /// <summary>
        /// Keeps a comma-separated most-recently-used list for each search type, stored under the
        /// enum name. A new value is appended at the end, and the oldest entry is dropped when the
        /// list is full. The list is then written back, the combo is reloaded and the new value is
        /// selected. For example, with MAX_VALUE_TO_CACHE at 3, stored "Ann,Bob,Cy" and a new value
        /// "Dee" becomes "Bob,Cy,Dee", while a new value "Bob" leaves the list as it is.
        /// </summary>
        private void WriteFindCriteriaRegValue(PersonnelSearchType type, String newValue)
        {
            // Any exception is swallowed here and only logged when Log is set, so a registry
            // failure never reaches the caller.
            try
            {
                // not checking the return value here. this c an be singular or a comma separated string of undetermined length.
                // we'll perform the adjustment before we populate comboBox

                if (string.IsNullOrEmpty(newValue) || string.IsNullOrWhiteSpace(newValue))
                    return;

                // Only these five types are remembered; any other search type returns without
                // reading or writing the registry.
                if (type == PersonnelSearchType.PersonnelFirstName
                    || type == PersonnelSearchType.PersonnelLastName
                    || type == PersonnelSearchType.BadgeRange
                    || type == PersonnelSearchType.Department
                    || type == PersonnelSearchType.PersonnelLANIDno)  // the items that will be included in MRU
                {
                    string readVal = null;
                    string result = null;

                    // The registry key read here is the same enum name that the write below uses
                    // through type.ToString(), so reads and writes stay paired.
                    switch (type)
                    {
                        case PersonnelSearchType.PersonnelFirstName:
                            readVal = CommonSettings.ReadGuiRegistry(PersonnelSearchType.PersonnelFirstName.ToString());
                            break;
                        case PersonnelSearchType.PersonnelLastName:
                            readVal = CommonSettings.ReadGuiRegistry(PersonnelSearchType.PersonnelLastName.ToString());
                            break;
                        case PersonnelSearchType.BadgeRange:
                            readVal = CommonSettings.ReadGuiRegistry(PersonnelSearchType.BadgeRange.ToString());
                            break;
                        case PersonnelSearchType.Department:
                            readVal = CommonSettings.ReadGuiRegistry(PersonnelSearchType.Department.ToString());
                            break;
                        case PersonnelSearchType.GroupId:
                            readVal = CommonSettings.ReadGuiRegistry(PersonnelSearchType.GroupId.ToString());
                            break;
                        case PersonnelSearchType.PersonnelLANIDno:
                            readVal = CommonSettings.ReadGuiRegistry(PersonnelSearchType.PersonnelLANIDno.ToString());
                            break;
                    }

                    // newValue is a non-empty string. need to do a check first.
                    if (!string.IsNullOrEmpty(readVal) && !String.IsNullOrWhiteSpace(readVal))
                    {
                        // split the string by comma. perform a search. count is less than max to cache.
                        var items = readVal.Split(',');
                        // Contains compares the raw split parts exactly and case-sensitively with
                        // no trimming, so "Bob" and " Bob" count as different entries. Splitting a
                        // non-empty string always gives at least one element.
                        if (items != null && items.Length > 0 && !items.Contains(newValue))
                        {
                            // A list below the cap simply grows by one entry.
                            if (items.Length < MAX_VALUE_TO_CACHE) // previously contains MAX_VALUES_TO_CACHE items.
                            {
                                Array.Resize(ref items, items.Length + 1);
                                items[items.Length - 1] = newValue;
                            }
                            else  // remove the 1st elem and add new one to the end
                            {
                                // Skipping the first element drops the oldest entry, so the length
                                // stays the same after the append and the newest value always sits
                                // last.
                                items = items.Skip(1).ToArray();
                                Array.Resize(ref items, items.Length + 1);
                                items[items.Length - 1] = newValue;
                            }

                            result = String.Join(",", items);
                        }
                        else // the newValue is already in the list. use the readValue (i.e. no changes needed)
                             // there's also a situation where items.Length is equal to 0 and the value is empty (not possible in this case)
                        {
                            // A value already in the list is not moved to the end; the stored
                            // order is kept.
                            result = readVal;
                        }
                    }
                    else  // the readVal is an empty string. this means that the value hasn't been cached OR has been overwritten. Result = sNewValue
                    {
                        // With nothing stored yet, the list starts with just the new value.
                        result = newValue;
                    }

                    // The combo is refreshed only when WriteGuiRegistry reports success; after a
                    // failed write the combo keeps its old items.
                    if (!string.IsNullOrEmpty(result) && !string.IsNullOrWhiteSpace(result)) // can only be a non-empty value.
                    {
                        // this will return weather write succeeds or not.
                        if (CommonSettings.WriteGuiRegistry(type.ToString(), result))
                        {
                            // update combo box. 
                            ReadFindCriteriaRegValue(type);
                            // typecast, select.
                            if (cboValue.Items.Count > 0)
                            {
                                // ReadFindCriteriaRegValue repopulates the combo, so the new value
                                // has to be looked up again in the reloaded value list before it
                                // can be selected.
                                var item = cboValue.ValueList.FindByDataValue(newValue);
                                if (item != null)
                                    cboValue.SelectedItem = item;
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("WriteFindCriteriaRegValue(): Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Runs the SoftwareElevCtrl result set with no parameters and reads the CNT column of the
        /// first row. It returns true only when that count is above zero, and false when the query
        /// brings back no data.
        /// </summary>
        public static bool HasConfiguredSoftwareElevCtrl()
        {
            bool modeCtrlConfig = false;
            DataSet modeCtrlDs = ClientData.GetResultSet("SoftwareElevCtrl", new QueryParamList());
            if (modeCtrlDs.GotData())
            {
                modeCtrlConfig = MiscUtils.CheckIntNull("CNT", modeCtrlDs.Tables[0].Rows[0]) > 0;
            }

            return modeCtrlConfig;
        }

        #endregion

        #region Launch BadgeEntry
        /// <summary>
        /// Casts the message to DataEventArgs directly, so any other non-null type throws
        /// InvalidCastException. The only action taken is reloading operator settings on
        /// caUpdateOperatorSettings; packets without a data object and all other coded messages
        /// change nothing.
        /// </summary>
        public void PerformMessagingEvent(object sender, object objMessage)
        {
            // Reject null messages
            if (objMessage == null)
            { return; }

            var e = (DataEventArgs)objMessage;

            // This is a switch on a bool: the false branch is a packet that carries only a command
            // id and no data object.
            switch (e.DataPacket.DataObject != null)
            {
                case false:
                    int commandId = e.DataPacket.CommandId;
                    break;
                default:
                    {
                        // Check for a coded message
                        var codeObj = e.DataPacket.DataObject as caCodedMessageData;
                        // The as cast yields null for data objects that are not coded messages,
                        // and those are ignored.
                        if (codeObj != null)
                        {
                            int codeMsg = codeObj.CodedMessageId;
                            switch (codeMsg)
                            {
                                case MAM.CodedMessageTypes.caStartStationReading:
                                    return;
                                case MAM.CodedMessageTypes.caAppLogoffCompete:
                                    break;
                                case MAM.CodedMessageTypes.caUpdateOperatorSettings:
                                    ClientData.LoadOperatorSettings();
                                    break;
                            }
                        }
                        break;
                    }
            }
        }      

        #endregion

        private void ToolTipsControl()
        {
            // Delays are in milliseconds: a tip appears after 1 s, stays for 5 s and takes 0.5 s
            // to switch between controls. ShowAlways shows tips even when the form is not active.
            var toolTip = new ToolTip
            {
                AutoPopDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 500,
                ShowAlways = true
            };

            // Both status radio buttons share the same tooltip text.
            toolTip.SetToolTip(rbInactive, LanguageLoader.GetText("String_Change_Status"));
            toolTip.SetToolTip(rbShunting, LanguageLoader.GetText("String_Change_Status"));
            toolTip.SetToolTip(lblCurrentState, LanguageLoader.GetText("String_Current_Status"));
        }

        /// <summary>
        /// Caches the hide flags in hidePinCode and hideSSN, and masks each field with '*' or
        /// restores its default character. It also sets pinCodeLength from the keypad option: 1
        /// gives 3, 2 gives 8, and any other value gives 0.
        /// </summary>
        internal void PINCodeSSNSetup()
        {
            hidePinCode = ClientData.HidePinCode();
            hideSSN = ClientData.HideSSN();

            if (hidePinCode)
            {
                txtPINCode.PasswordChar = '*';
            }
            else
            {
                txtPINCode.ResetPasswordChar();
            }

            if (hideSSN)
            {
                txtSocSecNum.PasswordChar = '*';
            }
            else
            {
                txtSocSecNum.ResetPasswordChar();
            }

            var ss = ClientData.SystemSettings();
            switch (ss.KeypadOption)
            {
                case 1:
                    {
                        pinCodeLength = 3;
                        break;
                    }
                case 2:
                    {
                        pinCodeLength = 8;
                        break;
                    }
                default:
                    {
                        pinCodeLength = 0;
                        break;
                    }
            }
        }

        // PersonnelView.cs
        protected override void InternalDisableControls()
        {
            // pSkipDisabling is true for all four containers, so their editor values are emptied
            // while their Enabled states stay as they are.
            ClearData(pnlName, EditModeType.None, false, true);
            ClearData(tsStd, EditModeType.None, false, true);
            ClearData(tsPIV, EditModeType.None, false, true);
            ClearData(tsPIVI, EditModeType.None, false, true);
        }

        protected override bool ListPagingLegacyMode
        {
            get
            {
                // Returns IsLegacy unchanged.
                if (!this.IsLegacy)  // the LegacyData is the new implementation.
                    return false;
                else
                    return true;
            }
        }

        protected override bool LoadDataInGrid
        {
            get { return false; }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // The base handler runs first. The DesignMode check keeps the designer from calling
            // ClientData.
            base.OnVisibleChanged(e);

            if (!DesignMode)
            {
                // The holiday calendar combo and its label are shown only when ClientData.UseHol()
                // is true.
                this.cboHolidayCalendar.Visible = ClientData.UseHol();
                this.lblHolidayCalendar.Visible = ClientData.UseHol();
            }
        }

        /// <summary>
        /// Chooses which editors are cleared, enabled or disabled for the given edit mode.
        /// ResetChangesMade runs after every branch, including mode values that no case lists.
        /// </summary>
        private void SetupControlsForEdit(EditModeType pEditMode)
        {
            switch (pEditMode)
            {
                // None clears and disables everything, unbinds the access-group grid and every
                // custom grid, and removes the photo.
                case EditModeType.None:
                    {
                        ClearAllData(pEditMode, false);
                        SetupAccessGroupsControls(false);

                        grdAccessGroups.DataSource = null;
                        SetCustomGrid(SetCustomGridType.datasource);

                        ClearBadgePhotoData();
                        pbPhoto.Image = null;

                        break;
                    }
                // In Person mode, ClearAllData skips person-bound controls, so person fields keep
                // their values; those controls are then enabled and access groups are disabled.
                case EditModeType.Person:
                    {
                        ClearAllData(pEditMode, false);
                        SetupPersonControlsForEdit(true);
                        SetupAccessGroupsControls(false);

                        break;
                    }
                // Badge mode clears nothing: it disables person-bound controls and enables the
                // access-group controls.
                case EditModeType.Badge:
                    {
                        SetupBadgeControlsForEdit();
                        SetupPersonControlsForEdit(false);
                        SetupAccessGroupsControls(true);
                        break;
                    }
                // Both enables every direct child of the three tab pages. The facility badge group
                // is cleared and enabled only while it is visible.
                case EditModeType.Both:
                    {
                        EnableData(tpGeneral);
                        EnableData(tpControl);
                        EnableData(tpPersonal);
                        if (gboFacBadge.Visible)
                            ClearData(gboFacBadge, pEditMode, true);

                        SetupAccessGroupsControls(true);

                        break;
                    }
            }

            ResetChangesMade();
        }

        /// <summary>
        /// Visits custom tabs 1 to customTabCount, named customTabPagePreName plus the number, and
        /// acts on the grid named customGridPreName plus the same number inside each one. It
        /// returns true only for isfocused when the active tab is one of these tabs; in every other
        /// case it returns false.
        /// </summary>
        private bool SetCustomGrid(SetCustomGridType scgType, bool bVal = false)
        {
            var ret = false;
            if (customTabCount > 0)
            {
                for (var i = 1; i <= customTabCount; i++)
                {
                    var rootName = customTabPagePreName + i;
                    UltraTabPageControl destTab = null;

                    foreach (var tab in tcMain.Tabs)
                    {
                        // String.Compare with two arguments is culture-sensitive and
                        // case-sensitive, so a tab name must match exactly in case.
                        var rc = String.Compare(tab.TabPage.Name, rootName);
                        if (rc == 0)
                        {
                            destTab = tab.TabPage;
                            break;
                        }
                    }

                    UltraGrid customGrid = null;
                    if (destTab != null)
                        customGrid = destTab.Controls[customGridPreName + i] as UltraGrid;

                    if (customGrid != null)
                    {
                        switch (scgType)
                        {
                            case SetCustomGridType.isfocused:
                                if (tcMain.ActiveTab == destTab.Tab)
                                    return true;
                                break;

                            case SetCustomGridType.datasource:
                                customGrid.DataSource = null;
                                break;

                            case SetCustomGridType.enabled:
                                customGrid.Enabled = bVal;
                                break;

                            case SetCustomGridType.update:
                                // EndEdit commits edits that are still pending on each row before
                                // UpdateCustomFieldsDataSet reads the table, so in-progress cell
                                // changes are included.
                                if (customGrid.DataSource is DataTable ctabDataTable)
                                {
                                    foreach (DataRow row in ctabDataTable.Rows)
                                        row.EndEdit();

                                    UpdateCustomFieldsDataSet(ctabDataTable);
                                }

                                break;
                        }
                    }
                }
            }

            return ret;
        }

        private void ClearAllData(EditModeType pEditMode, bool pEnabled)
        {
            // InLoadingData is raised for the whole clearing and lowered at the end.
            InLoadingData = true;

            // Tab pages are cleared and set to pEnabled, while the name panel, badge tab sets and
            // facility group use pSkipDisabling, so their Enabled flags are left untouched.
            ClearData(tpGeneral, pEditMode, pEnabled);
            ClearData(tsStd, pEditMode, pEnabled, true);
            ClearData(tsPIV, pEditMode, pEnabled, true);
            ClearData(tsPIVI, pEditMode, pEnabled, true);
            ClearData(pnlName, pEditMode, pEnabled, true);
            ClearData(gboFacBadge, pEditMode, pEnabled, true);

            ClearData(tpControl, pEditMode, pEnabled);
            ClearData(tpPersonal, pEditMode, pEnabled);
            grdAccessGroups.DataSource = null;
            grdAccessGroups.DataMember = null;
            chkDedicatedAccess.Enabled = false;
            tbmPersonnel.Tools["LabelToolDisplay"].SharedProps.Caption = string.Empty;
            DisplayUserString("");

            InLoadingData = false;
        }

        /// <summary>
        /// Enables the badge containers but keeps the badge identity fields (number, facility,
        /// embossed ID, reissue) disabled. Person-bound controls in three containers follow pAllow.
        /// </summary>
        private void SetupPersonControlsForEdit(bool pAllow)
        {
            SetupPersonControlsForControlForEdit(pAllow, tpGeneral);
            tcBadge.Enabled = true;
            tsStd.Enabled = true;
            pnlName.Enabled = true;
            txtBadgeNumber.Enabled = false;
            seFacility.Enabled = false;
            txtEmbossedID.Enabled = false;
            seReIssue.Enabled = false;
            SetupPersonControlsForControlForEdit(pAllow, pnlName);
            SetupPersonControlsForControlForEdit(pAllow, tpPersonal);
        }

        /// <summary>
        /// Only direct children are checked, not controls nested deeper. A child is toggled only
        /// when its first binding path equals "person", ignoring case; all other children are left
        /// unchanged.
        /// </summary>
        private static void SetupPersonControlsForControlForEdit(bool pAllow, Control pControl)
        {
            foreach (Control c in pControl.Controls)
            {
                if (c.DataBindings.Count > 0)
                {
                    if (String.Compare(c.DataBindings[0].BindingMemberInfo.BindingPath, "person", true) == 0)
                    {
                        c.Enabled = pAllow;
                    }
                }
            }
        }

        private void SetupBadgeControlsForEdit()
        {
            chkVehicleTag.Enabled = true;
        }

        /// <summary>
        /// Enables direct children only; nested controls keep their own Enabled state, although a
        /// disabled parent still disables them in WinForms.
        /// </summary>
        private static void EnableData(Control pControl)
        {
            foreach (var c in pControl.Controls)
            {
                ((Control)c).Enabled = true;
            }
        }

        /// <summary>
        /// Passes false for pSkipDisabling, so every direct child's Enabled is set to pEnabled.
        /// </summary>
        private void ClearData(Control pControl, EditModeType pEditModeType, bool pEnabled)
        {
            ClearData(pControl, pEditModeType, pEnabled, false);
        }

        /// <summary>
        /// Walks direct children only. In Person mode, person-bound children are skipped entirely.
        /// Each remaining child's value is reset by type: check editors become unchecked, and the
        /// other listed editors are set to null. The first matching type test wins, and children of
        /// any other type keep their values.
        /// </summary>
        private void ClearData(Control pControl, EditModeType pEditModeType, bool pEnabled, bool pSkipDisabling)
        {
            foreach (Control c in pControl.Controls)
            {
                if (pEditModeType.Equals(EditModeType.Person)
                && c.DataBindings.Count > 0)
                {
                    if (String.Compare(c.DataBindings[0].BindingMemberInfo.BindingPath, "person", true) == 0)
                    {
                        continue;
                    }
                }

                if (!pSkipDisabling)
                {
                    c.Enabled = pEnabled;
                }
                if (typeof(TextEditorControlBase).IsAssignableFrom(c.GetType()))
                {
                    ((TextEditorControlBase)c).Value = null;
                }
                else if (typeof(UltraCheckEditor).IsAssignableFrom(c.GetType()))
                {
                    ((UltraCheckEditor)c).Checked = false;
                }
                else if (typeof(UltraComboEditor).IsAssignableFrom(c.GetType()))
                {
                    ((UltraComboEditor)c).Value = null;
                }
                else if (typeof(UltraNumericEditor).IsAssignableFrom(c.GetType()))
                {
                    ((UltraNumericEditor)c).Value = null;
                }
                else if (typeof(UltraDateTimeEditor).IsAssignableFrom(c.GetType()))
                {
                    ((UltraDateTimeEditor)c).Value = null;
                }
            }
        }

        /// <summary>
        /// Sets the date and spin editors' values to null directly, without changing whether they
        /// are enabled.
        /// </summary>
        private void NullControls()
        {
            deActivationDate.Value = null;
            deExpirationDate.Value = null;
            seAccessTime.Value = null;
            seBadgeUseLimit.Value = null;
            seFacility.Value = null;
            seReIssue.Value = null;
        }
    }
}
