namespace VelriRex.Languages.Properties {
    internal partial class Resources {

		internal static string String_Elevator_Server_Insert_Update {
			get {
				return ResourceManager.GetString("String_Elevator_Server_Insert_Update", resourceCulture);
			}
		}

		internal static string String_Elevator_Servers {
			get {
				return ResourceManager.GetString("String_Elevator_Servers", resourceCulture);
			}
		}

		internal static string String_Elevator_WebConfig {
			get {
				return ResourceManager.GetString("String_Elevator_WebConfig", resourceCulture);
			}
		}

		internal static string String_Elevator_WebConfiguration {
			get {
				return ResourceManager.GetString("String_Elevator_WebConfiguration", resourceCulture);
			}
		}

		internal static string String_ElevatorFacility {
			get {
				return ResourceManager.GetString("String_ElevatorFacility", resourceCulture);
			}
		}
		
		internal static string String_ElevatorFacilityAlreadyExits {
			get {
				return ResourceManager.GetString("String_ElevatorFacilityAlreadyExits", resourceCulture);
			}
		}
		
		internal static string String_ElevatorFacilityCanNoBlank {
			get {
				return ResourceManager.GetString("String_ElevatorFacilityCanNoBlank", resourceCulture);
			}
		}
		
		internal static string String_ElevatorFloor {
			get {
				return ResourceManager.GetString("String_ElevatorFloor", resourceCulture);
			}
		}
		
		internal static string String_ElevatorServer {
			get {
				return ResourceManager.GetString("String_ElevatorServer", resourceCulture);
			}
		}
		
		internal static string String_ElevatorServerAlreadyExits {
			get {
				return ResourceManager.GetString("String_ElevatorServerAlreadyExits", resourceCulture);
			}
		}
		
		internal static string String_Elevetor_Door {
			get {
				return ResourceManager.GetString("String_Elevetor_Door", resourceCulture);
			}
		}
		
		internal static string String_EmailCredentialPasswordFieldName {
			get {
				return ResourceManager.GetString("String_EmailCredentialPasswordFieldName", resourceCulture);
			}
		}
		
		internal static string String_EmailCredentialUserNameFieldName {
			get {
				return ResourceManager.GetString("String_EmailCredentialUserNameFieldName", resourceCulture);
			}
		}
		
		internal static string String_EmailFieldName {
			get {
				return ResourceManager.GetString("String_EmailFieldName", resourceCulture);
			}
		}
		
		internal static string String_Embossed {
			get {
				return ResourceManager.GetString("String_Embossed", resourceCulture);
			}
		}
		
		internal static string String_Embossed_No {
			get {
				return ResourceManager.GetString("String_Embossed_No", resourceCulture);
			}
		}
		
		internal static string String_Enable {
			get {
				return ResourceManager.GetString("String_Enable", resourceCulture);
			}
		}
		
		internal static string String_Enable_AD_Users_Integration {
			get {
				return ResourceManager.GetString("String_Enable_AD_Users_Integration", resourceCulture);
			}
		}
		
		internal static string String_Enable_Bypass {
			get {
				return ResourceManager.GetString("String_Enable_Bypass", resourceCulture);
			}
		}
		
		internal static string String_Enable_Events {
			get {
				return ResourceManager.GetString("String_Enable_Events", resourceCulture);
			}
		}
		
		internal static string String_Enable_Filter_Schedule {
			get {
				return ResourceManager.GetString("String_Enable_Filter_Schedule", resourceCulture);
			}
		}
		
		internal static string String_Enable_Notification {
			get {
				return ResourceManager.GetString("String_Enable_Notification", resourceCulture);
			}
		}
		
		internal static string String_Enable_OTL {
			get {
				return ResourceManager.GetString("String_Enable_OTL", resourceCulture);
			}
		}
		
		internal static string String_Enable_PIN_Code {
			get {
				return ResourceManager.GetString("String_Enable_PIN_Code", resourceCulture);
			}
		}
		
		internal static string String_Enable_Remote_Clock {
			get {
				return ResourceManager.GetString("String_Enable_Remote_Clock", resourceCulture);
			}
		}
		
		internal static string String_Enable_Schedule {
			get {
				return ResourceManager.GetString("String_Enable_Schedule", resourceCulture);
			}
		}
		
		internal static string String_Enable_Security_Audit {
			get {
				return ResourceManager.GetString("String_Enable_Security_Audit", resourceCulture);
			}
		}
		
		internal static string String_Enable_UnUsed_Badge_Delete_Mode {
			get {
				return ResourceManager.GetString("String_Enable_UnUsed_Badge_Delete_Mode", resourceCulture);
			}
		}
		
		internal static string String_EnableAperio {
			get {
				return ResourceManager.GetString("String_EnableAperio", resourceCulture);
			}
		}
		
		internal static string String_EnableBadge {
			get {
				return ResourceManager.GetString("String_EnableBadge", resourceCulture);
			}
		}
		
		internal static string String_Enabled {
			get {
				return ResourceManager.GetString("String_Enabled", resourceCulture);
			}
		}
		
		internal static string String_Enabled_CCTV {
			get {
				return ResourceManager.GetString("String_Enabled_CCTV", resourceCulture);
			}
		}
		
		internal static string String_EnableDVRRecording {
			get {
				return ResourceManager.GetString("String_EnableDVRRecording", resourceCulture);
			}
		}
		
		internal static string String_EnableLog {
			get {
				return ResourceManager.GetString("String_EnableLog", resourceCulture);
			}
		}
		
		internal static string String_EnablePartitioning {
			get {
				return ResourceManager.GetString("String_EnablePartitioning", resourceCulture);
			}
		}
		
		internal static string String_EnablePrivacyMode {
			get {
				return ResourceManager.GetString("String_EnablePrivacyMode", resourceCulture);
			}
		}
		
		internal static string String_EnableSmartView {
			get {
				return ResourceManager.GetString("String_EnableSmartView", resourceCulture);
			}
		}
		
		internal static string String_Encryption {
			get {
				return ResourceManager.GetString("String_Encryption", resourceCulture);
			}
		}
		
		internal static string String_End_Date {
			get {
				return ResourceManager.GetString("String_End_Date", resourceCulture);
			}
		}
		
		internal static string String_Enter_Gateway_Password {
			get {
				return ResourceManager.GetString("String_Enter_Gateway_Password", resourceCulture);
			}
		}
		
		internal static string String_Enter_Seperator {
			get {
				return ResourceManager.GetString("String_Enter_Seperator", resourceCulture);
			}
		}
		
		internal static string String_Enter_Valid_Common_Code {
			get {
				return ResourceManager.GetString("String_Enter_Valid_Common_Code", resourceCulture);
			}
		}
		
		internal static string String_Enter_Valid_MAC_Code {
			get {
				return ResourceManager.GetString("String_Enter_Valid_MAC_Code", resourceCulture);
			}
		}
		
		internal static string String_EnterBadgeTemplateName {
			get {
				return ResourceManager.GetString("String_EnterBadgeTemplateName", resourceCulture);
			}
		}
		
		internal static string String_EnterValidBadgeNumber {
			get {
				return ResourceManager.GetString("String_EnterValidBadgeNumber", resourceCulture);
			}
		}
		
		internal static string String_EnterValidDate {
			get {
				return ResourceManager.GetString("String_EnterValidDate", resourceCulture);
			}
		}
		
		internal static string String_Error {
			get {
				return ResourceManager.GetString("String_Error", resourceCulture);
			}
		}
		
		internal static string String_ErrorAssigningAG {
			get {
				return ResourceManager.GetString("String_ErrorAssigningAG", resourceCulture);
			}
		}
		
		internal static string String_ErrorGenerated {
			get {
				return ResourceManager.GetString("String_ErrorGenerated", resourceCulture);
			}
		}
		
		internal static string String_ErrorRetrievingThreatLevel {
			get {
				return ResourceManager.GetString("String_ErrorRetrievingThreatLevel", resourceCulture);
			}
		}
		
		internal static string String_Escort {
			get {
				return ResourceManager.GetString("String_Escort", resourceCulture);
			}
		}
		
		internal static string String_Event_Badge_Partition {
			get {
				return ResourceManager.GetString("String_Event_Badge_Partition", resourceCulture);
			}
		}
		
		internal static string String_Event_Database_Name {
			get {
				return ResourceManager.GetString("String_Event_Database_Name", resourceCulture);
			}
		}
		
		internal static string String_Event_Description {
			get {
				return ResourceManager.GetString("String_Event_Description", resourceCulture);
			}
		}
		
		internal static string String_Event_Grid {
			get {
				return ResourceManager.GetString("String_Event_Grid", resourceCulture);
			}
		}
		
		internal static string String_Event_Location {
			get {
				return ResourceManager.GetString("String_Event_Location", resourceCulture);
			}
		}
		
		internal static string String_Event_Priority {
			get {
				return ResourceManager.GetString("String_Event_Priority", resourceCulture);
			}
		}
		
		internal static string String_Event_Type {
			get {
				return ResourceManager.GetString("String_Event_Type", resourceCulture);
			}
		}

		internal static string String_EventBackupComplete {
			get {
				return ResourceManager.GetString("String_EventBackupComplete", resourceCulture);
			}
		}
		
		internal static string String_EventBackupnotComplete {
			get {
				return ResourceManager.GetString("String_EventBackupnotComplete", resourceCulture);
			}
		}
		
		internal static string String_EventDefinitions {
			get {
				return ResourceManager.GetString("String_EventDefinitions", resourceCulture);
			}
		}
		
		internal static string String_EventMessage {
			get {
				return ResourceManager.GetString("String_EventMessage", resourceCulture);
			}
		}
		
		internal static string String_EventName {
			get {
				return ResourceManager.GetString("String_EventName", resourceCulture);
			}
		}
		
		internal static string String_EventReport {
			get {
				return ResourceManager.GetString("String_EventReport", resourceCulture);
			}
		}
		
		internal static string String_EventResponseDateTime {
			get {
				return ResourceManager.GetString("String_EventResponseDateTime", resourceCulture);
			}
		}
		
		internal static string String_EventResponseID {
			get {
				return ResourceManager.GetString("String_EventResponseID", resourceCulture);
			}
		}
		
		internal static string String_Events {
			get {
				return ResourceManager.GetString("String_Events", resourceCulture);
			}
		}
		
		internal static string String_Events_Filter {
			get {
				return ResourceManager.GetString("String_Events_Filter", resourceCulture);
			}
		}
		
		internal static string String_Events_Grid {
			get {
				return ResourceManager.GetString("String_Events_Grid", resourceCulture);
			}
		}
		
		internal static string String_Events_Live_Event_DB {
			get {
				return ResourceManager.GetString("String_Events_Live_Event_DB", resourceCulture);
			}
		}
		
		internal static string String_EventsAmp {
			get {
				return ResourceManager.GetString("String_EventsAmp", resourceCulture);
			}
		}
		
		internal static string String_EventsDatabase {
			get {
				return ResourceManager.GetString("String_EventsDatabase", resourceCulture);
			}
		}
		
		internal static string String_EventsDatabaseName {
			get {
				return ResourceManager.GetString("String_EventsDatabaseName", resourceCulture);
			}
		}
		
		internal static string String_EventsPendingAlerts {
			get {
				return ResourceManager.GetString("String_EventsPendingAlerts", resourceCulture);
			}
		}
		
		internal static string String_EventsServer {
			get {
				return ResourceManager.GetString("String_EventsServer", resourceCulture);
			}
		}
		
		internal static string String_EventToLink {
			get {
				return ResourceManager.GetString("String_EventToLink", resourceCulture);
			}
		}
		
		internal static string String_EventViewing {
			get {
				return ResourceManager.GetString("String_EventViewing", resourceCulture);
			}
		}
		
		internal static string String_Except {
			get {
				return ResourceManager.GetString("String_Except", resourceCulture);
			}
		}
		
		internal static string String_Exclude_Badge {
			get {
				return ResourceManager.GetString("String_Exclude_Badge", resourceCulture);
			}
		}
		
		internal static string String_Execute {
			get {
				return ResourceManager.GetString("String_Execute", resourceCulture);
			}
		}
		
		internal static string String_Exit {
			get {
				return ResourceManager.GetString("String_Exit", resourceCulture);
			}
		}
		
		internal static string String_Exixting_UserField_Length {
			get {
				return ResourceManager.GetString("String_Exixting_UserField_Length", resourceCulture);
			}
		}
		
		internal static string String_Exixting_UserField_value {
			get {
				return ResourceManager.GetString("String_Exixting_UserField_value", resourceCulture);
			}
		}
		
		internal static string String_Expander_Count {
			get {
				return ResourceManager.GetString("String_Expander_Count", resourceCulture);
			}
		}
		
		internal static string String_Expander_No_Response {
			get {
				return ResourceManager.GetString("String_Expander_No_Response", resourceCulture);
			}
		}
		
		internal static string String_Expander_Now_Responding {
			get {
				return ResourceManager.GetString("String_Expander_Now_Responding", resourceCulture);
			}
		}
		
		internal static string String_Expiration_Date {
			get {
				return ResourceManager.GetString("String_Expiration_Date", resourceCulture);
			}
		}
		
		internal static string String_Expiration_Date_Len {
			get {
				return ResourceManager.GetString("String_Expiration_Date_Len", resourceCulture);
			}
		}
		
		internal static string String_Expiration_Date_Off {
			get {
				return ResourceManager.GetString("String_Expiration_Date_Off", resourceCulture);
			}
		}
		
		internal static string String_Expiration_Date_PIV_Len {
			get {
				return ResourceManager.GetString("String_Expiration_Date_PIV_Len", resourceCulture);
			}
		}
		
		internal static string String_Expiration_Date_PIV_Off {
			get {
				return ResourceManager.GetString("String_Expiration_Date_PIV_Off", resourceCulture);
			}
		}
		
		internal static string String_Expiration_grater_current_date {
			get {
				return ResourceManager.GetString("String_Expiration_grater_current_date", resourceCulture);
			}
		}
		
		internal static string String_ExpirationDate {
			get {
				return ResourceManager.GetString("String_ExpirationDate", resourceCulture);
			}
		}
		
		internal static string String_ExpirationDate_Only {
			get {
				return ResourceManager.GetString("String_ExpirationDate_Only", resourceCulture);
			}
		}
		
		internal static string String_Expired {
			get {
				return ResourceManager.GetString("String_Expired", resourceCulture);
			}
		}
		
		internal static string String_Export_Badges_File_Group {
			get {
				return ResourceManager.GetString("String_Export_Badges_File_Group", resourceCulture);
			}
		}
		
		internal static string String_Export_Events_Output_Fields {
			get {
				return ResourceManager.GetString("String_Export_Events_Output_Fields", resourceCulture);
			}
		}
		
		internal static string String_Export_Events_Sort_Order {
			get {
				return ResourceManager.GetString("String_Export_Events_Sort_Order", resourceCulture);
			}
		}
		
		internal static string String_Export_From_Date {
			get {
				return ResourceManager.GetString("String_Export_From_Date", resourceCulture);
			}
		}
		
		internal static string String_Export_Gateway_List {
			get {
				return ResourceManager.GetString("String_Export_Gateway_List", resourceCulture);
			}
		}
		
		internal static string String_Export_Photos {
			get {
				return ResourceManager.GetString("String_Export_Photos", resourceCulture);
			}
		}
		
		internal static string String_ExportCompleted {
			get {
				return ResourceManager.GetString("String_ExportCompleted", resourceCulture);
			}
		}
		
		internal static string String_ExportEvents {
			get {
				return ResourceManager.GetString("String_ExportEvents", resourceCulture);
			}
		}
		
		internal static string String_ExportFinished {
			get {
				return ResourceManager.GetString("String_ExportFinished", resourceCulture);
			}
		}
		
		internal static string String_ExportGridToExcel {
			get {
				return ResourceManager.GetString("String_ExportGridToExcel", resourceCulture);
			}
		}
		
		internal static string String_Exporting {
			get {
				return ResourceManager.GetString("String_Exporting", resourceCulture);
			}
		}
		
		internal static string String_ExportResult {
			get {
				return ResourceManager.GetString("String_ExportResult", resourceCulture);
			}
		}
		
		internal static string String_Expose {
			get {
				return ResourceManager.GetString("String_Expose", resourceCulture);
			}
		}
		
		internal static string String_ExprDate {
			get {
				return ResourceManager.GetString("String_ExprDate", resourceCulture);
			}
		}
		
		internal static string String_FacBadgeGroup {
			get {
				return ResourceManager.GetString("String_FacBadgeGroup", resourceCulture);
			}
		}
		
		internal static string String_Facility {
			get {
				return ResourceManager.GetString("String_Facility", resourceCulture);
			}
		}
		
		internal static string String_Facility_Codes {
			get {
				return ResourceManager.GetString("String_Facility_Codes", resourceCulture);
			}
		}
		
		internal static string String_Facility_CodesAmp {
			get {
				return ResourceManager.GetString("String_Facility_CodesAmp", resourceCulture);
			}
		}
		
		internal static string String_Facility_Map {
			get {
				return ResourceManager.GetString("String_Facility_Map", resourceCulture);
			}
		}
		
		internal static string String_Facility_Maps {
			get {
				return ResourceManager.GetString("String_Facility_Maps", resourceCulture);
			}
		}
		
		internal static string String_FacilityCode {
			get {
				return ResourceManager.GetString("String_FacilityCode", resourceCulture);
			}
		}
		
		internal static string String_FacilityCodeReport {
			get {
				return ResourceManager.GetString("String_FacilityCodeReport", resourceCulture);
			}
		}
		
		internal static string String_FacilityMapForThisDevice {
			get {
				return ResourceManager.GetString("String_FacilityMapForThisDevice", resourceCulture);
			}
		}
		
		internal static string String_Fail_Detail {
			get {
				return ResourceManager.GetString("String_Fail_Detail", resourceCulture);
			}
		}
		
		internal static string String_False {
			get {
				return ResourceManager.GetString("String_False", resourceCulture);
			}
		}
		
		internal static string String_Features {
			get {
				return ResourceManager.GetString("String_Features", resourceCulture);
			}
		}
		
		internal static string String_Features2 {
			get {
				return ResourceManager.GetString("String_Features2", resourceCulture);
			}
		}
		
		internal static string String_Field {
			get {
				return ResourceManager.GetString("String_Field", resourceCulture);
			}
		}
		
		internal static string String_Field_already_mapped {
			get {
				return ResourceManager.GetString("String_Field_already_mapped", resourceCulture);
			}
		}
		
		internal static string String_FieldValue {
			get {
				return ResourceManager.GetString("String_FieldValue", resourceCulture);
			}
		}
		
		internal static string String_File_Group_of_Import_Badges {
			get {
				return ResourceManager.GetString("String_File_Group_of_Import_Badges", resourceCulture);
			}
		}
		
		internal static string String_File_Name_Ext {
			get {
				return ResourceManager.GetString("String_File_Name_Ext", resourceCulture);
			}
		}
		
		internal static string String_FileAlreadyExists {
			get {
				return ResourceManager.GetString("String_FileAlreadyExists", resourceCulture);
			}
		}
		
		internal static string String_Filter {
			get {
				return ResourceManager.GetString("String_Filter", resourceCulture);
			}
		}
		
		internal static string String_FilterEvents {
			get {
				return ResourceManager.GetString("String_FilterEvents", resourceCulture);
			}
		}
		
		internal static string String_Find_Device_Map {
			get {
				return ResourceManager.GetString("String_Find_Device_Map", resourceCulture);
			}
		}
		
		internal static string String_Find_Locks {
			get {
				return ResourceManager.GetString("String_Find_Locks", resourceCulture);
			}
		}
		
		internal static string String_Find_Usage {
			get {
				return ResourceManager.GetString("String_Find_Usage", resourceCulture);
			}
		}
		
		internal static string String_Find_UsageAmp {
			get {
				return ResourceManager.GetString("String_Find_UsageAmp", resourceCulture);
			}
		}
		
		internal static string String_findout_archive_server {
			get {
				return ResourceManager.GetString("String_findout_archive_server", resourceCulture);
			}
		}
		
		internal static string String_Firmware {
			get {
				return ResourceManager.GetString("String_Firmware", resourceCulture);
			}
		}
		
		internal static string String_Firmware_Download_Background {
			get {
				return ResourceManager.GetString("String_Firmware_Download_Background", resourceCulture);
			}
		}
		
		internal static string String_Firmware_Version {
			get {
				return ResourceManager.GetString("String_Firmware_Version", resourceCulture);
			}
		}
		
		internal static string String_First {
			get {
				return ResourceManager.GetString("String_First", resourceCulture);
			}
		}
		
		internal static string String_First_In_Area_Date_Range {
			get {
				return ResourceManager.GetString("String_First_In_Area_Date_Range", resourceCulture);
			}
		}
		
		internal static string String_First_Name {
			get {
				return ResourceManager.GetString("String_First_Name", resourceCulture);
			}
		}
		
		internal static string String_FirstBadgeRead {
			get {
				return ResourceManager.GetString("String_FirstBadgeRead", resourceCulture);
			}
		}
		
		internal static string String_FirstBadgeReader {
			get {
				return ResourceManager.GetString("String_FirstBadgeReader", resourceCulture);
			}
		}
		
		internal static string String_Five {
			get {
				return ResourceManager.GetString("String_Five", resourceCulture);
			}
		}
		
		internal static string String_FloorAlreadyExits {
			get {
				return ResourceManager.GetString("String_FloorAlreadyExits", resourceCulture);
			}
		}
		
		internal static string String_Focus {
			get {
				return ResourceManager.GetString("String_Focus", resourceCulture);
			}
		}
		
		internal static string String_Forced_Door {
			get {
				return ResourceManager.GetString("String_Forced_Door", resourceCulture);
			}
		}
		
		internal static string String_Forcibly_Out_User {
			get {
				return ResourceManager.GetString("String_Forcibly_Out_User", resourceCulture);
			}
		}
		
		internal static string String_Four {
			get {
				return ResourceManager.GetString("String_Four", resourceCulture);
			}
		}
		
		internal static string String_Free_Access {
			get {
				return ResourceManager.GetString("String_Free_Access", resourceCulture);
			}
		}
		
		internal static string String_Free_Access_Exit_Bolt {
			get {
				return ResourceManager.GetString("String_Free_Access_Exit_Bolt", resourceCulture);
			}
		}
		
		internal static string String_Friday {
			get {
				return ResourceManager.GetString("String_Friday", resourceCulture);
			}
		}
		
		internal static string String_From {
			get {
				return ResourceManager.GetString("String_From", resourceCulture);
			}
		}
		
		internal static string String_from_Date_less_to_date {
			get {
				return ResourceManager.GetString("String_from_Date_less_to_date", resourceCulture);
			}
		}
		
		internal static string String_FromColon {
			get {
				return ResourceManager.GetString("String_FromColon", resourceCulture);
			}
		}
		
		internal static string String_Front_Door {
			get {
				return ResourceManager.GetString("String_Front_Door", resourceCulture);
			}
		}
		
		internal static string String_FrstName {
			get {
				return ResourceManager.GetString("String_FrstName", resourceCulture);
			}
		}
		
		internal static string String_FullName {
			get {
				return ResourceManager.GetString("String_FullName", resourceCulture);
			}
		}
		
		internal static string String_Gamma {
			get {
				return ResourceManager.GetString("String_Gamma", resourceCulture);
			}
		}
		
		internal static string String_Gateway {
			get {
				return ResourceManager.GetString("String_Gateway", resourceCulture);
			}
		}
		
		internal static string String_Gateway_added_successfully {
			get {
				return ResourceManager.GetString("String_Gateway_added_successfully", resourceCulture);
			}
		}
		
		internal static string String_Gateway_Address {
			get {
				return ResourceManager.GetString("String_Gateway_Address", resourceCulture);
			}
		}
		
		internal static string String_Gateway_Busy {
			get {
				return ResourceManager.GetString("String_Gateway_Busy", resourceCulture);
			}
		}
		
		internal static string String_Gateway_busy_Unable_to_assign_lock {
			get {
				return ResourceManager.GetString("String_Gateway_busy_Unable_to_assign_lock", resourceCulture);
			}
		}
		
		internal static string String_Gateway_channel_number_does_not_match {
			get {
				return ResourceManager.GetString("String_Gateway_channel_number_does_not_match", resourceCulture);
			}
		}
		
		internal static string String_Gateway_Config_Download {
			get {
				return ResourceManager.GetString("String_Gateway_Config_Download", resourceCulture);
			}
		}
		
		internal static string String_Gateway_configuration_downloaded {
			get {
				return ResourceManager.GetString("String_Gateway_configuration_downloaded", resourceCulture);
			}
		}
		
		internal static string String_Gateway_configuration_NOT_downloaded {
			get {
				return ResourceManager.GetString("String_Gateway_configuration_NOT_downloaded", resourceCulture);
			}
		}
		
		internal static string String_Gateway_Firmware_Download {
			get {
				return ResourceManager.GetString("String_Gateway_Firmware_Download", resourceCulture);
			}
		}
		
		internal static string String_Gateway_firmware_downloaded_successfully {
			get {
				return ResourceManager.GetString("String_Gateway_firmware_downloaded_successfully", resourceCulture);
			}
		}
		
		internal static string String_Gateway_firmware_not_downloaded {
			get {
				return ResourceManager.GetString("String_Gateway_firmware_not_downloaded", resourceCulture);
			}
		}
		
		internal static string String_Gateway_Lock_Update {
			get {
				return ResourceManager.GetString("String_Gateway_Lock_Update", resourceCulture);
			}
		}
		
		internal static string String_Gateway_Locks {
			get {
				return ResourceManager.GetString("String_Gateway_Locks", resourceCulture);
			}
		}
		
		internal static string String_Gateway_might_take_few_seconds {
			get {
				return ResourceManager.GetString("String_Gateway_might_take_few_seconds", resourceCulture);
			}
		}
		
		internal static string String_Gateway_Network_failed {
			get {
				return ResourceManager.GetString("String_Gateway_Network_failed", resourceCulture);
			}
		}
		
		internal static string String_Gateway_Network_Setup {
			get {
				return ResourceManager.GetString("String_Gateway_Network_Setup", resourceCulture);
			}
		}
		
		internal static string String_Gateway_No_Response {
			get {
				return ResourceManager.GetString("String_Gateway_No_Response", resourceCulture);
			}
		}
		
		internal static string String_Gateway_not_responding {
			get {
				return ResourceManager.GetString("String_Gateway_not_responding", resourceCulture);
			}
		}
		
		internal static string String_Gateway_Now_Responding {
			get {
				return ResourceManager.GetString("String_Gateway_Now_Responding", resourceCulture);
			}
		}
		
		internal static string String_Gateway_number_of_locks_does_not_match {
			get {
				return ResourceManager.GetString("String_Gateway_number_of_locks_does_not_match", resourceCulture);
			}
		}
		
		internal static string String_Gateway_Password {
			get {
				return ResourceManager.GetString("String_Gateway_Password", resourceCulture);
			}
		}
		
		internal static string String_Gateway_rejected_firmware {
			get {
				return ResourceManager.GetString("String_Gateway_rejected_firmware", resourceCulture);
			}
		}
		
		internal static string String_Gateway_removed_successfully {
			get {
				return ResourceManager.GetString("String_Gateway_removed_successfully", resourceCulture);
			}
		}
		
		internal static string String_Gateway_reset_successfully {
			get {
				return ResourceManager.GetString("String_Gateway_reset_successfully", resourceCulture);
			}
		}
		
		internal static string String_Gateway_response {
			get {
				return ResourceManager.GetString("String_Gateway_response", resourceCulture);
			}
		}
		
		internal static string String_Gateway_security_code_does_not_match {
			get {
				return ResourceManager.GetString("String_Gateway_security_code_does_not_match", resourceCulture);
			}
		}
		
		internal static string String_Gateway_security_code_mismatch {
			get {
				return ResourceManager.GetString("String_Gateway_security_code_mismatch", resourceCulture);
			}
		}
		
		internal static string String_Gateway_Status {
			get {
				return ResourceManager.GetString("String_Gateway_Status", resourceCulture);
			}
		}
		
		internal static string String_Gateway_sync_word_1_does_not_match {
			get {
				return ResourceManager.GetString("String_Gateway_sync_word_1_does_not_match", resourceCulture);
			}
		}
		
		internal static string String_Gateway_sync_word_2_does_not_match {
			get {
				return ResourceManager.GetString("String_Gateway_sync_word_2_does_not_match", resourceCulture);
			}
		}
		
		internal static string String_Gateway_UserName {
			get {
				return ResourceManager.GetString("String_Gateway_UserName", resourceCulture);
			}
		}
		
		internal static string String_Gateways {
			get {
				return ResourceManager.GetString("String_Gateways", resourceCulture);
			}
		}
		
		internal static string String_Gateways_found {
			get {
				return ResourceManager.GetString("String_Gateways_found", resourceCulture);
			}
		}
		
		internal static string String_Gen1 {
			get {
				return ResourceManager.GetString("String_Gen1", resourceCulture);
			}
		}
		
		internal static string String_Gen2 {
			get {
				return ResourceManager.GetString("String_Gen2", resourceCulture);
			}
		}
		
		internal static string String_Gen3 {
			get {
				return ResourceManager.GetString("String_Gen3", resourceCulture);
			}
		}
		
		internal static string String_GenAlert {
			get {
				return ResourceManager.GetString("String_GenAlert", resourceCulture);
			}
		}
		
		internal static string String_GenderHint {
			get {
				return ResourceManager.GetString("String_GenderHint", resourceCulture);
			}
		}
		
		internal static string String_General {
			get {
				return ResourceManager.GetString("String_General", resourceCulture);
			}
		}
		
		internal static string String_GenerateEvent {
			get {
				return ResourceManager.GetString("String_GenerateEvent", resourceCulture);
			}
		}
		
		internal static string String_GeneratingClip {
			get {
				return ResourceManager.GetString("String_GeneratingClip", resourceCulture);
			}
		}
		
		internal static string String_Get_Next_Frame {
			get {
				return ResourceManager.GetString("String_Get_Next_Frame", resourceCulture);
			}
		}
		
		internal static string String_GetTemplate {
			get {
				return ResourceManager.GetString("String_GetTemplate", resourceCulture);
			}
		}
		
		internal static string String_Getting_Camera_List {
			get {
				return ResourceManager.GetString("String_Getting_Camera_List", resourceCulture);
			}
		}
		
		internal static string String_Getting_Files {
			get {
				return ResourceManager.GetString("String_Getting_Files", resourceCulture);
			}
		}
		
		internal static string String_Getting_status_from {
			get {
				return ResourceManager.GetString("String_Getting_status_from", resourceCulture);
			}
		}
		
		internal static string String_Global {
			get {
				return ResourceManager.GetString("String_Global", resourceCulture);
			}
		}
		
		internal static string String_GridCaptionArea {
			get {
				return ResourceManager.GetString("String_GridCaptionArea", resourceCulture);
			}
		}
		
		internal static string String_Group {
			get {
				return ResourceManager.GetString("String_Group", resourceCulture);
			}
		}
		
		internal static string String_Group_No {
			get {
				return ResourceManager.GetString("String_Group_No", resourceCulture);
			}
		}
		
		internal static string String_Grouping {
			get {
				return ResourceManager.GetString("String_Grouping", resourceCulture);
			}
		}
		
		internal static string String_GuardStation {
			get {
				return ResourceManager.GetString("String_GuardStation", resourceCulture);
			}
		}
		
		internal static string String_Hardware {
			get {
				return ResourceManager.GetString("String_Hardware", resourceCulture);
			}
		}
		
		internal static string String_Hardware_Configuration {
			get {
				return ResourceManager.GetString("String_Hardware_Configuration", resourceCulture);
			}
		}
		
		internal static string String_HardwareAmp {
			get {
				return ResourceManager.GetString("String_HardwareAmp", resourceCulture);
			}
		}
		
		internal static string String_HardwareReport {
			get {
				return ResourceManager.GetString("String_HardwareReport", resourceCulture);
			}
		}
		
		internal static string String_has_invalid_lock_type {
			get {
				return ResourceManager.GetString("String_has_invalid_lock_type", resourceCulture);
			}
		}
		
		internal static string String_ZENMEZO_LicLimit {
			get {
				return ResourceManager.GetString("String_ZENMEZO_LicLimit", resourceCulture);
			}
		}
		
		internal static string String_Help {
			get {
				return ResourceManager.GetString("String_Help", resourceCulture);
			}
		}
		
		internal static string String_Hide {
			get {
				return ResourceManager.GetString("String_Hide", resourceCulture);
			}
		}
		
		internal static string String_Hide_Filter {
			get {
				return ResourceManager.GetString("String_Hide_Filter", resourceCulture);
			}
		}
		
		internal static string String_HireDate {
			get {
				return ResourceManager.GetString("String_HireDate", resourceCulture);
			}
		}
		
		internal static string String_Hold_ON {
			get {
				return ResourceManager.GetString("String_Hold_ON", resourceCulture);
			}
		}
	}
}
