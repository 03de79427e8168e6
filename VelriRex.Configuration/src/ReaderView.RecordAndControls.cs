using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.DVR.Base;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;

namespace VelriRex.Configuration
{
    /// <summary>The partition device type of the reader screen (as the web client's reader pages number it).</summary>
    internal enum eScreenDeviceType
    {
        Reader = 2
    }

    /// <summary>The reader Type of the KS Lite edition, whose readers can't be deleted; no file gives its number.</summary>
    internal enum eSafetyNetLimit
    {
        KsLite = 4
    }

    /// <summary>
    /// Members of ReaderView that its other pieces call and none holds, written from their callers
    /// and from the web client's reader page (ReadersInsertUpdate), which holds the same rules.
    /// </summary>
    public partial class ReaderView : PluginGridTabBase
    {
        #region keys and screen settings

        public int PnlRef
        {
            get { return pnlRef; }
            set { pnlRef = value; }
        }

        public int RdrNo
        {
            get { return rdrNo; }
            set { rdrNo = value; }
        }

        /// <summary>The strike time as stored (dst; above 59 it counts minutes from 60 on).</summary>
        private int SeStrikeTime
        {
            get { return seStrikeTime; }
            set { seStrikeTime = value; }
        }

        private int DoorStrikeTime
        {
            get { return doorStrikeTime; }
            set { doorStrikeTime = value; }
        }

        protected override string GetDataItemName
        {
            get { return "readergrid"; }
        }

        protected override string GetEditorCaption
        {
            get { return LanguageLoader.GetText("String_Readers"); }
        }

        protected override string GetGridKeyPreviewFieldName
        {
            get { return "PnlRef"; }
        }

        protected override string PanelColumn
        {
            get { return "PnlRef"; }
        }

        protected override string DeviceColumn
        {
            get { return "RdrNo"; }
        }

        protected override ShowEventType ShowEventFormType
        {
            get { return ShowEventType.Reader; }
        }

        protected override System.Collections.ArrayList HideColumnsArray()
        {
            return new System.Collections.ArrayList { "caObjectID" };
        }

        /// <summary>The reader list is paged (ListPagingLegacyMode): its columns, named as the Reader table's, so that a saved row updates them.</summary>
        protected override void SetFieldMappings()
        {
            FieldMappings.Add("caObjectID", PagedItemResultField.caObjectId);
            FieldMappings.Add("PnlRef", PagedItemResultField.KeyValue1);
            FieldMappings.Add("RdrNo", PagedItemResultField.ItemField1);
            FieldMappings.Add("ReaderName", PagedItemResultField.ItemName);
            FieldMappings.Add("LastUpdated", PagedItemResultField.LastModified);
            FieldMappingTypes.Add("LastUpdated", typeof(DateTime));
        }

        protected override void GetPrimaryKeys()
        {
            PnlRef = caGrid.GetIntFieldValue("PnlRef");
            RdrNo = caGrid.GetIntFieldValue("RdrNo");
        }

        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList paramLst = new QueryParamList();
            paramLst.AddParam("caObjectID", DbType.Guid, pObjectId);
            paramLst.AddParam("PnlRef", DbType.Int32, PnlRef);
            paramLst.AddParam("RdrNo", DbType.Int32, RdrNo);
            paramLst.AddParam("RdrRef", DbType.Int32, RdrNo);
            return paramLst;
        }

        /// <summary>A new reader reloaded after its save (PostSave) keeps its own keys; another reader takes its list row's.</summary>
        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            if (!AddingNew)
                GetPrimaryKeys();
            if (!base.LoadObjectFromId(pObjectId))
                return false;
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            PnlRef = MiscUtils.CheckIntNull("PnlRef", row);
            RdrNo = MiscUtils.CheckIntNull("RdrNo", row);
            PnlNo = PnlRef;
            safeType = MiscUtils.CheckIntNull("Type", row);
            SetLastChange(row);
            cboPanel.Enabled = false;
            return true;
        }

        /// <summary>A new reader on the panel PnlRef (the first panel when none is chosen), enabled.</summary>
        protected override Guid CreateNewDevice()
        {
            string errString = null;
            bc = ClientData.AddNewReader(PnlRef, ref errString, DelayedLookups, true);
            DataRow row = TakeNewRecord(errString);
            if (row == null)
                return Guid.Empty;
            AddingNew = true;
            row["Enabled"] = true;
            // Type defaults of a new reader: the alarm priorities in PriValue.
            if (bc.WriteData.Data.Tables.Contains("ReaderPriority") && bc.WriteData.Data.Tables["ReaderPriority"].Rows.Count > 0)
                for (int i = 0; i < PriFName.Length; i++)
                    bc.WriteData.Data.Tables["ReaderPriority"].Rows[0][PriFName[i]] = PriValue[i];
            PnlRef = MiscUtils.CheckIntNull("PnlRef", row);
            RdrNo = MiscUtils.CheckIntNull("RdrNo", row);
            // The row is in edit until the save ends it (EndEdit), as a bound control's first write puts it: the panel
            // combo's handler writes the row while the bindings are pushed, and a row out of edit would re-enter them.
            row.BeginEdit();
            return (Guid)row["caObjectID"];
        }

        /// <summary>The tabs the system's options leave out are hidden before the first reader loads.</summary>
        private void SetupReaderScreen()
        {
            tpDVR.Tab.Visible = ClientData.UseVideo();
            tpMaps.Tab.Visible = ClientData.UseFacilityMaps();
            tpCategoryCounters.Tab.Visible = ClientData.UseCatCounters();
            tpElevatorAccess.Tab.Visible = false;
            tpRemoteControl.Tab.Visible = false;
        }

        /// <summary>The fixed lists of the option combos, read when a combo is first dropped down.</summary>
        private void SetLookups()
        {
            cboLockControl.LookUpQuery = "lockcontrollist";
            cboTimeAttendanceType.LookUpQuery = "taapbtypelist";
            cboTwoPersonReaderType.LookUpQuery = "twopersonreadertypelist";
            cboAPBType.LookUpQuery = "apbtypelist";
        }

        #endregion

        #region lookups

        private void DisplayDelayedLookups()
        {
            if (DelayedLookups && bc != null)
                SetDelayedLookup(tcMain, "Reader", bc.StaticData.Data.Tables["readerlookupjoin1"], bc);
        }

        private void SetPrivLookup()
        {
            DataTable tbl = ClientData.GetStaticListResultSet("manprivlist");
            if (tbl == null)
                return;
            LanguageLoader.TranslateTable(tbl, "List", "DisplayMember");
            object value = cboManualControlPrivilege.Value;
            cboManualControlPrivilege.DataSource = tbl;
            cboManualControlPrivilege.DisplayMember = "DisplayMember";
            cboManualControlPrivilege.ValueMember = "ValueMember";
            cboManualControlPrivilege.Value = value;
        }

        private void SetupDVRLookup()
        {
            QueryParamList xParamList = new QueryParamList();
            xParamList.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            DataSet xLookup = ClientData.GetResultSet("DvrConfigLookup", xParamList);
            if (MiscUtils.GotData(xLookup))
            {
                cboDVRServerName.DataSource = xLookup;
                cboDVRServerName.DataMember = xLookup.Tables[0].TableName;
                cboDVRServerName.DisplayMember = "DisplayMember";
                cboDVRServerName.ValueMember = "ValueMember";
            }
        }

        private void SetupElevServerLookup()
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            DataSet result = ClientData.GetResultSet("elevserverlookup", parameters);
            if (MiscUtils.GotData(result))
            {
                cboElevServer.DataSource = result.Tables[0];
                cboElevServer.DisplayMember = "DisplayMember";
                cboElevServer.ValueMember = "ValueMember";
            }
        }

        /// <summary>The reader's panel's value of one column (e.g. PanelType); -1 when the panel is unknown.</summary>
        private int GetPanelColumn(int pPnlNo, string pColName)
        {
            DataSet ds = ClientData.GetPanelFromNumber(pPnlNo);
            if (!MiscUtils.GotData(ds) || !ds.Tables[0].Columns.Contains(pColName))
                return -1;
            return MiscUtils.CheckIntNull(pColName, ds.Tables[0].Rows[0]);
        }

        /// <summary>Writes the panel's next free reader number into the record and makes that panel the reader's.</summary>
        private int GetNextPrimary(ref int pPnlRef)
        {
            int primary = ClientData.GetNextPrimary(bc.WriteData.MainTable, "RdrNo", "PnlRef", pPnlRef);
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            row["RdrNo"] = RdrNo = primary;
            row["PnlRef"] = PnlRef = pPnlRef;
            return primary;
        }

        #endregion

        #region category counters

        private DataTable ReaderCategories
        {
            get { return bc != null && bc.WriteData.Data.Tables.Contains("ReaderCategories") ? bc.WriteData.Data.Tables["ReaderCategories"] : null; }
        }

        private UltraCheckEditor CategoryBox(int pCatNo)
        {
            return tpCategoryCounters.Controls["chkCategory" + pCatNo] as UltraCheckEditor;
        }

        /// <summary>The reader's categories (its ReaderCategories rows; rows of panel 0 are placeholders) are checked.</summary>
        private void SetupCategories()
        {
            for (int i = 1; i <= 16; i++)
                CategoryBox(i).Checked = false;
            DataTable dtCategories = ReaderCategories;
            if (dtCategories == null)
                return;
            foreach (DataRow row in dtCategories.Select("PnlRef = 0"))
                row.Delete();
            foreach (DataRow row in dtCategories.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;
                UltraCheckEditor chkBox = CategoryBox(MiscUtils.CheckIntNull("CatNumber", row));
                if (chkBox != null)
                    chkBox.Checked = true;
            }
        }

        /// <summary>A checked category gets its row (once); an unchecked one loses it.</summary>
        private void SaveCategories()
        {
            DataTable dt = ReaderCategories;
            if (dt == null)
                return;
            for (int i = 1; i <= 16; i++)
            {
                DataRow[] catRows = dt.Select("CatNumber = " + i);
                if (CategoryBox(i).Checked)
                {
                    if (catRows.Length == 0)
                    {
                        DataRow dr = dt.NewRow();
                        dr["CatNumber"] = i;
                        dr["PnlRef"] = Convert.ToInt32(cboPanel.Value);
                        dr["RdrNo"] = Convert.ToInt32(seReaderNumber.Value);
                        dt.Rows.Add(dr);
                    }
                }
                else
                    foreach (DataRow catRow in catRows)
                        catRow.Delete();
            }
        }

        /// <summary>
        /// The category names of the panel's counters (category 16 is the two-man rule), then the
        /// categories kept for threat levels, which can't be chosen.
        /// </summary>
        private void DisplayCatCounterDescriptions(int pPnlNo)
        {
            for (int i = 1; i <= 16; i++)
            {
                CategoryBox(i).Text = LanguageLoader.GetText("String_Category") + i + (i == 16 ? " " + LanguageLoader.GetText("String_2Man") : string.Empty);
                CategoryBox(i).Enabled = true;
            }
            DataTable dt = GetTableZero("categorycounterlookup", "PnlNo", pPnlNo);
            if (dt != null)
                foreach (DataRow dr in dt.Rows)
                {
                    int catNo = MiscUtils.CheckIntNull("ValueMember", dr);
                    UltraCheckEditor cat = CategoryBox(catNo);
                    if (cat != null)
                        cat.Text = catNo == 16 ? LanguageLoader.GetText("String_2Man")
                            : LanguageLoader.GetText("String_" + MiscUtils.CheckNull("DisplayMember", dr)) ?? MiscUtils.CheckNull("DisplayMember", dr);
                }
            dt = GetTableZero("threatlevelcategories");
            if (dt != null)
                foreach (DataRow dr in dt.Rows)
                {
                    UltraCheckEditor cat = CategoryBox(MiscUtils.CheckIntNull("CatNumber", dr));
                    if (cat != null)
                    {
                        cat.Enabled = false;
                        cat.Text = LanguageLoader.GetText("ReaderView_UsedForThreatLevel");
                    }
                }
        }

        private void rbIncrementCategoryCounter_Click(object sender, EventArgs e)
        {
            SetChangesMade();
        }

        private void rbDoNotModifyCategoryCounter_Click(object sender, EventArgs e)
        {
            SetChangesMade();
        }

        #endregion

        #region save checks

        /// <summary>
        /// A strike or shunt relay changed to one that another reader of the panel already uses is
        /// reported (the save goes on).
        /// </summary>
        private void CheckAssignedRelay()
        {
            if (bc == null || !bc.BusinessLayerOk || cboPanel.Value == null)
                return;
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            int pnlNo = Convert.ToInt32(cboPanel.Value), rdrNo = Convert.ToInt32(seReaderNumber.Value);
            int strike = Convert.ToInt32(seDoorStrikeRelay.Value), shunt = Convert.ToInt32(seShuntRelay.Value);
            string message = string.Empty;
            if (strike != 0 && strike != MiscUtils.NullableIntToInt(row["Strike", AddingNew ? DataRowVersion.Current : DataRowVersion.Original]))
            {
                DataRow other = RelayAssignedInReader(pnlNo, strike, rdrNo);
                if (other != null)
                    message = LanguageLoader.GetText(MiscUtils.CheckIntNull("Shunt", other) == strike ? "String_Reader_Assigned_ShuntRelay" : "String_Reader_Assigned_StrikeRelay") + MiscUtils.CheckIntNull("RdrNo", other);
            }
            if (shunt != 0 && shunt != MiscUtils.NullableIntToInt(row["Shunt", AddingNew ? DataRowVersion.Current : DataRowVersion.Original]))
            {
                DataRow other = RelayAssignedInReader(pnlNo, shunt, rdrNo);
                if (other != null)
                {
                    bool asShunt = MiscUtils.CheckIntNull("Shunt", other) == shunt;
                    string key = message.Length == 0 ? (asShunt ? "String_Reader_Assigned_ShuntRelay" : "String_Reader_Assigned_StrikeRelay")
                        : (asShunt ? "String_Reader_Assigned_ShuntRelay_And" : "String_Reader_Assigned_StrikeRelay_And");
                    message += (message.Length == 0 ? string.Empty : " ") + LanguageLoader.GetText(key) + MiscUtils.CheckIntNull("RdrNo", other);
                }
            }
            if (message.Length > 0)
                ShowInformationMessage(message, LanguageLoader.GetText("String_Information"));
        }

        /// <summary>Another reader of the panel that uses the relay (as strike or shunt), or null.</summary>
        private static DataRow RelayAssignedInReader(int pPnlRef, int pRelNo, int pRdrNo)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("PnlRef", DbType.Int32, pPnlRef);
            parameters.AddParam("RelNo", DbType.Int32, pRelNo);
            DataSet ds = ClientData.GetResultSet("RelayAssignedInReader", parameters);
            if (!MiscUtils.GotData(ds))
                return null;
            return ds.Tables[0].Select("RdrNo <> " + pRdrNo).FirstOrDefault();
        }

        /// <summary>The common code is up to four hex digits; FFFF is no code a keypad can enter.</summary>
        private bool CheckValidCommonCodeFFFF()
        {
            string text = commonCode.Text == null ? string.Empty : commonCode.Text.Trim();
            int code;
            if (text.Length == 0 || (int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code) && code < 0xFFFF))
                return true;
            ShowMessage(LanguageLoader.GetText("String_Enter_Valid_Common_Code"));
            commonCode.Focus();
            return false;
        }

        /// <summary>A Bluetooth MAC is empty or exactly 8 hexadecimal characters.</summary>
        private bool CheckValidMacString()
        {
            if (!string.IsNullOrEmpty(txtBluetoothMac.Text)
                && (!Regex.IsMatch(txtBluetoothMac.Text, @"\A\b[0-9a-fA-F]+\b\Z") || txtBluetoothMac.Text.Length != 8))
            {
                ShowMessage(LanguageLoader.GetText("String_Enter_Valid_MAC_Code"));
                txtBluetoothMac.Focus();
                return false;
            }
            return true;
        }

        /// <summary>After a save: the reader gets the access groups of the reader chosen in "assign to access group".</summary>
        private void AssignReaderToAG()
        {
            if (!string.IsNullOrEmpty(savedAssignReaderToAG) && !savedAssignReaderToAG.Equals("0"))
            {
                ShowMessage(LanguageLoader.GetText("ReaderView_AssignReaderToAG3"));
                int sourcePnlRef = -1, sourceRdrNo = -1;
                DataTable agTable = GetStaticTable("assignagfromreader1");
                if (agTable != null)
                    foreach (DataRow row in agTable.Rows)
                        if (row["ValueMember"].ToString().Equals(savedAssignReaderToAG))
                        {
                            sourcePnlRef = MiscUtils.CheckIntNull("PnlRef", row);
                            sourceRdrNo = MiscUtils.CheckIntNull("RdrNo", row);
                            break;
                        }
                string result = ClientData.AssignReaderToAG(PnlRef, RdrNo, sourcePnlRef, sourceRdrNo, wasAddingNewAssignReaderToAG ? EditType.Insert : EditType.Update);
                if (!string.IsNullOrEmpty(result))
                    ShowMessage(LanguageLoader.GetText("ReaderView_AssignReaderToAG4") + Environment.NewLine + result);
            }
            savedAssignReaderToAG = null;
        }

        private void cboAssigntoAccess_SelectionChanged(object sender, EventArgs e)
        {
            if (InLoadingData || cboAssigntoAccess.Value == null || cboAssigntoAccess.Value.ToString() == "0")
                return;
            if (ShowMessageYesNo(LanguageLoader.GetText("ReaderView_AssignReaderToAG1") + " " + LanguageLoader.GetText("ReaderView_AssignReaderToAG2"),
                LanguageLoader.GetText("String_Confirmation")) != DialogResult.Yes)
                cboAssigntoAccess.Value = 0;
        }

        #endregion

        #region reader type and panel kind

        /// <summary>
        /// A wireless lock panel (type above 100) takes only wireless readers; other panels the
        /// wired types. True for a lock panel.
        /// </summary>
        private bool SetRbReaderTypeStatus(int pPnlNo)
        {
            bool lockPanel = GetPanelColumn(pPnlNo, "PanelType") > 100;
            SetEnableDisableReaderType(!lockPanel);
            rbWireless.Visible = lockPanel;
            if (lockPanel)
                rbWireless.Checked = true;
            else if (rbWireless.Checked)
                rbDoor.Checked = true;
            return lockPanel;
        }

        /// <summary>
        /// The second reader of an SDC panel (type 17) has no door devices, timers or forced-door
        /// settings, and no reader of an SDC panel has console relays. Lock panels keep their layout.
        /// </summary>
        private void HideControlsForSDCReader(bool isLock)
        {
            if (isLock)
                return;
            bool sdcPanelType = GetPanelColumn("PanelType") == 17;
            bool controlVisible = !sdcPanelType || Convert.ToInt32(seReaderNumber.Value) != 2;
            lblFreeAccessTimeSchedule.Visible = cboFreeAccessTimeSchedule.Visible = controlVisible;
            lblDoorSensorInput.Visible = seDoorSensorInput.Visible = controlVisible;
            lblDoorStrikeRelay.Visible = seDoorStrikeRelay.Visible = controlVisible;
            lblShuntRelay.Visible = seShuntRelay.Visible = controlVisible;
            lblLockControl.Visible = cboLockControl.Visible = controlVisible;
            lblIntrusionDelay.Visible = seIntrusionDelay.Visible = lblsecondsID.Visible = controlVisible;
            lblMultiBadgeReadTimeout.Visible = seMultiBadgeReadTimeout.Visible = lblsecondsMBRT.Visible = controlVisible;
            lblStillOpenDelay.Visible = seStillOpenDelay.Visible = lblsecondsSOD.Visible = controlVisible;
            lblRepeatStillOpenAlert.Visible = seRepeatStillOpenAlert.Visible = lblMinutesRSOA.Visible = controlVisible;
            lblOTLEnableSchedule.Visible = cboOTLEnableSchedule.Visible = controlVisible;
            lblForcedDoor.Visible = seForcedDoorPriority.Visible = chkForcedDoorReq.Visible = controlVisible;
            pnlConsoleRelay.Visible = !sdcPanelType;
            chkForcedDoorAct.Visible = chkOpenTooLongAct.Visible = chkDuressAct.Visible = chkTrackedBadgeAct.Visible = !sdcPanelType;
            chkVoidBadgeAct.Visible = chkAPBViolateAct.Visible = chkOtherDeniedAct.Visible = !sdcPanelType;
        }

        /// <summary>A wireless door input hides the open-wait, still-open and intrusion delay settings; none shows them.</summary>
        private void rbWirelessInput_CheckedChanged(object sender, EventArgs e)
        {
            bool b = rbWirelessNone.Checked;
            chkReportAccessAfterOpen.Visible = b;
            gbOTL.Visible = b;
            lblIntrusionDelay.Visible = lblsecondsID.Visible = seIntrusionDelay.Visible = b;
        }

        private void rbAlways_CheckedChanged(object sender, EventArgs e)
        {
            SetChangesMade();
        }

        #endregion

        #region door strike time

        /// <summary>On a generation 2 panel a strike time stepped above 59 seconds goes on in minutes (60 is 1 minute).</summary>
        private void SetseDoorStrikeTimeUpValue()
        {
            int value = MiscUtils.NullableIntToInt(seDoorStrikeTime.Value);
            if (cboMinSec.SelectedIndex == 0 && value > 59)
            {
                cboMinSec.SelectedIndex = 1;
                seDoorStrikeTime.Value = value - 59;
            }
        }

        /// <summary>A strike time stepped below 1 minute goes back to 59 seconds.</summary>
        private void SetseDoorStrikeTimeDownValue()
        {
            int value = MiscUtils.NullableIntToInt(seDoorStrikeTime.Value);
            if (cboMinSec.SelectedIndex == 1 && value < 1)
            {
                cboMinSec.SelectedIndex = 0;
                seDoorStrikeTime.Value = 59;
            }
        }

        private void seDoorStrikeTime_ValueChanged(object sender, EventArgs e)
        {
            if (!InLoadingData && !cancel && DevLimits != null && DevLimits.Generation > 1 && seDoorStrikeTime.Value != null)
            {
                SetseDoorStrikeTimeUpValue();
                SetseDoorStrikeTimeDownValue();
            }
        }

        #endregion

        #region options

        private void chkNoSound_CheckedChanged(object sender, EventArgs e)
        {
            // No sound also clears the click, so a hidden choice can't be saved as on.
            if (chkNoSound.Checked)
                chkLockSoundClickEnabled.Checked = false;
            chkLockSoundClickEnabled.Enabled = !chkNoSound.Checked;
        }

        private void chkDoubleReadUnlock_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkDoubleReadUnlock.Checked)
                chkDoubleTapMode.Checked = false;
            chkDoubleTapMode.Enabled = chkDoubleReadUnlock.Checked;
        }

        private void chkPrivacyTimeout_CheckedChanged(object sender, EventArgs e)
        {
            sePrivacyTimeout.Enabled = lblPrivacyTimeoutMinutes.Enabled = chkPrivacyMode.Checked;
        }

        private void chkToggleMode_CheckedValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>Only an alarm shunt reader has a shunt time (which field security may also lock).</summary>
        private void chkAlarmShuntReader_CheckedChanged(object sender, EventArgs e)
        {
            if (!maxShuntTimeSecurityLevelLoaded)
            {
                securityLevelMaxShuntTime = ToolbarHelper.GetCustomButtonSecurity(seMaxShuntTime.Name, SecurityScreenName);
                maxShuntTimeSecurityLevelLoaded = true;
            }
            seMaxShuntTime.Enabled = chkAlarmShuntReader.Checked && securityLevelMaxShuntTime < 1;
        }

        /// <summary>Two-person rule and escort are opposites (see SetupBusinessRules).</summary>
        private void cboTwoPersonReaderType_ValueChanged(object sender, EventArgs e)
        {
            if (!InLoadingData)
                chkEscortEnabled.Enabled = cboTwoPersonReaderType.Value == null || MiscUtils.NullableIntToInt(cboTwoPersonReaderType.Value) == 0;
        }

        private void cboTimeAttendanceType_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void cboAPBType_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void seMultiBadgeReadTimeout_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void SetupPriorityChecks()
        {
        }

        private void chkBypassAck_CheckedChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region common code

        /// <summary>The stored code (Cyph) is shown as hex: 255 as "FF".</summary>
        private void binding_common(object sender, ConvertEventArgs e)
        {
            if (e.DesiredType == typeof(string) && e.Value != null && e.Value != DBNull.Value)
                e.Value = string.Format(CultureInfo.InvariantCulture, "{0:X}", Convert.ToInt32(e.Value));
        }

        /// <summary>Only hex digits and editing keys reach the common code.</summary>
        private void commonCode_KeyDown(object sender, KeyEventArgs e)
        {
            bool hex = (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9 && !e.Shift) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
                || (e.KeyCode >= Keys.A && e.KeyCode <= Keys.F);
            bool editing = e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right
                || e.KeyCode == Keys.Home || e.KeyCode == Keys.End || e.KeyCode == Keys.Tab || e.Control;
            e.SuppressKeyPress = !hex && !editing;
        }

        private void commonCode_TextChanged(object sender, EventArgs e)
        {
            if (!InLoadingData)
                SetChangesMade();
        }

        private void commonCode_ValueChanged(object sender, EventArgs e)
        {
        }

        private void commonCode_Leave(object sender, EventArgs e)
        {
            if (commonCode.Text != null)
                commonCode.Text = commonCode.Text.Trim().ToUpperInvariant();
        }

        private void seCommonCode_KeyDown(object sender, KeyEventArgs e)
        {
        }

        #endregion

        #region video

        private void chkEnableDVRRecording_CheckedChanged(object sender, EventArgs e)
        {
            seRecordTime.Enabled = cboTimeSchedule.Enabled = chkEnableDVRRecording.Checked;
        }

        private void chkPTZPresets_CheckedChanged(object sender, EventArgs e)
        {
            cboPresetNumber.Enabled = chkPTZPresets.Checked;
        }

        /// <summary>The recorder chosen: only the recording and PTZ settings its vendor supports are shown, and its cameras listed.</summary>
        private void cboDVRServerName_Leave(object sender, EventArgs e)
        {
            if (cboDVRServerName.SelectedItem != null)
            {
                QueryParamList xParamList = new QueryParamList();
                xParamList.AddParam("DvrID", DbType.Guid, new Guid(cboDVRServerName.SelectedItem.DataValue.ToString()));
                DataSet xLookup = ClientData.GetResultSet("MapDVRConfig", xParamList);
                if (MiscUtils.GotData(xLookup))
                {
                    EnableDVRControls enable = new DVRConfigurationClass().IsDVRControlEnabled(MiscUtils.NullableIntToInt(xLookup.Tables[0].Rows[0]["DVRVendor"]));
                    gboForceRecording.Visible = enable.EnableForceRecording;
                    gboPTZPresets.Visible = enable.EnablePTZPreset;
                }
            }
            RefreshCameraList();
        }

        /// <summary>The camera list is read again, for the chosen recorder, when it is next dropped down.</summary>
        private void RefreshCameraList()
        {
            cboCamera.DataSource = null;
            cboCamera.DataMember = null;
            Guid serverId = cboDVRServerName.Value == null ? Guid.Empty : new Guid(cboDVRServerName.Value.ToString());
            QueryParamList xParamList = new QueryParamList();
            xParamList.AddParam("ServerID", DbType.Guid, serverId);
            cboCamera.ParamList = xParamList;
            cboCamera.NoCaching = true;
        }

        private void cboCamera_Click(object sender, EventArgs e)
        {
            if (cboCamera.DataSource == null)
                RefreshCameraList();
        }

        private void mnuShowTimeSchedule_Click(object sender, EventArgs e)
        {
            UltraComboEditor xCombo = scMain.ActiveControl as UltraComboEditor;
            if (xCombo != null)
                ShowTimeSchedules(xCombo);
        }

        #endregion

        #region elevator relays and floors

        private void grdAccessGroups_AfterRowActivate(object sender, EventArgs e)
        {
            ugAccessGroups_AfterSelectChange(sender, null);
        }

        /// <summary>
        /// The floors tab is for a panel with OTIS elevator control (EleControlType 1): the floors of
        /// the elevator server's facility, and per access group the doors (front 1, rear 2) it may use.
        /// </summary>
        private void DisplayFloorsTab(int pPnlNo)
        {
            DataSet ds = ClientData.GetPanelInfo(pPnlNo);
            bool otis = MiscUtils.GotData(ds) && MiscUtils.CheckIntNull("EleControlType", ds.Tables[0].Rows[0]) == 1;
            tpFloorAccess.Tab.Visible = otis;
            tpRelayCallButtons.Tab.Visible = !otis;
            if (!otis || bc.StaticData.Data.Tables["elevlookup1"] == null)
                return;
            grdFloorAccessGroups.DataSource = bc.StaticData.Data.Tables["elevlookup1"];
            SetupFloorCheckList();
            CheckFloors();
        }

        /// <summary>The floor tree of the chosen elevator server's facility, a front and rear door box under each floor.</summary>
        private void SetupFloorCheckList()
        {
            utElevators.Nodes.Clear();
            reverseFloorHash.Clear();
            DataTable floors = bc.StaticData.Data.Tables["elevfloorlookup1"];
            DataTable servers = cboElevServer.DataSource as DataTable;
            if (floors == null || servers == null || cboElevServer.Value == null)
                return;
            DataRow server = servers.Select("ValueMember = " + Convert.ToInt32(cboElevServer.Value)).FirstOrDefault();
            if (server == null)
                return;
            foreach (DataRow row in floors.Select("ElevFacilityId = " + MiscUtils.CheckIntNull("ElevFacilityId", server)))
            {
                string floor = MiscUtils.CheckIntNull("ValueMember", row).ToString();
                UltraTreeNode node = utElevators.Nodes.Add(floor, row["DisplayMember"].ToString());
                if (MiscUtils.CheckBooleanNull("FrontDoor", row))
                    node.Nodes.Add(floor + "FrontDoor", LanguageLoader.GetText("String_Front_Door"));
                if (MiscUtils.CheckBooleanNull("RearDoor", row))
                    node.Nodes.Add(floor + "RearDoor", LanguageLoader.GetText("String_Rear_Door"));
                reverseFloorHash[floor] = node.Text;
            }
            utElevators.ExpandAll();
        }

        /// <summary>The stored floors of each access group: "floor:doors" entries joined by '^'.</summary>
        private void CheckFloors()
        {
            elevFloorHash.Clear();
            DataTable stored = bc.StaticData.Data.Tables["elevagfloorlookup1"];
            if (stored != null)
                foreach (IGrouping<int, DataRow> group in stored.Rows.Cast<DataRow>().GroupBy(r => MiscUtils.CheckIntNull("AccGroup", r)))
                    elevFloorHash[group.Key.ToString()] = string.Join("^", group.Select(r => MiscUtils.CheckIntNull("FloorNumber", r) + ":" + MiscUtils.CheckIntNull("DoorType", r)));
            DataTable groups = bc.StaticData.Data.Tables["elevlookup1"];
            if (groups.Rows.Count > 0)
                SetFloorCheckBoxes(groups.Rows[0]["AgNo"].ToString());
        }

        private void SetFloorCheckBoxes(string grpNum)
        {
            floorHash.Clear();
            if (elevFloorHash[grpNum] != null)
                foreach (string entry in elevFloorHash[grpNum].ToString().Split(new[] { '^' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] parts = entry.Split(':');
                    floorHash[parts[0]] = Convert.ToInt32(parts[1]);
                }
            foreach (UltraTreeNode floor in utElevators.Nodes)
            {
                int doors = floorHash[floor.Key] == null ? 0 : (int)floorHash[floor.Key];
                foreach (UltraTreeNode door in floor.Nodes)
                    door.Checked = door.Key.EndsWith("FrontDoor") ? (doors & 1) == 1 : (doors & 2) == 2;
            }
        }

        /// <summary>The checked doors of the tree become the access group's floors.</summary>
        private void SetElevFloorHash(string grpNum)
        {
            List<string> entries = new List<string>();
            foreach (UltraTreeNode floor in utElevators.Nodes)
            {
                int doors = 0;
                foreach (UltraTreeNode door in floor.Nodes)
                    if (door.Checked)
                        doors += door.Key.EndsWith("FrontDoor") ? 1 : 2;
                if (doors > 0)
                    entries.Add(floor.Key + ":" + doors);
            }
            elevFloorHash[grpNum] = string.Join("^", entries);
        }

        private string ActiveFloorGroup()
        {
            DataTable groups = bc == null ? null : bc.StaticData.Data.Tables["elevlookup1"];
            if (grdFloorAccessGroups.ActiveRow == null || groups == null || grdFloorAccessGroups.ActiveRow.Index >= groups.Rows.Count)
                return null;
            return groups.Rows[grdFloorAccessGroups.ActiveRow.Index]["AgNo"].ToString();
        }

        private void grdFloorAccessGroups_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
        {
            string grpNum = ActiveFloorGroup();
            if (grpNum != null)
                SetElevFloorHash(grpNum);
        }

        private void grdFloorAccessGroups_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            grdFloorAccessGroups_AfterRowActivate(sender, e);
        }

        private void grdFloorAccessGroups_AfterRowActivate(object sender, EventArgs e)
        {
            string grpNum = ActiveFloorGroup();
            if (grpNum != null)
                SetFloorCheckBoxes(grpNum);
        }

        /// <summary>Another elevator server shows another facility's floors.</summary>
        private void cboElevServer_ValueChanged(object sender, EventArgs e)
        {
            if (!InLoadingData && bc != null && tpFloorAccess.Tab.Visible)
            {
                SetupFloorCheckList();
                string grpNum = ActiveFloorGroup();
                if (grpNum != null)
                    SetFloorCheckBoxes(grpNum);
            }
        }

        /// <summary>The reader's floors (ElevAgFloors) are rebuilt from each access group's checked doors.</summary>
        private void SaveElevFloors()
        {
            DataTable groups = bc.StaticData.Data.Tables["elevlookup1"];
            if (groups == null)
                return;
            string active = ActiveFloorGroup();
            if (active != null)
                SetElevFloorHash(active);
            DataTable elevAgFloors = bc.WriteData.Data.Tables["ElevAgFloors"];
            foreach (DataRow row in elevAgFloors.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList())
                row.Delete();
            DataRow mainRow = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            foreach (DataRow agRow in groups.Rows)
            {
                string agNo = agRow["AgNo"].ToString();
                if (elevFloorHash[agNo] == null)
                    continue;
                foreach (string entry in elevFloorHash[agNo].ToString().Split(new[] { '^' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] parts = entry.Split(':');
                    DataRow newRow = elevAgFloors.NewRow();
                    newRow["PnlRef"] = mainRow["PnlRef"];
                    newRow["RdrRef"] = mainRow["RdrNo"];
                    newRow["AccGroup"] = Convert.ToInt32(agNo);
                    newRow["FloorNumber"] = Convert.ToInt32(parts[0]);
                    newRow["DoorType"] = Convert.ToInt32(parts[1]);
                    elevAgFloors.Rows.Add(newRow);
                }
            }
            mainRow["LastWorkStation"] = ClientData.WorkStationName;
        }

        #endregion
    }
}
