namespace VelriRex.Languages.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {
        
        internal static string sPDialup {
            get {
                return ResourceManager.GetString("sPDialup", resourceCulture);
            }
        }
        
        internal static string sPDisabledTs {
            get {
                return ResourceManager.GetString("sPDisabledTs", resourceCulture);
            }
        }
        
        internal static string sPDOprReq {
            get {
                return ResourceManager.GetString("sPDOprReq", resourceCulture);
            }
        }
        
        internal static string sPDwnBadge {
            get {
                return ResourceManager.GetString("sPDwnBadge", resourceCulture);
            }
        }
        
        internal static string sPDwnInput {
            get {
                return ResourceManager.GetString("sPDwnInput", resourceCulture);
            }
        }
        
        internal static string sPDwnReader {
            get {
                return ResourceManager.GetString("sPDwnReader", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Speaker_2 {
            get {
                object obj = ResourceManager.GetObject("Speaker_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string sPFDwnAbort {
            get {
                return ResourceManager.GetString("sPFDwnAbort", resourceCulture);
            }
        }
        
        internal static string sPFDwnCanceled {
            get {
                return ResourceManager.GetString("sPFDwnCanceled", resourceCulture);
            }
        }
        
        internal static string sPFDwnEnd {
            get {
                return ResourceManager.GetString("sPFDwnEnd", resourceCulture);
            }
        }
        
        internal static string sPFDwnOpReq {
            get {
                return ResourceManager.GetString("sPFDwnOpReq", resourceCulture);
            }
        }
        
        internal static string sPFDwnReq {
            get {
                return ResourceManager.GetString("sPFDwnReq", resourceCulture);
            }
        }
        
        internal static string sPFDwnStart {
            get {
                return ResourceManager.GetString("sPFDwnStart", resourceCulture);
            }
        }
        
        internal static string sPFirm {
            get {
                return ResourceManager.GetString("sPFirm", resourceCulture);
            }
        }
        
        internal static string sPHolLost {
            get {
                return ResourceManager.GetString("sPHolLost", resourceCulture);
            }
        }
        
        internal static string sPHolOvf {
            get {
                return ResourceManager.GetString("sPHolOvf", resourceCulture);
            }
        }
        
        internal static string sPInitFail {
            get {
                return ResourceManager.GetString("sPInitFail", resourceCulture);
            }
        }
        
        internal static string sPInitFailed {
            get {
                return ResourceManager.GetString("sPInitFailed", resourceCulture);
            }
        }
        
        internal static string SplashView_Loading {
            get {
                return ResourceManager.GetString("SplashView_Loading", resourceCulture);
            }
        }
        
        internal static string sPTelratixNormal {
            get {
                return ResourceManager.GetString("sPTelratixNormal", resourceCulture);
            }
        }
        
        internal static string sPnlBusy_Event {
            get {
                return ResourceManager.GetString("sPnlBusy_Event", resourceCulture);
            }
        }
        
        internal static string sPnlGndFlt_Event {
            get {
                return ResourceManager.GetString("sPnlGndFlt_Event", resourceCulture);
            }
        }
        
        internal static string sPnlGndFltRst_Event {
            get {
                return ResourceManager.GetString("sPnlGndFltRst_Event", resourceCulture);
            }
        }
        
        internal static string sPnlIniSesPCPrst_Event {
            get {
                return ResourceManager.GetString("sPnlIniSesPCPrst_Event", resourceCulture);
            }
        }
        
        internal static string sPnlInitSesWith_Event {
            get {
                return ResourceManager.GetString("sPnlInitSesWith_Event", resourceCulture);
            }
        }
        
        internal static string sPnlNoLngBusy_Event {
            get {
                return ResourceManager.GetString("sPnlNoLngBusy_Event", resourceCulture);
            }
        }
        
        internal static string sPnlSnglFlt_Event {
            get {
                return ResourceManager.GetString("sPnlSnglFlt_Event", resourceCulture);
            }
        }
        
        internal static string sPnlSnglFltRst_Event {
            get {
                return ResourceManager.GetString("sPnlSnglFltRst_Event", resourceCulture);
            }
        }
        
        internal static string sPNoFile {
            get {
                return ResourceManager.GetString("sPNoFile", resourceCulture);
            }
        }
        
        internal static string sPNoResp {
            get {
                return ResourceManager.GetString("sPNoResp", resourceCulture);
            }
        }
        
        internal static string sPNormal {
            get {
                return ResourceManager.GetString("sPNormal", resourceCulture);
            }
        }
        
        internal static string sPNowResp {
            get {
                return ResourceManager.GetString("sPNowResp", resourceCulture);
            }
        }
        
        internal static string sPPassViolate {
            get {
                return ResourceManager.GetString("sPPassViolate", resourceCulture);
            }
        }
        
        internal static string sPPwdViolation {
            get {
                return ResourceManager.GetString("sPPwdViolation", resourceCulture);
            }
        }
        
        internal static string sPrinterFail_Event {
            get {
                return ResourceManager.GetString("sPrinterFail_Event", resourceCulture);
            }
        }
        
        internal static string sPrinterRestore_Event {
            get {
                return ResourceManager.GetString("sPrinterRestore_Event", resourceCulture);
            }
        }
        
        internal static string sProgChange_Event {
            get {
                return ResourceManager.GetString("sProgChange_Event", resourceCulture);
            }
        }
        
        internal static string sPSTFail {
            get {
                return ResourceManager.GetString("sPSTFail", resourceCulture);
            }
        }
        
        internal static string sPStillNoResp {
            get {
                return ResourceManager.GetString("sPStillNoResp", resourceCulture);
            }
        }
        
        internal static string sPTrouble {
            get {
                return ResourceManager.GetString("sPTrouble", resourceCulture);
            }
        }
        
        internal static string sPTzLost {
            get {
                return ResourceManager.GetString("sPTzLost", resourceCulture);
            }
        }
        
        internal static string sPTzOvf {
            get {
                return ResourceManager.GetString("sPTzOvf", resourceCulture);
            }
        }
        
        internal static string sPulsedBrgBlSlenc_Event {
            get {
                return ResourceManager.GetString("sPulsedBrgBlSlenc_Event", resourceCulture);
            }
        }
        
        internal static string sQLBypass_Event {
            get {
                return ResourceManager.GetString("sQLBypass_Event", resourceCulture);
            }
        }
        
        internal static string sQLCondealer_Event {
            get {
                return ResourceManager.GetString("sQLCondealer_Event", resourceCulture);
            }
        }
        
        internal static string sQLContechnical_Event {
            get {
                return ResourceManager.GetString("sQLContechnical_Event", resourceCulture);
            }
        }
        
        internal static string sQLConterminated_Event {
            get {
                return ResourceManager.GetString("sQLConterminated_Event", resourceCulture);
            }
        }
        
        internal static string sQLDevcontrol_Event {
            get {
                return ResourceManager.GetString("sQLDevcontrol_Event", resourceCulture);
            }
        }
        
        internal static string sQLDnload_Event {
            get {
                return ResourceManager.GetString("sQLDnload_Event", resourceCulture);
            }
        }
        
        internal static string sQLHistlogAct_Event {
            get {
                return ResourceManager.GetString("sQLHistlogAct_Event", resourceCulture);
            }
        }
        
        internal static string sQLKeypadRst_Event {
            get {
                return ResourceManager.GetString("sQLKeypadRst_Event", resourceCulture);
            }
        }
        
        internal static string sQLLogClr_Event {
            get {
                return ResourceManager.GetString("sQLLogClr_Event", resourceCulture);
            }
        }
        
        internal static string sQLoderFail_Event {
            get {
                return ResourceManager.GetString("sQLoderFail_Event", resourceCulture);
            }
        }
        
        internal static string sQLRmtRlyClr_Event {
            get {
                return ResourceManager.GetString("sQLRmtRlyClr_Event", resourceCulture);
            }
        }
        
        internal static string sQLSvcCode_Event {
            get {
                return ResourceManager.GetString("sQLSvcCode_Event", resourceCulture);
            }
        }
        
        internal static string sQLSysShutdownl_Event {
            get {
                return ResourceManager.GetString("sQLSysShutdownl_Event", resourceCulture);
            }
        }
        
        internal static string sQLTBLBypass_Event {
            get {
                return ResourceManager.GetString("sQLTBLBypass_Event", resourceCulture);
            }
        }
        
        internal static string sQLUpload_Event {
            get {
                return ResourceManager.GetString("sQLUpload_Event", resourceCulture);
            }
        }
        
        internal static string sQLVerify_Event {
            get {
                return ResourceManager.GetString("sQLVerify_Event", resourceCulture);
            }
        }
        
        internal static string sRBMFail_Event {
            get {
                return ResourceManager.GetString("sRBMFail_Event", resourceCulture);
            }
        }
        
        internal static string sRBMRst_Event {
            get {
                return ResourceManager.GetString("sRBMRst_Event", resourceCulture);
            }
        }
        
        internal static string sRBMSigCirFault_Event {
            get {
                return ResourceManager.GetString("sRBMSigCirFault_Event", resourceCulture);
            }
        }
        
        internal static string sRBMSigCirFaultRst_Event {
            get {
                return ResourceManager.GetString("sRBMSigCirFaultRst_Event", resourceCulture);
            }
        }
        
        internal static string sRDenergize {
            get {
                return ResourceManager.GetString("sRDenergize", resourceCulture);
            }
        }
        
        internal static string sRedLEDOFF_Event {
            get {
                return ResourceManager.GetString("sRedLEDOFF_Event", resourceCulture);
            }
        }
        
        internal static string sRedLEDON_Event {
            get {
                return ResourceManager.GetString("sRedLEDON_Event", resourceCulture);
            }
        }
        
        internal static string sRedLEDPuls_Event {
            get {
                return ResourceManager.GetString("sRedLEDPuls_Event", resourceCulture);
            }
        }
        
        internal static string sRelayDefault {
            get {
                return ResourceManager.GetString("sRelayDefault", resourceCulture);
            }
        }
        
        internal static string sRelayOff_Event {
            get {
                return ResourceManager.GetString("sRelayOff_Event", resourceCulture);
            }
        }
        
        internal static string sRelayOn_Event {
            get {
                return ResourceManager.GetString("sRelayOn_Event", resourceCulture);
            }
        }
        
        internal static string sREnergize {
            get {
                return ResourceManager.GetString("sREnergize", resourceCulture);
            }
        }
        
        internal static string sResFutrUsePnlBzy_Event {
            get {
                return ResourceManager.GetString("sResFutrUsePnlBzy_Event", resourceCulture);
            }
        }
        
        internal static string sResFutrUsePnlNtBzy_Event {
            get {
                return ResourceManager.GetString("sResFutrUsePnlNtBzy_Event", resourceCulture);
            }
        }
        
        internal static string sResFutureUse_Event {
            get {
                return ResourceManager.GetString("sResFutureUse_Event", resourceCulture);
            }
        }
        
        internal static string sResFutureUsePnl_Event {
            get {
                return ResourceManager.GetString("sResFutureUsePnl_Event", resourceCulture);
            }
        }
        
        internal static string sRestore_Event {
            get {
                return ResourceManager.GetString("sRestore_Event", resourceCulture);
            }
        }
        
        internal static string sRFEZMFail_Event {
            get {
                return ResourceManager.GetString("sRFEZMFail_Event", resourceCulture);
            }
        }
        
        internal static string sRFEZMRcvrJam_Event {
            get {
                return ResourceManager.GetString("sRFEZMRcvrJam_Event", resourceCulture);
            }
        }
        
        internal static string sRFEZMRcvrJamRst_Event {
            get {
                return ResourceManager.GetString("sRFEZMRcvrJamRst_Event", resourceCulture);
            }
        }
        
        internal static string sRFEZMRST_Event {
            get {
                return ResourceManager.GetString("sRFEZMRST_Event", resourceCulture);
            }
        }
        
        internal static string sRFEZMTmpr_Event {
            get {
                return ResourceManager.GetString("sRFEZMTmpr_Event", resourceCulture);
            }
        }
        
        internal static string sRFEZMTmprRST_Event {
            get {
                return ResourceManager.GetString("sRFEZMTmprRST_Event", resourceCulture);
            }
        }
        
        internal static string sRFTxLowBat_Event {
            get {
                return ResourceManager.GetString("sRFTxLowBat_Event", resourceCulture);
            }
        }
        
        internal static string sRFTxLowBatRst_Event {
            get {
                return ResourceManager.GetString("sRFTxLowBatRst_Event", resourceCulture);
            }
        }
        
        internal static string sRFTxSupvFail_Event {
            get {
                return ResourceManager.GetString("sRFTxSupvFail_Event", resourceCulture);
            }
        }
        
        internal static string sRFTxSupvRst_Event {
            get {
                return ResourceManager.GetString("sRFTxSupvRst_Event", resourceCulture);
            }
        }
        
        internal static string sRFTxTmpr_Event {
            get {
                return ResourceManager.GetString("sRFTxTmpr_Event", resourceCulture);
            }
        }
        
        internal static string sRFTxTmprRst_Event {
            get {
                return ResourceManager.GetString("sRFTxTmprRst_Event", resourceCulture);
            }
        }
        
        internal static string sROffLine {
            get {
                return ResourceManager.GetString("sROffLine", resourceCulture);
            }
        }
        
        internal static string sROnLine {
            get {
                return ResourceManager.GetString("sROnLine", resourceCulture);
            }
        }
        
        internal static string sRstSensorWatche_Event {
            get {
                return ResourceManager.GetString("sRstSensorWatche_Event", resourceCulture);
            }
        }
        
        internal static string sScriptExecuted_Event {
            get {
                return ResourceManager.GetString("sScriptExecuted_Event", resourceCulture);
            }
        }
        
        internal static string sScriptExecutedErr_Event {
            get {
                return ResourceManager.GetString("sScriptExecutedErr_Event", resourceCulture);
            }
        }
        
        internal static string sSecurityBypass_Event {
            get {
                return ResourceManager.GetString("sSecurityBypass_Event", resourceCulture);
            }
        }
        
        internal static string sSelfTestFail_Event {
            get {
                return ResourceManager.GetString("sSelfTestFail_Event", resourceCulture);
            }
        }
        
        internal static string sSelfTstFail_Event {
            get {
                return ResourceManager.GetString("sSelfTstFail_Event", resourceCulture);
            }
        }
        
        internal static string sSensorFail_Event {
            get {
                return ResourceManager.GetString("sSensorFail_Event", resourceCulture);
            }
        }
        
        internal static string sSilenceBurg_Event {
            get {
                return ResourceManager.GetString("sSilenceBurg_Event", resourceCulture);
            }
        }
        
        internal static string sSmokeDeteDirtyRst_Event {
            get {
                return ResourceManager.GetString("sSmokeDeteDirtyRst_Event", resourceCulture);
            }
        }
        
        internal static string sSmokeDeteDirtyTrbl_Event {
            get {
                return ResourceManager.GetString("sSmokeDeteDirtyTrbl_Event", resourceCulture);
            }
        }
        
        internal static string sSuperTrouble {
            get {
                return ResourceManager.GetString("sSuperTrouble", resourceCulture);
            }
        }
        
        internal static string sSvrMsgAct_Event {
            get {
                return ResourceManager.GetString("sSvrMsgAct_Event", resourceCulture);
            }
        }
        
        internal static string sSysLowBat_Event {
            get {
                return ResourceManager.GetString("sSysLowBat_Event", resourceCulture);
            }
        }
        
        internal static string sSysMDialBusy_Event {
            get {
                return ResourceManager.GetString("sSysMDialBusy_Event", resourceCulture);
            }
        }
        
        internal static string sSysMDialErr_Event {
            get {
                return ResourceManager.GetString("sSysMDialErr_Event", resourceCulture);
            }
        }
        
        internal static string sSysNormBat_Event {
            get {
                return ResourceManager.GetString("sSysNormBat_Event", resourceCulture);
            }
        }
        
        internal static string sSystem {
            get {
                return ResourceManager.GetString("sSystem", resourceCulture);
            }
        }
        
        internal static string Stack_Windows_Horizontally {
            get {
                return ResourceManager.GetString("Stack_Windows_Horizontally", resourceCulture);
            }
        }
        
        internal static string Stack_Windows_Vertically {
            get {
                return ResourceManager.GetString("Stack_Windows_Vertically", resourceCulture);
            }
        }
        
        internal static string sTagLockout {
            get {
                return ResourceManager.GetString("sTagLockout", resourceCulture);
            }
        }
        
        internal static string sTAPB {
            get {
                return ResourceManager.GetString("sTAPB", resourceCulture);
            }
        }
        
        internal static string sTAPBTrk_Event {
            get {
                return ResourceManager.GetString("sTAPBTrk_Event", resourceCulture);
            }
        }
        
        internal static string Station_Full_Server_Workstation {
            get {
                return ResourceManager.GetString("Station_Full_Server_Workstation", resourceCulture);
            }
        }
        
        internal static string Station_Grid_Drag_Drop {
            get {
                return ResourceManager.GetString("Station_Grid_Drag_Drop", resourceCulture);
            }
        }
        
        internal static string Station_ZENMEZO_Server_Workstation {
            get {
                return ResourceManager.GetString("Station_ZENMEZO_Server_Workstation", resourceCulture);
            }
        }
        
        internal static string Station_ZENMEZO_Service {
            get {
                return ResourceManager.GetString("Station_ZENMEZO_Service", resourceCulture);
            }
        }
        
        internal static string Station_Host_ZENMEZO_Service {
            get {
                return ResourceManager.GetString("Station_Host_ZENMEZO_Service", resourceCulture);
            }
        }
        
        internal static string Station_Host_Server_Workstation {
            get {
                return ResourceManager.GetString("Station_Host_Server_Workstation", resourceCulture);
            }
        }
        
        internal static string Station_localhost {
            get {
                return ResourceManager.GetString("Station_localhost", resourceCulture);
            }
        }
        
        internal static string Station_BelmeTro_Service {
            get {
                return ResourceManager.GetString("Station_BelmeTro_Service", resourceCulture);
            }
        }
        
        internal static string Station_Scripting_Service {
            get {
                return ResourceManager.GetString("Station_Scripting_Service", resourceCulture);
            }
        }
        
        internal static string Station_System {
            get {
                return ResourceManager.GetString("Station_System", resourceCulture);
            }
        }
        
        internal static string Station_Unknown_Server {
            get {
                return ResourceManager.GetString("Station_Unknown_Server", resourceCulture);
            }
        }
        
        internal static string Station_Video_Service {
            get {
                return ResourceManager.GetString("Station_Video_Service", resourceCulture);
            }
        }
        
        internal static string Station_Web_Workstation {
            get {
                return ResourceManager.GetString("Station_Web_Workstation", resourceCulture);
            }
        }
        
        internal static string Station_Wireless_Lock_Service {
            get {
                return ResourceManager.GetString("Station_Wireless_Lock_Service", resourceCulture);
            }
        }
        
        internal static string Station_Workstation {
            get {
                return ResourceManager.GetString("Station_Workstation", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap stations {
            get {
                object obj = ResourceManager.GetObject("stations", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Stations_LoggedOn {
            get {
                return ResourceManager.GetString("Stations_LoggedOn", resourceCulture);
            }
        }
        
        internal static string Stations_LoggedOnTime {
            get {
                return ResourceManager.GetString("Stations_LoggedOnTime", resourceCulture);
            }
        }
        
        internal static string Stations_NetStationId {
            get {
                return ResourceManager.GetString("Stations_NetStationId", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap status {
            get {
                object obj = ResourceManager.GetObject("status", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status_menu {
            get {
                object obj = ResourceManager.GetObject("status_menu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string StatusDefs_Bypass_Active {
            get {
                return ResourceManager.GetString("StatusDefs_Bypass_Active", resourceCulture);
            }
        }
        
        internal static string StatusDefs_Disabled_by_Schedule {
            get {
                return ResourceManager.GetString("StatusDefs_Disabled_by_Schedule", resourceCulture);
            }
        }
        
        internal static string StatusDefs_DOOR_is_Secure {
            get {
                return ResourceManager.GetString("StatusDefs_DOOR_is_Secure", resourceCulture);
            }
        }
        
        internal static string StatusDefs_DOOR_Unlocked {
            get {
                return ResourceManager.GetString("StatusDefs_DOOR_Unlocked", resourceCulture);
            }
        }
        
        internal static string StatusDefs_Hardware_Not_Present {
            get {
                return ResourceManager.GetString("StatusDefs_Hardware_Not_Present", resourceCulture);
            }
        }
        
        internal static string StatusDefs_Manual_Locked {
            get {
                return ResourceManager.GetString("StatusDefs_Manual_Locked", resourceCulture);
            }
        }
        
        internal static string StatusDefs_Manual_Unlocked {
            get {
                return ResourceManager.GetString("StatusDefs_Manual_Unlocked", resourceCulture);
            }
        }
        
        internal static string StatusDefs_Not_Responding {
            get {
                return ResourceManager.GetString("StatusDefs_Not_Responding", resourceCulture);
            }
        }
        
        internal static string StatusDefs_Power_Restored {
            get {
                return ResourceManager.GetString("StatusDefs_Power_Restored", resourceCulture);
            }
        }
        
        internal static string StatusDefs_Rdr_Disabled_by_Schedule {
            get {
                return ResourceManager.GetString("StatusDefs_Rdr_Disabled_by_Schedule", resourceCulture);
            }
        }
        
        internal static string StatusDefs_Rdr_Manually_Disabled {
            get {
                return ResourceManager.GetString("StatusDefs_Rdr_Manually_Disabled", resourceCulture);
            }
        }
        
        internal static string StatusDefs_Responding {
            get {
                return ResourceManager.GetString("StatusDefs_Responding", resourceCulture);
            }
        }
        
        internal static string StatusDefs_Supervisory_Trouble {
            get {
                return ResourceManager.GetString("StatusDefs_Supervisory_Trouble", resourceCulture);
            }
        }
        
        internal static string StatusView_Dev_No {
            get {
                return ResourceManager.GetString("StatusView_Dev_No", resourceCulture);
            }
        }
        
        internal static string StatusView_FirstIn {
            get {
                return ResourceManager.GetString("StatusView_FirstIn", resourceCulture);
            }
        }
        
        internal static string StatusView_FirstInAreas {
            get {
                return ResourceManager.GetString("StatusView_FirstInAreas", resourceCulture);
            }
        }
        
        internal static string StatusView_Group_Name {
            get {
                return ResourceManager.GetString("StatusView_Group_Name", resourceCulture);
            }
        }
        
        internal static string StatusView_InLockdown {
            get {
                return ResourceManager.GetString("StatusView_InLockdown", resourceCulture);
            }
        }
        
        internal static string StatusView_NoAccess {
            get {
                return ResourceManager.GetString("StatusView_NoAccess", resourceCulture);
            }
        }
        
        internal static string sTblIcoOff_Event {
            get {
                return ResourceManager.GetString("sTblIcoOff_Event", resourceCulture);
            }
        }
        
        internal static string sTblIcoOn_Event {
            get {
                return ResourceManager.GetString("sTblIcoOn_Event", resourceCulture);
            }
        }
        
        internal static string sTblIcoPuls_Event {
            get {
                return ResourceManager.GetString("sTblIcoPuls_Event", resourceCulture);
            }
        }
        
        internal static string sTBLRst_Event {
            get {
                return ResourceManager.GetString("sTBLRst_Event", resourceCulture);
            }
        }
        
        internal static string sTelcoOneFail_Event {
            get {
                return ResourceManager.GetString("sTelcoOneFail_Event", resourceCulture);
            }
        }
        
        internal static string sTelcoOneRst_Event {
            get {
                return ResourceManager.GetString("sTelcoOneRst_Event", resourceCulture);
            }
        }
        
        internal static string sTelcoTwoFail_Event {
            get {
                return ResourceManager.GetString("sTelcoTwoFail_Event", resourceCulture);
            }
        }
        
        internal static string sTelcoTwoRst_Event {
            get {
                return ResourceManager.GetString("sTelcoTwoRst_Event", resourceCulture);
            }
        }
        
        internal static string sTeleFail_Event {
            get {
                return ResourceManager.GetString("sTeleFail_Event", resourceCulture);
            }
        }
        
        internal static string sTeleFailRst_Event {
            get {
                return ResourceManager.GetString("sTeleFailRst_Event", resourceCulture);
            }
        }
        
        internal static string sTeleRst_Event {
            get {
                return ResourceManager.GetString("sTeleRst_Event", resourceCulture);
            }
        }
        
        internal static string sTeleTrb_Event {
            get {
                return ResourceManager.GetString("sTeleTrb_Event", resourceCulture);
            }
        }
        
        internal static string sTestTimer_Event {
            get {
                return ResourceManager.GetString("sTestTimer_Event", resourceCulture);
            }
        }
        
        internal static string sTFacility {
            get {
                return ResourceManager.GetString("sTFacility", resourceCulture);
            }
        }
        
        internal static string sTFacilityTrk_Event {
            get {
                return ResourceManager.GetString("sTFacilityTrk_Event", resourceCulture);
            }
        }
        
        internal static string sTInOvr {
            get {
                return ResourceManager.GetString("sTInOvr", resourceCulture);
            }
        }
        
        internal static string sTInOvrTrk_Event {
            get {
                return ResourceManager.GetString("sTInOvrTrk_Event", resourceCulture);
            }
        }
        
        internal static string Stirng_Camera_View {
            get {
                return ResourceManager.GetString("Stirng_Camera_View", resourceCulture);
            }
        }
        
        internal static string sTissue {
            get {
                return ResourceManager.GetString("sTissue", resourceCulture);
            }
        }
        
        internal static string sTissueTrk_Event {
            get {
                return ResourceManager.GetString("sTissueTrk_Event", resourceCulture);
            }
        }
        
        internal static string sTITO {
            get {
                return ResourceManager.GetString("sTITO", resourceCulture);
            }
        }
        
        internal static string sTITOTrk_Event {
            get {
                return ResourceManager.GetString("sTITOTrk_Event", resourceCulture);
            }
        }
        
        internal static string sTLChange {
            get {
                return ResourceManager.GetString("sTLChange", resourceCulture);
            }
        }
        
        internal static string sTMatch {
            get {
                return ResourceManager.GetString("sTMatch", resourceCulture);
            }
        }
        
        internal static string sTMatchTrk_Event {
            get {
                return ResourceManager.GetString("sTMatchTrk_Event", resourceCulture);
            }
        }
        
        internal static string sTODOver {
            get {
                return ResourceManager.GetString("sTODOver", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Stop {
            get {
                object obj = ResourceManager.GetObject("Stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string sTOutOvr {
            get {
                return ResourceManager.GetString("sTOutOvr", resourceCulture);
            }
        }
        
        internal static string sTOutOvrTrk_Event {
            get {
                return ResourceManager.GetString("sTOutOvrTrk_Event", resourceCulture);
            }
        }
        
        internal static string String {
            get {
                return ResourceManager.GetString("String", resourceCulture);
            }
        }
        
        internal static string String__ {
            get {
                return ResourceManager.GetString("String_:", resourceCulture);
            }
        }
        
        internal static string String_1_Minute {
            get {
                return ResourceManager.GetString("String_1_Minute", resourceCulture);
            }
        }
        
        internal static string String_10_Seconds {
            get {
                return ResourceManager.GetString("String_10_Seconds", resourceCulture);
            }
        }
        
        internal static string String_15_Seconds {
            get {
                return ResourceManager.GetString("String_15_Seconds", resourceCulture);
            }
        }
        
        internal static string String_2_Minutes {
            get {
                return ResourceManager.GetString("String_2_Minutes", resourceCulture);
            }
        }
        
        internal static string String_2Man {
            get {
                return ResourceManager.GetString("String_2Man", resourceCulture);
            }
        }
        
        internal static string String_3_Seconds {
            get {
                return ResourceManager.GetString("String_3_Seconds", resourceCulture);
            }
        }
        
        internal static string String_30_Seconds {
            get {
                return ResourceManager.GetString("String_30_Seconds", resourceCulture);
            }
        }
        
        internal static string String_5_Minute {
            get {
                return ResourceManager.GetString("String_5_Minute", resourceCulture);
            }
        }
        
        internal static string String_5_Minutes {
            get {
                return ResourceManager.GetString("String_5_Minutes", resourceCulture);
            }
        }
        
        internal static string String_5_Seconds {
            get {
                return ResourceManager.GetString("String_5_Seconds", resourceCulture);
            }
        }
        
        internal static string String_60_Seconds {
            get {
                return ResourceManager.GetString("String_60_Seconds", resourceCulture);
            }
        }
        
        internal static string String_ABA_Bit_Char_Len {
            get {
                return ResourceManager.GetString("String_ABA_Bit_Char_Len", resourceCulture);
            }
        }
        
        internal static string String_Abnormal {
            get {
                return ResourceManager.GetString("String_Abnormal", resourceCulture);
            }
        }
        
        internal static string String_Abort_Download_Panel {
            get {
                return ResourceManager.GetString("String_Abort_Download_Panel", resourceCulture);
            }
        }
        
        internal static string String_About {
            get {
                return ResourceManager.GetString("String_About", resourceCulture);
            }
        }
        
        internal static string String_Acc_Group_Range_From {
            get {
                return ResourceManager.GetString("String_Acc_Group_Range_From", resourceCulture);
            }
        }
        
        internal static string String_Acc_Group_Range_To {
            get {
                return ResourceManager.GetString("String_Acc_Group_Range_To", resourceCulture);
            }
        }
        
        internal static string String_Accept {
            get {
                return ResourceManager.GetString("String_Accept", resourceCulture);
            }
        }
        
        internal static string String_Access {
            get {
                return ResourceManager.GetString("String_Access", resourceCulture);
            }
        }
        
        internal static string String_Access_Detail {
            get {
                return ResourceManager.GetString("String_Access_Detail", resourceCulture);
            }
        }
        
        internal static string String_Access_Groups {
            get {
                return ResourceManager.GetString("String_Access_Groups", resourceCulture);
            }
        }
        
        internal static string String_Access_Groups_Configurations {
            get {
                return ResourceManager.GetString("String_Access_Groups_Configurations", resourceCulture);
            }
        }
        
        internal static string String_Access_Groups_Grid {
            get {
                return ResourceManager.GetString("String_Access_Groups_Grid", resourceCulture);
            }
        }
        
        internal static string String_Access_Groups_Insert_Update {
            get {
                return ResourceManager.GetString("String_Access_Groups_Insert_Update", resourceCulture);
            }
        }
        
        internal static string String_Access_Groups_List {
            get {
                return ResourceManager.GetString("String_Access_Groups_List", resourceCulture);
            }
        }
        
        internal static string String_Access_Groups_Unused {
            get {
                return ResourceManager.GetString("String_Access_Groups_Unused", resourceCulture);
            }
        }
        
        internal static string String_AccessGroup {
            get {
                return ResourceManager.GetString("String_AccessGroup", resourceCulture);
            }
        }
        
        internal static string String_AccessGroup_Expiration_Grater_Activation_Date {
            get {
                return ResourceManager.GetString("String_AccessGroup_Expiration_Grater_Activation_Date", resourceCulture);
            }
        }
        
        internal static string String_AccessGroupExists {
            get {
                return ResourceManager.GetString("String_AccessGroupExists", resourceCulture);
            }
        }
        
        internal static string String_AccessGroups {
            get {
                return ResourceManager.GetString("String_AccessGroups", resourceCulture);
            }
        }
        
        internal static string String_Accessible {
            get {
                return ResourceManager.GetString("String_Accessible", resourceCulture);
            }
        }
        
        internal static string String_AccGrpNo {
            get {
                return ResourceManager.GetString("String_AccGrpNo", resourceCulture);
            }
        }
        
        internal static string String_Account_Use {
            get {
                return ResourceManager.GetString("String_Account_Use", resourceCulture);
            }
        }
        
        internal static string String_AccountNumber {
            get {
                return ResourceManager.GetString("String_AccountNumber", resourceCulture);
            }
        }
        
        internal static string String_Acknowledge {
            get {
                return ResourceManager.GetString("String_Acknowledge", resourceCulture);
            }
        }
        
        internal static string String_Acknowledged {
            get {
                return ResourceManager.GetString("String_Acknowledged", resourceCulture);
            }
        }
        
        internal static string String_AcknowledgedAt {
            get {
                return ResourceManager.GetString("String_AcknowledgedAt", resourceCulture);
            }
        }
    }
}
