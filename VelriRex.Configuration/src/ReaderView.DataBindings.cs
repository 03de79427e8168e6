/*
 * Connects every editor on the reader configuration form to the editable reader data set, tab by
 * tab, and then applies defaults and UI state that depend on those bindings. Each group of simple
 * bindings is followed by a PluginBase.SetupControls pass over the same container, given the main
 * table name and the CallValidateControl callback. Reader columns come from the write data, and
 * priority values come from the "readerpriority" table. Lookup lists come from the static data.
 * Insert-mode defaults are assigned only after all bindings exist, and UpdateAllBindings then
 * pushes them through before business rules and button state are set up.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VelriRex.Plugin.Common;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using Telratix.Common;

namespace VelriRex.Configuration
{
    public partial class ReaderView : PluginGridTabBase 
    {
        /// <summary>
        /// Rebuilds all bindings for the current record, so it can run more than once on the same
        /// form instance. The order matters: bindings are cleared first, controls are bound, and
        /// only then are new-record defaults written and the bindings refreshed.
        /// </summary>
        protected override void SetDataBindings()
        {
            RestoreBypassInputMinMaxValueForSDCReader();
            DataSet ds = bc.WriteData.Data;
            // Existing bindings under the right-hand panel are removed before any are added.
            // WinForms throws when a second binding targets the same control property, so a
            // repeated call would fail without this clear.
            PluginBase.ClearAllBindings(scMain.Panel2);
            // Clears the grid's current row so no row from the previous record stays selected
            // while the new bindings are attached.
            grdFloorAccessGroups.ActiveRow = null;
            //***** General *****//
            this.txtDeviceName.DataBindings.Add
                (new Binding("Text", ds, "reader.ReaderName"));
            // The navigation path "reader.PnlRef" binds to the PnlRef column of the data set's
            // "reader" table. Other "reader.X" strings in this method work the same way, while
            // IsNull and BooleanNull build the path from a column name and bc.
            this.cboPanel.DataBindings.Add
                (new Binding("Value", ds, "reader.PnlRef"));
            SetupRadioButtons();
            // The static lookup table is passed by reference so SetLookupDisplayMember can fill
            // its DisplayMember column before the combo reads it.
            DataTable dt = bc.StaticData.Data.Tables["assignagfromreader1"];
            Languages.LanguageHelper.SetLookupDisplayMember(ref dt, "ValueMember", "DisplayMember", "0");
            // This combo is filled as a list from static data but has no binding to the reader
            // row, so its value is never written back through data binding.
            this.cboAssigntoAccess.DataSource = bc.StaticData.Data;
            this.cboAssigntoAccess.DataMember = "assignagfromreader1";
            this.cboAssigntoAccess.DisplayMember = "DisplayMember";
            this.cboAssigntoAccess.ValueMember = "ValueMember";    
            // Starts with no selection. The value is set explicitly to 0 near the end of the
            // method, after the record defaults are applied.
            this.cboAssigntoAccess.SelectedIndex = -1;    
            this.seReaderNumber.DataBindings.Add
                (new Binding("Value", ds, PluginBase.IsNull("RdrNo", bc)));
            this.seMaxShuntTime.DataBindings.Add
                (new Binding("Value", ds, PluginBase.IsNull("ShuntTime", bc)));
            this.seLockAddress.DataBindings.Add
                (new Binding("Value", ds, PluginBase.IsNull("AperioAddr", bc)));
            this.chkEnabled.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("Enabled", bc)));
            this.chkAlarmShuntReader.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("ExtShunt", bc)));
            this.chkTimeScheduleViolateOverride.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("TZOvr", bc)));
            this.chkBadgeUseController.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("BadgeUseRegister", bc)));
            this.chkNoTransactionforValid.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("NoXact", bc)));
            this.chkEscortEnabled.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("Escort", bc)));
            this.chkReportAccessAfterOpen.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("OpnWait", bc)));
            this.chkBypassUnlocks.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("BypUnlock", bc)));
            this.chkReportBypass.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("RptByp", bc)));
            this.chkNoSound.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("NoSound", bc)));
            this.chkDoubleReadUnlock.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("DoubleReadFA", bc)));
            this.chkLockSoundClickEnabled.DataBindings.Add
            (new Binding("Checked",  ds, PluginBase.BooleanNull("LockSoundClickEnabled", bc)));
            this.chkDoubleTapMode.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("DoubleTapMode", bc)));
            this.chkDisableArchitectBtn.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("DisableArchitectBtn", bc)));
            this.chkToggleMode.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("ToggleMode", bc)));
            this.chkPrivacyMode.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("PrivacyMode", bc)));
            this.sePrivacyTimeout.DataBindings.Add
                (new Binding("Value", ds, PluginBase.IsNull("PrivacyTimeout", bc)));
            this.txtBluetoothMac.DataBindings.Add
                (new Binding("Text", ds, "reader.BluetoothMac"));

            // SetupControls runs once per container after that container's bindings exist. The
            // header panel and the General tab each get their own pass over the main table.
            PluginBase.SetupControls(pnlTop, bc, ds.Tables[bc.WriteData.MainTable].TableName, CallValidateControl);
            PluginBase.SetupControls(tpGeneral, bc, ds.Tables[bc.WriteData.MainTable].TableName, CallValidateControl);
            //***** Priorities *****//
            this.chkForcedDoorAct.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("CRForced", bc)));
            // Priority spin editors bind through CheckForNull against the "readerpriority" table
            // and the write data's field list. The check and acknowledge boxes next to them use
            // BooleanNull on the main reader columns.
            this.seForcedDoorPriority.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["readerpriority"], "FDPrior", bc.WriteData.FieldList)));
            this.chkForcedDoorReq.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("RespForcedDoor", bc)));

            this.chkOtherDeniedAct.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("CRDenied", bc)));
            this.seOtherDeniedPriority.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["readerpriority"], "OTHPrior", bc.WriteData.FieldList)));
            this.chkOtherDeniedReq.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("RespOtherDenied", bc)));

            this.chkAPBViolateAct.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("CRApb", bc)));
            this.seAPBViolatePriority.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["readerpriority"], "APBPrior", bc.WriteData.FieldList)));
            this.chkAPBViolateReq.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("RespAPBViolate", bc)));

            this.chkVoidBadgeAct.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("CRVoid", bc)));
            this.seVoidBadge.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["readerpriority"], "VPrior", bc.WriteData.FieldList)));
            this.chkVoidBadgeReq.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("RespVoidBadge", bc)));

            this.chkTrackedBadgeAct.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("CRTrack", bc)));

            this.seTrackedBadge.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["readerpriority"], "TrkPrior", bc.WriteData.FieldList)));
            this.chkTrackedBadgeReg.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("RespTrackedBadge", bc)));

            this.chkDuressAct.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("CRDuress", bc)));
            this.seDuressPriority.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["readerpriority"], "DuPrior", bc.WriteData.FieldList)));
            this.chkDuressReq.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("RespDuress", bc)));

            this.chkOpenTooLongAct.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("CROtl", bc)));
            this.seOpenTooLongPriority.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["readerpriority"], "OTLPrior", bc.WriteData.FieldList)));
            this.chkOpenTooLongReq.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("RespOTL", bc)));

            // In this group and the ones below, the paired check boxes bind to Resp and Ack
            // columns, while the groups above pair CR and Resp columns around the priority editor.
            this.chkBypassReq.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("RespBypass", bc)));
            this.seBypassPriority.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["readerpriority"], "BypPrior", bc.WriteData.FieldList)));
            this.chkBypassAck.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("AckBypass", bc)));
            
            this.chkValidAccessReq.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("RespValidAccess", bc)));
            this.seValidAccessPriority.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["readerpriority"], "ValidPrior", bc.WriteData.FieldList)));
            this.chkValidAccessAck.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("AckValidAccess", bc)));

            this.chkCommonCodeReq.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("RespCommonCode", bc)));
            this.seCommonCodePriority.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["readerpriority"], "PINPrior", bc.WriteData.FieldList)));
            this.chkCommonCodeAck.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("AckCommonCode", bc)));

            this.chkManualDoorControlReq.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("RespManualDoorCtrl", bc)));
            this.seManualDoorControlPriority.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["readerpriority"], "ManPrior", bc.WriteData.FieldList)));
            this.chkManualDoorControlAck.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("AckManualDoorCtrl", bc)));

            this.chkFreeAccessReq.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("RespFreeAccess", bc)));
            this.seFreeAccessPriority.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["readerpriority"], "FreePrior", bc.WriteData.FieldList)));
            this.chkFreeAccessAck.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("AckFreeAccess", bc)));
 
            // This combo is bound here, but its list source is only assigned later by
            // SetPrivLookup.
            this.cboManualControlPrivilege.DataBindings.Add
                (new Binding("Value", ds, "reader.ManualPriv"));

            PluginBase.SetupControls(tpPriorities, bc, ds.Tables[bc.WriteData.MainTable].TableName, CallValidateControl);
            // The Priorities tab holds controls bound to two tables, so SetupControls runs once
            // for the main table and once for "readerpriority". SetupPriorityChecks comes after
            // both passes.
            PluginBase.SetupControls(tpPriorities, bc, "readerpriority", CallValidateControl);
            SetupPriorityChecks();

            //***** Door Control *****//
            this.cboCardOnlyTimeSchedule.DataBindings.Add
                (new Binding("Value", ds, "reader.Ctz"));

            this.cboFreeAccessTimeSchedule.DataBindings.Add
                (new Binding("Value", ds, "reader.Fatz"));

            this.cboDegradeModeTimeSchedule.DataBindings.Add
                (new Binding("Value", ds, "reader.DegrSchedule"));

            this.seDoorSensorInput.DataBindings.Add
                (new Binding("Value", ds, PluginBase.IsNull("Sensor", bc)));
            this.seBypassInput.DataBindings.Add
                (new Binding("Value", ds, PluginBase.IsNull("Bypass", bc)));
            this.seDoorStrikeRelay.DataBindings.Add
                (new Binding("Value", ds, PluginBase.IsNull("Strike", bc)));

            this.chkKeypadEnabled.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("Keypad", bc)));
            this.chkDisableDuress.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("NoDuress", bc)));
            // This binding is kept in the binding field rather than added inline, because its
            // update mode and Format handler must be set before Add attaches it.
            binding = new Binding("Text", ds, PluginBase.IsNull("Cyph", bc));
            // OnPropertyChanged refreshes the text box as soon as the bound value changes in the
            // data source, instead of waiting for a later binding refresh.
            binding.ControlUpdateMode = ControlUpdateMode.OnPropertyChanged;
            // The Format event converts the stored value before the text box shows it, so the
            // displayed text can differ from the raw column.
            binding.Format += new ConvertEventHandler(binding_common);
            this.commonCode.DataBindings.Add(binding);

            this.cboCardPinSchedule.DataBindings.Add
                (new Binding("Value", ds, "reader.Cctz"));

            this.cboCommonCodeSchedule.DataBindings.Add
                (new Binding("Value", ds, "reader.Cytz"));

            this.chkRemoteBypassLocksDoor.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("BypassLocks", bc)));
            this.chkInsideDoorHandleWired.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("RexOption", bc)));
            this.chkUseEmergencyAuxLEDBar.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("UseLedBar", bc)));

            PluginBase.SetupControls(tpDoorControl, bc, ds.Tables[bc.WriteData.MainTable].TableName, CallValidateControl);

            // The panel-specific maximum is worked out from the current panel reference and the
            // editor's current MaxValue. It is applied before the Value binding is added, so the
            // bound value is applied against the new limit.
            int newMaxShunt =ResetMaxShuntRelay(this.PnlRef, Convert.ToInt32( this.seShuntRelay.MaxValue));
            this.seShuntRelay.MaxValue = newMaxShunt;
            this.seShuntRelay.DataBindings.Add
                (new Binding("Value", ds, PluginBase.IsNull("Shunt", bc)));
            this.seDoorStrikeTime.DataBindings.Add
                (new Binding("Value", ds, PluginBase.IsNull("Dst", bc)));
            this.seIntrusionDelay.DataBindings.Add
                (new Binding("Value", ds, PluginBase.IsNull("Fdd", bc)));
            this.seStillOpenDelay.DataBindings.Add
                (new Binding("Value", ds, PluginBase.IsNull("Otl", bc)));
            this.seRepeatStillOpenAlert.DataBindings.Add
                (new Binding("Value", ds, PluginBase.IsNull("RepeatOTL", bc)));
            this.cboOTLEnableSchedule.DataBindings.Add
                (new Binding("Value", ds, "reader.OTLSchedule"));
            this.cboLockControl.DataBindings.Add
                (new Binding("Value", ds, "reader.LockCtl"));
            this.cboTimeAttendanceType.DataBindings.Add
                (new Binding("Value", ds, "reader.TAAPBType"));
            this.cboTwoPersonReaderType.DataBindings.Add
                (new Binding("Value", ds, "reader.ManRule"));
            this.seMultiBadgeReadTimeout.DataBindings.Add
                (new Binding("Value", ds, PluginBase.IsNull("TagTimeout", bc)));
            this.cboAPBType.DataBindings.Add
                (new Binding("Value", ds, "reader.APBType"));
            this.cboAPBEntryArea.DataBindings.Add
                (new Binding("Value", ds, "reader.APBEntry"));
            this.cboAPBExitArea.DataBindings.Add
                (new Binding("Value", ds, "reader.APBExit"));
            this.chkAPBViolateOverride.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("APBOvr", bc)));
            this.seDurationUseTime.DataBindings.Add
                (new Binding("Value", ds, PluginBase.IsNull("DurUse", bc)));
            this.cboVehicleTag.DataBindings.Add
                (new Binding("Value", ds, "reader.TAType"));

            //*** filters defined ***//
           PluginBase.SetupControls(tpOptions, bc, ds.Tables[bc.WriteData.MainTable].TableName, CallValidateControl);

            // Reapplies the same shunt relay maximum after the Options tab's SetupControls pass
            // has run over these controls.
            this.seShuntRelay.MaxValue = newMaxShunt;
            // Reads the strike time straight from the first row of the main table, so that table
            // must hold at least one row here. NullableIntToInt turns the stored value into a
            // plain int before the comparison below.
            SeStrikeTime = MiscUtils.NullableIntToInt(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["dst"]);
            // The selector index is picked from the stored number: 45 gives index 0, while 60 or
            // 90 gives index 1 because both are above 59.
            this.cboMinSec.SelectedIndex = (SeStrikeTime > 59) ? 1 : 0;
            // Device limits for the current panel are fetched once the panel binding exists.
            // SetupNewGeneration and SetDoorStrikeTime below run after this and after the
            // strike-time fields are set.
            DevLimits = ClientData.GetDevLimits(PnlRef, GroupType.Door);
            this.seDoorStrikeTime.MaxValue = 196;

            SetupNewGeneration();
            // Runs after SeStrikeTime, cboMinSec and the strike-time maximum are all assigned, so
            // it sees the values just computed.
            SetDoorStrikeTime();
            //***** DVR *****//
            this.cboDVRServerName.DataBindings.Add
                (new Binding("Value", ds, "reader.DvrServerID"));
            this.cboCamera.DataBindings.Add
                (new Binding("Value", ds, "reader.DvrCameraID"));
            this.cboPresetNumber.DataBindings.Add
                (new Binding("Value", ds, "reader.PTZPresetNo"));
            this.cboTimeSchedule.DataBindings.Add
                (new Binding("Value", ds, "reader.RecordingSchedule"));
            // The DVR timing editors look up their columns in the table named "Reader" against the
            // write data's field list. The two check boxes below check against the static data's
            // GUI field list instead.
            this.sePreEventTime.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["Reader"]
                , "VideoStartTime", bc.WriteData.FieldList)));
            this.sePostEventTime.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["Reader"]
                , "VideoEndTime", bc.WriteData.FieldList)));
            this.sePriorityFrom.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["Reader"]
                , "VideoPriorityFrom", bc.WriteData.FieldList)));
            this.sePriorityTo.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["Reader"]
                , "VideoPriorityTo", bc.WriteData.FieldList)));
            this.seRecordTime.DataBindings.Add
                (new Binding("Value", ds, PluginBase.CheckForNull(ds.Tables["Reader"]
                , "NoofSecsToRecord", bc.WriteData.FieldList)));
            this.chkEnableDVRRecording.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.CheckForBooleanNull(ds.Tables["Reader"]
                , "EnableRecording", bc.StaticData.GuiFieldList)));
            this.chkPTZPresets.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.CheckForBooleanNull(ds.Tables["Reader"]
                , "EnablePTZPreset", bc.StaticData.GuiFieldList)));

            
            PluginBase.SetupControls(tpDVR, bc, ds.Tables[bc.WriteData.MainTable].TableName, CallValidateControl);


            //***** Location & Serial Port *****//
            this.txtLocation.DataBindings.Add
                (new Binding("Text", ds, "reader.Location"));
            this.txtRemarks.DataBindings.Add
                (new Binding("Text", ds, "reader.Remarks"));
            // *** User-Defined Filters ***//
            PluginBase.SetupControls(tpLocation, bc, ds.Tables[bc.WriteData.MainTable].TableName, CallValidateControl);

            //***** Category Counters *****//
            SetupCatCountRadioButtons();
            // The category counter radio buttons are set up before this schedule binding, and
            // SetupCategories runs after it, before the tab's SetupControls pass.
            this.cboCategorySchedule.DataBindings.Add
                (new Binding("Value", ds, "reader.CatSchedule"));

            SetupCategories();
            // *** User-Defined Filters *****//
            PluginBase.SetupControls(tpCategoryCounters, bc, ds.Tables[bc.WriteData.MainTable].TableName, CallValidateControl);
            // Category counter descriptions depend on the panel, so they are shown using the
            // PnlRef value after the panel combo is bound.
            DisplayCatCounterDescriptions(this.PnlRef);

            //***** Elevator Access *****//
            DevLimits = ClientData.GetDevLimits(PnlRef, GroupType.Door);
            // Panel-dependent enabling and the elevator UI and server lookup are prepared before
            // the elevator server combo is bound to its column.
            EnableDisableTelratixPanels();
            SetupElevUI();
            SetupElevServerLookup();
            this.cboElevServer.DataBindings.Add
                (new Binding("Value", ds, "reader.ElevServerId"));
            this.chkGenerateAlert.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("GenerateAlert", bc)));
            this.chkDECReader.DataBindings.Add
                (new Binding("Checked", ds, PluginBase.BooleanNull("DecReader", bc)));
            PluginBase.SetupControls(tpElevatorAccess, bc, ds.Tables[bc.WriteData.MainTable].TableName, CallValidateControl);

            //****Rest Operations *****//
            RefreshLookups("Panel");
           
            // InsertMode is copied into AddingNew before it is cleared below, so business-rule
            // checks can still tell that this record is new.
            AddingNew = InsertMode; // for BusinessRule checking

            // New-record defaults are assigned only after every binding above exists. That lets
            // UpdateAllBindings later push them into the new row together.
            if (AddingNew)
            {
                this.seReaderNumber.ReadOnly = false;
                // Clearing InsertMode means a later call to this method for the same record takes
                // the else branch. wasAddingNew keeps the fact that this call handled an insert.
                InsertMode = false;
                wasAddingNew = true;
                // A new reader may choose its panel and reader number, so both editors are
                // unlocked only on this path.
                this.cboPanel.ReadOnly = false;
                this.cboPanel.Enabled = true;
                this.seReaderNumber.Enabled = true;
                this.rbDoor.Checked = true; // default to door
                this.rbAlways.Checked = true; // default to always
                this.rbBadgeMatchonAnyCategories.Checked = true;
                this.rbDoNotModifyCategoryCounter.Checked = true;
                // Picks the first panel in the combo, passing "1", before the Aperio check and the
                // door device pre-assignment run, since both follow the chosen panel.
                DefaultToFirstPanel(this.cboPanel, "1");  // default to first panel
                IsAperio();
                PreAssignDoorDevices();
            }
            else
            {
                // Editing an existing reader leaves the panel and number editors in whatever state
                // earlier setup gave them.
                wasAddingNew = false;
            }
            this.cboAssigntoAccess.Enabled = true;
            // In both insert and edit modes, the access-group assignment combo is enabled and
            // reset to 0 after the record defaults.
            this.cboAssigntoAccess.Value = 0;
            DisplayDelayedLookups();
            // The lookup queries are cleared right after DisplayDelayedLookups has shown the
            // delayed lookups, so these combos do not run their query-based lookup again.
            this.cboDVRServerName.LookUpQuery = null;  //Turn off DVR combo look up
            this.cboElevServer.LookUpQuery = null;     //Turn off look up

            // The DVR tab is shown only when ClientData.UseVideo() is true, but its bindings above
            // are created either way.
            this.tpDVR.Tab.Visible = ClientData.UseVideo();
            SetupDVRLookup();
            SetPrivLookup();

            // These enabled states copy the check boxes' current values at this point, so they
            // match the bound record when the form opens.
            this.seRecordTime.Enabled = this.chkEnableDVRRecording.Checked;
            this.cboTimeSchedule.Enabled = this.chkEnableDVRRecording.Checked;
            this.cboPresetNumber.Enabled = this.chkPTZPresets.Checked;

            // Pushes the defaults assigned above into the bound data for every control under the
            // panel, before the business rules and button state are computed from it.
            PluginBase.UpdateAllBindings(this.scMain.Panel2); // update all bindings on panel2 now after defaults are set
            SetupBusinessRules();
            NewButtonStateSetter();
            // The Aperio check runs again here for every record, after the bindings are refreshed.
            // On the insert path it also ran earlier, right after the panel default.
            IsAperio();
            // The common code field is limited to four characters, set as the last step after all
            // binding and setup work has run.
            this.commonCode.MaxLength = 4;
        }
    }
}
