namespace VelriRex.Languages.Properties {
    internal partial class Resources {
        
        internal static string String_ReportsAmp {
            get {
                return ResourceManager.GetString("String_ReportsAmp", resourceCulture);
            }
        }
        
        internal static string String_ReportStructure {
            get {
                return ResourceManager.GetString("String_ReportStructure", resourceCulture);
            }
        }
        
        internal static string String_ReportToCentralStation {
            get {
                return ResourceManager.GetString("String_ReportToCentralStation", resourceCulture);
            }
        }
        
        internal static string String_RequestStatus {
            get {
                return ResourceManager.GetString("String_RequestStatus", resourceCulture);
            }
        }
        
        internal static string String_Requires_Valid_APILicense {
            get {
                return ResourceManager.GetString("String_Requires_Valid_APILicense", resourceCulture);
            }
        }
        
        internal static string String_Reset {
            get {
                return ResourceManager.GetString("String_Reset", resourceCulture);
            }
        }
        
        internal static string String_Reset_Confirmation {
            get {
                return ResourceManager.GetString("String_Reset_Confirmation", resourceCulture);
            }
        }
        
        internal static string String_Reset_Gateway_Config {
            get {
                return ResourceManager.GetString("String_Reset_Gateway_Config", resourceCulture);
            }
        }
        
        internal static string String_Reset_Search {
            get {
                return ResourceManager.GetString("String_Reset_Search", resourceCulture);
            }
        }
        
        internal static string String_Reset_User_Grid {
            get {
                return ResourceManager.GetString("String_Reset_User_Grid", resourceCulture);
            }
        }
        
        internal static string String_ResetUserGridSettings {
            get {
                return ResourceManager.GetString("String_ResetUserGridSettings", resourceCulture);
            }
        }
        
        internal static string String_ResetUserGridSettingsMessage {
            get {
                return ResourceManager.GetString("String_ResetUserGridSettingsMessage", resourceCulture);
            }
        }
        
        internal static string String_Respond {
            get {
                return ResourceManager.GetString("String_Respond", resourceCulture);
            }
        }
        
        internal static string String_Responded_On {
            get {
                return ResourceManager.GetString("String_Responded_On", resourceCulture);
            }
        }
        
        internal static string String_Response_Hisroty {
            get {
                return ResourceManager.GetString("String_Response_Hisroty", resourceCulture);
            }
        }
        
        internal static string String_Response_History {
            get {
                return ResourceManager.GetString("String_Response_History", resourceCulture);
            }
        }
        
        internal static string String_Response_received_from_Gateway {
            get {
                return ResourceManager.GetString("String_Response_received_from_Gateway", resourceCulture);
            }
        }
        
        internal static string String_Response_Required_Events {
            get {
                return ResourceManager.GetString("String_Response_Required_Events", resourceCulture);
            }
        }
        
        internal static string String_Response_Sound {
            get {
                return ResourceManager.GetString("String_Response_Sound", resourceCulture);
            }
        }
        
        internal static string String_ResponseRequired {
            get {
                return ResourceManager.GetString("String_ResponseRequired", resourceCulture);
            }
        }
        
        internal static string String_Restart {
            get {
                return ResourceManager.GetString("String_Restart", resourceCulture);
            }
        }
        
        internal static string String_Restarting_CardAccess_Socket_Server {
            get {
                return ResourceManager.GetString("String_Restarting_CardAccess_Socket_Server", resourceCulture);
            }
        }
        
        internal static string String_RestorationComplete {
            get {
                return ResourceManager.GetString("String_RestorationComplete", resourceCulture);
            }
        }
        
        internal static string String_RestorationNotComplete {
            get {
                return ResourceManager.GetString("String_RestorationNotComplete", resourceCulture);
            }
        }
        
        internal static string String_Restore {
            get {
                return ResourceManager.GetString("String_Restore", resourceCulture);
            }
        }
        
        internal static string String_Restore_Button {
            get {
                return ResourceManager.GetString("String_Restore_Button", resourceCulture);
            }
        }
        
        internal static string String_RestoreData {
            get {
                return ResourceManager.GetString("String_RestoreData", resourceCulture);
            }
        }
        
        internal static string String_RestorePrompt {
            get {
                return ResourceManager.GetString("String_RestorePrompt", resourceCulture);
            }
        }
        
        internal static string String_RestoringPleaseWait {
            get {
                return ResourceManager.GetString("String_RestoringPleaseWait", resourceCulture);
            }
        }
        
        internal static string String_Resume {
            get {
                return ResourceManager.GetString("String_Resume", resourceCulture);
            }
        }
        
        internal static string String_RetriveLogConfirmMessage {
            get {
                return ResourceManager.GetString("String_RetriveLogConfirmMessage", resourceCulture);
            }
        }
        
        internal static string String_ReType {
            get {
                return ResourceManager.GetString("String_ReType", resourceCulture);
            }
        }
        
        internal static string String_Retype_Key {
            get {
                return ResourceManager.GetString("String_Retype_Key", resourceCulture);
            }
        }
        
        internal static string String_Revert_Original {
            get {
                return ResourceManager.GetString("String_Revert_Original", resourceCulture);
            }
        }
        
        internal static string String_RF {
            get {
                return ResourceManager.GetString("String_RF", resourceCulture);
            }
        }
        
        internal static string String_RF_Address {
            get {
                return ResourceManager.GetString("String_RF_Address", resourceCulture);
            }
        }
        
        internal static string String_RF_Channel {
            get {
                return ResourceManager.GetString("String_RF_Channel", resourceCulture);
            }
        }
        
        internal static string String_Rmv_CustomMenu {
            get {
                return ResourceManager.GetString("String_Rmv_CustomMenu", resourceCulture);
            }
        }
        
        internal static string String_Rmv_ScriptServer {
            get {
                return ResourceManager.GetString("String_Rmv_ScriptServer", resourceCulture);
            }
        }
        
        internal static string String_Role_Delete_With_Less_Plugin {
            get {
                return ResourceManager.GetString("String_Role_Delete_With_Less_Plugin", resourceCulture);
            }
        }
        
        internal static string String_Roles {
            get {
                return ResourceManager.GetString("String_Roles", resourceCulture);
            }
        }
        
        internal static string String_Roles_LosePartition {
            get {
                return ResourceManager.GetString("String_Roles_LosePartition", resourceCulture);
            }
        }
        
        internal static string String_RolesScreen {
            get {
                return ResourceManager.GetString("String_RolesScreen", resourceCulture);
            }
        }
        
        internal static string String_Route_From_Gateway {
            get {
                return ResourceManager.GetString("String_Route_From_Gateway", resourceCulture);
            }
        }
        
        internal static string String_RSSI {
            get {
                return ResourceManager.GetString("String_RSSI", resourceCulture);
            }
        }
        
        internal static string String_Run {
            get {
                return ResourceManager.GetString("String_Run", resourceCulture);
            }
        }
        
        internal static string String_RunNow {
            get {
                return ResourceManager.GetString("String_RunNow", resourceCulture);
            }
        }
        
        internal static string String_RunOnce {
            get {
                return ResourceManager.GetString("String_RunOnce", resourceCulture);
            }
        }
        
        internal static string String_RX {
            get {
                return ResourceManager.GetString("String_RX", resourceCulture);
            }
        }
        
        internal static string String_Saturate {
            get {
                return ResourceManager.GetString("String_Saturate", resourceCulture);
            }
        }
        
        internal static string String_Saturation {
            get {
                return ResourceManager.GetString("String_Saturation", resourceCulture);
            }
        }
        
        internal static string String_Saturday {
            get {
                return ResourceManager.GetString("String_Saturday", resourceCulture);
            }
        }
        
        internal static string String_Save_Directory {
            get {
                return ResourceManager.GetString("String_Save_Directory", resourceCulture);
            }
        }
        
        internal static string String_Save_Settings {
            get {
                return ResourceManager.GetString("String_Save_Settings", resourceCulture);
            }
        }
        
        internal static string String_SaveAs {
            get {
                return ResourceManager.GetString("String_SaveAs", resourceCulture);
            }
        }
        
        internal static string String_Schedule {
            get {
                return ResourceManager.GetString("String_Schedule", resourceCulture);
            }
        }
        
        internal static string String_Schedule_Changes {
            get {
                return ResourceManager.GetString("String_Schedule_Changes", resourceCulture);
            }
        }
        
        internal static string String_Scheduled_Changes {
            get {
                return ResourceManager.GetString("String_Scheduled_Changes", resourceCulture);
            }
        }
        
        internal static string String_Scheduled_ChangesAmp {
            get {
                return ResourceManager.GetString("String_Scheduled_ChangesAmp", resourceCulture);
            }
        }
        
        internal static string String_ScheduleExists {
            get {
                return ResourceManager.GetString("String_ScheduleExists", resourceCulture);
            }
        }
        
        internal static string String_ScheduleMax_Limit {
            get {
                return ResourceManager.GetString("String_ScheduleMax_Limit", resourceCulture);
            }
        }
        
        internal static string String_ScheduleName {
            get {
                return ResourceManager.GetString("String_ScheduleName", resourceCulture);
            }
        }
        
        internal static string String_Schedules {
            get {
                return ResourceManager.GetString("String_Schedules", resourceCulture);
            }
        }
        
        internal static string String_Schedules_Configurations {
            get {
                return ResourceManager.GetString("String_Schedules_Configurations", resourceCulture);
            }
        }
        
        internal static string String_Schedules_Insert_Update {
            get {
                return ResourceManager.GetString("String_Schedules_Insert_Update", resourceCulture);
            }
        }
        
        internal static string String_SchedulesAmp {
            get {
                return ResourceManager.GetString("String_SchedulesAmp", resourceCulture);
            }
        }
        
        internal static string String_ScheduleSettings {
            get {
                return ResourceManager.GetString("String_ScheduleSettings", resourceCulture);
            }
        }
        
        internal static string String_Scheduling_Manager {
            get {
                return ResourceManager.GetString("String_Scheduling_Manager", resourceCulture);
            }
        }
        
        internal static string String_Screen_Name {
            get {
                return ResourceManager.GetString("String_Screen_Name", resourceCulture);
            }
        }
        
        internal static string String_Screen_Privilege {
            get {
                return ResourceManager.GetString("String_Screen_Privilege", resourceCulture);
            }
        }
        
        internal static string String_Script_Code_Editor {
            get {
                return ResourceManager.GetString("String_Script_Code_Editor", resourceCulture);
            }
        }
        
        internal static string String_Script_LicLimit {
            get {
                return ResourceManager.GetString("String_Script_LicLimit", resourceCulture);
            }
        }
        
        internal static string String_Script_Name {
            get {
                return ResourceManager.GetString("String_Script_Name", resourceCulture);
            }
        }
        
        internal static string String_ScriptConfiguration {
            get {
                return ResourceManager.GetString("String_ScriptConfiguration", resourceCulture);
            }
        }
        
        internal static string String_ScriptEditor {
            get {
                return ResourceManager.GetString("String_ScriptEditor", resourceCulture);
            }
        }
        
        internal static string String_Scripting {
            get {
                return ResourceManager.GetString("String_Scripting", resourceCulture);
            }
        }
        
        internal static string String_ScriptingData {
            get {
                return ResourceManager.GetString("String_ScriptingData", resourceCulture);
            }
        }
        
        internal static string String_ScriptLinks {
            get {
                return ResourceManager.GetString("String_ScriptLinks", resourceCulture);
            }
        }
        
        internal static string String_ScriptLinksDetailsView {
            get {
                return ResourceManager.GetString("String_ScriptLinksDetailsView", resourceCulture);
            }
        }
        
        internal static string String_ScriptName {
            get {
                return ResourceManager.GetString("String_ScriptName", resourceCulture);
            }
        }
        
        internal static string String_ScriptScheduler {
            get {
                return ResourceManager.GetString("String_ScriptScheduler", resourceCulture);
            }
        }
        
        internal static string String_ScriptServer {
            get {
                return ResourceManager.GetString("String_ScriptServer", resourceCulture);
            }
        }
        
        internal static string String_ScriptServer_List {
            get {
                return ResourceManager.GetString("String_ScriptServer_List", resourceCulture);
            }
        }
        
        internal static string String_ScriptWizard {
            get {
                return ResourceManager.GetString("String_ScriptWizard", resourceCulture);
            }
        }
        
        internal static string String_Search {
            get {
                return ResourceManager.GetString("String_Search", resourceCulture);
            }
        }
        
        internal static string String_Search_Box {
            get {
                return ResourceManager.GetString("String_Search_Box", resourceCulture);
            }
        }
        
        internal static string String_Searching {
            get {
                return ResourceManager.GetString("String_Searching", resourceCulture);
            }
        }
        
        internal static string String_SearchOnChange {
            get {
                return ResourceManager.GetString("String_SearchOnChange", resourceCulture);
            }
        }
        
        internal static string String_Seconds {
            get {
                return ResourceManager.GetString("String_Seconds", resourceCulture);
            }
        }
        
        internal static string String_SecondsUpperCase {
            get {
                return ResourceManager.GetString("String_SecondsUpperCase", resourceCulture);
            }
        }
        
        internal static string String_Security_Codes_Match {
            get {
                return ResourceManager.GetString("String_Security_Codes_Match", resourceCulture);
            }
        }
        
        internal static string String_Security_Type {
            get {
                return ResourceManager.GetString("String_Security_Type", resourceCulture);
            }
        }
        
        internal static string String_Security_Type_cannot_blank {
            get {
                return ResourceManager.GetString("String_Security_Type_cannot_blank", resourceCulture);
            }
        }
        
        internal static string String_SecurityCode {
            get {
                return ResourceManager.GetString("String_SecurityCode", resourceCulture);
            }
        }
        
        internal static string String_select {
            get {
                return ResourceManager.GetString("String_select", resourceCulture);
            }
        }
        
        internal static string String_select_criteria {
            get {
                return ResourceManager.GetString("String_select_criteria", resourceCulture);
            }
        }
        
        internal static string String_Select_database {
            get {
                return ResourceManager.GetString("String_Select_database", resourceCulture);
            }
        }
        
        internal static string String_Select_Date {
            get {
                return ResourceManager.GetString("String_Select_Date", resourceCulture);
            }
        }
        
        internal static string String_select_DVR_Camera {
            get {
                return ResourceManager.GetString("String_select_DVR_Camera", resourceCulture);
            }
        }
        
        internal static string String_select_DVR_Server {
            get {
                return ResourceManager.GetString("String_select_DVR_Server", resourceCulture);
            }
        }
        
        internal static string String_Select_Event_Category {
            get {
                return ResourceManager.GetString("String_Select_Event_Category", resourceCulture);
            }
        }
        
        internal static string String_Select_Event_Category_Device {
            get {
                return ResourceManager.GetString("String_Select_Event_Category_Device", resourceCulture);
            }
        }
        
        internal static string String_Select_Field {
            get {
                return ResourceManager.GetString("String_Select_Field", resourceCulture);
            }
        }
        
        internal static string String_Select_Gateway_Firmware {
            get {
                return ResourceManager.GetString("String_Select_Gateway_Firmware", resourceCulture);
            }
        }
        
        internal static string String_Select_Logical_Value {
            get {
                return ResourceManager.GetString("String_Select_Logical_Value", resourceCulture);
            }
        }
        
        internal static string String_Select_One_Workstation {
            get {
                return ResourceManager.GetString("String_Select_One_Workstation", resourceCulture);
            }
        }
        
        internal static string String_Select_Reset_APB_Type {
            get {
                return ResourceManager.GetString("String_Select_Reset_APB_Type", resourceCulture);
            }
        }
        
        internal static string String_Select_Time_Schedule {
            get {
                return ResourceManager.GetString("String_Select_Time_Schedule", resourceCulture);
            }
        }
        
        internal static string String_select_Video_Panel {
            get {
                return ResourceManager.GetString("String_select_Video_Panel", resourceCulture);
            }
        }
        
        internal static string String_SelectAll {
            get {
                return ResourceManager.GetString("String_SelectAll", resourceCulture);
            }
        }
        
        internal static string String_SelectAll_Categories {
            get {
                return ResourceManager.GetString("String_SelectAll_Categories", resourceCulture);
            }
        }
        
        internal static string String_SelectAll_Panel {
            get {
                return ResourceManager.GetString("String_SelectAll_Panel", resourceCulture);
            }
        }
        
        internal static string String_SelectAlternativeServer {
            get {
                return ResourceManager.GetString("String_SelectAlternativeServer", resourceCulture);
            }
        }
        
        internal static string String_SelectAtLeastOne {
            get {
                return ResourceManager.GetString("String_SelectAtLeastOne", resourceCulture);
            }
        }
        
        internal static string String_SelectBadgeTemplateName {
            get {
                return ResourceManager.GetString("String_SelectBadgeTemplateName", resourceCulture);
            }
        }
        
        internal static string String_SelectDifferentAlternativeDatasource {
            get {
                return ResourceManager.GetString("String_SelectDifferentAlternativeDatasource", resourceCulture);
            }
        }
        
        internal static string String_Selected_Gateway {
            get {
                return ResourceManager.GetString("String_Selected_Gateway", resourceCulture);
            }
        }
        
        internal static string String_Selected_Gateway_contains_configured_locks {
            get {
                return ResourceManager.GetString("String_Selected_Gateway_contains_configured_locks", resourceCulture);
            }
        }
        
        internal static string String_Selected_Gateway_contains_configured_locks2 {
            get {
                return ResourceManager.GetString("String_Selected_Gateway_contains_configured_locks2", resourceCulture);
            }
        }
        
        internal static string String_Selected_Map_Exists {
            get {
                return ResourceManager.GetString("String_Selected_Map_Exists", resourceCulture);
            }
        }
        
        internal static string String_Selected_Map_Exists_Map {
            get {
                return ResourceManager.GetString("String_Selected_Map_Exists_Map", resourceCulture);
            }
        }
        
        internal static string String_selected_panel_removed {
            get {
                return ResourceManager.GetString("String_selected_panel_removed", resourceCulture);
            }
        }
        
        internal static string String_Selected_Panels {
            get {
                return ResourceManager.GetString("String_Selected_Panels", resourceCulture);
            }
        }
        
        internal static string String_Selected_User_Logout {
            get {
                return ResourceManager.GetString("String_Selected_User_Logout", resourceCulture);
            }
        }
        
        internal static string String_SelectPanelType {
            get {
                return ResourceManager.GetString("String_SelectPanelType", resourceCulture);
            }
        }
        
        internal static string String_SelectScriptServer {
            get {
                return ResourceManager.GetString("String_SelectScriptServer", resourceCulture);
            }
        }
        
        internal static string String_SelectThreatLevel {
            get {
                return ResourceManager.GetString("String_SelectThreatLevel", resourceCulture);
            }
        }
        
        internal static string String_SelScriptType {
            get {
                return ResourceManager.GetString("String_SelScriptType", resourceCulture);
            }
        }
        
        internal static string String_Send_Config_Table_Gateway {
            get {
                return ResourceManager.GetString("String_Send_Config_Table_Gateway", resourceCulture);
            }
        }
        
        internal static string String_Send_Firmware_to_Gateway {
            get {
                return ResourceManager.GetString("String_Send_Firmware_to_Gateway", resourceCulture);
            }
        }
        
        internal static string String_Send_FirmwareAndData_ToAllLock {
            get {
                return ResourceManager.GetString("String_Send_FirmwareAndData_ToAllLock", resourceCulture);
            }
        }
        
        internal static string String_Send_FirmwareAndData_ToLock {
            get {
                return ResourceManager.GetString("String_Send_FirmwareAndData_ToLock", resourceCulture);
            }
        }
        
        internal static string String_Send_SpecificFirmware_ToLock {
            get {
                return ResourceManager.GetString("String_Send_SpecificFirmware_ToLock", resourceCulture);
            }
        }
        
        internal static string String_SendasUNDO {
            get {
                return ResourceManager.GetString("String_SendasUNDO", resourceCulture);
            }
        }
        
        internal static string String_SendingClipGenerationRequest {
            get {
                return ResourceManager.GetString("String_SendingClipGenerationRequest", resourceCulture);
            }
        }
        
        internal static string String_SendingDownloadRequest {
            get {
                return ResourceManager.GetString("String_SendingDownloadRequest", resourceCulture);
            }
        }
        
        internal static string String_SendMobileCredential {
            get {
                return ResourceManager.GetString("String_SendMobileCredential", resourceCulture);
            }
        }
        
        internal static string String_SendTelratixServerCommand {
            get {
                return ResourceManager.GetString("String_SendTelratixServerCommand", resourceCulture);
            }
        }
        
        internal static string String_Sepia {
            get {
                return ResourceManager.GetString("String_Sepia", resourceCulture);
            }
        }
        
        internal static string String_Seq_No {
            get {
                return ResourceManager.GetString("String_Seq_No", resourceCulture);
            }
        }
        
        internal static string String_Server {
            get {
                return ResourceManager.GetString("String_Server", resourceCulture);
            }
        }
        
        internal static string String_Server_And_Database {
            get {
                return ResourceManager.GetString("String_Server_And_Database", resourceCulture);
            }
        }
        
        internal static string String_Server_IP_Address {
            get {
                return ResourceManager.GetString("String_Server_IP_Address", resourceCulture);
            }
        }
        
        internal static string String_Server_Not_Found {
            get {
                return ResourceManager.GetString("String_Server_Not_Found", resourceCulture);
            }
        }
        
        internal static string String_Server_or_Database {
            get {
                return ResourceManager.GetString("String_Server_or_Database", resourceCulture);
            }
        }
        
        internal static string String_Server_Time_Zone {
            get {
                return ResourceManager.GetString("String_Server_Time_Zone", resourceCulture);
            }
        }
        
        internal static string String_ServerIP {
            get {
                return ResourceManager.GetString("String_ServerIP", resourceCulture);
            }
        }
        
        internal static string String_ServerName {
            get {
                return ResourceManager.GetString("String_ServerName", resourceCulture);
            }
        }
        
        internal static string String_Service {
            get {
                return ResourceManager.GetString("String_Service", resourceCulture);
            }
        }
        
        internal static string String_Set {
            get {
                return ResourceManager.GetString("String_Set", resourceCulture);
            }
        }
        
        internal static string String_Set_Clock_All_Gateways {
            get {
                return ResourceManager.GetString("String_Set_Clock_All_Gateways", resourceCulture);
            }
        }
        
        internal static string String_Set_Clock_All_Locks {
            get {
                return ResourceManager.GetString("String_Set_Clock_All_Locks", resourceCulture);
            }
        }
        
        internal static string String_Set_Default_Map {
            get {
                return ResourceManager.GetString("String_Set_Default_Map", resourceCulture);
            }
        }
        
        internal static string String_Set_this_link_to_run_on_a_specific_badge {
            get {
                return ResourceManager.GetString("String_Set_this_link_to_run_on_a_specific_badge", resourceCulture);
            }
        }
        
        internal static string String_SetBadgeAPB {
            get {
                return ResourceManager.GetString("String_SetBadgeAPB", resourceCulture);
            }
        }
        
        internal static string String_SetLinkToRun {
            get {
                return ResourceManager.GetString("String_SetLinkToRun", resourceCulture);
            }
        }
        
        internal static string String_Setting_Initial_Playback {
            get {
                return ResourceManager.GetString("String_Setting_Initial_Playback", resourceCulture);
            }
        }
        
        internal static string String_Settings {
            get {
                return ResourceManager.GetString("String_Settings", resourceCulture);
            }
        }
        
        internal static string String_Setup_Partitions {
            get {
                return ResourceManager.GetString("String_Setup_Partitions", resourceCulture);
            }
        }
        
        internal static string String_Setup_Roles {
            get {
                return ResourceManager.GetString("String_Setup_Roles", resourceCulture);
            }
        }
        
        internal static string String_SetupPartition {
            get {
                return ResourceManager.GetString("String_SetupPartition", resourceCulture);
            }
        }
        
        internal static string String_Seven {
            get {
                return ResourceManager.GetString("String_Seven", resourceCulture);
            }
        }
        
        internal static string String_Sharpen {
            get {
                return ResourceManager.GetString("String_Sharpen", resourceCulture);
            }
        }
        
        internal static string String_Show_Access_List {
            get {
                return ResourceManager.GetString("String_Show_Access_List", resourceCulture);
            }
        }
        
        internal static string String_Show_ActivityLinks {
            get {
                return ResourceManager.GetString("String_Show_ActivityLinks", resourceCulture);
            }
        }
        
        internal static string String_Show_All {
            get {
                return ResourceManager.GetString("String_Show_All", resourceCulture);
            }
        }
        
        internal static string String_Show_All_Except_Valid_Badge {
            get {
                return ResourceManager.GetString("String_Show_All_Except_Valid_Badge", resourceCulture);
            }
        }
        
        internal static string String_Show_APB_Areas_Only {
            get {
                return ResourceManager.GetString("String_Show_APB_Areas_Only", resourceCulture);
            }
        }
        
        internal static string String_Show_APB_Only {
            get {
                return ResourceManager.GetString("String_Show_APB_Only", resourceCulture);
            }
        }
        
        internal static string String_Show_Auto_Acknowledge_All {
            get {
                return ResourceManager.GetString("String_Show_Auto_Acknowledge_All", resourceCulture);
            }
        }
        
        internal static string String_Show_Filter {
            get {
                return ResourceManager.GetString("String_Show_Filter", resourceCulture);
            }
        }
        
        internal static string String_Show_Inputs {
            get {
                return ResourceManager.GetString("String_Show_Inputs", resourceCulture);
            }
        }
        
        internal static string String_Show_Links {
            get {
                return ResourceManager.GetString("String_Show_Links", resourceCulture);
            }
        }
        
        internal static string String_Show_Live_Video {
            get {
                return ResourceManager.GetString("String_Show_Live_Video", resourceCulture);
            }
        }
        
        internal static string String_Show_Partitions {
            get {
                return ResourceManager.GetString("String_Show_Partitions", resourceCulture);
            }
        }
        
        internal static string String_Show_Privileges {
            get {
                return ResourceManager.GetString("String_Show_Privileges", resourceCulture);
            }
        }
        
        internal static string String_Show_Readers {
            get {
                return ResourceManager.GetString("String_Show_Readers", resourceCulture);
            }
        }
        
        internal static string String_Show_Recorded_Video {
            get {
                return ResourceManager.GetString("String_Show_Recorded_Video", resourceCulture);
            }
        }
        
        internal static string String_Show_Relays {
            get {
                return ResourceManager.GetString("String_Show_Relays", resourceCulture);
            }
        }
        
        internal static string String_Show_Snapshot {
            get {
                return ResourceManager.GetString("String_Show_Snapshot", resourceCulture);
            }
        }
        
        internal static string String_Show_TA_Only {
            get {
                return ResourceManager.GetString("String_Show_TA_Only", resourceCulture);
            }
        }
        
        internal static string String_Show_Time_Schedule {
            get {
                return ResourceManager.GetString("String_Show_Time_Schedule", resourceCulture);
            }
        }
        
        internal static string String_ShowAreaPanel {
            get {
                return ResourceManager.GetString("String_ShowAreaPanel", resourceCulture);
            }
        }
        
        internal static string String_ShowAreaZones {
            get {
                return ResourceManager.GetString("String_ShowAreaZones", resourceCulture);
            }
        }
        
        internal static string String_ShowBadgeReIssueInAlertTransaction {
            get {
                return ResourceManager.GetString("String_ShowBadgeReIssueInAlertTransaction", resourceCulture);
            }
        }
        
        internal static string String_ShowComport {
            get {
                return ResourceManager.GetString("String_ShowComport", resourceCulture);
            }
        }
        
        internal static string String_ShowDevice {
            get {
                return ResourceManager.GetString("String_ShowDevice", resourceCulture);
            }
        }
        
        internal static string String_ShowEvents {
            get {
                return ResourceManager.GetString("String_ShowEvents", resourceCulture);
            }
        }
        
        internal static string String_ShowInstructionEditor {
            get {
                return ResourceManager.GetString("String_ShowInstructionEditor", resourceCulture);
            }
        }
        
        internal static string String_ShowPanel {
            get {
                return ResourceManager.GetString("String_ShowPanel", resourceCulture);
            }
        }
        
        internal static string String_ShowPanelAreas {
            get {
                return ResourceManager.GetString("String_ShowPanelAreas", resourceCulture);
            }
        }
        
        internal static string String_ShowPanelZones {
            get {
                return ResourceManager.GetString("String_ShowPanelZones", resourceCulture);
            }
        }
        
        internal static string String_ShowPersonQuickSearch {
            get {
                return ResourceManager.GetString("String_ShowPersonQuickSearch", resourceCulture);
            }
        }
        
        internal static string String_ShowReader {
            get {
                return ResourceManager.GetString("String_ShowReader", resourceCulture);
            }
        }
        
        internal static string String_ShowReaderAccess {
            get {
                return ResourceManager.GetString("String_ShowReaderAccess", resourceCulture);
            }
        }
        
        internal static string String_ShowRelayPanel {
            get {
                return ResourceManager.GetString("String_ShowRelayPanel", resourceCulture);
            }
        }
        
        internal static string String_ShowThis {
            get {
                return ResourceManager.GetString("String_ShowThis", resourceCulture);
            }
        }
        
        internal static string String_ShowUsage {
            get {
                return ResourceManager.GetString("String_ShowUsage", resourceCulture);
            }
        }
        
        internal static string String_ShowVideo {
            get {
                return ResourceManager.GetString("String_ShowVideo", resourceCulture);
            }
        }
        
        internal static string String_ShowZoneAreas {
            get {
                return ResourceManager.GetString("String_ShowZoneAreas", resourceCulture);
            }
        }
        
        internal static string String_ShowZonePanel {
            get {
                return ResourceManager.GetString("String_ShowZonePanel", resourceCulture);
            }
        }
        
        internal static string String_Shunt_Group {
            get {
                return ResourceManager.GetString("String_Shunt_Group", resourceCulture);
            }
        }
        
        internal static string String_ShuntGroupActive {
            get {
                return ResourceManager.GetString("String_ShuntGroupActive", resourceCulture);
            }
        }
        
        internal static string String_ShuntGroups {
            get {
                return ResourceManager.GetString("String_ShuntGroups", resourceCulture);
            }
        }
        
        internal static string String_ShuntRelay {
            get {
                return ResourceManager.GetString("String_ShuntRelay", resourceCulture);
            }
        }
        
        internal static string String_ShuntScreen {
            get {
                return ResourceManager.GetString("String_ShuntScreen", resourceCulture);
            }
        }
        
        internal static string String_Shutdown {
            get {
                return ResourceManager.GetString("String_Shutdown", resourceCulture);
            }
        }
        
        internal static string String_Signal {
            get {
                return ResourceManager.GetString("String_Signal", resourceCulture);
            }
        }
        
        internal static string String_SignalViewer {
            get {
                return ResourceManager.GetString("String_SignalViewer", resourceCulture);
            }
        }
        
        internal static string String_Single {
            get {
                return ResourceManager.GetString("String_Single", resourceCulture);
            }
        }
        
        internal static string String_Single_Category {
            get {
                return ResourceManager.GetString("String_Single_Category", resourceCulture);
            }
        }
        
        internal static string String_Six {
            get {
                return ResourceManager.GetString("String_Six", resourceCulture);
            }
        }
        
        internal static string String_SMS_Provider_Setting {
            get {
                return ResourceManager.GetString("String_SMS_Provider_Setting", resourceCulture);
            }
        }
        
        internal static string String_SmsDomainFieldName {
            get {
                return ResourceManager.GetString("String_SmsDomainFieldName", resourceCulture);
            }
        }
        
        internal static string String_SmtpPortFieldName {
            get {
                return ResourceManager.GetString("String_SmtpPortFieldName", resourceCulture);
            }
        }
        
        internal static string String_SmtpServerNameFieldName {
            get {
                return ResourceManager.GetString("String_SmtpServerNameFieldName", resourceCulture);
            }
        }
        
        internal static string String_So_You_Unable_Preview_Print {
            get {
                return ResourceManager.GetString("String_So_You_Unable_Preview_Print", resourceCulture);
            }
        }
        
        internal static string String_Socket_Alert {
            get {
                return ResourceManager.GetString("String_Socket_Alert", resourceCulture);
            }
        }
        
        internal static string String_SoftwareElevCtrl {
            get {
                return ResourceManager.GetString("String_SoftwareElevCtrl", resourceCulture);
            }
        }
        
        internal static string String_Some_Feature_May_Not_Work {
            get {
                return ResourceManager.GetString("String_Some_Feature_May_Not_Work", resourceCulture);
            }
        }
        
        internal static string String_Sort_Criteria_Form {
            get {
                return ResourceManager.GetString("String_Sort_Criteria_Form", resourceCulture);
            }
        }
        
        internal static string String_Sort_Option {
            get {
                return ResourceManager.GetString("String_Sort_Option", resourceCulture);
            }
        }
        
        internal static string String_Sort_Order_General {
            get {
                return ResourceManager.GetString("String_Sort_Order_General", resourceCulture);
            }
        }
    }
}
