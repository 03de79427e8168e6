namespace VelriRex.Languages.Properties {
    internal partial class Resources {
        
		internal static string sDwnFormat {
			get {
				return ResourceManager.GetString("sDwnFormat", resourceCulture);
			}
		}
		
		internal static string sDwnHoliday {
			get {
				return ResourceManager.GetString("sDwnHoliday", resourceCulture);
			}
		}
		internal static string sDwnLink {
			get {
				return ResourceManager.GetString("sDwnLink", resourceCulture);
			}
		}
		internal static string sDwnRelay {
			get {
				return ResourceManager.GetString("sDwnRelay", resourceCulture);
			}
		}
		
		internal static string sDwnSched {
			get {
				return ResourceManager.GetString("sDwnSched", resourceCulture);
			}
		}
        
        internal static System.Drawing.Bitmap Search {
            get {
                object obj = ResourceManager.GetObject("Search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Search_String_Filter {
            get {
                return ResourceManager.GetString("Search_String_Filter", resourceCulture);
            }
        }
        
		internal static string SearchCriteriaView_ADate {
			get {
				return ResourceManager.GetString("SearchCriteriaView_ADate", resourceCulture);
			}
		}
		internal static string SearchCriteriaView_ALogical {
			get {
				return ResourceManager.GetString("SearchCriteriaView_ALogical", resourceCulture);
			}
		}
		
		internal static string SearchCriteriaView_ANumber {
			get {
				return ResourceManager.GetString("SearchCriteriaView_ANumber", resourceCulture);
			}
		}
		internal static string SearchCriteriaView_BooleanValue {
			get {
				return ResourceManager.GetString("SearchCriteriaView_BooleanValue", resourceCulture);
			}
		}
		
		internal static string SearchCriteriaView_DateTimeValue {
			get {
				return ResourceManager.GetString("SearchCriteriaView_DateTimeValue", resourceCulture);
			}
		}
		
		internal static string SearchCriteriaView_Enter {
			get {
				return ResourceManager.GetString("SearchCriteriaView_Enter", resourceCulture);
			}
		}
		internal static string SearchCriteriaView_Expression {
			get {
				return ResourceManager.GetString("SearchCriteriaView_Expression", resourceCulture);
			}
		}
		internal static string SearchCriteriaView_False {
			get {
				return ResourceManager.GetString("SearchCriteriaView_False", resourceCulture);
			}
		}
		
		internal static string SearchCriteriaView_IntegerValue {
			get {
				return ResourceManager.GetString("SearchCriteriaView_IntegerValue", resourceCulture);
			}
		}
		
		internal static string SearchCriteriaView_InvalidHexCode {
			get {
				return ResourceManager.GetString("SearchCriteriaView_InvalidHexCode", resourceCulture);
			}
		}
		
		internal static string SearchCriteriaView_InvalidHexLength {
			get {
				return ResourceManager.GetString("SearchCriteriaView_InvalidHexLength", resourceCulture);
			}
		}
		internal static string SearchCriteriaView_Not {
			get {
				return ResourceManager.GetString("SearchCriteriaView_Not", resourceCulture);
			}
		}
		
		internal static string SearchCriteriaView_NotSupported {
			get {
				return ResourceManager.GetString("SearchCriteriaView_NotSupported", resourceCulture);
			}
		}
		internal static string SearchCriteriaView_Select {
			get {
				return ResourceManager.GetString("SearchCriteriaView_Select", resourceCulture);
			}
		}
		internal static string SearchCriteriaView_Text {
			get {
				return ResourceManager.GetString("SearchCriteriaView_Text", resourceCulture);
			}
		}
		
		internal static string SearchCriteriaView_True {
			get {
				return ResourceManager.GetString("SearchCriteriaView_True", resourceCulture);
			}
		}
		
		internal static string SearchCriteriaView_TypeValue {
			get {
				return ResourceManager.GetString("SearchCriteriaView_TypeValue", resourceCulture);
			}
		}
		
		internal static string SearchView_ClearSearchResults {
			get {
				return ResourceManager.GetString("SearchView_ClearSearchResults", resourceCulture);
			}
		}
		
		internal static string SearchView_NoResultsFound {
			get {
				return ResourceManager.GetString("SearchView_NoResultsFound", resourceCulture);
			}
		}
        
        internal static System.Drawing.Bitmap Security_Degrade {
            get {
                object obj = ResourceManager.GetObject("Security_Degrade", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Security_Upgrade {
            get {
                object obj = ResourceManager.GetObject("Security_Upgrade", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
		internal static string sElev_Audit_Log {
			get {
				return ResourceManager.GetString("sElev_Audit_Log", resourceCulture);
			}
		}
		
		internal static string sElev_Card_Read {
			get {
				return ResourceManager.GetString("sElev_Card_Read", resourceCulture);
			}
		}
		internal static string sElev_Command_Executed {
			get {
				return ResourceManager.GetString("sElev_Command_Executed", resourceCulture);
			}
		}
		
		internal static string sElev_Command_Failed {
			get {
				return ResourceManager.GetString("sElev_Command_Failed", resourceCulture);
			}
		}
		internal static string sElev_PINCode_Entry {
			get {
				return ResourceManager.GetString("sElev_PINCode_Entry", resourceCulture);
			}
		}
		internal static string sElev_Server_Connect {
			get {
				return ResourceManager.GetString("sElev_Server_Connect", resourceCulture);
			}
		}
		
		internal static string sElev_Server_Disconnect {
			get {
				return ResourceManager.GetString("sElev_Server_Disconnect", resourceCulture);
			}
		}
		internal static string sElev_Terminal_Connect {
			get {
				return ResourceManager.GetString("sElev_Terminal_Connect", resourceCulture);
			}
		}
		internal static string sElev_Terminal_Disconnect {
			get {
				return ResourceManager.GetString("sElev_Terminal_Disconnect", resourceCulture);
			}
		}
		
		internal static string sElevator_Events {
			get {
				return ResourceManager.GetString("sElevator_Events", resourceCulture);
			}
		}
        
        internal static System.Drawing.Bitmap set {
            get {
                object obj = ResourceManager.GetObject("set", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Setting2 {
            get {
                object obj = ResourceManager.GetObject("Setting2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Settings4 {
            get {
                object obj = ResourceManager.GetObject("Settings4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
		internal static string Setup_External_Encoder {
			get {
				return ResourceManager.GetString("Setup_External_Encoder", resourceCulture);
			}
		}
		internal static string Setup_Printer_Encoder {
			get {
				return ResourceManager.GetString("Setup_Printer_Encoder", resourceCulture);
			}
		}
		
		internal static string SetupPartitionForm_AdminPartition {
			get {
				return ResourceManager.GetString("SetupPartitionForm_AdminPartition", resourceCulture);
			}
		}
		
		internal static string SetupPartitionForm_OwnedPartitions {
			get {
				return ResourceManager.GetString("SetupPartitionForm_OwnedPartitions", resourceCulture);
			}
		}
		
		internal static string SetupPartitionForm_PartitionIsNotEmpty {
			get {
				return ResourceManager.GetString("SetupPartitionForm_PartitionIsNotEmpty", resourceCulture);
			}
		}
		
		internal static string SetupPartitionForm_PartitionName {
			get {
				return ResourceManager.GetString("SetupPartitionForm_PartitionName", resourceCulture);
			}
		}
		
		internal static string SetupPartitionForm_PartitionNameDuplicate {
			get {
				return ResourceManager.GetString("SetupPartitionForm_PartitionNameDuplicate", resourceCulture);
			}
		}
		
		internal static string SetupPartitionForm_PartitionNameRequired {
			get {
				return ResourceManager.GetString("SetupPartitionForm_PartitionNameRequired", resourceCulture);
			}
		}
		
		internal static string SetupPartitionForm_PartitionTypeRequired {
			get {
				return ResourceManager.GetString("SetupPartitionForm_PartitionTypeRequired", resourceCulture);
			}
		}
        
        internal static System.Drawing.Bitmap SetupPartitions {
            get {
                object obj = ResourceManager.GetObject("SetupPartitions", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
		internal static string SetupRoleForm_AssignedPlugins {
			get {
				return ResourceManager.GetString("SetupRoleForm_AssignedPlugins", resourceCulture);
			}
		}
		
		internal static string SetupRoleForm_Plugins_Assigned {
			get {
				return ResourceManager.GetString("SetupRoleForm_Plugins_Assigned", resourceCulture);
			}
		}
		
		internal static string SetupRoleForm_RoleIsAssigned {
			get {
				return ResourceManager.GetString("SetupRoleForm_RoleIsAssigned", resourceCulture);
			}
		}
		
		internal static string SetupRoleForm_RoleName {
			get {
				return ResourceManager.GetString("SetupRoleForm_RoleName", resourceCulture);
			}
		}
		
		internal static string SetupRoleForm_SetupRole {
			get {
				return ResourceManager.GetString("SetupRoleForm_SetupRole", resourceCulture);
			}
		}
		
		internal static string SetupRoleForm_UnassignedPlugins {
			get {
				return ResourceManager.GetString("SetupRoleForm_UnassignedPlugins", resourceCulture);
			}
		}
		internal static string SetupRolesPrivilegesView_OperatorPrivileges {
			get {
				return ResourceManager.GetString("SetupRolesPrivilegesView_OperatorPrivileges", resourceCulture);
			}
		}
		
		internal static string sExternalSOurceMan {
			get {
				return ResourceManager.GetString("sExternalSOurceMan", resourceCulture);
			}
		}
		
		internal static string sEZMFail_Event {
			get {
				return ResourceManager.GetString("sEZMFail_Event", resourceCulture);
			}
		}
		
		internal static string sEZMRestore_Event {
			get {
				return ResourceManager.GetString("sEZMRestore_Event", resourceCulture);
			}
		}
		internal static string sEZMTamper_Event {
			get {
				return ResourceManager.GetString("sEZMTamper_Event", resourceCulture);
			}
		}
		
		internal static string sEZMTamperRST_Event {
			get {
				return ResourceManager.GetString("sEZMTamperRST_Event", resourceCulture);
			}
		}
		internal static string sFailClose_Event {
			get {
				return ResourceManager.GetString("sFailClose_Event", resourceCulture);
			}
		}
		
		internal static string sFailCloseDis_Event {
			get {
				return ResourceManager.GetString("sFailCloseDis_Event", resourceCulture);
			}
		}
		
		internal static string sFailCloseDly1Hr_Event {
			get {
				return ResourceManager.GetString("sFailCloseDly1Hr_Event", resourceCulture);
			}
		}
		
		internal static string sFailCloseDly2Hr_Event {
			get {
				return ResourceManager.GetString("sFailCloseDly2Hr_Event", resourceCulture);
			}
		}
		internal static string sFailCloseDly3Hr_Event {
			get {
				return ResourceManager.GetString("sFailCloseDly3Hr_Event", resourceCulture);
			}
		}
		
		internal static string sFailCloseDly4Hr_Event {
			get {
				return ResourceManager.GetString("sFailCloseDly4Hr_Event", resourceCulture);
			}
		}
		
		internal static string sFailComm_Event {
			get {
				return ResourceManager.GetString("sFailComm_Event", resourceCulture);
			}
		}
		
		internal static string sFailOpen_Event {
			get {
				return ResourceManager.GetString("sFailOpen_Event", resourceCulture);
			}
		}
		
		internal static string sFEZMGndFlt_Event {
			get {
				return ResourceManager.GetString("sFEZMGndFlt_Event", resourceCulture);
			}
		}
		
		internal static string sFEZMGndFltRst_Event {
			get {
				return ResourceManager.GetString("sFEZMGndFltRst_Event", resourceCulture);
			}
		}
		internal static string sFEZMTmpr_Event {
			get {
				return ResourceManager.GetString("sFEZMTmpr_Event", resourceCulture);
			}
		}
		internal static string sFEZMTmprRst_Event {
			get {
				return ResourceManager.GetString("sFEZMTmprRst_Event", resourceCulture);
			}
		}
		internal static string sFire_Event {
			get {
				return ResourceManager.GetString("sFire_Event", resourceCulture);
			}
		}
		
		internal static string sFireBlTimOut_Event {
			get {
				return ResourceManager.GetString("sFireBlTimOut_Event", resourceCulture);
			}
		}
		
		internal static string sFireDrill_Event {
			get {
				return ResourceManager.GetString("sFireDrill_Event", resourceCulture);
			}
		}
		
		internal static string sFireIcoOff_Event {
			get {
				return ResourceManager.GetString("sFireIcoOff_Event", resourceCulture);
			}
		}
		
		internal static string sFireIcoOn_Event {
			get {
				return ResourceManager.GetString("sFireIcoOn_Event", resourceCulture);
			}
		}
		internal static string sFireRst_Event {
			get {
				return ResourceManager.GetString("sFireRst_Event", resourceCulture);
			}
		}
		
		internal static string sFireTbl_Event {
			get {
				return ResourceManager.GetString("sFireTbl_Event", resourceCulture);
			}
		}
		internal static string sFireTblIcoOff_Event {
			get {
				return ResourceManager.GetString("sFireTblIcoOff_Event", resourceCulture);
			}
		}
		internal static string sFireTblIcoOn_Event {
			get {
				return ResourceManager.GetString("sFireTblIcoOn_Event", resourceCulture);
			}
		}
		internal static string sFireTblRst_Event {
			get {
				return ResourceManager.GetString("sFireTblRst_Event", resourceCulture);
			}
		}
		
		internal static string sFKPTamper_Event {
			get {
				return ResourceManager.GetString("sFKPTamper_Event", resourceCulture);
			}
		}
		
		internal static string sFKPTamperRST_Event {
			get {
				return ResourceManager.GetString("sFKPTamperRST_Event", resourceCulture);
			}
		}
		
		internal static string sFreeAccessOpen {
			get {
				return ResourceManager.GetString("sFreeAccessOpen", resourceCulture);
			}
		}
		internal static string sGrdTourFail_Event {
			get {
				return ResourceManager.GetString("sGrdTourFail_Event", resourceCulture);
			}
		}
		
		internal static string sGrdTourStrt_Event {
			get {
				return ResourceManager.GetString("sGrdTourStrt_Event", resourceCulture);
			}
		}
		
		internal static string sGreenLEDOFF_Event {
			get {
				return ResourceManager.GetString("sGreenLEDOFF_Event", resourceCulture);
			}
		}
		
		internal static string sGreenLEDON_Event {
			get {
				return ResourceManager.GetString("sGreenLEDON_Event", resourceCulture);
			}
		}
		internal static string sGreenLEDPuls_Event {
			get {
				return ResourceManager.GetString("sGreenLEDPuls_Event", resourceCulture);
			}
		}
		
		internal static string sGuardTrPass_Event {
			get {
				return ResourceManager.GetString("sGuardTrPass_Event", resourceCulture);
			}
		}
		
		internal static string sGuardTrStation_Event {
			get {
				return ResourceManager.GetString("sGuardTrStation_Event", resourceCulture);
			}
		}
		
		internal static string sHABrgBlSlnc_Event {
			get {
				return ResourceManager.GetString("sHABrgBlSlnc_Event", resourceCulture);
			}
		}
		
		internal static string sHAByZn_1_24_Event {
			get {
				return ResourceManager.GetString("sHAByZn_1_24_Event", resourceCulture);
			}
		}
		
		internal static string sHAByZn_117_140_Event {
			get {
				return ResourceManager.GetString("sHAByZn_117_140_Event", resourceCulture);
			}
		}
		
		internal static string sHAByZn_121_144_Event {
			get {
				return ResourceManager.GetString("sHAByZn_121_144_Event", resourceCulture);
			}
		}
		
		internal static string sHAByZn_141_164_Event {
			get {
				return ResourceManager.GetString("sHAByZn_141_164_Event", resourceCulture);
			}
		}
		
		internal static string sHAByZn_145_168_Event {
			get {
				return ResourceManager.GetString("sHAByZn_145_168_Event", resourceCulture);
			}
		}
		
		internal static string sHAByZn_169_192_Event {
			get {
				return ResourceManager.GetString("sHAByZn_169_192_Event", resourceCulture);
			}
		}
		
		internal static string sHAByZn_193_116_Event {
			get {
				return ResourceManager.GetString("sHAByZn_193_116_Event", resourceCulture);
			}
		}
		
		internal static string sHAByZn_25_48_Event {
			get {
				return ResourceManager.GetString("sHAByZn_25_48_Event", resourceCulture);
			}
		}
		
		internal static string sHAByZn_49_72_Event {
			get {
				return ResourceManager.GetString("sHAByZn_49_72_Event", resourceCulture);
			}
		}
		
		internal static string sHAByZn_73_96_Event {
			get {
				return ResourceManager.GetString("sHAByZn_73_96_Event", resourceCulture);
			}
		}
		
		internal static string sHAByZn_97_120_Event {
			get {
				return ResourceManager.GetString("sHAByZn_97_120_Event", resourceCulture);
			}
		}
		
		internal static string sHAFirBlSlnc_Event {
			get {
				return ResourceManager.GetString("sHAFirBlSlnc_Event", resourceCulture);
			}
		}
		
		internal static string sHAPlsBrgBlSlnc_Event {
			get {
				return ResourceManager.GetString("sHAPlsBrgBlSlnc_Event", resourceCulture);
			}
		}
		
		internal static string sHardNotPresent {
			get {
				return ResourceManager.GetString("sHardNotPresent", resourceCulture);
			}
		}
		
		internal static string sZenmezoAgency {
			get {
				return ResourceManager.GetString("sZenmezoAgency", resourceCulture);
			}
		}
		internal static string sZenmezoOrgCat {
			get {
				return ResourceManager.GetString("sZenmezoOrgCat", resourceCulture);
			}
		}
		internal static string sZenmezoOrgId {
			get {
				return ResourceManager.GetString("sZenmezoOrgId", resourceCulture);
			}
		}
		internal static string sZenmezoPersId {
			get {
				return ResourceManager.GetString("sZenmezoPersId", resourceCulture);
			}
		}
		internal static string sZenmezoPersonId {
			get {
				return ResourceManager.GetString("sZenmezoPersonId", resourceCulture);
			}
		}
		internal static string sZenmezoPOA {
			get {
				return ResourceManager.GetString("sZenmezoPOA", resourceCulture);
			}
		}
		
		internal static string sZenmezoSeries {
			get {
				return ResourceManager.GetString("sZenmezoSeries", resourceCulture);
			}
		}
		internal static string sZenmezoSystem {
			get {
				return ResourceManager.GetString("sZenmezoSystem", resourceCulture);
			}
		}
		
		internal static string Shell_String_CorruptUserSettingsMessage {
			get {
				return ResourceManager.GetString("Shell_String_CorruptUserSettingsMessage", resourceCulture);
			}
		}
		internal static string sHiSetpt {
			get {
				return ResourceManager.GetString("sHiSetpt", resourceCulture);
			}
		}
		
		internal static string sHistDump_Event {
			get {
				return ResourceManager.GetString("sHistDump_Event", resourceCulture);
			}
		}
		
		internal static string sHistLgFail_Event {
			get {
				return ResourceManager.GetString("sHistLgFail_Event", resourceCulture);
			}
		}
        
        internal static System.Drawing.Bitmap ShowAll {
            get {
                object obj = ResourceManager.GetObject("ShowAll", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
		internal static string ShowEventsView_ACKed {
			get {
				return ResourceManager.GetString("ShowEventsView_ACKed", resourceCulture);
			}
		}
		
		internal static string ShowEventsView_Auto {
			get {
				return ResourceManager.GetString("ShowEventsView_Auto", resourceCulture);
			}
		}
		
		internal static string ShowEventsView_EventClass {
			get {
				return ResourceManager.GetString("ShowEventsView_EventClass", resourceCulture);
			}
		}
		
		internal static string ShowEventsView_EventDate {
			get {
				return ResourceManager.GetString("ShowEventsView_EventDate", resourceCulture);
			}
		}
		
		internal static string ShowEventsView_HowHandled {
			get {
				return ResourceManager.GetString("ShowEventsView_HowHandled", resourceCulture);
			}
		}
		
		internal static string ShowEventsView_Oper {
			get {
				return ResourceManager.GetString("ShowEventsView_Oper", resourceCulture);
			}
		}
		
		internal static string ShowEventsView_Responses {
			get {
				return ResourceManager.GetString("ShowEventsView_Responses", resourceCulture);
			}
		}
		
		internal static string ShowEventsView_Un {
			get {
				return ResourceManager.GetString("ShowEventsView_Un", resourceCulture);
			}
		}
		
		internal static string ShowUsageView_PanelEvents {
			get {
				return ResourceManager.GetString("ShowUsageView_PanelEvents", resourceCulture);
			}
		}
		
		internal static string ShowUsageView_PersonnelEvents {
			get {
				return ResourceManager.GetString("ShowUsageView_PersonnelEvents", resourceCulture);
			}
		}
		
		internal static string ShowUsageView_Print {
			get {
				return ResourceManager.GetString("ShowUsageView_Print", resourceCulture);
			}
		}
		internal static string ShowUsageView_UsageforTimeSchedule {
			get {
				return ResourceManager.GetString("ShowUsageView_UsageforTimeSchedule", resourceCulture);
			}
		}
        
        internal static System.Drawing.Bitmap Shunt {
            get {
                object obj = ResourceManager.GetObject("Shunt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
		internal static string ShuntGroupsView_ShuntName {
			get {
				return ResourceManager.GetString("ShuntGroupsView_ShuntName", resourceCulture);
			}
		}
		
		internal static string Shutdown_Enter_Password {
			get {
				return ResourceManager.GetString("Shutdown_Enter_Password", resourceCulture);
			}
		}
		
		internal static string ShutdownConfirm_EnterPassword {
			get {
				return ResourceManager.GetString("ShutdownConfirm_EnterPassword", resourceCulture);
			}
		}
		
		internal static string sIAbnormal {
			get {
				return ResourceManager.GetString("sIAbnormal", resourceCulture);
			}
		}
		
		internal static string sIFault {
			get {
				return ResourceManager.GetString("sIFault", resourceCulture);
			}
		}
		
		internal static string sINormal {
			get {
				return ResourceManager.GetString("sINormal", resourceCulture);
			}
		}
		
		internal static string sInputDefault {
			get {
				return ResourceManager.GetString("sInputDefault", resourceCulture);
			}
		}
		
		internal static string sIOpen {
			get {
				return ResourceManager.GetString("sIOpen", resourceCulture);
			}
		}
		
		internal static string sIShort {
			get {
				return ResourceManager.GetString("sIShort", resourceCulture);
			}
		}
		internal static string sITAbnormal {
			get {
				return ResourceManager.GetString("sITAbnormal", resourceCulture);
			}
		}
		
		internal static string sITFault {
			get {
				return ResourceManager.GetString("sITFault", resourceCulture);
			}
		}
		
		internal static string sITLFault {
			get {
				return ResourceManager.GetString("sITLFault", resourceCulture);
			}
		}
		
		internal static string sITNormal {
			get {
				return ResourceManager.GetString("sITNormal", resourceCulture);
			}
		}
		
		internal static string sITOpen {
			get {
				return ResourceManager.GetString("sITOpen", resourceCulture);
			}
		}
		internal static string sITShort {
			get {
				return ResourceManager.GetString("sITShort", resourceCulture);
			}
		}
		
		internal static string sKeyFobLB_Event {
			get {
				return ResourceManager.GetString("sKeyFobLB_Event", resourceCulture);
			}
		}
		
		internal static string sKeyFobLBRST_Event {
			get {
				return ResourceManager.GetString("sKeyFobLBRST_Event", resourceCulture);
			}
		}
		internal static string sKPAmbush_Event {
			get {
				return ResourceManager.GetString("sKPAmbush_Event", resourceCulture);
			}
		}
		
		internal static string sKPBusFail_Event {
			get {
				return ResourceManager.GetString("sKPBusFail_Event", resourceCulture);
			}
		}
		
		internal static string sKPBusRst_Event {
			get {
				return ResourceManager.GetString("sKPBusRst_Event", resourceCulture);
			}
		}
		
		internal static string sKPDwnlFail_Event {
			get {
				return ResourceManager.GetString("sKPDwnlFail_Event", resourceCulture);
			}
		}
		
		internal static string sKpFail_Event {
			get {
				return ResourceManager.GetString("sKpFail_Event", resourceCulture);
			}
		}
		
		internal static string sKPFire_Event {
			get {
				return ResourceManager.GetString("sKPFire_Event", resourceCulture);
			}
		}
		
		internal static string sKPMedical_Event {
			get {
				return ResourceManager.GetString("sKPMedical_Event", resourceCulture);
			}
		}
		
		internal static string sKPPanic_Event {
			get {
				return ResourceManager.GetString("sKPPanic_Event", resourceCulture);
			}
		}
		
		internal static string sKPRestore_Event {
			get {
				return ResourceManager.GetString("sKPRestore_Event", resourceCulture);
			}
		}
		
		internal static string sKPTmpr_Event {
			get {
				return ResourceManager.GetString("sKPTmpr_Event", resourceCulture);
			}
		}
		
		internal static string sKPTmprRst_Event {
			get {
				return ResourceManager.GetString("sKPTmprRst_Event", resourceCulture);
			}
		}
		internal static string sLEvtActivate {
			get {
				return ResourceManager.GetString("sLEvtActivate", resourceCulture);
			}
		}
		
		internal static string sLEvtUnDo {
			get {
				return ResourceManager.GetString("sLEvtUnDo", resourceCulture);
			}
		}
		
		internal static string sLinkActivate {
			get {
				return ResourceManager.GetString("sLinkActivate", resourceCulture);
			}
		}
		
		internal static string sLinkDeactivate {
			get {
				return ResourceManager.GetString("sLinkDeactivate", resourceCulture);
			}
		}
		
		internal static string sLinkDefault {
			get {
				return ResourceManager.GetString("sLinkDefault", resourceCulture);
			}
		}
		
		internal static string sLMIOActivate {
			get {
				return ResourceManager.GetString("sLMIOActivate", resourceCulture);
			}
		}
		
		internal static string sLMIODeactivate {
			get {
				return ResourceManager.GetString("sLMIODeactivate", resourceCulture);
			}
		}
		
		internal static string sLMIONorm {
			get {
				return ResourceManager.GetString("sLMIONorm", resourceCulture);
			}
		}
		internal static string sLnkActivate {
			get {
				return ResourceManager.GetString("sLnkActivate", resourceCulture);
			}
		}
		
		internal static string sLnkDeactivate {
			get {
				return ResourceManager.GetString("sLnkDeactivate", resourceCulture);
			}
		}
		
		internal static string sLockdownActiv {
			get {
				return ResourceManager.GetString("sLockdownActiv", resourceCulture);
			}
		}
		
		internal static string sLockdownAPB {
			get {
				return ResourceManager.GetString("sLockdownAPB", resourceCulture);
			}
		}
		
		internal static string sLockdownDeactiv {
			get {
				return ResourceManager.GetString("sLockdownDeactiv", resourceCulture);
			}
		}
		
		internal static string sLockdownDeactivAPB {
			get {
				return ResourceManager.GetString("sLockdownDeactivAPB", resourceCulture);
			}
		}
		
		internal static string sLowBat_Event {
			get {
				return ResourceManager.GetString("sLowBat_Event", resourceCulture);
			}
		}
		
		internal static string sLowBatRst_Event {
			get {
				return ResourceManager.GetString("sLowBatRst_Event", resourceCulture);
			}
		}
		internal static string sLowRFSigLv_Event {
			get {
				return ResourceManager.GetString("sLowRFSigLv_Event", resourceCulture);
			}
		}
		
		internal static string sLowSetpt {
			get {
				return ResourceManager.GetString("sLowSetpt", resourceCulture);
			}
		}
		
		internal static string sLowSetpt_Event {
			get {
				return ResourceManager.GetString("sLowSetpt_Event", resourceCulture);
			}
		}
		internal static string sMap {
			get {
				return ResourceManager.GetString("sMap", resourceCulture);
			}
		}
		
		internal static string sTelratixRelayOff {
			get {
				return ResourceManager.GetString("sTelratixRelayOff", resourceCulture);
			}
		}
		
		internal static string sTelratixServerStart_Event {
			get {
				return ResourceManager.GetString("sTelratixServerStart_Event", resourceCulture);
			}
		}
		
		internal static string sTelratixServerStop_Event {
			get {
				return ResourceManager.GetString("sTelratixServerStop_Event", resourceCulture);
			}
		}
		
		internal static string sNoAlrmRptCnl_Event {
			get {
				return ResourceManager.GetString("sNoAlrmRptCnl_Event", resourceCulture);
			}
		}
		internal static string sNotResp {
			get {
				return ResourceManager.GetString("sNotResp", resourceCulture);
			}
		}
		
		internal static string sNTLogClr_Event {
			get {
				return ResourceManager.GetString("sNTLogClr_Event", resourceCulture);
			}
		}
		
		internal static string sOneManAlarm_Event {
			get {
				return ResourceManager.GetString("sOneManAlarm_Event", resourceCulture);
			}
		}
		
		internal static string sOneManRST_Event {
			get {
				return ResourceManager.GetString("sOneManRST_Event", resourceCulture);
			}
		}
		
		internal static string sOOff {
			get {
				return ResourceManager.GetString("sOOff", resourceCulture);
			}
		}
		
		internal static string sOOn {
			get {
				return ResourceManager.GetString("sOOn", resourceCulture);
			}
		}
		
		internal static string sOperClrAccLog_Event {
			get {
				return ResourceManager.GetString("sOperClrAccLog_Event", resourceCulture);
			}
		}
		
		internal static string sOutMHold {
			get {
				return ResourceManager.GetString("sOutMHold", resourceCulture);
			}
		}
		
		internal static string sOutMOff {
			get {
				return ResourceManager.GetString("sOutMOff", resourceCulture);
			}
		}
		
		internal static string sOutMOn {
			get {
				return ResourceManager.GetString("sOutMOn", resourceCulture);
			}
		}
		
		internal static string sPAGLost {
			get {
				return ResourceManager.GetString("sPAGLost", resourceCulture);
			}
		}
		
		internal static string sPAGOvf {
			get {
				return ResourceManager.GetString("sPAGOvf", resourceCulture);
			}
		}
		
		internal static string sPanelRstNormal_Event {
			get {
				return ResourceManager.GetString("sPanelRstNormal_Event", resourceCulture);
			}
		}
		
		internal static string sPanelRstWatchdog_Event {
			get {
				return ResourceManager.GetString("sPanelRstWatchdog_Event", resourceCulture);
			}
		}
		internal static string Spanish_Spain {
			get {
				return ResourceManager.GetString("Spanish_Spain", resourceCulture);
			}
		}
		
		internal static string sPBDOvf {
			get {
				return ResourceManager.GetString("sPBDOvf", resourceCulture);
			}
		}
		
		internal static string sPCDCallFail_Event {
			get {
				return ResourceManager.GetString("sPCDCallFail_Event", resourceCulture);
			}
		}
		
		internal static string sPCDFrcWtDog_Event {
			get {
				return ResourceManager.GetString("sPCDFrcWtDog_Event", resourceCulture);
			}
		}
		
		internal static string sPCPresetLoad_Event {
			get {
				return ResourceManager.GetString("sPCPresetLoad_Event", resourceCulture);
			}
		}
		
		internal static string sPData {
			get {
				return ResourceManager.GetString("sPData", resourceCulture);
			}
		}
		
		internal static string sPDBLost {
			get {
				return ResourceManager.GetString("sPDBLost", resourceCulture);
			}
		}
		
		internal static string sPDDwnAbort {
			get {
				return ResourceManager.GetString("sPDDwnAbort", resourceCulture);
			}
		}
		
		internal static string sPDDwnEnd {
			get {
				return ResourceManager.GetString("sPDDwnEnd", resourceCulture);
			}
		}
		internal static string sPDDwnReq {
			get {
				return ResourceManager.GetString("sPDDwnReq", resourceCulture);
			}
		}
		
		internal static string sPDDwnStart {
			get {
				return ResourceManager.GetString("sPDDwnStart", resourceCulture);
			}
		}
    }
}
