namespace VelriRex.Languages.Properties {
    internal partial class Resources {
        
        internal static string String_Hold_Unlock_and_Disable {
            get {
                return ResourceManager.GetString("String_Hold_Unlock_and_Disable", resourceCulture);
            }
        }
        
        internal static string String_Hold_Unlock_and_Enable {
            get {
                return ResourceManager.GetString("String_Hold_Unlock_and_Enable", resourceCulture);
            }
        }
        
        internal static string String_Holiday {
            get {
                return ResourceManager.GetString("String_Holiday", resourceCulture);
            }
        }
        
        internal static string String_Holiday_Grid {
            get {
                return ResourceManager.GetString("String_Holiday_Grid", resourceCulture);
            }
        }
        
        internal static string String_Holiday_Name {
            get {
                return ResourceManager.GetString("String_Holiday_Name", resourceCulture);
            }
        }
        
        internal static string String_Holidays {
            get {
                return ResourceManager.GetString("String_Holidays", resourceCulture);
            }
        }
        
        internal static string String_Holidays_Configurations {
            get {
                return ResourceManager.GetString("String_Holidays_Configurations", resourceCulture);
            }
        }
        
        internal static string String_Holidays_Insert_Update {
            get {
                return ResourceManager.GetString("String_Holidays_Insert_Update", resourceCulture);
            }
        }
        
        internal static string String_HolidaysAmp {
            get {
                return ResourceManager.GetString("String_HolidaysAmp", resourceCulture);
            }
        }
        
        internal static string String_Hours {
            get {
                return ResourceManager.GetString("String_Hours", resourceCulture);
            }
        }
        
        internal static string String_Hue {
            get {
                return ResourceManager.GetString("String_Hue", resourceCulture);
            }
        }
        
        internal static string String_ID {
            get {
                return ResourceManager.GetString("String_ID", resourceCulture);
            }
        }
        
        internal static string String_If_firmware_not_downloaded {
            get {
                return ResourceManager.GetString("String_If_firmware_not_downloaded", resourceCulture);
            }
        }
        
        internal static string String_If_Gateway_does_not_respond {
            get {
                return ResourceManager.GetString("String_If_Gateway_does_not_respond", resourceCulture);
            }
        }
        
        internal static string String_If_lock_do_not_respond {
            get {
                return ResourceManager.GetString("String_If_lock_do_not_respond", resourceCulture);
            }
        }
        
        internal static string String_Image_Save_Quality {
            get {
                return ResourceManager.GetString("String_Image_Save_Quality", resourceCulture);
            }
        }
        
        internal static string String_Image_Type {
            get {
                return ResourceManager.GetString("String_Image_Type", resourceCulture);
            }
        }
        
        internal static string String_Image_Write_Res {
            get {
                return ResourceManager.GetString("String_Image_Write_Res", resourceCulture);
            }
        }
        
        internal static string String_Import {
            get {
                return ResourceManager.GetString("String_Import", resourceCulture);
            }
        }
        
        internal static string String_Import_Map_File {
            get {
                return ResourceManager.GetString("String_Import_Map_File", resourceCulture);
            }
        }
        
        internal static string String_Import_Personnel_Info {
            get {
                return ResourceManager.GetString("String_Import_Personnel_Info", resourceCulture);
            }
        }
        
        internal static string String_Import_Photos {
            get {
                return ResourceManager.GetString("String_Import_Photos", resourceCulture);
            }
        }
        
        internal static string String_ImportBadges {
            get {
                return ResourceManager.GetString("String_ImportBadges", resourceCulture);
            }
        }
        
        internal static string String_ImportExportUtilityAmp {
            get {
                return ResourceManager.GetString("String_ImportExportUtilityAmp", resourceCulture);
            }
        }
        
        internal static string String_ImportPersonnel_Error {
            get {
                return ResourceManager.GetString("String_ImportPersonnel_Error", resourceCulture);
            }
        }
        
        internal static string String_ImportPersonnelAmp {
            get {
                return ResourceManager.GetString("String_ImportPersonnelAmp", resourceCulture);
            }
        }
        
        internal static string String_ImportPhoto_error {
            get {
                return ResourceManager.GetString("String_ImportPhoto_error", resourceCulture);
            }
        }
        
        internal static string String_ImportPhotoAmp {
            get {
                return ResourceManager.GetString("String_ImportPhotoAmp", resourceCulture);
            }
        }
        
        internal static string String_ImportPhotoUtility {
            get {
                return ResourceManager.GetString("String_ImportPhotoUtility", resourceCulture);
            }
        }
        
        internal static string String_ImportUtility {
            get {
                return ResourceManager.GetString("String_ImportUtility", resourceCulture);
            }
        }
        
        internal static string String_IN {
            get {
                return ResourceManager.GetString("String_IN", resourceCulture);
            }
        }
        
        internal static string String_in_thousends {
            get {
                return ResourceManager.GetString("String_in_thousends", resourceCulture);
            }
        }
        
        internal static string String_In_Time {
            get {
                return ResourceManager.GetString("String_In_Time", resourceCulture);
            }
        }
        
        internal static string String_In_Use_by_Threat_level_Mgmnt {
            get {
                return ResourceManager.GetString("String_In_Use_by_Threat_level_Mgmnt", resourceCulture);
            }
        }
        
        internal static string String_Include {
            get {
                return ResourceManager.GetString("String_Include", resourceCulture);
            }
        }
        
        internal static string String_Include_Badge {
            get {
                return ResourceManager.GetString("String_Include_Badge", resourceCulture);
            }
        }
        
        internal static string String_Include_Badge_Number {
            get {
                return ResourceManager.GetString("String_Include_Badge_Number", resourceCulture);
            }
        }
        
        internal static string String_Include_Database {
            get {
                return ResourceManager.GetString("String_Include_Database", resourceCulture);
            }
        }
        
        internal static string String_Include_Report {
            get {
                return ResourceManager.GetString("String_Include_Report", resourceCulture);
            }
        }
        
        internal static string String_IncludePhotos {
            get {
                return ResourceManager.GetString("String_IncludePhotos", resourceCulture);
            }
        }
        
        internal static string String_IncludesValidBadgeEventPriorities {
            get {
                return ResourceManager.GetString("String_IncludesValidBadgeEventPriorities", resourceCulture);
            }
        }
        
        internal static string String_IncludeToMessageBody {
            get {
                return ResourceManager.GetString("String_IncludeToMessageBody", resourceCulture);
            }
        }
        
        internal static string String_Info {
            get {
                return ResourceManager.GetString("String_Info", resourceCulture);
            }
        }
        
        internal static string String_Information {
            get {
                return ResourceManager.GetString("String_Information", resourceCulture);
            }
        }
        
        internal static string String_Initial_Download {
            get {
                return ResourceManager.GetString("String_Initial_Download", resourceCulture);
            }
        }
        
        internal static string String_Input {
            get {
                return ResourceManager.GetString("String_Input", resourceCulture);
            }
        }
        
        internal static string String_Input_Alerts {
            get {
                return ResourceManager.GetString("String_Input_Alerts", resourceCulture);
            }
        }
        
        internal static string String_Input_Date_Value {
            get {
                return ResourceManager.GetString("String_Input_Date_Value", resourceCulture);
            }
        }
        
        internal static string String_Input_Event {
            get {
                return ResourceManager.GetString("String_Input_Event", resourceCulture);
            }
        }
        
        internal static string String_Input_Events {
            get {
                return ResourceManager.GetString("String_Input_Events", resourceCulture);
            }
        }
        
        internal static string String_Input_Grid {
            get {
                return ResourceManager.GetString("String_Input_Grid", resourceCulture);
            }
        }
        
        internal static string String_Input_Logical_Value {
            get {
                return ResourceManager.GetString("String_Input_Logical_Value", resourceCulture);
            }
        }
        
        internal static string String_Input_Numeric_Value {
            get {
                return ResourceManager.GetString("String_Input_Numeric_Value", resourceCulture);
            }
        }
        
        internal static string String_Input_Report {
            get {
                return ResourceManager.GetString("String_Input_Report", resourceCulture);
            }
        }
        
        internal static string String_Input_Text_Value {
            get {
                return ResourceManager.GetString("String_Input_Text_Value", resourceCulture);
            }
        }
        
        internal static string String_InputName {
            get {
                return ResourceManager.GetString("String_InputName", resourceCulture);
            }
        }
        
        internal static string String_Inputs {
            get {
                return ResourceManager.GetString("String_Inputs", resourceCulture);
            }
        }
        
        internal static string String_Inputs_Configurations {
            get {
                return ResourceManager.GetString("String_Inputs_Configurations", resourceCulture);
            }
        }
        
        internal static string String_InputsAmp {
            get {
                return ResourceManager.GetString("String_InputsAmp", resourceCulture);
            }
        }
        
        internal static string String_Insert {
            get {
                return ResourceManager.GetString("String_Insert", resourceCulture);
            }
        }
        
        internal static string String_Installation {
            get {
                return ResourceManager.GetString("String_Installation", resourceCulture);
            }
        }
        
        internal static string String_Integration_Interval {
            get {
                return ResourceManager.GetString("String_Integration_Interval", resourceCulture);
            }
        }
        
        internal static string String_Interval {
            get {
                return ResourceManager.GetString("String_Interval", resourceCulture);
            }
        }
        
        internal static string String_InUseByCat {
            get {
                return ResourceManager.GetString("String_InUseByCat", resourceCulture);
            }
        }
        
        internal static string String_InUseByTLM {
            get {
                return ResourceManager.GetString("String_InUseByTLM", resourceCulture);
            }
        }
        
        internal static string String_Invalid_Camera {
            get {
                return ResourceManager.GetString("String_Invalid_Camera", resourceCulture);
            }
        }
        
        internal static string String_Invalid_data_in_hex_stirng {
            get {
                return ResourceManager.GetString("String_Invalid_data_in_hex_stirng", resourceCulture);
            }
        }
        
        internal static string String_Invalid_Lic {
            get {
                return ResourceManager.GetString("String_Invalid_Lic", resourceCulture);
            }
        }
        
        internal static string String_Invalid_License {
            get {
                return ResourceManager.GetString("String_Invalid_License", resourceCulture);
            }
        }
        
        internal static string String_Invalid_Location {
            get {
                return ResourceManager.GetString("String_Invalid_Location", resourceCulture);
            }
        }
        
        internal static string String_Invalidate_Password {
            get {
                return ResourceManager.GetString("String_Invalidate_Password", resourceCulture);
            }
        }
        
        internal static string String_InvalidatePassword {
            get {
                return ResourceManager.GetString("String_InvalidatePassword", resourceCulture);
            }
        }
        
        internal static string String_InvalidInputNo {
            get {
                return ResourceManager.GetString("String_InvalidInputNo", resourceCulture);
            }
        }
        
        internal static string String_Invert {
            get {
                return ResourceManager.GetString("String_Invert", resourceCulture);
            }
        }
        
        internal static string String_IOLink {
            get {
                return ResourceManager.GetString("String_IOLink", resourceCulture);
            }
        }
        
        internal static string String_IP_Address {
            get {
                return ResourceManager.GetString("String_IP_Address", resourceCulture);
            }
        }
        
        internal static string String_IP_Address_cannot_blank {
            get {
                return ResourceManager.GetString("String_IP_Address_cannot_blank", resourceCulture);
            }
        }
        
        internal static string String_IP_Address_Subnet_Gateway_cannot_blank {
            get {
                return ResourceManager.GetString("String_IP_Address_Subnet_Gateway_cannot_blank", resourceCulture);
            }
        }
        
        internal static string String_IPAddressValidation {
            get {
                return ResourceManager.GetString("String_IPAddressValidation", resourceCulture);
            }
        }
        
        internal static string String_Iris {
            get {
                return ResourceManager.GetString("String_Iris", resourceCulture);
            }
        }
        
        internal static string String_IsRequired {
            get {
                return ResourceManager.GetString("String_IsRequired", resourceCulture);
            }
        }
        
        internal static string String_Issue_Level {
            get {
                return ResourceManager.GetString("String_Issue_Level", resourceCulture);
            }
        }
        
        internal static string String_Issue_level_exceed {
            get {
                return ResourceManager.GetString("String_Issue_level_exceed", resourceCulture);
            }
        }
        
        internal static string String_Item {
            get {
                return ResourceManager.GetString("String_Item", resourceCulture);
            }
        }
        
        internal static string String_Js_User_Kicked_Out_Msg {
            get {
                return ResourceManager.GetString("String_Js_User_Kicked_Out_Msg", resourceCulture);
            }
        }
        
        internal static string String_Key_Type {
            get {
                return ResourceManager.GetString("String_Key_Type", resourceCulture);
            }
        }
        
        internal static string String_Key_value_mismatch {
            get {
                return ResourceManager.GetString("String_Key_value_mismatch", resourceCulture);
            }
        }
        
        internal static string String_Kick_Out_User {
            get {
                return ResourceManager.GetString("String_Kick_Out_User", resourceCulture);
            }
        }
        
        internal static string String_LA_Area_Assigned {
            get {
                return ResourceManager.GetString("String_LA_Area_Assigned", resourceCulture);
            }
        }
        
        internal static string String_Language {
            get {
                return ResourceManager.GetString("String_Language", resourceCulture);
            }
        }
        
        internal static string String_Language_Change {
            get {
                return ResourceManager.GetString("String_Language_Change", resourceCulture);
            }
        }
        
        internal static string String_LanguageSettings {
            get {
                return ResourceManager.GetString("String_LanguageSettings", resourceCulture);
            }
        }
        
        internal static string String_LanguEventMessage {
            get {
                return ResourceManager.GetString("String_LanguEventMessage", resourceCulture);
            }
        }
        
        internal static string String_Last {
            get {
                return ResourceManager.GetString("String_Last", resourceCulture);
            }
        }
        
        internal static string String_Last_Change {
            get {
                return ResourceManager.GetString("String_Last_Change", resourceCulture);
            }
        }
        
        internal static string String_Last_Edit {
            get {
                return ResourceManager.GetString("String_Last_Edit", resourceCulture);
            }
        }
        
        internal static string String_Last_Generated_Alert {
            get {
                return ResourceManager.GetString("String_Last_Generated_Alert", resourceCulture);
            }
        }
        
        internal static string String_Last_Name {
            get {
                return ResourceManager.GetString("String_Last_Name", resourceCulture);
            }
        }
        
        internal static string String_Last_Valid_Panel {
            get {
                return ResourceManager.GetString("String_Last_Valid_Panel", resourceCulture);
            }
        }
        
        internal static string String_Last_Valid_Reader {
            get {
                return ResourceManager.GetString("String_Last_Valid_Reader", resourceCulture);
            }
        }
        
        internal static string String_Last_Valid_Use_Date {
            get {
                return ResourceManager.GetString("String_Last_Valid_Use_Date", resourceCulture);
            }
        }
        
        internal static string String_LastAccessAt {
            get {
                return ResourceManager.GetString("String_LastAccessAt", resourceCulture);
            }
        }
        
        internal static string String_LastAccessDate {
            get {
                return ResourceManager.GetString("String_LastAccessDate", resourceCulture);
            }
        }
        
        internal static string String_LastBadgeRead {
            get {
                return ResourceManager.GetString("String_LastBadgeRead", resourceCulture);
            }
        }
        
        internal static string String_LastBadgeReader {
            get {
                return ResourceManager.GetString("String_LastBadgeReader", resourceCulture);
            }
        }
        
        internal static string String_LastChange {
            get {
                return ResourceManager.GetString("String_LastChange", resourceCulture);
            }
        }
        
        internal static string String_LastChange_Only {
            get {
                return ResourceManager.GetString("String_LastChange_Only", resourceCulture);
            }
        }
        
        internal static string String_LastEdited {
            get {
                return ResourceManager.GetString("String_LastEdited", resourceCulture);
            }
        }
        
        internal static string String_LastName {
            get {
                return ResourceManager.GetString("String_LastName", resourceCulture);
            }
        }
        
        internal static string String_LastUpdated {
            get {
                return ResourceManager.GetString("String_LastUpdated", resourceCulture);
            }
        }
        
        internal static string String_LDAP_Unauthorized {
            get {
                return ResourceManager.GetString("String_LDAP_Unauthorized", resourceCulture);
            }
        }
        
        internal static string String_License {
            get {
                return ResourceManager.GetString("String_License", resourceCulture);
            }
        }
        
        internal static string String_Like_Containing_isnotallowed_Field {
            get {
                return ResourceManager.GetString("String_Like_Containing_isnotallowed_Field", resourceCulture);
            }
        }
        
        internal static string String_LimitbySchedule {
            get {
                return ResourceManager.GetString("String_LimitbySchedule", resourceCulture);
            }
        }
        
        internal static string String_Line {
            get {
                return ResourceManager.GetString("String_Line", resourceCulture);
            }
        }
        
        internal static string String_Line1 {
            get {
                return ResourceManager.GetString("String_Line1", resourceCulture);
            }
        }
        
        internal static string String_Line2 {
            get {
                return ResourceManager.GetString("String_Line2", resourceCulture);
            }
        }
        
        internal static string String_Link {
            get {
                return ResourceManager.GetString("String_Link", resourceCulture);
            }
        }
        
        internal static string String_Link_Action_Group {
            get {
                return ResourceManager.GetString("String_Link_Action_Group", resourceCulture);
            }
        }
        
        internal static string String_Link_End {
            get {
                return ResourceManager.GetString("String_Link_End", resourceCulture);
            }
        }
        
        internal static string String_Link_Event {
            get {
                return ResourceManager.GetString("String_Link_Event", resourceCulture);
            }
        }
        
        internal static string String_Link_Grid {
            get {
                return ResourceManager.GetString("String_Link_Grid", resourceCulture);
            }
        }
        
        internal static string String_Link_Name {
            get {
                return ResourceManager.GetString("String_Link_Name", resourceCulture);
            }
        }
        
        internal static string String_Link_Start {
            get {
                return ResourceManager.GetString("String_Link_Start", resourceCulture);
            }
        }
        
        internal static string String_LinkAction {
            get {
                return ResourceManager.GetString("String_LinkAction", resourceCulture);
            }
        }
        
        internal static string String_LinkAlreadyExists {
            get {
                return ResourceManager.GetString("String_LinkAlreadyExists", resourceCulture);
            }
        }
        
        internal static string String_LinkID {
            get {
                return ResourceManager.GetString("String_LinkID", resourceCulture);
            }
        }
        
        internal static string String_LinkOccupied {
            get {
                return ResourceManager.GetString("String_LinkOccupied", resourceCulture);
            }
        }
        
        internal static string String_LinkOnCountDown {
            get {
                return ResourceManager.GetString("String_LinkOnCountDown", resourceCulture);
            }
        }
        
        internal static string String_LinkOnCountUp {
            get {
                return ResourceManager.GetString("String_LinkOnCountUp", resourceCulture);
            }
        }
        
        internal static string String_Links {
            get {
                return ResourceManager.GetString("String_Links", resourceCulture);
            }
        }
        
        internal static string String_Links_Configurations {
            get {
                return ResourceManager.GetString("String_Links_Configurations", resourceCulture);
            }
        }
        
        internal static string String_LinksAmp {
            get {
                return ResourceManager.GetString("String_LinksAmp", resourceCulture);
            }
        }
        
        internal static string String_LinksAmpl {
            get {
                return ResourceManager.GetString("String_LinksAmpl", resourceCulture);
            }
        }
        
        internal static string String_LinksReport {
            get {
                return ResourceManager.GetString("String_LinksReport", resourceCulture);
            }
        }
        
        internal static string String_LinkVacant {
            get {
                return ResourceManager.GetString("String_LinkVacant", resourceCulture);
            }
        }
        
        internal static string String_List {
            get {
                return ResourceManager.GetString("String_List", resourceCulture);
            }
        }
        
        internal static string String_List_Of_Devices_in_Current_Partition {
            get {
                return ResourceManager.GetString("String_List_Of_Devices_in_Current_Partition", resourceCulture);
            }
        }
        
        internal static string String_List_Of_Partition_Own_Current_Device {
            get {
                return ResourceManager.GetString("String_List_Of_Partition_Own_Current_Device", resourceCulture);
            }
        }
        
        internal static string String_Live {
            get {
                return ResourceManager.GetString("String_Live", resourceCulture);
            }
        }
        
        internal static string String_LiveConfig {
            get {
                return ResourceManager.GetString("String_LiveConfig", resourceCulture);
            }
        }
        
        internal static string String_LiveEvents {
            get {
                return ResourceManager.GetString("String_LiveEvents", resourceCulture);
            }
        }
        
        internal static string String_Load_AD_Group {
            get {
                return ResourceManager.GetString("String_Load_AD_Group", resourceCulture);
            }
        }
        
        internal static string String_Loaded {
            get {
                return ResourceManager.GetString("String_Loaded", resourceCulture);
            }
        }
        
        internal static string String_Loaded_Modules {
            get {
                return ResourceManager.GetString("String_Loaded_Modules", resourceCulture);
            }
        }
        
        internal static string String_Loading {
            get {
                return ResourceManager.GetString("String_Loading", resourceCulture);
            }
        }
        
        internal static string String_LoadingPage {
            get {
                return ResourceManager.GetString("String_LoadingPage", resourceCulture);
            }
        }
        
        internal static string String_Local_Network {
            get {
                return ResourceManager.GetString("String_Local_Network", resourceCulture);
            }
        }
        
        internal static string String_Locate_All_Locks {
            get {
                return ResourceManager.GetString("String_Locate_All_Locks", resourceCulture);
            }
        }
        
        internal static string String_Locate_Lock {
            get {
                return ResourceManager.GetString("String_Locate_Lock", resourceCulture);
            }
        }
        
        internal static string String_Locate_Time {
            get {
                return ResourceManager.GetString("String_Locate_Time", resourceCulture);
            }
        }
        
        internal static string String_Location {
            get {
                return ResourceManager.GetString("String_Location", resourceCulture);
            }
        }
        
        internal static string String_Location_Name {
            get {
                return ResourceManager.GetString("String_Location_Name", resourceCulture);
            }
        }
        
        internal static string String_LocationID {
            get {
                return ResourceManager.GetString("String_LocationID", resourceCulture);
            }
        }
        
        internal static string String_LocationRemarks {
            get {
                return ResourceManager.GetString("String_LocationRemarks", resourceCulture);
            }
        }
        
        internal static string String_Lock {
            get {
                return ResourceManager.GetString("String_Lock", resourceCulture);
            }
        }
        
        internal static string String_Lock_Address {
            get {
                return ResourceManager.GetString("String_Lock_Address", resourceCulture);
            }
        }
        
        internal static string String_Lock_and_Disable {
            get {
                return ResourceManager.GetString("String_Lock_and_Disable", resourceCulture);
            }
        }
        
        internal static string String_Lock_and_Disable_Undo_Hold {
            get {
                return ResourceManager.GetString("String_Lock_and_Disable_Undo_Hold", resourceCulture);
            }
        }
        
        internal static string String_Lock_and_Enable {
            get {
                return ResourceManager.GetString("String_Lock_and_Enable", resourceCulture);
            }
        }
        
        internal static string String_Lock_and_Enable_Undo_Hold {
            get {
                return ResourceManager.GetString("String_Lock_and_Enable_Undo_Hold", resourceCulture);
            }
        }
        
        internal static string String_Lock_Assigned {
            get {
                return ResourceManager.GetString("String_Lock_Assigned", resourceCulture);
            }
        }
        
        internal static string String_Lock_assigned_the_Gateway {
            get {
                return ResourceManager.GetString("String_Lock_assigned_the_Gateway", resourceCulture);
            }
        }
        
        internal static string String_Lock_Count {
            get {
                return ResourceManager.GetString("String_Lock_Count", resourceCulture);
            }
        }
        
        internal static string String_Lock_Firmware_was_downloaded {
            get {
                return ResourceManager.GetString("String_Lock_Firmware_was_downloaded", resourceCulture);
            }
        }
        
        internal static string String_Lock_ID {
            get {
                return ResourceManager.GetString("String_Lock_ID", resourceCulture);
            }
        }
        
        internal static string String_Lock_Menu {
            get {
                return ResourceManager.GetString("String_Lock_Menu", resourceCulture);
            }
        }
        
        internal static string String_Lock_Sound_Click_Enabled {
            get {
                return ResourceManager.GetString("String_Lock_Sound_Click_Enabled", resourceCulture);
            }
        }
        
        internal static string String_Lock_Status {
            get {
                return ResourceManager.GetString("String_Lock_Status", resourceCulture);
            }
        }
        
        internal static string String_Lock_Type {
            get {
                return ResourceManager.GetString("String_Lock_Type", resourceCulture);
            }
        }
        
        internal static string String_Lock_Undo_Hold {
            get {
                return ResourceManager.GetString("String_Lock_Undo_Hold", resourceCulture);
            }
        }
        
        internal static string String_Lock_was_assigned_the_Gateway {
            get {
                return ResourceManager.GetString("String_Lock_was_assigned_the_Gateway", resourceCulture);
            }
        }
        
        internal static string String_Lock_was_not_added_database {
            get {
                return ResourceManager.GetString("String_Lock_was_not_added_database", resourceCulture);
            }
        }
        
        internal static string String_Lock_was_unable_to_assign {
            get {
                return ResourceManager.GetString("String_Lock_was_unable_to_assign", resourceCulture);
            }
        }
        
        internal static string String_Lock_will_not_function {
            get {
                return ResourceManager.GetString("String_Lock_will_not_function", resourceCulture);
            }
        }
        
        internal static string String_Lockdown {
            get {
                return ResourceManager.GetString("String_Lockdown", resourceCulture);
            }
        }
        
        internal static string String_Lockdown_Areas_Control {
            get {
                return ResourceManager.GetString("String_Lockdown_Areas_Control", resourceCulture);
            }
        }
        
        internal static string String_Lockdown_Areas_List {
            get {
                return ResourceManager.GetString("String_Lockdown_Areas_List", resourceCulture);
            }
        }
        
        internal static string String_Lockdown_Control {
            get {
                return ResourceManager.GetString("String_Lockdown_Control", resourceCulture);
            }
        }
        
        internal static string String_Lockdown_Control_Menu {
            get {
                return ResourceManager.GetString("String_Lockdown_Control_Menu", resourceCulture);
            }
        }
        
        internal static string String_Lockdown_Status {
            get {
                return ResourceManager.GetString("String_Lockdown_Status", resourceCulture);
            }
        }
        
        internal static string String_LockdownActivate {
            get {
                return ResourceManager.GetString("String_LockdownActivate", resourceCulture);
            }
        }
        
        internal static string String_LockdownActivatePrompt {
            get {
                return ResourceManager.GetString("String_LockdownActivatePrompt", resourceCulture);
            }
        }
        
        internal static string String_LockdownArea {
            get {
                return ResourceManager.GetString("String_LockdownArea", resourceCulture);
            }
        }
        
        internal static string String_LockDownAreas {
            get {
                return ResourceManager.GetString("String_LockDownAreas", resourceCulture);
            }
        }
        
        internal static string String_LockdownAreasAmp {
            get {
                return ResourceManager.GetString("String_LockdownAreasAmp", resourceCulture);
            }
        }
        
        internal static string String_LockdownDeactivate {
            get {
                return ResourceManager.GetString("String_LockdownDeactivate", resourceCulture);
            }
        }
        
        internal static string String_LockdownDeactivatePrompt {
            get {
                return ResourceManager.GetString("String_LockdownDeactivatePrompt", resourceCulture);
            }
        }
        
        internal static string String_LockdownMarqueePrefix {
            get {
                return ResourceManager.GetString("String_LockdownMarqueePrefix", resourceCulture);
            }
        }
        
        internal static string String_Locked {
            get {
                return ResourceManager.GetString("String_Locked", resourceCulture);
            }
        }
        
        internal static string String_LockId {
            get {
                return ResourceManager.GetString("String_LockId", resourceCulture);
            }
        }
        
        internal static string String_LockoutControlReport {
            get {
                return ResourceManager.GetString("String_LockoutControlReport", resourceCulture);
            }
        }
        
        internal static string String_Locks {
            get {
                return ResourceManager.GetString("String_Locks", resourceCulture);
            }
        }
        
        internal static string String_Locks_found {
            get {
                return ResourceManager.GetString("String_Locks_found", resourceCulture);
            }
        }
        
        internal static string String_Log {
            get {
                return ResourceManager.GetString("String_Log", resourceCulture);
            }
        }
        
        internal static string String_Logged_On_Time {
            get {
                return ResourceManager.GetString("String_Logged_On_Time", resourceCulture);
            }
        }
        
        internal static string String_LoggedInUser {
            get {
                return ResourceManager.GetString("String_LoggedInUser", resourceCulture);
            }
        }
        
        internal static string String_LoggedInUsers {
            get {
                return ResourceManager.GetString("String_LoggedInUsers", resourceCulture);
            }
        }
        
        internal static string String_LogicalOperation {
            get {
                return ResourceManager.GetString("String_LogicalOperation", resourceCulture);
            }
        }
        
        internal static string String_Login {
            get {
                return ResourceManager.GetString("String_Login", resourceCulture);
            }
        }
        
        internal static string String_Login_Failed {
            get {
                return ResourceManager.GetString("String_Login_Failed", resourceCulture);
            }
        }
        
        internal static string String_Logoff_Time_Changes_Require_Restart {
            get {
                return ResourceManager.GetString("String_Logoff_Time_Changes_Require_Restart", resourceCulture);
            }
        }
        
        internal static string String_LogoffError {
            get {
                return ResourceManager.GetString("String_LogoffError", resourceCulture);
            }
        }
        
        internal static string String_LogOut {
            get {
                return ResourceManager.GetString("String_LogOut", resourceCulture);
            }
        }
        
        internal static string String_LogOut2 {
            get {
                return ResourceManager.GetString("String_LogOut2", resourceCulture);
            }
        }
        
        internal static string String_Looking_For_Availability {
            get {
                return ResourceManager.GetString("String_Looking_For_Availability", resourceCulture);
            }
        }
        
        internal static string String_Low {
            get {
                return ResourceManager.GetString("String_Low", resourceCulture);
            }
        }
        
        internal static string String_Low_Battery {
            get {
                return ResourceManager.GetString("String_Low_Battery", resourceCulture);
            }
        }
        
        internal static string String_MACAddress {
            get {
                return ResourceManager.GetString("String_MACAddress", resourceCulture);
            }
        }
        
        internal static string String_MACAddressValidation {
            get {
                return ResourceManager.GetString("String_MACAddressValidation", resourceCulture);
            }
        }
        
        internal static string String_Manual_Activity_Links {
            get {
                return ResourceManager.GetString("String_Manual_Activity_Links", resourceCulture);
            }
        }
        
        internal static string String_Manual_Control_Not_Avail_For_Abloy {
            get {
                return ResourceManager.GetString("String_Manual_Control_Not_Avail_For_Abloy", resourceCulture);
            }
        }
        
        internal static string String_Manual_Door_KeyPad_YesNo {
            get {
                return ResourceManager.GetString("String_Manual_Door_KeyPad_YesNo", resourceCulture);
            }
        }
        
        internal static string String_Manual_Edit {
            get {
                return ResourceManager.GetString("String_Manual_Edit", resourceCulture);
            }
        }
        
        internal static string String_Manual_Link_Control {
            get {
                return ResourceManager.GetString("String_Manual_Link_Control", resourceCulture);
            }
        }
        
        internal static string String_Manual_Relay_Control {
            get {
                return ResourceManager.GetString("String_Manual_Relay_Control", resourceCulture);
            }
        }
        
        internal static string String_ManualArchive {
            get {
                return ResourceManager.GetString("String_ManualArchive", resourceCulture);
            }
        }
        
        internal static string String_ManualControl {
            get {
                return ResourceManager.GetString("String_ManualControl", resourceCulture);
            }
        }
        
        internal static string String_ManualControlPrivilege {
            get {
                return ResourceManager.GetString("String_ManualControlPrivilege", resourceCulture);
            }
        }
        
        internal static string String_ManualDoorControl {
            get {
                return ResourceManager.GetString("String_ManualDoorControl", resourceCulture);
            }
        }
        
        internal static string String_ManuallyRemovedBadge {
            get {
                return ResourceManager.GetString("String_ManuallyRemovedBadge", resourceCulture);
            }
        }
        
        internal static string String_Map {
            get {
                return ResourceManager.GetString("String_Map", resourceCulture);
            }
        }
        
        internal static string String_Map_Grid {
            get {
                return ResourceManager.GetString("String_Map_Grid", resourceCulture);
            }
        }
        
        internal static string String_Map_No_Lockout {
            get {
                return ResourceManager.GetString("String_Map_No_Lockout", resourceCulture);
            }
        }
        
        internal static string String_Map_Search {
            get {
                return ResourceManager.GetString("String_Map_Search", resourceCulture);
            }
        }
        
        internal static string String_Map_Status {
            get {
                return ResourceManager.GetString("String_Map_Status", resourceCulture);
            }
        }
        
        internal static string String_Map_System_Settings {
            get {
                return ResourceManager.GetString("String_Map_System_Settings", resourceCulture);
            }
        }
    }
}
