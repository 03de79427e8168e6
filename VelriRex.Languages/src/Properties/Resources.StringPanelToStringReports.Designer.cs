namespace VelriRex.Languages.Properties {
    internal partial class Resources {
        
        internal static string String_Panel_Type {
            get {
                return ResourceManager.GetString("String_Panel_Type", resourceCulture);
            }
        }
        
        internal static string String_PanelAddress {
            get {
                return ResourceManager.GetString("String_PanelAddress", resourceCulture);
            }
        }
        
        internal static string String_PanelAddressDuplicated {
            get {
                return ResourceManager.GetString("String_PanelAddressDuplicated", resourceCulture);
            }
        }
        
        internal static string String_PanelDateTime {
            get {
                return ResourceManager.GetString("String_PanelDateTime", resourceCulture);
            }
        }
        
        internal static string String_PanelDevicesAutoCreation {
            get {
                return ResourceManager.GetString("String_PanelDevicesAutoCreation", resourceCulture);
            }
        }
        
        internal static string String_PanelID {
            get {
                return ResourceManager.GetString("String_PanelID", resourceCulture);
            }
        }
        
        internal static string String_PanelName {
            get {
                return ResourceManager.GetString("String_PanelName", resourceCulture);
            }
        }
        
        internal static string String_PanelNo {
            get {
                return ResourceManager.GetString("String_PanelNo", resourceCulture);
            }
        }
        
        internal static string String_PanelReader {
            get {
                return ResourceManager.GetString("String_PanelReader", resourceCulture);
            }
        }
        
        internal static string String_Panels {
            get {
                return ResourceManager.GetString("String_Panels", resourceCulture);
            }
        }
        
        internal static string String_Panels_Checkbox {
            get {
                return ResourceManager.GetString("String_Panels_Checkbox", resourceCulture);
            }
        }
        
        internal static string String_Panels_Configurations {
            get {
                return ResourceManager.GetString("String_Panels_Configurations", resourceCulture);
            }
        }
        
        internal static string String_PanelsAmp {
            get {
                return ResourceManager.GetString("String_PanelsAmp", resourceCulture);
            }
        }
        
        internal static string String_PanelTypeSelection {
            get {
                return ResourceManager.GetString("String_PanelTypeSelection", resourceCulture);
            }
        }
        
        internal static string String_Parent {
            get {
                return ResourceManager.GetString("String_Parent", resourceCulture);
            }
        }
        
        internal static string String_ParentArea {
            get {
                return ResourceManager.GetString("String_ParentArea", resourceCulture);
            }
        }
        
        internal static string String_Partition {
            get {
                return ResourceManager.GetString("String_Partition", resourceCulture);
            }
        }
        
        internal static string String_partition_a_person {
            get {
                return ResourceManager.GetString("String_partition_a_person", resourceCulture);
            }
        }
        
        internal static string String_Partition_And_Groups {
            get {
                return ResourceManager.GetString("String_Partition_And_Groups", resourceCulture);
            }
        }
        
        internal static string String_Partition_CamConfig {
            get {
                return ResourceManager.GetString("String_Partition_CamConfig", resourceCulture);
            }
        }
        
        internal static string String_Partition_changed {
            get {
                return ResourceManager.GetString("String_Partition_changed", resourceCulture);
            }
        }
        
        internal static string String_Partition_Device_Type_Not_Assigned {
            get {
                return ResourceManager.GetString("String_Partition_Device_Type_Not_Assigned", resourceCulture);
            }
        }
        
        internal static string String_Partition_Filter {
            get {
                return ResourceManager.GetString("String_Partition_Filter", resourceCulture);
            }
        }
        
        internal static string String_Partition_Group {
            get {
                return ResourceManager.GetString("String_Partition_Group", resourceCulture);
            }
        }
        
        internal static string String_Partition_Not_Assigned {
            get {
                return ResourceManager.GetString("String_Partition_Not_Assigned", resourceCulture);
            }
        }
        
        internal static string String_partition_the_person {
            get {
                return ResourceManager.GetString("String_partition_the_person", resourceCulture);
            }
        }
        
        internal static string String_Partition_Type {
            get {
                return ResourceManager.GetString("String_Partition_Type", resourceCulture);
            }
        }
        
        internal static string String_PartitionGroups {
            get {
                return ResourceManager.GetString("String_PartitionGroups", resourceCulture);
            }
        }
        
        internal static string String_Partitions {
            get {
                return ResourceManager.GetString("String_Partitions", resourceCulture);
            }
        }
        
        internal static string String_Password {
            get {
                return ResourceManager.GetString("String_Password", resourceCulture);
            }
        }
        
        internal static string String_Password_Change {
            get {
                return ResourceManager.GetString("String_Password_Change", resourceCulture);
            }
        }
        
        internal static string String_Password_characters_must_6_digits {
            get {
                return ResourceManager.GetString("String_Password_characters_must_6_digits", resourceCulture);
            }
        }
        
        internal static string String_Password_Min_Non_Alpha_Chars {
            get {
                return ResourceManager.GetString("String_Password_Min_Non_Alpha_Chars", resourceCulture);
            }
        }
        
        internal static string String_Password_Properties {
            get {
                return ResourceManager.GetString("String_Password_Properties", resourceCulture);
            }
        }
        
        internal static string String_PasswordChanged {
            get {
                return ResourceManager.GetString("String_PasswordChanged", resourceCulture);
            }
        }
        
        internal static string String_PasswordMinNonAlphaChars {
            get {
                return ResourceManager.GetString("String_PasswordMinNonAlphaChars", resourceCulture);
            }
        }
        
        internal static string String_PasswordRegEx {
            get {
                return ResourceManager.GetString("String_PasswordRegEx", resourceCulture);
            }
        }
        
        internal static string String_PasswordStrength {
            get {
                return ResourceManager.GetString("String_PasswordStrength", resourceCulture);
            }
        }
        
        internal static string String_Pause {
            get {
                return ResourceManager.GetString("String_Pause", resourceCulture);
            }
        }
        
        internal static string String_Pending {
            get {
                return ResourceManager.GetString("String_Pending", resourceCulture);
            }
        }
        
        internal static string String_Permission_Tree_View {
            get {
                return ResourceManager.GetString("String_Permission_Tree_View", resourceCulture);
            }
        }
        
        internal static string String_Personal {
            get {
                return ResourceManager.GetString("String_Personal", resourceCulture);
            }
        }
        
        internal static string String_PersonDisabled {
            get {
                return ResourceManager.GetString("String_PersonDisabled", resourceCulture);
            }
        }
        
        internal static string String_PersonEnabled {
            get {
                return ResourceManager.GetString("String_PersonEnabled", resourceCulture);
            }
        }
        
        internal static string String_Personnel {
            get {
                return ResourceManager.GetString("String_Personnel", resourceCulture);
            }
        }
        
        internal static string String_Personnel_Insert {
            get {
                return ResourceManager.GetString("String_Personnel_Insert", resourceCulture);
            }
        }
        
        internal static string String_Personnel_Insert_Update {
            get {
                return ResourceManager.GetString("String_Personnel_Insert_Update", resourceCulture);
            }
        }
        
        internal static string String_Personnel_Manager {
            get {
                return ResourceManager.GetString("String_Personnel_Manager", resourceCulture);
            }
        }
        
        internal static string String_PersonnelAmp {
            get {
                return ResourceManager.GetString("String_PersonnelAmp", resourceCulture);
            }
        }
        
        internal static string String_PersonnelRecords {
            get {
                return ResourceManager.GetString("String_PersonnelRecords", resourceCulture);
            }
        }
        
        internal static string String_PersonnelReport {
            get {
                return ResourceManager.GetString("String_PersonnelReport", resourceCulture);
            }
        }
        
        internal static string String_PersonRecordsDeleted {
            get {
                return ResourceManager.GetString("String_PersonRecordsDeleted", resourceCulture);
            }
        }
        
        internal static string String_PersonRecordsModfied {
            get {
                return ResourceManager.GetString("String_PersonRecordsModfied", resourceCulture);
            }
        }
        
        internal static string String_PersonSearchOption {
            get {
                return ResourceManager.GetString("String_PersonSearchOption", resourceCulture);
            }
        }
        
        internal static string String_PersOrg {
            get {
                return ResourceManager.GetString("String_PersOrg", resourceCulture);
            }
        }
        
        internal static string String_PhoneCredentialUserFieldTabName {
            get {
                return ResourceManager.GetString("String_PhoneCredentialUserFieldTabName", resourceCulture);
            }
        }
        
        internal static string String_Photo {
            get {
                return ResourceManager.GetString("String_Photo", resourceCulture);
            }
        }
        
        internal static string String_Photo_Only {
            get {
                return ResourceManager.GetString("String_Photo_Only", resourceCulture);
            }
        }
        
        internal static string String_Photo_Viewer {
            get {
                return ResourceManager.GetString("String_Photo_Viewer", resourceCulture);
            }
        }
        
        internal static string String_PhotoID {
            get {
                return ResourceManager.GetString("String_PhotoID", resourceCulture);
            }
        }
        
        internal static string String_PhotoShowOff {
            get {
                return ResourceManager.GetString("String_PhotoShowOff", resourceCulture);
            }
        }
        
        internal static string String_PhotoShowOn {
            get {
                return ResourceManager.GetString("String_PhotoShowOn", resourceCulture);
            }
        }
        
        internal static string String_PhotoShowThis {
            get {
                return ResourceManager.GetString("String_PhotoShowThis", resourceCulture);
            }
        }
        
        internal static string String_PhotoVideo {
            get {
                return ResourceManager.GetString("String_PhotoVideo", resourceCulture);
            }
        }
        
        internal static string String_PingPort {
            get {
                return ResourceManager.GetString("String_PingPort", resourceCulture);
            }
        }
        
        internal static string String_PIV {
            get {
                return ResourceManager.GetString("String_PIV", resourceCulture);
            }
        }
        
        internal static string String_PIV_LicLimit {
            get {
                return ResourceManager.GetString("String_PIV_LicLimit", resourceCulture);
            }
        }
        
        internal static string String_PIVI {
            get {
                return ResourceManager.GetString("String_PIVI", resourceCulture);
            }
        }
        
        internal static string String_PIVI_DataCheck {
            get {
                return ResourceManager.GetString("String_PIVI_DataCheck", resourceCulture);
            }
        }
        
        internal static string String_Please_configure_Network_Path {
            get {
                return ResourceManager.GetString("String_Please_configure_Network_Path", resourceCulture);
            }
        }
        
        internal static string String_Please_enter_8_characters {
            get {
                return ResourceManager.GetString("String_Please_enter_8_characters", resourceCulture);
            }
        }
        
        internal static string String_Please_Refer_Logfile {
            get {
                return ResourceManager.GetString("String_Please_Refer_Logfile", resourceCulture);
            }
        }
        
        internal static string String_Please_Select {
            get {
                return ResourceManager.GetString("String_Please_Select", resourceCulture);
            }
        }
        
        internal static string String_Please_select_Com_Port {
            get {
                return ResourceManager.GetString("String_Please_select_Com_Port", resourceCulture);
            }
        }
        
        internal static string String_Please_Select_desired_field {
            get {
                return ResourceManager.GetString("String_Please_Select_desired_field", resourceCulture);
            }
        }
        
        internal static string String_Please_select_discovered_lock_Add_system {
            get {
                return ResourceManager.GetString("String_Please_select_discovered_lock_Add_system", resourceCulture);
            }
        }
        
        internal static string String_Please_select_Gateway_discover_Locks {
            get {
                return ResourceManager.GetString("String_Please_select_Gateway_discover_Locks", resourceCulture);
            }
        }
        
        internal static string String_Please_select_Gateway_to_Add_Locks {
            get {
                return ResourceManager.GetString("String_Please_select_Gateway_to_Add_Locks", resourceCulture);
            }
        }
        
        internal static string String_please_wait {
            get {
                return ResourceManager.GetString("String_please_wait", resourceCulture);
            }
        }
        
        internal static string String_PleaseLogInWebInterface {
            get {
                return ResourceManager.GetString("String_PleaseLogInWebInterface", resourceCulture);
            }
        }
        
        internal static string String_Point_Access {
            get {
                return ResourceManager.GetString("String_Point_Access", resourceCulture);
            }
        }
        
        internal static string String_PollingStationChanged {
            get {
                return ResourceManager.GetString("String_PollingStationChanged", resourceCulture);
            }
        }
        
        internal static string String_Port {
            get {
                return ResourceManager.GetString("String_Port", resourceCulture);
            }
        }
        
        internal static string String_Posterize {
            get {
                return ResourceManager.GetString("String_Posterize", resourceCulture);
            }
        }
        
        internal static string String_PostEventTime {
            get {
                return ResourceManager.GetString("String_PostEventTime", resourceCulture);
            }
        }
        
        internal static string String_Power_Fail {
            get {
                return ResourceManager.GetString("String_Power_Fail", resourceCulture);
            }
        }
        
        internal static string String_PreEventandPost {
            get {
                return ResourceManager.GetString("String_PreEventandPost", resourceCulture);
            }
        }
        
        internal static string String_PreEventTime {
            get {
                return ResourceManager.GetString("String_PreEventTime", resourceCulture);
            }
        }
        
        internal static string String_Preset {
            get {
                return ResourceManager.GetString("String_Preset", resourceCulture);
            }
        }
        
        internal static string String_PresetNotFound {
            get {
                return ResourceManager.GetString("String_PresetNotFound", resourceCulture);
            }
        }
        
        internal static string String_PresetNumber {
            get {
                return ResourceManager.GetString("String_PresetNumber", resourceCulture);
            }
        }
        
        internal static string String_Prev {
            get {
                return ResourceManager.GetString("String_Prev", resourceCulture);
            }
        }
        
        internal static string String_Print_Grid {
            get {
                return ResourceManager.GetString("String_Print_Grid", resourceCulture);
            }
        }
        
        internal static string String_Print_Valid_Access {
            get {
                return ResourceManager.GetString("String_Print_Valid_Access", resourceCulture);
            }
        }
        
        internal static string String_PrintPreview {
            get {
                return ResourceManager.GetString("String_PrintPreview", resourceCulture);
            }
        }
        
        internal static string String_PrintPreview_epi {
            get {
                return ResourceManager.GetString("String_PrintPreview_epi", resourceCulture);
            }
        }
        
        internal static string String_Priorities {
            get {
                return ResourceManager.GetString("String_Priorities", resourceCulture);
            }
        }
        
        internal static string String_Priority {
            get {
                return ResourceManager.GetString("String_Priority", resourceCulture);
            }
        }
        
        internal static string String_Priority1 {
            get {
                return ResourceManager.GetString("String_Priority1", resourceCulture);
            }
        }
        
        internal static string String_Priority2 {
            get {
                return ResourceManager.GetString("String_Priority2", resourceCulture);
            }
        }
        
        internal static string String_Priority3 {
            get {
                return ResourceManager.GetString("String_Priority3", resourceCulture);
            }
        }
        
        internal static string String_Priority4 {
            get {
                return ResourceManager.GetString("String_Priority4", resourceCulture);
            }
        }
        
        internal static string String_PriorityColors {
            get {
                return ResourceManager.GetString("String_PriorityColors", resourceCulture);
            }
        }
        
        internal static string String_PriorityColors1 {
            get {
                return ResourceManager.GetString("String_PriorityColors1", resourceCulture);
            }
        }
        
        internal static string String_PriorityColors2 {
            get {
                return ResourceManager.GetString("String_PriorityColors2", resourceCulture);
            }
        }
        
        internal static string String_PriorityColors3 {
            get {
                return ResourceManager.GetString("String_PriorityColors3", resourceCulture);
            }
        }
        
        internal static string String_PriorityColors4 {
            get {
                return ResourceManager.GetString("String_PriorityColors4", resourceCulture);
            }
        }
        
        internal static string String_PriorityFrom {
            get {
                return ResourceManager.GetString("String_PriorityFrom", resourceCulture);
            }
        }
        
        internal static string String_PrioritySpan {
            get {
                return ResourceManager.GetString("String_PrioritySpan", resourceCulture);
            }
        }
        
        internal static string String_PriorityTo {
            get {
                return ResourceManager.GetString("String_PriorityTo", resourceCulture);
            }
        }
        
        internal static string String_PriorTo {
            get {
                return ResourceManager.GetString("String_PriorTo", resourceCulture);
            }
        }
        
        internal static string String_Privacy_Timeout {
            get {
                return ResourceManager.GetString("String_Privacy_Timeout", resourceCulture);
            }
        }
        
        internal static string String_PrivacyMode {
            get {
                return ResourceManager.GetString("String_PrivacyMode", resourceCulture);
            }
        }
        
        internal static string String_PrivacySettings {
            get {
                return ResourceManager.GetString("String_PrivacySettings", resourceCulture);
            }
        }
        
        internal static string String_Privilege {
            get {
                return ResourceManager.GetString("String_Privilege", resourceCulture);
            }
        }
        
        internal static string String_Privilege_Manual_Control {
            get {
                return ResourceManager.GetString("String_Privilege_Manual_Control", resourceCulture);
            }
        }
        
        internal static string String_Processing {
            get {
                return ResourceManager.GetString("String_Processing", resourceCulture);
            }
        }
        
        internal static string String_Progress {
            get {
                return ResourceManager.GetString("String_Progress", resourceCulture);
            }
        }
        
        internal static string String_PropertyValue {
            get {
                return ResourceManager.GetString("String_PropertyValue", resourceCulture);
            }
        }
        
        internal static string String_ProviderNameCannotbeblank {
            get {
                return ResourceManager.GetString("String_ProviderNameCannotbeblank", resourceCulture);
            }
        }
        
        internal static string String_PTZ {
            get {
                return ResourceManager.GetString("String_PTZ", resourceCulture);
            }
        }
        
        internal static string String_PTZPresets {
            get {
                return ResourceManager.GetString("String_PTZPresets", resourceCulture);
            }
        }
        
        internal static string String_Quick_Search {
            get {
                return ResourceManager.GetString("String_Quick_Search", resourceCulture);
            }
        }
        
        internal static string String_Range {
            get {
                return ResourceManager.GetString("String_Range", resourceCulture);
            }
        }
        
        internal static string String_Rdr_Access_List {
            get {
                return ResourceManager.GetString("String_Rdr_Access_List", resourceCulture);
            }
        }
        
        internal static string String_Reader {
            get {
                return ResourceManager.GetString("String_Reader", resourceCulture);
            }
        }
        
        internal static string String_Reader_Action_Group {
            get {
                return ResourceManager.GetString("String_Reader_Action_Group", resourceCulture);
            }
        }
        
        internal static string String_Reader_Assigned_ShuntRelay {
            get {
                return ResourceManager.GetString("String_Reader_Assigned_ShuntRelay", resourceCulture);
            }
        }
        
        internal static string String_Reader_Assigned_ShuntRelay_And {
            get {
                return ResourceManager.GetString("String_Reader_Assigned_ShuntRelay_And", resourceCulture);
            }
        }
        
        internal static string String_Reader_Assigned_StrikeRelay {
            get {
                return ResourceManager.GetString("String_Reader_Assigned_StrikeRelay", resourceCulture);
            }
        }
        
        internal static string String_Reader_Assigned_StrikeRelay_And {
            get {
                return ResourceManager.GetString("String_Reader_Assigned_StrikeRelay_And", resourceCulture);
            }
        }
        
        internal static string String_Reader_Door_Events {
            get {
                return ResourceManager.GetString("String_Reader_Door_Events", resourceCulture);
            }
        }
        
        internal static string String_Reader_Event {
            get {
                return ResourceManager.GetString("String_Reader_Event", resourceCulture);
            }
        }
        
        internal static string String_Reader_Report {
            get {
                return ResourceManager.GetString("String_Reader_Report", resourceCulture);
            }
        }
        
        internal static string String_ReaderName {
            get {
                return ResourceManager.GetString("String_ReaderName", resourceCulture);
            }
        }
        
        internal static string String_ReaderNoReaderName {
            get {
                return ResourceManager.GetString("String_ReaderNoReaderName", resourceCulture);
            }
        }
        
        internal static string String_Readers {
            get {
                return ResourceManager.GetString("String_Readers", resourceCulture);
            }
        }
        
        internal static string String_Readers_Configurations {
            get {
                return ResourceManager.GetString("String_Readers_Configurations", resourceCulture);
            }
        }
        
        internal static string String_ReadersAmp {
            get {
                return ResourceManager.GetString("String_ReadersAmp", resourceCulture);
            }
        }
        
        internal static string String_ReaderType {
            get {
                return ResourceManager.GetString("String_ReaderType", resourceCulture);
            }
        }
        
        internal static string String_Ready {
            get {
                return ResourceManager.GetString("String_Ready", resourceCulture);
            }
        }
        
        internal static string String_Rear_Door {
            get {
                return ResourceManager.GetString("String_Rear_Door", resourceCulture);
            }
        }
        
        internal static string String_Reason {
            get {
                return ResourceManager.GetString("String_Reason", resourceCulture);
            }
        }
        
        internal static string String_Receive_Signal {
            get {
                return ResourceManager.GetString("String_Receive_Signal", resourceCulture);
            }
        }
        
        internal static string String_Recent {
            get {
                return ResourceManager.GetString("String_Recent", resourceCulture);
            }
        }
        
        internal static string String_Recent_Responses {
            get {
                return ResourceManager.GetString("String_Recent_Responses", resourceCulture);
            }
        }
        
        internal static string String_reconfigured_successfully {
            get {
                return ResourceManager.GetString("String_reconfigured_successfully", resourceCulture);
            }
        }
        
        internal static string String_RecordDeletionTimeInDays {
            get {
                return ResourceManager.GetString("String_RecordDeletionTimeInDays", resourceCulture);
            }
        }
        
        internal static string String_RecordTime {
            get {
                return ResourceManager.GetString("String_RecordTime", resourceCulture);
            }
        }
        
        internal static string String_Redownload_Failed_Locks {
            get {
                return ResourceManager.GetString("String_Redownload_Failed_Locks", resourceCulture);
            }
        }
        
        internal static string String_Refresh {
            get {
                return ResourceManager.GetString("String_Refresh", resourceCulture);
            }
        }
        
        internal static string String_Refresh_Interval {
            get {
                return ResourceManager.GetString("String_Refresh_Interval", resourceCulture);
            }
        }
        
        internal static string String_Refresh_Lock {
            get {
                return ResourceManager.GetString("String_Refresh_Lock", resourceCulture);
            }
        }
        
        internal static string String_Refresh_Locks {
            get {
                return ResourceManager.GetString("String_Refresh_Locks", resourceCulture);
            }
        }
        
        internal static string String_Refreshing {
            get {
                return ResourceManager.GetString("String_Refreshing", resourceCulture);
            }
        }
        
        internal static string String_Refreshing_Lock_status {
            get {
                return ResourceManager.GetString("String_Refreshing_Lock_status", resourceCulture);
            }
        }
        
        internal static string String_RegisterLicense {
            get {
                return ResourceManager.GetString("String_RegisterLicense", resourceCulture);
            }
        }
        
        internal static string String_ReIssue {
            get {
                return ResourceManager.GetString("String_ReIssue", resourceCulture);
            }
        }
        
        internal static string String_ReIssue_PIV {
            get {
                return ResourceManager.GetString("String_ReIssue_PIV", resourceCulture);
            }
        }
        
        internal static string String_Relay {
            get {
                return ResourceManager.GetString("String_Relay", resourceCulture);
            }
        }
        
        internal static string String_Relay_Action_Group {
            get {
                return ResourceManager.GetString("String_Relay_Action_Group", resourceCulture);
            }
        }
        
        internal static string String_Relay_Event {
            get {
                return ResourceManager.GetString("String_Relay_Event", resourceCulture);
            }
        }
        
        internal static string String_Relay_Grid {
            get {
                return ResourceManager.GetString("String_Relay_Grid", resourceCulture);
            }
        }
        
        internal static string String_Relay_Name {
            get {
                return ResourceManager.GetString("String_Relay_Name", resourceCulture);
            }
        }
        
        internal static string String_Relay_Number {
            get {
                return ResourceManager.GetString("String_Relay_Number", resourceCulture);
            }
        }
        
        internal static string String_Relay_Report {
            get {
                return ResourceManager.GetString("String_Relay_Report", resourceCulture);
            }
        }
        
        internal static string String_RelayControl {
            get {
                return ResourceManager.GetString("String_RelayControl", resourceCulture);
            }
        }
        
        internal static string String_RelayDescription {
            get {
                return ResourceManager.GetString("String_RelayDescription", resourceCulture);
            }
        }
        
        internal static string String_Relays {
            get {
                return ResourceManager.GetString("String_Relays", resourceCulture);
            }
        }
        
        internal static string String_Relays_Configurations {
            get {
                return ResourceManager.GetString("String_Relays_Configurations", resourceCulture);
            }
        }
        
        internal static string String_RelaysAmp {
            get {
                return ResourceManager.GetString("String_RelaysAmp", resourceCulture);
            }
        }
        
        internal static string String_RelaysAmpe {
            get {
                return ResourceManager.GetString("String_RelaysAmpe", resourceCulture);
            }
        }
        
        internal static string String_Remarks {
            get {
                return ResourceManager.GetString("String_Remarks", resourceCulture);
            }
        }
        
        internal static string String_RememberMe {
            get {
                return ResourceManager.GetString("String_RememberMe", resourceCulture);
            }
        }
        
        internal static string String_RememberUser {
            get {
                return ResourceManager.GetString("String_RememberUser", resourceCulture);
            }
        }
        
        internal static string String_Remote_Bypass_Lock_Door {
            get {
                return ResourceManager.GetString("String_Remote_Bypass_Lock_Door", resourceCulture);
            }
        }
        
        internal static string String_Remove {
            get {
                return ResourceManager.GetString("String_Remove", resourceCulture);
            }
        }
        
        internal static string String_remove_currently_assigned {
            get {
                return ResourceManager.GetString("String_remove_currently_assigned", resourceCulture);
            }
        }
        
        internal static string String_Remove_Device {
            get {
                return ResourceManager.GetString("String_Remove_Device", resourceCulture);
            }
        }
        
        internal static string String_Remove_Device_Entry {
            get {
                return ResourceManager.GetString("String_Remove_Device_Entry", resourceCulture);
            }
        }
        
        internal static string String_Remove_Gateway {
            get {
                return ResourceManager.GetString("String_Remove_Gateway", resourceCulture);
            }
        }
        
        internal static string String_Remove_Lock {
            get {
                return ResourceManager.GetString("String_Remove_Lock", resourceCulture);
            }
        }
        
        internal static string String_Remove_SeviceEntry {
            get {
                return ResourceManager.GetString("String_Remove_SeviceEntry", resourceCulture);
            }
        }
        
        internal static string String_Remove_SeviceEntryConfirm {
            get {
                return ResourceManager.GetString("String_Remove_SeviceEntryConfirm", resourceCulture);
            }
        }
        
        internal static string String_Remove_SNPP_Server {
            get {
                return ResourceManager.GetString("String_Remove_SNPP_Server", resourceCulture);
            }
        }
        
        internal static string String_RemoveCentralStation {
            get {
                return ResourceManager.GetString("String_RemoveCentralStation", resourceCulture);
            }
        }
        
        internal static string String_RemoveHiLite_Prompt {
            get {
                return ResourceManager.GetString("String_RemoveHiLite_Prompt", resourceCulture);
            }
        }
        
        internal static string String_Removing_Gateway {
            get {
                return ResourceManager.GetString("String_Removing_Gateway", resourceCulture);
            }
        }
        
        internal static string String_Removing_Lock {
            get {
                return ResourceManager.GetString("String_Removing_Lock", resourceCulture);
            }
        }
        
        internal static string String_RepeatIntervalLimit {
            get {
                return ResourceManager.GetString("String_RepeatIntervalLimit", resourceCulture);
            }
        }
        
        internal static string String_Replace {
            get {
                return ResourceManager.GetString("String_Replace", resourceCulture);
            }
        }
        
        internal static string String_Replace_Gateway {
            get {
                return ResourceManager.GetString("String_Replace_Gateway", resourceCulture);
            }
        }
        
        internal static string String_Replacing_Gateway {
            get {
                return ResourceManager.GetString("String_Replacing_Gateway", resourceCulture);
            }
        }
        
        internal static string String_Report {
            get {
                return ResourceManager.GetString("String_Report", resourceCulture);
            }
        }
        
        internal static string String_Report_Access_Groups {
            get {
                return ResourceManager.GetString("String_Report_Access_Groups", resourceCulture);
            }
        }
        
        internal static string String_Report_Activity {
            get {
                return ResourceManager.GetString("String_Report_Activity", resourceCulture);
            }
        }
        
        internal static string String_Report_Activity_Links {
            get {
                return ResourceManager.GetString("String_Report_Activity_Links", resourceCulture);
            }
        }
        
        internal static string String_Report_Alert_Response {
            get {
                return ResourceManager.GetString("String_Report_Alert_Response", resourceCulture);
            }
        }
        
        internal static string String_Report_Attendance {
            get {
                return ResourceManager.GetString("String_Report_Attendance", resourceCulture);
            }
        }
        
        internal static string String_Report_Audit_Trail {
            get {
                return ResourceManager.GetString("String_Report_Audit_Trail", resourceCulture);
            }
        }
        
        internal static string String_Report_Badges {
            get {
                return ResourceManager.GetString("String_Report_Badges", resourceCulture);
            }
        }
        
        internal static string String_Report_Count_OverMax {
            get {
                return ResourceManager.GetString("String_Report_Count_OverMax", resourceCulture);
            }
        }
        
        internal static string String_Report_Events {
            get {
                return ResourceManager.GetString("String_Report_Events", resourceCulture);
            }
        }
        
        internal static string String_Report_Facility_Codes {
            get {
                return ResourceManager.GetString("String_Report_Facility_Codes", resourceCulture);
            }
        }
        
        internal static string String_Report_Hardware {
            get {
                return ResourceManager.GetString("String_Report_Hardware", resourceCulture);
            }
        }
        
        internal static string String_Report_Holiday {
            get {
                return ResourceManager.GetString("String_Report_Holiday", resourceCulture);
            }
        }
        
        internal static string String_Report_Import_Personnel {
            get {
                return ResourceManager.GetString("String_Report_Import_Personnel", resourceCulture);
            }
        }
        
        internal static string String_Report_Inlist {
            get {
                return ResourceManager.GetString("String_Report_Inlist", resourceCulture);
            }
        }
        
        internal static string String_Report_Inport_Export_Utility {
            get {
                return ResourceManager.GetString("String_Report_Inport_Export_Utility", resourceCulture);
            }
        }
        
        internal static string String_Report_Inport_Photos {
            get {
                return ResourceManager.GetString("String_Report_Inport_Photos", resourceCulture);
            }
        }
        
        internal static string String_Report_Links {
            get {
                return ResourceManager.GetString("String_Report_Links", resourceCulture);
            }
        }
        
        internal static string String_Report_Lockdown {
            get {
                return ResourceManager.GetString("String_Report_Lockdown", resourceCulture);
            }
        }
        
        internal static string String_Report_Modem {
            get {
                return ResourceManager.GetString("String_Report_Modem", resourceCulture);
            }
        }
        
        internal static string String_Report_Number_Of_Record_Found_Msg {
            get {
                return ResourceManager.GetString("String_Report_Number_Of_Record_Found_Msg", resourceCulture);
            }
        }
        
        internal static string String_Report_Operator {
            get {
                return ResourceManager.GetString("String_Report_Operator", resourceCulture);
            }
        }
        
        internal static string String_Report_Personnel {
            get {
                return ResourceManager.GetString("String_Report_Personnel", resourceCulture);
            }
        }
        
        internal static string String_Report_Preview_Segment_Msg {
            get {
                return ResourceManager.GetString("String_Report_Preview_Segment_Msg", resourceCulture);
            }
        }
        
        internal static string String_Report_Segment_Number {
            get {
                return ResourceManager.GetString("String_Report_Segment_Number", resourceCulture);
            }
        }
        
        internal static string String_Report_Segment_Print_Preview {
            get {
                return ResourceManager.GetString("String_Report_Segment_Print_Preview", resourceCulture);
            }
        }
        
        internal static string String_Report_System_Health {
            get {
                return ResourceManager.GetString("String_Report_System_Health", resourceCulture);
            }
        }
        
        internal static string String_Report_System_Settings {
            get {
                return ResourceManager.GetString("String_Report_System_Settings", resourceCulture);
            }
        }
        
        internal static string String_Report_Time_And_Attendance {
            get {
                return ResourceManager.GetString("String_Report_Time_And_Attendance", resourceCulture);
            }
        }
        
        internal static string String_Report_Time_Schedules {
            get {
                return ResourceManager.GetString("String_Report_Time_Schedules", resourceCulture);
            }
        }
        
        internal static string String_ReportAs {
            get {
                return ResourceManager.GetString("String_ReportAs", resourceCulture);
            }
        }
        
        internal static string String_ReportDate {
            get {
                return ResourceManager.GetString("String_ReportDate", resourceCulture);
            }
        }
        
        internal static string String_Reports {
            get {
                return ResourceManager.GetString("String_Reports", resourceCulture);
            }
        }
    }
}
