namespace VelriRex.Languages.Properties {
    internal partial class Resources {
        
        internal static string String_CSharp {
            get {
                return ResourceManager.GetString("String_CSharp", resourceCulture);
            }
        }
        
        internal static string String_CSIP_Address {
            get {
                return ResourceManager.GetString("String_CSIP_Address", resourceCulture);
            }
        }
        
        internal static string String_CSServer {
            get {
                return ResourceManager.GetString("String_CSServer", resourceCulture);
            }
        }
        
        internal static string String_Current_Password {
            get {
                return ResourceManager.GetString("String_Current_Password", resourceCulture);
            }
        }
        
        internal static string String_Current_Status {
            get {
                return ResourceManager.GetString("String_Current_Status", resourceCulture);
            }
        }
        
        internal static string String_Custom_Field {
            get {
                return ResourceManager.GetString("String_Custom_Field", resourceCulture);
            }
        }
        
        internal static string String_Custom_Field_Len {
            get {
                return ResourceManager.GetString("String_Custom_Field_Len", resourceCulture);
            }
        }
        
        internal static string String_Custom_Field_Name {
            get {
                return ResourceManager.GetString("String_Custom_Field_Name", resourceCulture);
            }
        }
        
        internal static string String_Custom_Field_Tree {
            get {
                return ResourceManager.GetString("String_Custom_Field_Tree", resourceCulture);
            }
        }
        
        internal static string String_Custom_Mapped_Fields {
            get {
                return ResourceManager.GetString("String_Custom_Mapped_Fields", resourceCulture);
            }
        }
        
        internal static string String_Custom_Plugin {
            get {
                return ResourceManager.GetString("String_Custom_Plugin", resourceCulture);
            }
        }
        
        internal static string String_CustomFieldsValues {
            get {
                return ResourceManager.GetString("String_CustomFieldsValues", resourceCulture);
            }
        }
        
        internal static string String_Customize_Icon {
            get {
                return ResourceManager.GetString("String_Customize_Icon", resourceCulture);
            }
        }
        
        internal static string String_CustomMemo {
            get {
                return ResourceManager.GetString("String_CustomMemo", resourceCulture);
            }
        }
        
        internal static string String_CustomMenu {
            get {
                return ResourceManager.GetString("String_CustomMenu", resourceCulture);
            }
        }
        
        internal static string String_CustomMenu_Grid {
            get {
                return ResourceManager.GetString("String_CustomMenu_Grid", resourceCulture);
            }
        }
        
        internal static string String_CustomMenuRemoveMsg1 {
            get {
                return ResourceManager.GetString("String_CustomMenuRemoveMsg1", resourceCulture);
            }
        }
        
        internal static string String_CustomMenuRemoveMsg2 {
            get {
                return ResourceManager.GetString("String_CustomMenuRemoveMsg2", resourceCulture);
            }
        }
        
        internal static string String_Daily {
            get {
                return ResourceManager.GetString("String_Daily", resourceCulture);
            }
        }
        
        internal static string String_DailyTotal {
            get {
                return ResourceManager.GetString("String_DailyTotal", resourceCulture);
            }
        }
        
        internal static string String_Data_Loss_Detail {
            get {
                return ResourceManager.GetString("String_Data_Loss_Detail", resourceCulture);
            }
        }
        
        internal static string String_Data_Lost_Overflow_Events {
            get {
                return ResourceManager.GetString("String_Data_Lost_Overflow_Events", resourceCulture);
            }
        }
        
        internal static string String_Data_Restored {
            get {
                return ResourceManager.GetString("String_Data_Restored", resourceCulture);
            }
        }
        
        internal static string String_Database {
            get {
                return ResourceManager.GetString("String_Database", resourceCulture);
            }
        }
        
        internal static string String_Database_NotConfigured {
            get {
                return ResourceManager.GetString("String_Database_NotConfigured", resourceCulture);
            }
        }
        
        internal static string String_DatabaseSetup {
            get {
                return ResourceManager.GetString("String_DatabaseSetup", resourceCulture);
            }
        }
        
        internal static string String_DataChannelScreen {
            get {
                return ResourceManager.GetString("String_DataChannelScreen", resourceCulture);
            }
        }
        
        internal static string String_Date {
            get {
                return ResourceManager.GetString("String_Date", resourceCulture);
            }
        }
        
        internal static string String_Date_From {
            get {
                return ResourceManager.GetString("String_Date_From", resourceCulture);
            }
        }
        
        internal static string String_Date_Range {
            get {
                return ResourceManager.GetString("String_Date_Range", resourceCulture);
            }
        }
        
        internal static string String_Date_Time {
            get {
                return ResourceManager.GetString("String_Date_Time", resourceCulture);
            }
        }
        
        internal static string String_Date_To {
            get {
                return ResourceManager.GetString("String_Date_To", resourceCulture);
            }
        }
        
        internal static string String_DateRange {
            get {
                return ResourceManager.GetString("String_DateRange", resourceCulture);
            }
        }
        
        internal static string String_Day {
            get {
                return ResourceManager.GetString("String_Day", resourceCulture);
            }
        }
        
        internal static string String_Day_From {
            get {
                return ResourceManager.GetString("String_Day_From", resourceCulture);
            }
        }
        
        internal static string String_Day_To {
            get {
                return ResourceManager.GetString("String_Day_To", resourceCulture);
            }
        }
        
        internal static string String_DayofWeek {
            get {
                return ResourceManager.GetString("String_DayofWeek", resourceCulture);
            }
        }
        
        internal static string String_DB_Size {
            get {
                return ResourceManager.GetString("String_DB_Size", resourceCulture);
            }
        }
        
        internal static string String_Deactivate {
            get {
                return ResourceManager.GetString("String_Deactivate", resourceCulture);
            }
        }
        
        internal static string String_DeactivateLockdownContexMenu {
            get {
                return ResourceManager.GetString("String_DeactivateLockdownContexMenu", resourceCulture);
            }
        }
        
        internal static string String_DeactivateThreatLevelContexMenu {
            get {
                return ResourceManager.GetString("String_DeactivateThreatLevelContexMenu", resourceCulture);
            }
        }
        
        internal static string String_Debug_Log {
            get {
                return ResourceManager.GetString("String_Debug_Log", resourceCulture);
            }
        }
        
        internal static string String_DEC_Mode {
            get {
                return ResourceManager.GetString("String_DEC_Mode", resourceCulture);
            }
        }
        
        internal static string String_DEC_Reader {
            get {
                return ResourceManager.GetString("String_DEC_Reader", resourceCulture);
            }
        }
        
        internal static string String_DedicatedAccess {
            get {
                return ResourceManager.GetString("String_DedicatedAccess", resourceCulture);
            }
        }
        
        internal static string String_DedicatedAgGroup {
            get {
                return ResourceManager.GetString("String_DedicatedAgGroup", resourceCulture);
            }
        }
        
        internal static string String_Default {
            get {
                return ResourceManager.GetString("String_Default", resourceCulture);
            }
        }
        
        internal static string String_Default_floor {
            get {
                return ResourceManager.GetString("String_Default_floor", resourceCulture);
            }
        }
        
        internal static string String_Default_Floors_List {
            get {
                return ResourceManager.GetString("String_Default_Floors_List", resourceCulture);
            }
        }
        
        internal static string String_Default_Gateway {
            get {
                return ResourceManager.GetString("String_Default_Gateway", resourceCulture);
            }
        }
        
        internal static string String_Default_Mapped_Fields {
            get {
                return ResourceManager.GetString("String_Default_Mapped_Fields", resourceCulture);
            }
        }
        
        internal static string String_Default_Value {
            get {
                return ResourceManager.GetString("String_Default_Value", resourceCulture);
            }
        }
        
        internal static string String_Defaults {
            get {
                return ResourceManager.GetString("String_Defaults", resourceCulture);
            }
        }
        
        internal static string String_Delete {
            get {
                return ResourceManager.GetString("String_Delete", resourceCulture);
            }
        }
        
        internal static string String_Delete_Field {
            get {
                return ResourceManager.GetString("String_Delete_Field", resourceCulture);
            }
        }
        
        internal static string String_Delete_MessageTemplate_Prompt {
            get {
                return ResourceManager.GetString("String_Delete_MessageTemplate_Prompt", resourceCulture);
            }
        }
        
        internal static string String_Delete_Tab {
            get {
                return ResourceManager.GetString("String_Delete_Tab", resourceCulture);
            }
        }
        
        internal static string String_Deleted_Not_Restore {
            get {
                return ResourceManager.GetString("String_Deleted_Not_Restore", resourceCulture);
            }
        }
        
        internal static string String_DeleteDetailPrompt {
            get {
                return ResourceManager.GetString("String_DeleteDetailPrompt", resourceCulture);
            }
        }
        
        internal static string String_DeleteMessage {
            get {
                return ResourceManager.GetString("String_DeleteMessage", resourceCulture);
            }
        }
        
        internal static string String_DeletePrompt {
            get {
                return ResourceManager.GetString("String_DeletePrompt", resourceCulture);
            }
        }
        
        internal static string String_DeleteTemplate {
            get {
                return ResourceManager.GetString("String_DeleteTemplate", resourceCulture);
            }
        }
        
        internal static string String_DeleteTransactionHistory {
            get {
                return ResourceManager.GetString("String_DeleteTransactionHistory", resourceCulture);
            }
        }
        
        internal static string String_Deleting_Badges {
            get {
                return ResourceManager.GetString("String_Deleting_Badges", resourceCulture);
            }
        }
        
        internal static string String_DenyCategory {
            get {
                return ResourceManager.GetString("String_DenyCategory", resourceCulture);
            }
        }
        
        internal static string String_Department {
            get {
                return ResourceManager.GetString("String_Department", resourceCulture);
            }
        }
        
        internal static string String_DepartmentName {
            get {
                return ResourceManager.GetString("String_DepartmentName", resourceCulture);
            }
        }
        
        internal static string String_Dept {
            get {
                return ResourceManager.GetString("String_Dept", resourceCulture);
            }
        }
        
        internal static string String_DeptID {
            get {
                return ResourceManager.GetString("String_DeptID", resourceCulture);
            }
        }
        
        internal static string String_Description {
            get {
                return ResourceManager.GetString("String_Description", resourceCulture);
            }
        }
        
        internal static string String_Description_Text {
            get {
                return ResourceManager.GetString("String_Description_Text", resourceCulture);
            }
        }
        
        internal static string String_Destination {
            get {
                return ResourceManager.GetString("String_Destination", resourceCulture);
            }
        }
        
        internal static string String_Destination_Database {
            get {
                return ResourceManager.GetString("String_Destination_Database", resourceCulture);
            }
        }
        
        internal static string String_DestinationServer {
            get {
                return ResourceManager.GetString("String_DestinationServer", resourceCulture);
            }
        }
        
        internal static string String_Device {
            get {
                return ResourceManager.GetString("String_Device", resourceCulture);
            }
        }
        
        internal static string String_Device_associated_with_the_script {
            get {
                return ResourceManager.GetString("String_Device_associated_with_the_script", resourceCulture);
            }
        }
        
        internal static string String_Device_Control {
            get {
                return ResourceManager.GetString("String_Device_Control", resourceCulture);
            }
        }
        
        internal static string String_Device_Control_Menu {
            get {
                return ResourceManager.GetString("String_Device_Control_Menu", resourceCulture);
            }
        }
        
        internal static string String_Device_Finder {
            get {
                return ResourceManager.GetString("String_Device_Finder", resourceCulture);
            }
        }
        
        internal static string String_Device_ID {
            get {
                return ResourceManager.GetString("String_Device_ID", resourceCulture);
            }
        }
        
        internal static string String_Device_List_Group {
            get {
                return ResourceManager.GetString("String_Device_List_Group", resourceCulture);
            }
        }
        
        internal static string String_Device_Name {
            get {
                return ResourceManager.GetString("String_Device_Name", resourceCulture);
            }
        }
        
        internal static string String_Device_Remove {
            get {
                return ResourceManager.GetString("String_Device_Remove", resourceCulture);
            }
        }
        
        internal static string String_Device_Search_Completed {
            get {
                return ResourceManager.GetString("String_Device_Search_Completed", resourceCulture);
            }
        }
        
        internal static string String_Device_Status {
            get {
                return ResourceManager.GetString("String_Device_Status", resourceCulture);
            }
        }
        
        internal static string string_DeviceFilter {
            get {
                return ResourceManager.GetString("string_DeviceFilter", resourceCulture);
            }
        }
        
        internal static string String_DeviceHolidayCalendar {
            get {
                return ResourceManager.GetString("String_DeviceHolidayCalendar", resourceCulture);
            }
        }
        
        internal static string String_DevicePartition {
            get {
                return ResourceManager.GetString("String_DevicePartition", resourceCulture);
            }
        }
        
        internal static string String_Devices_Group_Box {
            get {
                return ResourceManager.GetString("String_Devices_Group_Box", resourceCulture);
            }
        }
        
        internal static string String_DHCP_Name {
            get {
                return ResourceManager.GetString("String_DHCP_Name", resourceCulture);
            }
        }
        
        internal static string String_Dialup {
            get {
                return ResourceManager.GetString("String_Dialup", resourceCulture);
            }
        }
        
        internal static string String_Disability {
            get {
                return ResourceManager.GetString("String_Disability", resourceCulture);
            }
        }
        
        internal static string String_Disable {
            get {
                return ResourceManager.GetString("String_Disable", resourceCulture);
            }
        }
        
        internal static string String_Disable_Architect_Button {
            get {
                return ResourceManager.GetString("String_Disable_Architect_Button", resourceCulture);
            }
        }
        
        internal static string String_Disable_Auto_PopUp {
            get {
                return ResourceManager.GetString("String_Disable_Auto_PopUp", resourceCulture);
            }
        }
        
        internal static string String_Disable_Bypass {
            get {
                return ResourceManager.GetString("String_Disable_Bypass", resourceCulture);
            }
        }
        
        internal static string String_Disable_Events {
            get {
                return ResourceManager.GetString("String_Disable_Events", resourceCulture);
            }
        }
        
        internal static string String_DisableBadge {
            get {
                return ResourceManager.GetString("String_DisableBadge", resourceCulture);
            }
        }
        
        internal static string String_Disabled {
            get {
                return ResourceManager.GetString("String_Disabled", resourceCulture);
            }
        }
        
        internal static string String_Disabled_and_Open {
            get {
                return ResourceManager.GetString("String_Disabled_and_Open", resourceCulture);
            }
        }
        
        internal static string String_Disabled_Badge {
            get {
                return ResourceManager.GetString("String_Disabled_Badge", resourceCulture);
            }
        }
        
        internal static string String_DisableEventMessage {
            get {
                return ResourceManager.GetString("String_DisableEventMessage", resourceCulture);
            }
        }
        
        internal static string String_DisableLog {
            get {
                return ResourceManager.GetString("String_DisableLog", resourceCulture);
            }
        }
        
        internal static string String_disconnected {
            get {
                return ResourceManager.GetString("String_disconnected", resourceCulture);
            }
        }
        
        internal static string String_Discover {
            get {
                return ResourceManager.GetString("String_Discover", resourceCulture);
            }
        }
        
        internal static string String_Discover_Gateways {
            get {
                return ResourceManager.GetString("String_Discover_Gateways", resourceCulture);
            }
        }
        
        internal static string String_Discover_Locks {
            get {
                return ResourceManager.GetString("String_Discover_Locks", resourceCulture);
            }
        }
        
        internal static string String_Discover_new_Locks_Gateway {
            get {
                return ResourceManager.GetString("String_Discover_new_Locks_Gateway", resourceCulture);
            }
        }
        
        internal static string String_Discover_new_Networx_Gateways {
            get {
                return ResourceManager.GetString("String_Discover_new_Networx_Gateways", resourceCulture);
            }
        }
        
        internal static string String_Discover_Replace_Gateways {
            get {
                return ResourceManager.GetString("String_Discover_Replace_Gateways", resourceCulture);
            }
        }
        
        internal static string String_Discovering_Gateways {
            get {
                return ResourceManager.GetString("String_Discovering_Gateways", resourceCulture);
            }
        }
        
        internal static string String_Discovering_Locks {
            get {
                return ResourceManager.GetString("String_Discovering_Locks", resourceCulture);
            }
        }
        
        internal static string String_Display {
            get {
                return ResourceManager.GetString("String_Display", resourceCulture);
            }
        }
        
        internal static string String_Display_Configured_Locks {
            get {
                return ResourceManager.GetString("String_Display_Configured_Locks", resourceCulture);
            }
        }
        
        internal static string String_Do_Not_Show {
            get {
                return ResourceManager.GetString("String_Do_Not_Show", resourceCulture);
            }
        }
        
        internal static string String_Do_Not_Show_TA {
            get {
                return ResourceManager.GetString("String_Do_Not_Show_TA", resourceCulture);
            }
        }
        
        internal static string String_Do_you_want_make_Lock {
            get {
                return ResourceManager.GetString("String_Do_you_want_make_Lock", resourceCulture);
            }
        }
        
        internal static string String_Do_you_want_Remove_Lock {
            get {
                return ResourceManager.GetString("String_Do_you_want_Remove_Lock", resourceCulture);
            }
        }
        
        internal static string String_Do_you_want_to_continue {
            get {
                return ResourceManager.GetString("String_Do_you_want_to_continue", resourceCulture);
            }
        }
        
        internal static string String_Do_you_want_to_download_firmware {
            get {
                return ResourceManager.GetString("String_Do_you_want_to_download_firmware", resourceCulture);
            }
        }
        
        internal static string String_Do_you_want_to_download_firmware_byType {
            get {
                return ResourceManager.GetString("String_Do_you_want_to_download_firmware_byType", resourceCulture);
            }
        }
        
        internal static string String_Do_you_want_to_make_this_Gateway {
            get {
                return ResourceManager.GetString("String_Do_you_want_to_make_this_Gateway", resourceCulture);
            }
        }
        
        internal static string String_do_you_want_to_save {
            get {
                return ResourceManager.GetString("String_do_you_want_to_save", resourceCulture);
            }
        }
        
        internal static string String_Do_you_want_to_send_data_lock {
            get {
                return ResourceManager.GetString("String_Do_you_want_to_send_data_lock", resourceCulture);
            }
        }
        
        internal static string String_Do_you_want_to_Update_Gateways_Locks_Status {
            get {
                return ResourceManager.GetString("String_Do_you_want_to_Update_Gateways_Locks_Status", resourceCulture);
            }
        }
        
        internal static string String_Done {
            get {
                return ResourceManager.GetString("String_Done", resourceCulture);
            }
        }
        
        internal static string String_Door {
            get {
                return ResourceManager.GetString("String_Door", resourceCulture);
            }
        }
        
        internal static string String_Door_Action_Group {
            get {
                return ResourceManager.GetString("String_Door_Action_Group", resourceCulture);
            }
        }
        
        internal static string String_Door_Grid {
            get {
                return ResourceManager.GetString("String_Door_Grid", resourceCulture);
            }
        }
        
        internal static string String_DOOR_is_Secure {
            get {
                return ResourceManager.GetString("String_DOOR_is_Secure", resourceCulture);
            }
        }
        
        internal static string String_Door_Secure_ {
            get {
                return ResourceManager.GetString("String_Door_Secure.", resourceCulture);
            }
        }
        
        internal static string String_Door_Unlocked {
            get {
                return ResourceManager.GetString("String_Door_Unlocked", resourceCulture);
            }
        }
        
        internal static string String_DoorControl {
            get {
                return ResourceManager.GetString("String_DoorControl", resourceCulture);
            }
        }
        
        internal static string String_Doors {
            get {
                return ResourceManager.GetString("String_Doors", resourceCulture);
            }
        }
        
        internal static string String_DoorsAmp {
            get {
                return ResourceManager.GetString("String_DoorsAmp", resourceCulture);
            }
        }
        
        internal static string String_DoorShunting {
            get {
                return ResourceManager.GetString("String_DoorShunting", resourceCulture);
            }
        }
        
        internal static string String_Double_Tap_Mode {
            get {
                return ResourceManager.GetString("String_Double_Tap_Mode", resourceCulture);
            }
        }
        
        internal static string String_Download {
            get {
                return ResourceManager.GetString("String_Download", resourceCulture);
            }
        }
        
        internal static string String_Download_All_Selected_Locks {
            get {
                return ResourceManager.GetString("String_Download_All_Selected_Locks", resourceCulture);
            }
        }
        
        internal static string String_Download_Lock_Firmware {
            get {
                return ResourceManager.GetString("String_Download_Lock_Firmware", resourceCulture);
            }
        }
        
        internal static string String_Download_Locks_Having_Different_Firmware {
            get {
                return ResourceManager.GetString("String_Download_Locks_Having_Different_Firmware", resourceCulture);
            }
        }
        
        internal static string String_Download_Required {
            get {
                return ResourceManager.GetString("String_Download_Required", resourceCulture);
            }
        }
        
        internal static string String_Downloading_firmware {
            get {
                return ResourceManager.GetString("String_Downloading_firmware", resourceCulture);
            }
        }
        
        internal static string String_DownloadingClip {
            get {
                return ResourceManager.GetString("String_DownloadingClip", resourceCulture);
            }
        }
        
        internal static string String_Duplicate_Field_Names {
            get {
                return ResourceManager.GetString("String_Duplicate_Field_Names", resourceCulture);
            }
        }
        
        internal static string String_Duplicate_Map {
            get {
                return ResourceManager.GetString("String_Duplicate_Map", resourceCulture);
            }
        }
        
        internal static string String_Duplicate_MessageTemplateID_Found {
            get {
                return ResourceManager.GetString("String_Duplicate_MessageTemplateID_Found", resourceCulture);
            }
        }
        
        internal static string String_Duplicate_Tab_Names {
            get {
                return ResourceManager.GetString("String_Duplicate_Tab_Names", resourceCulture);
            }
        }
        
        internal static string String_DuplicateFacilityValue_Found {
            get {
                return ResourceManager.GetString("String_DuplicateFacilityValue_Found", resourceCulture);
            }
        }
        
        internal static string String_DuplicateUNCName {
            get {
                return ResourceManager.GetString("String_DuplicateUNCName", resourceCulture);
            }
        }
        
        internal static string String_DVR {
            get {
                return ResourceManager.GetString("String_DVR", resourceCulture);
            }
        }
        
        internal static string String_Dvr_AdminPrivilege {
            get {
                return ResourceManager.GetString("String_Dvr_AdminPrivilege", resourceCulture);
            }
        }
        
        internal static string String_DVR_CamAccess {
            get {
                return ResourceManager.GetString("String_DVR_CamAccess", resourceCulture);
            }
        }
        
        internal static string String_DVR_Cameras {
            get {
                return ResourceManager.GetString("String_DVR_Cameras", resourceCulture);
            }
        }
        
        internal static string String_DVR_Configuration {
            get {
                return ResourceManager.GetString("String_DVR_Configuration", resourceCulture);
            }
        }
        
        internal static string String_Dvr_Contact_Tech {
            get {
                return ResourceManager.GetString("String_Dvr_Contact_Tech", resourceCulture);
            }
        }
        
        internal static string String_Dvr_Dest_Unreachable {
            get {
                return ResourceManager.GetString("String_Dvr_Dest_Unreachable", resourceCulture);
            }
        }
        
        internal static string String_DVR_Display_Settings {
            get {
                return ResourceManager.GetString("String_DVR_Display_Settings", resourceCulture);
            }
        }
        
        internal static string String_DVR_IPAlreadyExists {
            get {
                return ResourceManager.GetString("String_DVR_IPAlreadyExists", resourceCulture);
            }
        }
        
        internal static string String_DVR_LicLimit {
            get {
                return ResourceManager.GetString("String_DVR_LicLimit", resourceCulture);
            }
        }
        
        internal static string String_DVR_PasswordMismatch {
            get {
                return ResourceManager.GetString("String_DVR_PasswordMismatch", resourceCulture);
            }
        }
        
        internal static string String_DVR_PWD_NULL {
            get {
                return ResourceManager.GetString("String_DVR_PWD_NULL", resourceCulture);
            }
        }
        
        internal static string String_DVR_Server_Group {
            get {
                return ResourceManager.GetString("String_DVR_Server_Group", resourceCulture);
            }
        }
        
        internal static string String_DVR_Server_IP {
            get {
                return ResourceManager.GetString("String_DVR_Server_IP", resourceCulture);
            }
        }
        
        internal static string String_Dvr_Server_Not_Active {
            get {
                return ResourceManager.GetString("String_Dvr_Server_Not_Active", resourceCulture);
            }
        }
        
        internal static string String_DVR_Server_Type {
            get {
                return ResourceManager.GetString("String_DVR_Server_Type", resourceCulture);
            }
        }
        
        internal static string String_DVR_Servers {
            get {
                return ResourceManager.GetString("String_DVR_Servers", resourceCulture);
            }
        }
        
        internal static string String_DVR_Speed {
            get {
                return ResourceManager.GetString("String_DVR_Speed", resourceCulture);
            }
        }
        
        internal static string String_Dvr_SvrIpChanged {
            get {
                return ResourceManager.GetString("String_Dvr_SvrIpChanged", resourceCulture);
            }
        }
        
        internal static string String_DVR_User_Name {
            get {
                return ResourceManager.GetString("String_DVR_User_Name", resourceCulture);
            }
        }
        
        internal static string String_DVRCamera {
            get {
                return ResourceManager.GetString("String_DVRCamera", resourceCulture);
            }
        }
        
        internal static string String_DVRForcedRecording {
            get {
                return ResourceManager.GetString("String_DVRForcedRecording", resourceCulture);
            }
        }
        
        internal static string String_DVRPTZPreset {
            get {
                return ResourceManager.GetString("String_DVRPTZPreset", resourceCulture);
            }
        }
        
        internal static string String_DVRRecordingSchedule {
            get {
                return ResourceManager.GetString("String_DVRRecordingSchedule", resourceCulture);
            }
        }
        
        internal static string String_DVRServer {
            get {
                return ResourceManager.GetString("String_DVRServer", resourceCulture);
            }
        }
        
        internal static string String_DVRServer_Not_config {
            get {
                return ResourceManager.GetString("String_DVRServer_Not_config", resourceCulture);
            }
        }
        
        internal static string String_DVRServerName {
            get {
                return ResourceManager.GetString("String_DVRServerName", resourceCulture);
            }
        }
        
        internal static string String_DVRVideo {
            get {
                return ResourceManager.GetString("String_DVRVideo", resourceCulture);
            }
        }
        
        internal static string String_Edit {
            get {
                return ResourceManager.GetString("String_Edit", resourceCulture);
            }
        }
        
        internal static string String_Edit_Map {
            get {
                return ResourceManager.GetString("String_Edit_Map", resourceCulture);
            }
        }
        
        internal static string String_Edit_TELRATIX_Server {
            get {
                return ResourceManager.GetString("String_Edit_TELRATIX_Server", resourceCulture);
            }
        }
        
        internal static string String_EditCentralStation {
            get {
                return ResourceManager.GetString("String_EditCentralStation", resourceCulture);
            }
        }
        
        internal static string String_EditFacBadge {
            get {
                return ResourceManager.GetString("String_EditFacBadge", resourceCulture);
            }
        }
        
        internal static string String_Effect {
            get {
                return ResourceManager.GetString("String_Effect", resourceCulture);
            }
        }
        
        internal static string String_Effects {
            get {
                return ResourceManager.GetString("String_Effects", resourceCulture);
            }
        }
        
        internal static string String_Eight {
            get {
                return ResourceManager.GetString("String_Eight", resourceCulture);
            }
        }
        
        internal static string String_Elev_ctrl_Dec_Mode {
            get {
                return ResourceManager.GetString("String_Elev_ctrl_Dec_Mode", resourceCulture);
            }
        }
        
        internal static string String_Elevator {
            get {
                return ResourceManager.GetString("String_Elevator", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg1 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg1", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg10 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg10", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg11 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg11", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg12 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg12", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg13 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg13", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg14 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg14", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg15 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg15", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg16 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg16", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg17 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg17", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg18 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg18", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg2 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg2", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg3 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg3", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg4 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg4", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg5 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg5", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg6 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg6", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg7 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg7", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg8 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg8", resourceCulture);
            }
        }
        
        internal static string String_Elevator_AuditMsg9 {
            get {
                return ResourceManager.GetString("String_Elevator_AuditMsg9", resourceCulture);
            }
        }
        
        internal static string String_Elevator_backup {
            get {
                return ResourceManager.GetString("String_Elevator_backup", resourceCulture);
            }
        }
        
        internal static string String_Elevator_Events {
            get {
                return ResourceManager.GetString("String_Elevator_Events", resourceCulture);
            }
        }
        
        internal static string String_Elevator_Facilities {
            get {
                return ResourceManager.GetString("String_Elevator_Facilities", resourceCulture);
            }
        }
        
        internal static string String_Elevator_Facility_Insert_Update {
            get {
                return ResourceManager.GetString("String_Elevator_Facility_Insert_Update", resourceCulture);
            }
        }
        
        internal static string String_Elevator_Facility_Name {
            get {
                return ResourceManager.GetString("String_Elevator_Facility_Name", resourceCulture);
            }
        }
        
        internal static string String_Elevator_Floor_Insert_Update {
            get {
                return ResourceManager.GetString("String_Elevator_Floor_Insert_Update", resourceCulture);
            }
        }
        
        internal static string String_Elevator_Floors {
            get {
                return ResourceManager.GetString("String_Elevator_Floors", resourceCulture);
            }
        }
        
        internal static string String_Elevator_Floors_Configurations {
            get {
                return ResourceManager.GetString("String_Elevator_Floors_Configurations", resourceCulture);
            }
        }
        
        internal static string String_Elevator_Primary {
            get {
                return ResourceManager.GetString("String_Elevator_Primary", resourceCulture);
            }
        }
        
        internal static string String_Elevator_SecuKeyQuestion {
            get {
                return ResourceManager.GetString("String_Elevator_SecuKeyQuestion", resourceCulture);
            }
        }
        
        internal static string String_Elevator_Security_IP_Add {
            get {
                return ResourceManager.GetString("String_Elevator_Security_IP_Add", resourceCulture);
            }
        }
        
        internal static string String_Elevator_Server {
            get {
                return ResourceManager.GetString("String_Elevator_Server", resourceCulture);
            }
        }
        
        internal static string String_Elevator_Server_assigned {
            get {
                return ResourceManager.GetString("String_Elevator_Server_assigned", resourceCulture);
            }
        }
    }
}
