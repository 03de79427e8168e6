namespace VelriRex.Languages.Properties {
    internal partial class Resources {
        
        internal static string Report_SaveTemplate {
            get {
                return ResourceManager.GetString("Report_SaveTemplate", resourceCulture);
            }
        }
        
        internal static string Report_Select_File_Name {
            get {
                return ResourceManager.GetString("Report_Select_File_Name", resourceCulture);
            }
        }
        
        internal static string Report_ShowQueryOnReport {
            get {
                return ResourceManager.GetString("Report_ShowQueryOnReport", resourceCulture);
            }
        }
        
        internal static string Report_ShowReportStructure {
            get {
                return ResourceManager.GetString("Report_ShowReportStructure", resourceCulture);
            }
        }
        
        internal static string Report_SL {
            get {
                return ResourceManager.GetString("Report_SL", resourceCulture);
            }
        }
        
        internal static string Report_SSNFieldMissing {
            get {
                return ResourceManager.GetString("Report_SSNFieldMissing", resourceCulture);
            }
        }
        
        internal static string Report_SystemSettings_AlertMaps {
            get {
                return ResourceManager.GetString("Report_SystemSettings_AlertMaps", resourceCulture);
            }
        }
        
        internal static string Report_SystemSettings_EventPrinter {
            get {
                return ResourceManager.GetString("Report_SystemSettings_EventPrinter", resourceCulture);
            }
        }
        
        internal static string Report_SystemSettings_LockoutSettings {
            get {
                return ResourceManager.GetString("Report_SystemSettings_LockoutSettings", resourceCulture);
            }
        }
        
        internal static string Report_SystemSettings_Misc {
            get {
                return ResourceManager.GetString("Report_SystemSettings_Misc", resourceCulture);
            }
        }
        
        internal static string Report_SystemSettings_Printer {
            get {
                return ResourceManager.GetString("Report_SystemSettings_Printer", resourceCulture);
            }
        }
        
        internal static string Report_SystemSettings_RemoteControl {
            get {
                return ResourceManager.GetString("Report_SystemSettings_RemoteControl", resourceCulture);
            }
        }
        
        internal static string Report_SystemSettings_ReportSelection {
            get {
                return ResourceManager.GetString("Report_SystemSettings_ReportSelection", resourceCulture);
            }
        }
        
        internal static string Report_SystemSettings_VideoBadging {
            get {
                return ResourceManager.GetString("Report_SystemSettings_VideoBadging", resourceCulture);
            }
        }
        
        internal static string Report_Template {
            get {
                return ResourceManager.GetString("Report_Template", resourceCulture);
            }
        }
        
        internal static string Report_TimeAndAttendance {
            get {
                return ResourceManager.GetString("Report_TimeAndAttendance", resourceCulture);
            }
        }
        
        internal static string Report_TimeAndAttendanceAmp {
            get {
                return ResourceManager.GetString("Report_TimeAndAttendanceAmp", resourceCulture);
            }
        }
        
        internal static string Report_TimeSchedules_Heading {
            get {
                return ResourceManager.GetString("Report_TimeSchedules_Heading", resourceCulture);
            }
        }
        
        internal static string Report_TimeSchedules_HourFormat {
            get {
                return ResourceManager.GetString("Report_TimeSchedules_HourFormat", resourceCulture);
            }
        }
        
        internal static string Report_TimeSchedules_TimePeriod {
            get {
                return ResourceManager.GetString("Report_TimeSchedules_TimePeriod", resourceCulture);
            }
        }
        
        internal static string Report_UseAlternateDatabase {
            get {
                return ResourceManager.GetString("Report_UseAlternateDatabase", resourceCulture);
            }
        }
        
        internal static string ReportAccessGroup {
            get {
                return ResourceManager.GetString("ReportAccessGroup", resourceCulture);
            }
        }
        
        internal static string ReportAccessGroup_AccGroupRange {
            get {
                return ResourceManager.GetString("ReportAccessGroup_AccGroupRange", resourceCulture);
            }
        }
        
        internal static string ReportAccessGroup_AllGroup {
            get {
                return ResourceManager.GetString("ReportAccessGroup_AllGroup", resourceCulture);
            }
        }
        
        internal static string ReportAccessGroup_NewPage {
            get {
                return ResourceManager.GetString("ReportAccessGroup_NewPage", resourceCulture);
            }
        }
        
        internal static string ReportAccessGroup_SearchOption {
            get {
                return ResourceManager.GetString("ReportAccessGroup_SearchOption", resourceCulture);
            }
        }
        
        internal static string RolesForm_RoleNameAlreadyExists {
            get {
                return ResourceManager.GetString("RolesForm_RoleNameAlreadyExists", resourceCulture);
            }
        }
        
        internal static string RolesForm_RoleNameCannotBeBlank {
            get {
                return ResourceManager.GetString("RolesForm_RoleNameCannotBeBlank", resourceCulture);
            }
        }
        
        internal static string sAboutSetClock_Event {
            get {
                return ResourceManager.GetString("sAboutSetClock_Event", resourceCulture);
            }
        }
        
        internal static string sAccessDenied_Event {
            get {
                return ResourceManager.GetString("sAccessDenied_Event", resourceCulture);
            }
        }
        
        internal static string sAccessGranted_Event {
            get {
                return ResourceManager.GetString("sAccessGranted_Event", resourceCulture);
            }
        }
        
        internal static string sACFail_Event {
            get {
                return ResourceManager.GetString("sACFail_Event", resourceCulture);
            }
        }
        
        internal static string sACMAcFail_Event {
            get {
                return ResourceManager.GetString("sACMAcFail_Event", resourceCulture);
            }
        }
        
        internal static string sACMAcRst_Event {
            get {
                return ResourceManager.GetString("sACMAcRst_Event", resourceCulture);
            }
        }
        
        internal static string sACMDoorAdjar_Event {
            get {
                return ResourceManager.GetString("sACMDoorAdjar_Event", resourceCulture);
            }
        }
        
        internal static string sACMDoorAdjarRst_Event {
            get {
                return ResourceManager.GetString("sACMDoorAdjarRst_Event", resourceCulture);
            }
        }
        
        internal static string sACMFailPnlPolling_Event {
            get {
                return ResourceManager.GetString("sACMFailPnlPolling_Event", resourceCulture);
            }
        }
        
        internal static string sACMLowBat_Event {
            get {
                return ResourceManager.GetString("sACMLowBat_Event", resourceCulture);
            }
        }
        
        internal static string sACMLowBatRst_Event {
            get {
                return ResourceManager.GetString("sACMLowBatRst_Event", resourceCulture);
            }
        }
        
        internal static string sACMMemFail_Event {
            get {
                return ResourceManager.GetString("sACMMemFail_Event", resourceCulture);
            }
        }
        
        internal static string sACMPollingRst_Event {
            get {
                return ResourceManager.GetString("sACMPollingRst_Event", resourceCulture);
            }
        }
        
        internal static string sACMPwrTrble_Event {
            get {
                return ResourceManager.GetString("sACMPwrTrble_Event", resourceCulture);
            }
        }
        
        internal static string sACMPwrTrbleRst_Event {
            get {
                return ResourceManager.GetString("sACMPwrTrbleRst_Event", resourceCulture);
            }
        }
        
        internal static string sACMTmpr_Event {
            get {
                return ResourceManager.GetString("sACMTmpr_Event", resourceCulture);
            }
        }
        
        internal static string sACMTmprRst_Event {
            get {
                return ResourceManager.GetString("sACMTmprRst_Event", resourceCulture);
            }
        }
        
        internal static string sACPwrOff {
            get {
                return ResourceManager.GetString("sACPwrOff", resourceCulture);
            }
        }
        
        internal static string sACPwrOn {
            get {
                return ResourceManager.GetString("sACPwrOn", resourceCulture);
            }
        }
        
        internal static string sACRst_Event {
            get {
                return ResourceManager.GetString("sACRst_Event", resourceCulture);
            }
        }
        
        internal static string sAlarm_Event {
            get {
                return ResourceManager.GetString("sAlarm_Event", resourceCulture);
            }
        }
        
        internal static string sAlarmPanelEvent {
            get {
                return ResourceManager.GetString("sAlarmPanelEvent", resourceCulture);
            }
        }
        
        internal static string sAlarmShunt {
            get {
                return ResourceManager.GetString("sAlarmShunt", resourceCulture);
            }
        }
        
        internal static string sAlarmSuvr_Event {
            get {
                return ResourceManager.GetString("sAlarmSuvr_Event", resourceCulture);
            }
        }
        
        internal static string sAlarmSuvrRst_Event {
            get {
                return ResourceManager.GetString("sAlarmSuvrRst_Event", resourceCulture);
            }
        }
        
        internal static string sALockActivate {
            get {
                return ResourceManager.GetString("sALockActivate", resourceCulture);
            }
        }
        
        internal static string sALockDeactivate {
            get {
                return ResourceManager.GetString("sALockDeactivate", resourceCulture);
            }
        }
        
        internal static string sALPAct {
            get {
                return ResourceManager.GetString("sALPAct", resourceCulture);
            }
        }
        
        internal static string sALPMActivate {
            get {
                return ResourceManager.GetString("sALPMActivate", resourceCulture);
            }
        }
        
        internal static string sALPMDeactivate {
            get {
                return ResourceManager.GetString("sALPMDeactivate", resourceCulture);
            }
        }
        
        internal static string sAlrmShunt_Event {
            get {
                return ResourceManager.GetString("sAlrmShunt_Event", resourceCulture);
            }
        }
        
        internal static string sAlrmShuntAct_Event {
            get {
                return ResourceManager.GetString("sAlrmShuntAct_Event", resourceCulture);
            }
        }
        
        internal static string sAlrmShuntDAct_Event {
            get {
                return ResourceManager.GetString("sAlrmShuntDAct_Event", resourceCulture);
            }
        }
        
        internal static string sATelratixNormal {
            get {
                return ResourceManager.GetString("sATelratixNormal", resourceCulture);
            }
        }
        
        internal static string sAPBCntDwn {
            get {
                return ResourceManager.GetString("sAPBCntDwn", resourceCulture);
            }
        }
        
        internal static string sAPBCntUp {
            get {
                return ResourceManager.GetString("sAPBCntUp", resourceCulture);
            }
        }
        
        internal static string sAPBLock {
            get {
                return ResourceManager.GetString("sAPBLock", resourceCulture);
            }
        }
        
        internal static string sAPBOccupied {
            get {
                return ResourceManager.GetString("sAPBOccupied", resourceCulture);
            }
        }
        
        internal static string sAPBUnLock {
            get {
                return ResourceManager.GetString("sAPBUnLock", resourceCulture);
            }
        }
        
        internal static string sAPBVacant {
            get {
                return ResourceManager.GetString("sAPBVacant", resourceCulture);
            }
        }
        
        internal static string sAreaArmed_Event {
            get {
                return ResourceManager.GetString("sAreaArmed_Event", resourceCulture);
            }
        }
        
        internal static string sAreaDisarm_Event {
            get {
                return ResourceManager.GetString("sAreaDisarm_Event", resourceCulture);
            }
        }
        
        internal static string sAreaLckOpr {
            get {
                return ResourceManager.GetString("sAreaLckOpr", resourceCulture);
            }
        }
        
        internal static string sArealckOpr_Event {
            get {
                return ResourceManager.GetString("sArealckOpr_Event", resourceCulture);
            }
        }
        
        internal static string sArealckSched {
            get {
                return ResourceManager.GetString("sArealckSched", resourceCulture);
            }
        }
        
        internal static string sAreaLockDwn {
            get {
                return ResourceManager.GetString("sAreaLockDwn", resourceCulture);
            }
        }
        
        internal static string sAudibleOff_Event {
            get {
                return ResourceManager.GetString("sAudibleOff_Event", resourceCulture);
            }
        }
        
        internal static string sAudibleOn_Event {
            get {
                return ResourceManager.GetString("sAudibleOn_Event", resourceCulture);
            }
        }
        
        internal static string sAudibleSty_Event {
            get {
                return ResourceManager.GetString("sAudibleSty_Event", resourceCulture);
            }
        }
        
        internal static string sAutoArmDis_Event {
            get {
                return ResourceManager.GetString("sAutoArmDis_Event", resourceCulture);
            }
        }
        
        internal static string sAutoArmFourHour_Event {
            get {
                return ResourceManager.GetString("sAutoArmFourHour_Event", resourceCulture);
            }
        }
        
        internal static string sAutoArmOneHour_Event {
            get {
                return ResourceManager.GetString("sAutoArmOneHour_Event", resourceCulture);
            }
        }
        
        internal static string sAutoArmThreeHour_Event {
            get {
                return ResourceManager.GetString("sAutoArmThreeHour_Event", resourceCulture);
            }
        }
        
        internal static string sAutoArmTwoHour_Event {
            get {
                return ResourceManager.GetString("sAutoArmTwoHour_Event", resourceCulture);
            }
        }
        
        internal static string sAutoByZnReEntry_Event {
            get {
                return ResourceManager.GetString("sAutoByZnReEntry_Event", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Save {
            get {
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string sB2Man {
            get {
                return ResourceManager.GetString("sB2Man", resourceCulture);
            }
        }
        
        internal static string sB2ManOvr {
            get {
                return ResourceManager.GetString("sB2ManOvr", resourceCulture);
            }
        }
        
        internal static string sB2ManOvrTrk_Event {
            get {
                return ResourceManager.GetString("sB2ManOvrTrk_Event", resourceCulture);
            }
        }
        
        internal static string sB2ManTrk_Event {
            get {
                return ResourceManager.GetString("sB2ManTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBAPB {
            get {
                return ResourceManager.GetString("sBAPB", resourceCulture);
            }
        }
        
        internal static string sBAPBTrk_Event {
            get {
                return ResourceManager.GetString("sBAPBTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBArmReq {
            get {
                return ResourceManager.GetString("sBArmReq", resourceCulture);
            }
        }
        
        internal static string sBArmReqDnd {
            get {
                return ResourceManager.GetString("sBArmReqDnd", resourceCulture);
            }
        }
        
        internal static string sBArmReqTrk_Event {
            get {
                return ResourceManager.GetString("sBArmReqTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBatFailed_Event {
            get {
                return ResourceManager.GetString("sBatFailed_Event", resourceCulture);
            }
        }
        
        internal static string sBCat {
            get {
                return ResourceManager.GetString("sBCat", resourceCulture);
            }
        }
        
        internal static string sBCatTrk_Event {
            get {
                return ResourceManager.GetString("sBCatTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBClkIn {
            get {
                return ResourceManager.GetString("sBClkIn", resourceCulture);
            }
        }
        
        internal static string sBClkInDgr_Event {
            get {
                return ResourceManager.GetString("sBClkInDgr_Event", resourceCulture);
            }
        }
        
        internal static string sBClkInDgrTrk_Event {
            get {
                return ResourceManager.GetString("sBClkInDgrTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBClkInTrk_Event {
            get {
                return ResourceManager.GetString("sBClkInTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBClkOut {
            get {
                return ResourceManager.GetString("sBClkOut", resourceCulture);
            }
        }
        
        internal static string sBClkOutDgr_Event {
            get {
                return ResourceManager.GetString("sBClkOutDgr_Event", resourceCulture);
            }
        }
        
        internal static string sBClkOutDgrTrk_Event {
            get {
                return ResourceManager.GetString("sBClkOutDgrTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBClkOutTrk_Event {
            get {
                return ResourceManager.GetString("sBClkOutTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBDeniedAPB {
            get {
                return ResourceManager.GetString("sBDeniedAPB", resourceCulture);
            }
        }
        
        internal static string sBDeniedCat {
            get {
                return ResourceManager.GetString("sBDeniedCat", resourceCulture);
            }
        }
        
        internal static string sBDeniedDurAPB {
            get {
                return ResourceManager.GetString("sBDeniedDurAPB", resourceCulture);
            }
        }
        
        internal static string sBDeniedExpPIV {
            get {
                return ResourceManager.GetString("sBDeniedExpPIV", resourceCulture);
            }
        }
        
        internal static string sBDeniedFac {
            get {
                return ResourceManager.GetString("sBDeniedFac", resourceCulture);
            }
        }
        
        internal static string sBDeniedInterTimeout {
            get {
                return ResourceManager.GetString("sBDeniedInterTimeout", resourceCulture);
            }
        }
        
        internal static string sBDeniedIssue {
            get {
                return ResourceManager.GetString("sBDeniedIssue", resourceCulture);
            }
        }
        
        internal static string sBDeniedTelratixArmDisarm {
            get {
                return ResourceManager.GetString("sBDeniedTelratixArmDisarm", resourceCulture);
            }
        }
        
        internal static string sBDeniedPin {
            get {
                return ResourceManager.GetString("sBDeniedPin", resourceCulture);
            }
        }
        
        internal static string sBDeniedTOD {
            get {
                return ResourceManager.GetString("sBDeniedTOD", resourceCulture);
            }
        }
        
        internal static string sBDeniedTowManOvr {
            get {
                return ResourceManager.GetString("sBDeniedTowManOvr", resourceCulture);
            }
        }
        
        internal static string sBDeniedTrk {
            get {
                return ResourceManager.GetString("sBDeniedTrk", resourceCulture);
            }
        }
        
        internal static string sBDeniedUnauth {
            get {
                return ResourceManager.GetString("sBDeniedUnauth", resourceCulture);
            }
        }
        
        internal static string sBDeniedVehicleTag {
            get {
                return ResourceManager.GetString("sBDeniedVehicleTag", resourceCulture);
            }
        }
        
        internal static string sBDeniedVoid {
            get {
                return ResourceManager.GetString("sBDeniedVoid", resourceCulture);
            }
        }
        
        internal static string sBDgr {
            get {
                return ResourceManager.GetString("sBDgr", resourceCulture);
            }
        }
        
        internal static string sBDisabled {
            get {
                return ResourceManager.GetString("sBDisabled", resourceCulture);
            }
        }
        
        internal static string sBDisabledTrk_Event {
            get {
                return ResourceManager.GetString("sBDisabledTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBDisarmPerm_Event {
            get {
                return ResourceManager.GetString("sBDisarmPerm_Event", resourceCulture);
            }
        }
        
        internal static string sBDisarmPermTrk_Event {
            get {
                return ResourceManager.GetString("sBDisarmPermTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBDisarmReq {
            get {
                return ResourceManager.GetString("sBDisarmReq", resourceCulture);
            }
        }
        
        internal static string sBDisarmReqTrk_Event {
            get {
                return ResourceManager.GetString("sBDisarmReqTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBDTelratixArmPer_Event {
            get {
                return ResourceManager.GetString("sBDTelratixArmPer_Event", resourceCulture);
            }
        }
        
        internal static string sBDTelratixArmPerTrk_Event {
            get {
                return ResourceManager.GetString("sBDTelratixArmPerTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBDuress {
            get {
                return ResourceManager.GetString("sBDuress", resourceCulture);
            }
        }
        
        internal static string sBDuressTrk_Event {
            get {
                return ResourceManager.GetString("sBDuressTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBEnabled {
            get {
                return ResourceManager.GetString("sBEnabled", resourceCulture);
            }
        }
        
        internal static string sBEnabledTrk_Event {
            get {
                return ResourceManager.GetString("sBEnabledTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBEntry {
            get {
                return ResourceManager.GetString("sBEntry", resourceCulture);
            }
        }
        
        internal static string sBEntryDgr_Event {
            get {
                return ResourceManager.GetString("sBEntryDgr_Event", resourceCulture);
            }
        }
        
        internal static string sBEntryDgrTrk_Event {
            get {
                return ResourceManager.GetString("sBEntryDgrTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBEntryTrk_Event {
            get {
                return ResourceManager.GetString("sBEntryTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBExit {
            get {
                return ResourceManager.GetString("sBExit", resourceCulture);
            }
        }
        
        internal static string sBExitDgr_Event {
            get {
                return ResourceManager.GetString("sBExitDgr_Event", resourceCulture);
            }
        }
        
        internal static string sBExitDgrTrk_Event {
            get {
                return ResourceManager.GetString("sBExitDgrTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBExitTrk_Event {
            get {
                return ResourceManager.GetString("sBExitTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBExpire {
            get {
                return ResourceManager.GetString("sBExpire", resourceCulture);
            }
        }
        
        internal static string sBExpireTrk_Event {
            get {
                return ResourceManager.GetString("sBExpireTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBFacility {
            get {
                return ResourceManager.GetString("sBFacility", resourceCulture);
            }
        }
        
        internal static string sBFacilityTrk_Event {
            get {
                return ResourceManager.GetString("sBFacilityTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBInOvr {
            get {
                return ResourceManager.GetString("sBInOvr", resourceCulture);
            }
        }
        
        internal static string sBInOvrTrk_Event {
            get {
                return ResourceManager.GetString("sBInOvrTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBIssue {
            get {
                return ResourceManager.GetString("sBIssue", resourceCulture);
            }
        }
        
        internal static string sBIssueTrk_Event {
            get {
                return ResourceManager.GetString("sBIssueTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBITO {
            get {
                return ResourceManager.GetString("sBITO", resourceCulture);
            }
        }
        
        internal static string sBITOTrk_Event {
            get {
                return ResourceManager.GetString("sBITOTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBLockDoor {
            get {
                return ResourceManager.GetString("sBLockDoor", resourceCulture);
            }
        }
        
        internal static string sBLockout {
            get {
                return ResourceManager.GetString("sBLockout", resourceCulture);
            }
        }
        
        internal static string sBLockoutTrk_Event {
            get {
                return ResourceManager.GetString("sBLockoutTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBMatch {
            get {
                return ResourceManager.GetString("sBMatch", resourceCulture);
            }
        }
        
        internal static string sBMatchTrk_Event {
            get {
                return ResourceManager.GetString("sBMatchTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBoltLDEnd {
            get {
                return ResourceManager.GetString("sBoltLDEnd", resourceCulture);
            }
        }
        
        internal static string sBoltLDStart {
            get {
                return ResourceManager.GetString("sBoltLDStart", resourceCulture);
            }
        }
        
        internal static string sBOutOvr {
            get {
                return ResourceManager.GetString("sBOutOvr", resourceCulture);
            }
        }
        
        internal static string sBOutOvrTrk_Event {
            get {
                return ResourceManager.GetString("sBOutOvrTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBPin {
            get {
                return ResourceManager.GetString("sBPin", resourceCulture);
            }
        }
        
        internal static string sBPinTrk_Event {
            get {
                return ResourceManager.GetString("sBPinTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBTClkIn {
            get {
                return ResourceManager.GetString("sBTClkIn", resourceCulture);
            }
        }
        
        internal static string sBTClkInDgr_Event {
            get {
                return ResourceManager.GetString("sBTClkInDgr_Event", resourceCulture);
            }
        }
        
        internal static string sBTClkInDgrTrk_Event {
            get {
                return ResourceManager.GetString("sBTClkInDgrTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBTClkInTrk_Event {
            get {
                return ResourceManager.GetString("sBTClkInTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBTClkOut {
            get {
                return ResourceManager.GetString("sBTClkOut", resourceCulture);
            }
        }
        
        internal static string sBTClkOutDgr_Event {
            get {
                return ResourceManager.GetString("sBTClkOutDgr_Event", resourceCulture);
            }
        }
        
        internal static string sBTClkOutDgrTrk_Event {
            get {
                return ResourceManager.GetString("sBTClkOutDgrTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBTClkOutTrk_Event {
            get {
                return ResourceManager.GetString("sBTClkOutTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBTEntry {
            get {
                return ResourceManager.GetString("sBTEntry", resourceCulture);
            }
        }
        
        internal static string sBTEntryDgr_Event {
            get {
                return ResourceManager.GetString("sBTEntryDgr_Event", resourceCulture);
            }
        }
        
        internal static string sBTEntryDgrTrk_Event {
            get {
                return ResourceManager.GetString("sBTEntryDgrTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBTEntryTrk_Event {
            get {
                return ResourceManager.GetString("sBTEntryTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBTExit {
            get {
                return ResourceManager.GetString("sBTExit", resourceCulture);
            }
        }
        
        internal static string sBTExitDgr_Event {
            get {
                return ResourceManager.GetString("sBTExitDgr_Event", resourceCulture);
            }
        }
        
        internal static string sBTExitDgrTrk_Event {
            get {
                return ResourceManager.GetString("sBTExitDgrTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBTExitTrk_Event {
            get {
                return ResourceManager.GetString("sBTExitTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBTOD {
            get {
                return ResourceManager.GetString("sBTOD", resourceCulture);
            }
        }
        
        internal static string sBTODOver {
            get {
                return ResourceManager.GetString("sBTODOver", resourceCulture);
            }
        }
        
        internal static string sBTODOvr {
            get {
                return ResourceManager.GetString("sBTODOvr", resourceCulture);
            }
        }
        
        internal static string sBTODOvrTrk_Event {
            get {
                return ResourceManager.GetString("sBTODOvrTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBTODTrk_Event {
            get {
                return ResourceManager.GetString("sBTODTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBTrk {
            get {
                return ResourceManager.GetString("sBTrk", resourceCulture);
            }
        }
        
        internal static string sBTValid {
            get {
                return ResourceManager.GetString("sBTValid", resourceCulture);
            }
        }
        
        internal static string sBTValidDgr_Event {
            get {
                return ResourceManager.GetString("sBTValidDgr_Event", resourceCulture);
            }
        }
        
        internal static string sBTValidDgrTrk_Event {
            get {
                return ResourceManager.GetString("sBTValidDgrTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBTValidTrk_Event {
            get {
                return ResourceManager.GetString("sBTValidTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBugBellSlnc_Event {
            get {
                return ResourceManager.GetString("sBugBellSlnc_Event", resourceCulture);
            }
        }
        
        internal static string sBuildAutoArm_Event {
            get {
                return ResourceManager.GetString("sBuildAutoArm_Event", resourceCulture);
            }
        }
        
        internal static string sBuildAutoDisarm_Event {
            get {
                return ResourceManager.GetString("sBuildAutoDisarm_Event", resourceCulture);
            }
        }
        
        internal static string sBUnauth {
            get {
                return ResourceManager.GetString("sBUnauth", resourceCulture);
            }
        }
        
        internal static string sBUnauthTrk_Event {
            get {
                return ResourceManager.GetString("sBUnauthTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBUnlockDoor {
            get {
                return ResourceManager.GetString("sBUnlockDoor", resourceCulture);
            }
        }
        
        internal static string sBurgBlTimOut_Event {
            get {
                return ResourceManager.GetString("sBurgBlTimOut_Event", resourceCulture);
            }
        }
        
        internal static string sBUse {
            get {
                return ResourceManager.GetString("sBUse", resourceCulture);
            }
        }
        
        internal static string sBUseTrk_Event {
            get {
                return ResourceManager.GetString("sBUseTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBussTwoFail_Event {
            get {
                return ResourceManager.GetString("sBussTwoFail_Event", resourceCulture);
            }
        }
        
        internal static string sBussTwoRst_Event {
            get {
                return ResourceManager.GetString("sBussTwoRst_Event", resourceCulture);
            }
        }
        
        internal static string sBValid {
            get {
                return ResourceManager.GetString("sBValid", resourceCulture);
            }
        }
        
        internal static string sBValidDeniedTrk {
            get {
                return ResourceManager.GetString("sBValidDeniedTrk", resourceCulture);
            }
        }
        
        internal static string sBValidDgr_Event {
            get {
                return ResourceManager.GetString("sBValidDgr_Event", resourceCulture);
            }
        }
        
        internal static string sBValidDgrTrk_Event {
            get {
                return ResourceManager.GetString("sBValidDgrTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBValidTrk_Event {
            get {
                return ResourceManager.GetString("sBValidTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBVAP {
            get {
                return ResourceManager.GetString("sBVAP", resourceCulture);
            }
        }
        
        internal static string sBVAPTrk_Event {
            get {
                return ResourceManager.GetString("sBVAPTrk_Event", resourceCulture);
            }
        }
        
        internal static string sBVoid {
            get {
                return ResourceManager.GetString("sBVoid", resourceCulture);
            }
        }
        
        internal static string sBypass_Event {
            get {
                return ResourceManager.GetString("sBypass_Event", resourceCulture);
            }
        }
        
        internal static string sBypassIcoOff_Event {
            get {
                return ResourceManager.GetString("sBypassIcoOff_Event", resourceCulture);
            }
        }
        
        internal static string sBypassIcoOn_Event {
            get {
                return ResourceManager.GetString("sBypassIcoOn_Event", resourceCulture);
            }
        }
        
        internal static string sByZn_1_24_Event {
            get {
                return ResourceManager.GetString("sByZn_1_24_Event", resourceCulture);
            }
        }
        
        internal static string sByZn_117_140_Event {
            get {
                return ResourceManager.GetString("sByZn_117_140_Event", resourceCulture);
            }
        }
        
        internal static string sByZn_121_144_Event {
            get {
                return ResourceManager.GetString("sByZn_121_144_Event", resourceCulture);
            }
        }
        
        internal static string sByZn_141_164_Event {
            get {
                return ResourceManager.GetString("sByZn_141_164_Event", resourceCulture);
            }
        }
        
        internal static string sByZn_145_168_Event {
            get {
                return ResourceManager.GetString("sByZn_145_168_Event", resourceCulture);
            }
        }
        
        internal static string sByZn_169_192_Event {
            get {
                return ResourceManager.GetString("sByZn_169_192_Event", resourceCulture);
            }
        }
        
        internal static string sByZn_193_116_Event {
            get {
                return ResourceManager.GetString("sByZn_193_116_Event", resourceCulture);
            }
        }
        
        internal static string sByZn_25_48_Event {
            get {
                return ResourceManager.GetString("sByZn_25_48_Event", resourceCulture);
            }
        }
        
        internal static string sByZn_49_72_Event {
            get {
                return ResourceManager.GetString("sByZn_49_72_Event", resourceCulture);
            }
        }
        
        internal static string sByZn_73_96_Event {
            get {
                return ResourceManager.GetString("sByZn_73_96_Event", resourceCulture);
            }
        }
    }
}
