namespace VelriRex.Languages.Properties {
    internal partial class Resources {
        
        internal static string String_Map_View {
            get {
                return ResourceManager.GetString("String_Map_View", resourceCulture);
            }
        }
        
        internal static string String_Map_Viewer {
            get {
                return ResourceManager.GetString("String_Map_Viewer", resourceCulture);
            }
        }
        
        internal static string String_MAPBExempt {
            get {
                return ResourceManager.GetString("String_MAPBExempt", resourceCulture);
            }
        }
        
        internal static string String_MapBrowser {
            get {
                return ResourceManager.GetString("String_MapBrowser", resourceCulture);
            }
        }
        
        internal static string String_MapDescription {
            get {
                return ResourceManager.GetString("String_MapDescription", resourceCulture);
            }
        }
        
        internal static string String_MapId {
            get {
                return ResourceManager.GetString("String_MapId", resourceCulture);
            }
        }
        
        internal static string String_MapName {
            get {
                return ResourceManager.GetString("String_MapName", resourceCulture);
            }
        }
        
        internal static string String_Mapping {
            get {
                return ResourceManager.GetString("String_Mapping", resourceCulture);
            }
        }
        
        internal static string String_MappingNotInstalled {
            get {
                return ResourceManager.GetString("String_MappingNotInstalled", resourceCulture);
            }
        }
        
        internal static string String_Maps {
            get {
                return ResourceManager.GetString("String_Maps", resourceCulture);
            }
        }
        
        internal static string String_Max {
            get {
                return ResourceManager.GetString("String_Max", resourceCulture);
            }
        }
        
        internal static string String_Max_Locks_per_Gateway_reached {
            get {
                return ResourceManager.GetString("String_Max_Locks_per_Gateway_reached", resourceCulture);
            }
        }
        
        internal static string String_MaxActivityLinks {
            get {
                return ResourceManager.GetString("String_MaxActivityLinks", resourceCulture);
            }
        }
        
        internal static string String_MaxFacilityExceeds {
            get {
                return ResourceManager.GetString("String_MaxFacilityExceeds", resourceCulture);
            }
        }
        
        internal static string String_Maximum {
            get {
                return ResourceManager.GetString("String_Maximum", resourceCulture);
            }
        }
        
        internal static string String_Maximum_Alert_Count_Reached {
            get {
                return ResourceManager.GetString("String_Maximum_Alert_Count_Reached", resourceCulture);
            }
        }
        
        internal static string String_Maximum_Alerts_Acknowledged {
            get {
                return ResourceManager.GetString("String_Maximum_Alerts_Acknowledged", resourceCulture);
            }
        }
        
        internal static string String_MaximumPassLength {
            get {
                return ResourceManager.GetString("String_MaximumPassLength", resourceCulture);
            }
        }
        
        internal static string String_MaxReaders {
            get {
                return ResourceManager.GetString("String_MaxReaders", resourceCulture);
            }
        }
        
        internal static string String_MaxShuntTime {
            get {
                return ResourceManager.GetString("String_MaxShuntTime", resourceCulture);
            }
        }
        
        internal static string String_MaxUserExceeds {
            get {
                return ResourceManager.GetString("String_MaxUserExceeds", resourceCulture);
            }
        }
        
        internal static string String_MBLConnetionLoss {
            get {
                return ResourceManager.GetString("String_MBLConnetionLoss", resourceCulture);
            }
        }
        
        internal static string String_MBLConnetionLoss_Web {
            get {
                return ResourceManager.GetString("String_MBLConnetionLoss_Web", resourceCulture);
            }
        }
        
        internal static string String_Message_Template_Inlist_Html {
            get {
                return ResourceManager.GetString("String_Message_Template_Inlist_Html", resourceCulture);
            }
        }
        
        internal static string String_Message_Template_Inlist_PlainText {
            get {
                return ResourceManager.GetString("String_Message_Template_Inlist_PlainText", resourceCulture);
            }
        }
        
        internal static string String_MessageTemplates_TemplateID {
            get {
                return ResourceManager.GetString("String_MessageTemplates_TemplateID", resourceCulture);
            }
        }
        
        internal static string String_Messaging {
            get {
                return ResourceManager.GetString("String_Messaging", resourceCulture);
            }
        }
        
        internal static string String_MiddleName {
            get {
                return ResourceManager.GetString("String_MiddleName", resourceCulture);
            }
        }
        
        internal static string String_MiddleName_Personal {
            get {
                return ResourceManager.GetString("String_MiddleName_Personal", resourceCulture);
            }
        }
        
        internal static string String_MinimumPassLength {
            get {
                return ResourceManager.GetString("String_MinimumPassLength", resourceCulture);
            }
        }
        
        internal static string String_Minutes {
            get {
                return ResourceManager.GetString("String_Minutes", resourceCulture);
            }
        }
        
        internal static string String_MinutesUpperCase {
            get {
                return ResourceManager.GetString("String_MinutesUpperCase", resourceCulture);
            }
        }
        
        internal static string String_Miscellaneous {
            get {
                return ResourceManager.GetString("String_Miscellaneous", resourceCulture);
            }
        }
        
        internal static string String_Miscellaneous_Event {
            get {
                return ResourceManager.GetString("String_Miscellaneous_Event", resourceCulture);
            }
        }
        
        internal static string String_Mnl_Shunt_Active {
            get {
                return ResourceManager.GetString("String_Mnl_Shunt_Active", resourceCulture);
            }
        }
        
        internal static string String_Mnl_Shunt_DeActive {
            get {
                return ResourceManager.GetString("String_Mnl_Shunt_DeActive", resourceCulture);
            }
        }
        
        internal static string String_MobileCredentialSettings {
            get {
                return ResourceManager.GetString("String_MobileCredentialSettings", resourceCulture);
            }
        }
        
        internal static string String_MobileNumberFieldName {
            get {
                return ResourceManager.GetString("String_MobileNumberFieldName", resourceCulture);
            }
        }
        
        internal static string String_Modem {
            get {
                return ResourceManager.GetString("String_Modem", resourceCulture);
            }
        }
        
        internal static string String_Modem_Line_1_Frequency {
            get {
                return ResourceManager.GetString("String_Modem_Line_1_Frequency", resourceCulture);
            }
        }
        
        internal static string String_Modem_Line_1_Out_Line {
            get {
                return ResourceManager.GetString("String_Modem_Line_1_Out_Line", resourceCulture);
            }
        }
        
        internal static string String_Modem_Line_2_Frequency {
            get {
                return ResourceManager.GetString("String_Modem_Line_2_Frequency", resourceCulture);
            }
        }
        
        internal static string String_Modem_Line_2_Out_Line {
            get {
                return ResourceManager.GetString("String_Modem_Line_2_Out_Line", resourceCulture);
            }
        }
        
        internal static string String_ModemInitStrings {
            get {
                return ResourceManager.GetString("String_ModemInitStrings", resourceCulture);
            }
        }
        
        internal static string String_ModemName {
            get {
                return ResourceManager.GetString("String_ModemName", resourceCulture);
            }
        }
        
        internal static string String_ModemName1 {
            get {
                return ResourceManager.GetString("String_ModemName1", resourceCulture);
            }
        }
        
        internal static string String_ModemName2 {
            get {
                return ResourceManager.GetString("String_ModemName2", resourceCulture);
            }
        }
        
        internal static string String_Modems {
            get {
                return ResourceManager.GetString("String_Modems", resourceCulture);
            }
        }
        
        internal static string String_Momentary {
            get {
                return ResourceManager.GetString("String_Momentary", resourceCulture);
            }
        }
        
        internal static string String_Monday {
            get {
                return ResourceManager.GetString("String_Monday", resourceCulture);
            }
        }
        
        internal static string String_Monitor {
            get {
                return ResourceManager.GetString("String_Monitor", resourceCulture);
            }
        }
        
        internal static string String_Monitor_Map {
            get {
                return ResourceManager.GetString("String_Monitor_Map", resourceCulture);
            }
        }
        
        internal static string String_Monitoring {
            get {
                return ResourceManager.GetString("String_Monitoring", resourceCulture);
            }
        }
        
        internal static string String_Monthly {
            get {
                return ResourceManager.GetString("String_Monthly", resourceCulture);
            }
        }
        
        internal static string String_MoreInfo {
            get {
                return ResourceManager.GetString("String_MoreInfo", resourceCulture);
            }
        }
        
        internal static string String_MsgConnected {
            get {
                return ResourceManager.GetString("String_MsgConnected", resourceCulture);
            }
        }
        
        internal static string String_Multiple_Category {
            get {
                return ResourceManager.GetString("String_Multiple_Category", resourceCulture);
            }
        }
        
        internal static string String_NA {
            get {
                return ResourceManager.GetString("String_NA", resourceCulture);
            }
        }
        
        internal static string String_Name {
            get {
                return ResourceManager.GetString("String_Name", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX {
            get {
                return ResourceManager.GetString("String_TELRATIX", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Area {
            get {
                return ResourceManager.GetString("String_TELRATIX_Area", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Area_Event {
            get {
                return ResourceManager.GetString("String_TELRATIX_Area_Event", resourceCulture);
            }
        }
        
        internal static string String_Telratix_Area_Events {
            get {
                return ResourceManager.GetString("String_Telratix_Area_Events", resourceCulture);
            }
        }
        
        internal static string String_Telratix_Area_Grid {
            get {
                return ResourceManager.GetString("String_Telratix_Area_Grid", resourceCulture);
            }
        }
        
        internal static string String_Telratix_Area_Icon {
            get {
                return ResourceManager.GetString("String_Telratix_Area_Icon", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Areas {
            get {
                return ResourceManager.GetString("String_TELRATIX_Areas", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Areas_Configuration {
            get {
                return ResourceManager.GetString("String_TELRATIX_Areas_Configuration", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Arm_Disarm {
            get {
                return ResourceManager.GetString("String_TELRATIX_Arm_Disarm", resourceCulture);
            }
        }
        
        internal static string String_BelmeTro {
            get {
                return ResourceManager.GetString("String_BelmeTro", resourceCulture);
            }
        }
        
        internal static string String_Telratix_LicLimit {
            get {
                return ResourceManager.GetString("String_Telratix_LicLimit", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Panel_Action_Group_Box {
            get {
                return ResourceManager.GetString("String_TELRATIX_Panel_Action_Group_Box", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Panel_Event {
            get {
                return ResourceManager.GetString("String_TELRATIX_Panel_Event", resourceCulture);
            }
        }
        
        internal static string String_Telratix_Panel_Events {
            get {
                return ResourceManager.GetString("String_Telratix_Panel_Events", resourceCulture);
            }
        }
        
        internal static string String_Telratix_Panel_Grid {
            get {
                return ResourceManager.GetString("String_Telratix_Panel_Grid", resourceCulture);
            }
        }
        
        internal static string String_Telratix_Panel_Icon {
            get {
                return ResourceManager.GetString("String_Telratix_Panel_Icon", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Panel_List {
            get {
                return ResourceManager.GetString("String_TELRATIX_Panel_List", resourceCulture);
            }
        }
        
        internal static string String_Telratix_Panel_Report {
            get {
                return ResourceManager.GetString("String_Telratix_Panel_Report", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Panels {
            get {
                return ResourceManager.GetString("String_TELRATIX_Panels", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Panels_Configuration {
            get {
                return ResourceManager.GetString("String_TELRATIX_Panels_Configuration", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Permission_Configuration {
            get {
                return ResourceManager.GetString("String_TELRATIX_Permission_Configuration", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Permissions {
            get {
                return ResourceManager.GetString("String_TELRATIX_Permissions", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Relay {
            get {
                return ResourceManager.GetString("String_TELRATIX_Relay", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Relay_Event {
            get {
                return ResourceManager.GetString("String_TELRATIX_Relay_Event", resourceCulture);
            }
        }
        
        internal static string String_Telratix_Relay_Grid {
            get {
                return ResourceManager.GetString("String_Telratix_Relay_Grid", resourceCulture);
            }
        }
        
        internal static string String_Telratix_Relay_Icon {
            get {
                return ResourceManager.GetString("String_Telratix_Relay_Icon", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Relays {
            get {
                return ResourceManager.GetString("String_TELRATIX_Relays", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Relays_Configuration {
            get {
                return ResourceManager.GetString("String_TELRATIX_Relays_Configuration", resourceCulture);
            }
        }
        
        internal static string String_Telratix_Status {
            get {
                return ResourceManager.GetString("String_Telratix_Status", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Zone {
            get {
                return ResourceManager.GetString("String_TELRATIX_Zone", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Zone_Event {
            get {
                return ResourceManager.GetString("String_TELRATIX_Zone_Event", resourceCulture);
            }
        }
        
        internal static string String_Telratix_Zone_Events {
            get {
                return ResourceManager.GetString("String_Telratix_Zone_Events", resourceCulture);
            }
        }
        
        internal static string String_Telratix_Zone_Icon {
            get {
                return ResourceManager.GetString("String_Telratix_Zone_Icon", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Zones {
            get {
                return ResourceManager.GetString("String_TELRATIX_Zones", resourceCulture);
            }
        }
        
        internal static string String_TELRATIX_Zones_Configuration {
            get {
                return ResourceManager.GetString("String_TELRATIX_Zones_Configuration", resourceCulture);
            }
        }
        
        internal static string String_TelratixArea_DisableHigher {
            get {
                return ResourceManager.GetString("String_TelratixArea_DisableHigher", resourceCulture);
            }
        }
        
        internal static string String_TelratixArea_EnableLower {
            get {
                return ResourceManager.GetString("String_TelratixArea_EnableLower", resourceCulture);
            }
        }
        
        internal static string String_TelratixAreaScreen {
            get {
                return ResourceManager.GetString("String_TelratixAreaScreen", resourceCulture);
            }
        }
        
        internal static string String_TelratixArmDisarmControl {
            get {
                return ResourceManager.GetString("String_TelratixArmDisarmControl", resourceCulture);
            }
        }
        
        internal static string String_TELRATIXConfiguration {
            get {
                return ResourceManager.GetString("String_TELRATIXConfiguration", resourceCulture);
            }
        }
        
        internal static string String_TELRATIXPanelLink {
            get {
                return ResourceManager.GetString("String_TELRATIXPanelLink", resourceCulture);
            }
        }
        
        internal static string String_TelratixPanelScreen {
            get {
                return ResourceManager.GetString("String_TelratixPanelScreen", resourceCulture);
            }
        }
        
        internal static string String_TelratixRelayScreen {
            get {
                return ResourceManager.GetString("String_TelratixRelayScreen", resourceCulture);
            }
        }
        
        internal static string String_TELRATIXServer {
            get {
                return ResourceManager.GetString("String_TELRATIXServer", resourceCulture);
            }
        }
        
        internal static string String_TelratixServerGrid {
            get {
                return ResourceManager.GetString("String_TelratixServerGrid", resourceCulture);
            }
        }
        
        internal static string String_TelratixZoneScreen {
            get {
                return ResourceManager.GetString("String_TelratixZoneScreen", resourceCulture);
            }
        }
        
        internal static string String_Nested_Areas_Tree {
            get {
                return ResourceManager.GetString("String_Nested_Areas_Tree", resourceCulture);
            }
        }
        
        internal static string String_Net_Station_Id {
            get {
                return ResourceManager.GetString("String_Net_Station_Id", resourceCulture);
            }
        }
        
        internal static string String_NetLinkNote {
            get {
                return ResourceManager.GetString("String_NetLinkNote", resourceCulture);
            }
        }
        
        internal static string String_Network_Name_SSID {
            get {
                return ResourceManager.GetString("String_Network_Name_SSID", resourceCulture);
            }
        }
        
        internal static string String_Network_Port {
            get {
                return ResourceManager.GetString("String_Network_Port", resourceCulture);
            }
        }
        
        internal static string String_Network_Settings {
            get {
                return ResourceManager.GetString("String_Network_Settings", resourceCulture);
            }
        }
        
        internal static string String_Network_settings_sent_to_Gateway {
            get {
                return ResourceManager.GetString("String_Network_settings_sent_to_Gateway", resourceCulture);
            }
        }
        
        internal static string String_Network_SSID_cannot_blank {
            get {
                return ResourceManager.GetString("String_Network_SSID_cannot_blank", resourceCulture);
            }
        }
        
        internal static string String_Network_SSID_cannot_more_than_35 {
            get {
                return ResourceManager.GetString("String_Network_SSID_cannot_more_than_35", resourceCulture);
            }
        }
        
        internal static string String_Network_Type {
            get {
                return ResourceManager.GetString("String_Network_Type", resourceCulture);
            }
        }
        
        internal static string String_NetworkAddressValidation {
            get {
                return ResourceManager.GetString("String_NetworkAddressValidation", resourceCulture);
            }
        }
        
        internal static string String_NEUTRAL {
            get {
                return ResourceManager.GetString("String_NEUTRAL", resourceCulture);
            }
        }
        
        internal static string String_New_Map {
            get {
                return ResourceManager.GetString("String_New_Map", resourceCulture);
            }
        }
        
        internal static string String_New_Password {
            get {
                return ResourceManager.GetString("String_New_Password", resourceCulture);
            }
        }
        
        internal static string String_Next {
            get {
                return ResourceManager.GetString("String_Next", resourceCulture);
            }
        }
        
        internal static string String_Nine {
            get {
                return ResourceManager.GetString("String_Nine", resourceCulture);
            }
        }
        
        internal static string String_No {
            get {
                return ResourceManager.GetString("String_No", resourceCulture);
            }
        }
        
        internal static string String_No_Access {
            get {
                return ResourceManager.GetString("String_No_Access", resourceCulture);
            }
        }
        
        internal static string String_No_Areas_selected {
            get {
                return ResourceManager.GetString("String_No_Areas_selected", resourceCulture);
            }
        }
        
        internal static string String_No_Badges_Downloaded {
            get {
                return ResourceManager.GetString("String_No_Badges_Downloaded", resourceCulture);
            }
        }
        
        internal static string String_No_Filter {
            get {
                return ResourceManager.GetString("String_No_Filter", resourceCulture);
            }
        }
        
        internal static string String_No_Gateways_found {
            get {
                return ResourceManager.GetString("String_No_Gateways_found", resourceCulture);
            }
        }
        
        internal static string String_no_item {
            get {
                return ResourceManager.GetString("String_no_item", resourceCulture);
            }
        }
        
        internal static string String_No_Locks_configured {
            get {
                return ResourceManager.GetString("String_No_Locks_configured", resourceCulture);
            }
        }
        
        internal static string String_No_Locks_To_Download_Firmware {
            get {
                return ResourceManager.GetString("String_No_Locks_To_Download_Firmware", resourceCulture);
            }
        }
        
        internal static string String_No_map_dev_found {
            get {
                return ResourceManager.GetString("String_No_map_dev_found", resourceCulture);
            }
        }
        
        internal static string String_No_matching_events_were_found {
            get {
                return ResourceManager.GetString("String_No_matching_events_were_found", resourceCulture);
            }
        }
        
        internal static string String_No_Response {
            get {
                return ResourceManager.GetString("String_No_Response", resourceCulture);
            }
        }
        
        internal static string String_NoArchiveSettings {
            get {
                return ResourceManager.GetString("String_NoArchiveSettings", resourceCulture);
            }
        }
        
        internal static string String_NoFileName {
            get {
                return ResourceManager.GetString("String_NoFileName", resourceCulture);
            }
        }
        
        internal static string String_NoFolder {
            get {
                return ResourceManager.GetString("String_NoFolder", resourceCulture);
            }
        }
        
        internal static string String_NoImageType {
            get {
                return ResourceManager.GetString("String_NoImageType", resourceCulture);
            }
        }
        
        internal static string String_Noise {
            get {
                return ResourceManager.GetString("String_Noise", resourceCulture);
            }
        }
        
        internal static string String_Non_ABA_Bit_Char_Len {
            get {
                return ResourceManager.GetString("String_Non_ABA_Bit_Char_Len", resourceCulture);
            }
        }
        
        internal static string String_None {
            get {
                return ResourceManager.GetString("String_None", resourceCulture);
            }
        }
        
        internal static string String_NoPanelselected {
            get {
                return ResourceManager.GetString("String_NoPanelselected", resourceCulture);
            }
        }
        
        internal static string String_NoPermission {
            get {
                return ResourceManager.GetString("String_NoPermission", resourceCulture);
            }
        }
        
        internal static string String_NoPrint {
            get {
                return ResourceManager.GetString("String_NoPrint", resourceCulture);
            }
        }
        
        internal static string String_Normal {
            get {
                return ResourceManager.GetString("String_Normal", resourceCulture);
            }
        }
        
        internal static string String_NoScheduleName {
            get {
                return ResourceManager.GetString("String_NoScheduleName", resourceCulture);
            }
        }
        
        internal static string String_NoSuchRecord {
            get {
                return ResourceManager.GetString("String_NoSuchRecord", resourceCulture);
            }
        }
        
        internal static string String_Not_Authorized {
            get {
                return ResourceManager.GetString("String_Not_Authorized", resourceCulture);
            }
        }
        
        internal static string String_Not_Available {
            get {
                return ResourceManager.GetString("String_Not_Available", resourceCulture);
            }
        }
        
        internal static string String_Not_PCM {
            get {
                return ResourceManager.GetString("String_Not_PCM", resourceCulture);
            }
        }
        
        internal static string String_Not_Supported {
            get {
                return ResourceManager.GetString("String_Not_Supported", resourceCulture);
            }
        }
        
        internal static string String_Not_Tracked {
            get {
                return ResourceManager.GetString("String_Not_Tracked", resourceCulture);
            }
        }
        
        internal static string String_Not_Used {
            get {
                return ResourceManager.GetString("String_Not_Used", resourceCulture);
            }
        }
        
        internal static string String_Not_valid_Panel_number {
            get {
                return ResourceManager.GetString("String_Not_valid_Panel_number", resourceCulture);
            }
        }
        
        internal static string String_Not_Valid_Value_Embrossed {
            get {
                return ResourceManager.GetString("String_Not_Valid_Value_Embrossed", resourceCulture);
            }
        }
        
        internal static string String_Not_Valid_Value_PIN {
            get {
                return ResourceManager.GetString("String_Not_Valid_Value_PIN", resourceCulture);
            }
        }
        
        internal static string String_NotDoneYet {
            get {
                return ResourceManager.GetString("String_NotDoneYet", resourceCulture);
            }
        }
        
        internal static string String_NotFound {
            get {
                return ResourceManager.GetString("String_NotFound", resourceCulture);
            }
        }
        
        internal static string String_NotFoundCheckSetup {
            get {
                return ResourceManager.GetString("String_NotFoundCheckSetup", resourceCulture);
            }
        }
        
        internal static string String_NothingToPrint {
            get {
                return ResourceManager.GetString("String_NothingToPrint", resourceCulture);
            }
        }
        
        internal static string String_Notification {
            get {
                return ResourceManager.GetString("String_Notification", resourceCulture);
            }
        }
        
        internal static string String_NotReady {
            get {
                return ResourceManager.GetString("String_NotReady", resourceCulture);
            }
        }
        
        internal static string String_Number {
            get {
                return ResourceManager.GetString("String_Number", resourceCulture);
            }
        }
        
        internal static string String_Number_Locks_Discover {
            get {
                return ResourceManager.GetString("String_Number_Locks_Discover", resourceCulture);
            }
        }
        
        internal static string String_Number_of_Holidays {
            get {
                return ResourceManager.GetString("String_Number_of_Holidays", resourceCulture);
            }
        }
        
        internal static string String_Number_of_Locks_Match {
            get {
                return ResourceManager.GetString("String_Number_of_Locks_Match", resourceCulture);
            }
        }
        
        internal static string String_NumberEventsRetainView {
            get {
                return ResourceManager.GetString("String_NumberEventsRetainView", resourceCulture);
            }
        }
        
        internal static string String_Numeric {
            get {
                return ResourceManager.GetString("String_Numeric", resourceCulture);
            }
        }
        
        internal static string String_Of {
            get {
                return ResourceManager.GetString("String_Of", resourceCulture);
            }
        }
        
        internal static string String_Off {
            get {
                return ResourceManager.GetString("String_Off", resourceCulture);
            }
        }
        
        internal static string String_OfflineWorkstationList {
            get {
                return ResourceManager.GetString("String_OfflineWorkstationList", resourceCulture);
            }
        }
        
        internal static string String_Offset {
            get {
                return ResourceManager.GetString("String_Offset", resourceCulture);
            }
        }
        
        internal static string String_Ok {
            get {
                return ResourceManager.GetString("String_Ok", resourceCulture);
            }
        }
        
        internal static string String_On {
            get {
                return ResourceManager.GetString("String_On", resourceCulture);
            }
        }
        
        internal static string String_One {
            get {
                return ResourceManager.GetString("String_One", resourceCulture);
            }
        }
        
        internal static string String_Online {
            get {
                return ResourceManager.GetString("String_Online", resourceCulture);
            }
        }
        
        internal static string String_Only_use_lock_address_1_63 {
            get {
                return ResourceManager.GetString("String_Only_use_lock_address_1_63", resourceCulture);
            }
        }
        
        internal static string String_Open {
            get {
                return ResourceManager.GetString("String_Open", resourceCulture);
            }
        }
        
        internal static string String_OpenTooLong {
            get {
                return ResourceManager.GetString("String_OpenTooLong", resourceCulture);
            }
        }
        
        internal static string String_Oper_Info {
            get {
                return ResourceManager.GetString("String_Oper_Info", resourceCulture);
            }
        }
        
        internal static string String_Operator {
            get {
                return ResourceManager.GetString("String_Operator", resourceCulture);
            }
        }
        
        internal static string String_Operator_Instruction_Links {
            get {
                return ResourceManager.GetString("String_Operator_Instruction_Links", resourceCulture);
            }
        }
        
        internal static string String_Operator_Instructions {
            get {
                return ResourceManager.GetString("String_Operator_Instructions", resourceCulture);
            }
        }
        
        internal static string String_Operator_Instructions_Links {
            get {
                return ResourceManager.GetString("String_Operator_Instructions_Links", resourceCulture);
            }
        }
        
        internal static string String_Operator_Management {
            get {
                return ResourceManager.GetString("String_Operator_Management", resourceCulture);
            }
        }
        
        internal static string String_Operator_Response {
            get {
                return ResourceManager.GetString("String_Operator_Response", resourceCulture);
            }
        }
        
        internal static string String_Operator_Responses {
            get {
                return ResourceManager.GetString("String_Operator_Responses", resourceCulture);
            }
        }
        
        internal static string String_OperatorInstructionsScreen {
            get {
                return ResourceManager.GetString("String_OperatorInstructionsScreen", resourceCulture);
            }
        }
        
        internal static string String_OperatorInvalidatePassword {
            get {
                return ResourceManager.GetString("String_OperatorInvalidatePassword", resourceCulture);
            }
        }
        
        internal static string String_OperatorName {
            get {
                return ResourceManager.GetString("String_OperatorName", resourceCulture);
            }
        }
        
        internal static string String_OperatorPasswordNextLogin {
            get {
                return ResourceManager.GetString("String_OperatorPasswordNextLogin", resourceCulture);
            }
        }
        
        internal static string String_OperatorResponseScreen {
            get {
                return ResourceManager.GetString("String_OperatorResponseScreen", resourceCulture);
            }
        }
        
        internal static string String_Operators {
            get {
                return ResourceManager.GetString("String_Operators", resourceCulture);
            }
        }
        
        internal static string String_Operators_Configurations {
            get {
                return ResourceManager.GetString("String_Operators_Configurations", resourceCulture);
            }
        }
        
        internal static string String_OperatorsAmp {
            get {
                return ResourceManager.GetString("String_OperatorsAmp", resourceCulture);
            }
        }
        
        internal static string String_Option_All_Events {
            get {
                return ResourceManager.GetString("String_Option_All_Events", resourceCulture);
            }
        }
        
        internal static string String_Option_Prior_To {
            get {
                return ResourceManager.GetString("String_Option_Prior_To", resourceCulture);
            }
        }
        
        internal static string String_Options {
            get {
                return ResourceManager.GetString("String_Options", resourceCulture);
            }
        }
        
        internal static string String_Options_Shortcut {
            get {
                return ResourceManager.GetString("String_Options_Shortcut", resourceCulture);
            }
        }
        
        internal static string String_OR {
            get {
                return ResourceManager.GetString("String_OR", resourceCulture);
            }
        }
        
        internal static string String_OrgCat {
            get {
                return ResourceManager.GetString("String_OrgCat", resourceCulture);
            }
        }
        
        internal static string String_OrgCat_Len {
            get {
                return ResourceManager.GetString("String_OrgCat_Len", resourceCulture);
            }
        }
        
        internal static string String_OrgCat_Off {
            get {
                return ResourceManager.GetString("String_OrgCat_Off", resourceCulture);
            }
        }
        
        internal static string String_OrgId {
            get {
                return ResourceManager.GetString("String_OrgId", resourceCulture);
            }
        }
        
        internal static string String_ORNOT {
            get {
                return ResourceManager.GetString("String_ORNOT", resourceCulture);
            }
        }
        
        internal static string String_OSDP_Reader {
            get {
                return ResourceManager.GetString("String_OSDP_Reader", resourceCulture);
            }
        }
        
        internal static string String_OSDP_Reader_Clock {
            get {
                return ResourceManager.GetString("String_OSDP_Reader_Clock", resourceCulture);
            }
        }
        
        internal static string String_Other_Events {
            get {
                return ResourceManager.GetString("String_Other_Events", resourceCulture);
            }
        }
        
        internal static string String_Other_Trouble_Detail {
            get {
                return ResourceManager.GetString("String_Other_Trouble_Detail", resourceCulture);
            }
        }
        
        internal static string String_OUT {
            get {
                return ResourceManager.GetString("String_OUT", resourceCulture);
            }
        }
        
        internal static string String_Output_Field {
            get {
                return ResourceManager.GetString("String_Output_Field", resourceCulture);
            }
        }
        
        internal static string String_Output_File {
            get {
                return ResourceManager.GetString("String_Output_File", resourceCulture);
            }
        }
        
        internal static string String_Page_number {
            get {
                return ResourceManager.GetString("String_Page_number", resourceCulture);
            }
        }
        
        internal static string String_Panel {
            get {
                return ResourceManager.GetString("String_Panel", resourceCulture);
            }
        }
        
        internal static string String_Panel_Date_Time {
            get {
                return ResourceManager.GetString("String_Panel_Date_Time", resourceCulture);
            }
        }
        
        internal static string String_Panel_End {
            get {
                return ResourceManager.GetString("String_Panel_End", resourceCulture);
            }
        }
        
        internal static string String_Panel_Events {
            get {
                return ResourceManager.GetString("String_Panel_Events", resourceCulture);
            }
        }
        
        internal static string String_Panel_Grid {
            get {
                return ResourceManager.GetString("String_Panel_Grid", resourceCulture);
            }
        }
        
        internal static string String_Panel_must_be_selected {
            get {
                return ResourceManager.GetString("String_Panel_must_be_selected", resourceCulture);
            }
        }
        
        internal static string String_Panel_Name {
            get {
                return ResourceManager.GetString("String_Panel_Name", resourceCulture);
            }
        }
        
        internal static string String_Panel_Name_cannot_blank {
            get {
                return ResourceManager.GetString("String_Panel_Name_cannot_blank", resourceCulture);
            }
        }
        
        internal static string String_Panel_Report {
            get {
                return ResourceManager.GetString("String_Panel_Report", resourceCulture);
            }
        }
        
        internal static string String_Panel_Start {
            get {
                return ResourceManager.GetString("String_Panel_Start", resourceCulture);
            }
        }
        
        internal static string String_Panel_Status {
            get {
                return ResourceManager.GetString("String_Panel_Status", resourceCulture);
            }
        }
        
        internal static string String_Panel_Test_Fails {
            get {
                return ResourceManager.GetString("String_Panel_Test_Fails", resourceCulture);
            }
        }
    }
}
