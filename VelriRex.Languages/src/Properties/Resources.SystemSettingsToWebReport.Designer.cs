namespace VelriRex.Languages.Properties {
    internal partial class Resources {
        
        internal static string SystemSettings_PlayInterval_Response {
            get {
                return ResourceManager.GetString("SystemSettings_PlayInterval_Response", resourceCulture);
            }
        }
        
        internal static string SystemSettings_PlayInterval1 {
            get {
                return ResourceManager.GetString("SystemSettings_PlayInterval1", resourceCulture);
            }
        }
        
        internal static string SystemSettings_PlayInterval2 {
            get {
                return ResourceManager.GetString("SystemSettings_PlayInterval2", resourceCulture);
            }
        }
        
        internal static string SystemSettings_PlayInterval3 {
            get {
                return ResourceManager.GetString("SystemSettings_PlayInterval3", resourceCulture);
            }
        }
        
        internal static string SystemSettings_PlayInterval4 {
            get {
                return ResourceManager.GetString("SystemSettings_PlayInterval4", resourceCulture);
            }
        }
        
        internal static string SystemSettings_PrintAbovePriority {
            get {
                return ResourceManager.GetString("SystemSettings_PrintAbovePriority", resourceCulture);
            }
        }
        
        internal static string SystemSettings_PrintBySchedule {
            get {
                return ResourceManager.GetString("SystemSettings_PrintBySchedule", resourceCulture);
            }
        }
        
        internal static string SystemSettings_PrintLinePrinterMode {
            get {
                return ResourceManager.GetString("SystemSettings_PrintLinePrinterMode", resourceCulture);
            }
        }
        
        internal static string SystemSettings_PromptToAutoCreatePanelDevices {
            get {
                return ResourceManager.GetString("SystemSettings_PromptToAutoCreatePanelDevices", resourceCulture);
            }
        }
        
        internal static string SystemSettings_ProviderName {
            get {
                return ResourceManager.GetString("SystemSettings_ProviderName", resourceCulture);
            }
        }
        
        internal static string SystemSettings_RemoveCustomField {
            get {
                return ResourceManager.GetString("SystemSettings_RemoveCustomField", resourceCulture);
            }
        }
        
        internal static string SystemSettings_RemoveTelratixServer {
            get {
                return ResourceManager.GetString("SystemSettings_RemoveTelratixServer", resourceCulture);
            }
        }
        
        internal static string SystemSettings_RequiresRestart {
            get {
                return ResourceManager.GetString("SystemSettings_RequiresRestart", resourceCulture);
            }
        }
        
        internal static string SystemSettings_ResetAPBNow {
            get {
                return ResourceManager.GetString("SystemSettings_ResetAPBNow", resourceCulture);
            }
        }
        
        internal static string SystemSettings_ResponseRequiredSchedule {
            get {
                return ResourceManager.GetString("SystemSettings_ResponseRequiredSchedule", resourceCulture);
            }
        }
        
        internal static string SystemSettings_Rmv_Msg_Temp {
            get {
                return ResourceManager.GetString("SystemSettings_Rmv_Msg_Temp", resourceCulture);
            }
        }
        
        internal static string SystemSettings_RmvAlertNotification {
            get {
                return ResourceManager.GetString("SystemSettings_RmvAlertNotification", resourceCulture);
            }
        }
        
        internal static string SystemSettings_Script1 {
            get {
                return ResourceManager.GetString("SystemSettings_Script1", resourceCulture);
            }
        }
        
        internal static string SystemSettings_ScriptserversSubTab {
            get {
                return ResourceManager.GetString("SystemSettings_ScriptserversSubTab", resourceCulture);
            }
        }
        
        internal static string SystemSettings_ScriptServersTab {
            get {
                return ResourceManager.GetString("SystemSettings_ScriptServersTab", resourceCulture);
            }
        }
        
        internal static string SystemSettings_Security {
            get {
                return ResourceManager.GetString("SystemSettings_Security", resourceCulture);
            }
        }
        
        internal static string SystemSettings_ServerURL {
            get {
                return ResourceManager.GetString("SystemSettings_ServerURL", resourceCulture);
            }
        }
        
        internal static string SystemSettings_SettingsDBFileSize {
            get {
                return ResourceManager.GetString("SystemSettings_SettingsDBFileSize", resourceCulture);
            }
        }
        
        internal static string SystemSettings_SetToAPBArea {
            get {
                return ResourceManager.GetString("SystemSettings_SetToAPBArea", resourceCulture);
            }
        }
        
        internal static string SystemSettings_ShowBadgeReIssueInAlert {
            get {
                return ResourceManager.GetString("SystemSettings_ShowBadgeReIssueInAlert", resourceCulture);
            }
        }
        
        internal static string SystemSettings_ShowReIssueonDenied {
            get {
                return ResourceManager.GetString("SystemSettings_ShowReIssueonDenied", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap SystemSettings_Small {
            get {
                object obj = ResourceManager.GetObject("SystemSettings_Small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string SystemSettings_SMSMessaging_Info {
            get {
                return ResourceManager.GetString("SystemSettings_SMSMessaging_Info", resourceCulture);
            }
        }
        
        internal static string SystemSettings_SMSMessaging_Params {
            get {
                return ResourceManager.GetString("SystemSettings_SMSMessaging_Params", resourceCulture);
            }
        }
        
        internal static string SystemSettings_SMSMessaging_Type {
            get {
                return ResourceManager.GetString("SystemSettings_SMSMessaging_Type", resourceCulture);
            }
        }
        
        internal static string SystemSettings_SNPP_Devices {
            get {
                return ResourceManager.GetString("SystemSettings_SNPP_Devices", resourceCulture);
            }
        }
        
        internal static string SystemSettings_SNPPProviderSetList {
            get {
                return ResourceManager.GetString("SystemSettings_SNPPProviderSetList", resourceCulture);
            }
        }
        
        internal static string SystemSettings_SNPPProviderSettings {
            get {
                return ResourceManager.GetString("SystemSettings_SNPPProviderSettings", resourceCulture);
            }
        }
        
        internal static string SystemSettings_SoundFile {
            get {
                return ResourceManager.GetString("SystemSettings_SoundFile", resourceCulture);
            }
        }
        
        internal static string SystemSettings_SoundFile1 {
            get {
                return ResourceManager.GetString("SystemSettings_SoundFile1", resourceCulture);
            }
        }
        
        internal static string SystemSettings_SoundFile2 {
            get {
                return ResourceManager.GetString("SystemSettings_SoundFile2", resourceCulture);
            }
        }
        
        internal static string SystemSettings_SoundFile3 {
            get {
                return ResourceManager.GetString("SystemSettings_SoundFile3", resourceCulture);
            }
        }
        
        internal static string SystemSettings_SoundFile4 {
            get {
                return ResourceManager.GetString("SystemSettings_SoundFile4", resourceCulture);
            }
        }
        
        internal static string SystemSettings_SoundFiles {
            get {
                return ResourceManager.GetString("SystemSettings_SoundFiles", resourceCulture);
            }
        }
        
        internal static string SystemSettings_StationName {
            get {
                return ResourceManager.GetString("SystemSettings_StationName", resourceCulture);
            }
        }
        
        internal static string SystemSettings_Subject_Email_message {
            get {
                return ResourceManager.GetString("SystemSettings_Subject_Email_message", resourceCulture);
            }
        }
        
        internal static string SystemSettings_SystemWideSettings {
            get {
                return ResourceManager.GetString("SystemSettings_SystemWideSettings", resourceCulture);
            }
        }
        
        internal static string SystemSettings_ThreatLevelLockout {
            get {
                return ResourceManager.GetString("SystemSettings_ThreatLevelLockout", resourceCulture);
            }
        }
        
        internal static string SystemSettings_UseADAuthentication {
            get {
                return ResourceManager.GetString("SystemSettings_UseADAuthentication", resourceCulture);
            }
        }
        
        internal static string SystemSettings_UseADAuthorization {
            get {
                return ResourceManager.GetString("SystemSettings_UseADAuthorization", resourceCulture);
            }
        }
        
        internal static string SystemSettings_UseCustomMenu {
            get {
                return ResourceManager.GetString("SystemSettings_UseCustomMenu", resourceCulture);
            }
        }
        
        internal static string SystemSettings_UseGlobalTimezone {
            get {
                return ResourceManager.GetString("SystemSettings_UseGlobalTimezone", resourceCulture);
            }
        }
        
        internal static string SystemSettings_UseTelratixPanels {
            get {
                return ResourceManager.GetString("SystemSettings_UseTelratixPanels", resourceCulture);
            }
        }
        
        internal static string SystemSettings_UserInterface {
            get {
                return ResourceManager.GetString("SystemSettings_UserInterface", resourceCulture);
            }
        }
        
        internal static string SystemSettings_UseScripting {
            get {
                return ResourceManager.GetString("SystemSettings_UseScripting", resourceCulture);
            }
        }
        
        internal static string SystemSettings_UseWirelessLocks {
            get {
                return ResourceManager.GetString("SystemSettings_UseWirelessLocks", resourceCulture);
            }
        }
        
        internal static string SystemSettings_VerifyPath {
            get {
                return ResourceManager.GetString("SystemSettings_VerifyPath", resourceCulture);
            }
        }
        
        internal static string SystemSettings_VideoAndBadging {
            get {
                return ResourceManager.GetString("SystemSettings_VideoAndBadging", resourceCulture);
            }
        }
        
        internal static string SystemSettings_VideoPackage {
            get {
                return ResourceManager.GetString("SystemSettings_VideoPackage", resourceCulture);
            }
        }
        
        internal static string SystemSettings_Workstation_Name {
            get {
                return ResourceManager.GetString("SystemSettings_Workstation_Name", resourceCulture);
            }
        }
        
        internal static string SystemSettings_Workstation_NameCannotBeBlank {
            get {
                return ResourceManager.GetString("SystemSettings_Workstation_NameCannotBeBlank", resourceCulture);
            }
        }
        
        internal static string SystemSettingsView_EnableFacBadgeCon {
            get {
                return ResourceManager.GetString("SystemSettingsView_EnableFacBadgeCon", resourceCulture);
            }
        }
        
        internal static string SystemSettingsView_FirstSaveChanges {
            get {
                return ResourceManager.GetString("SystemSettingsView_FirstSaveChanges", resourceCulture);
            }
        }
        
        internal static string SystemSettingsView_MaxDigits11 {
            get {
                return ResourceManager.GetString("SystemSettingsView_MaxDigits11", resourceCulture);
            }
        }
        
        internal static string SystemSettingsView_NoFacBadgeWithPIV {
            get {
                return ResourceManager.GetString("SystemSettingsView_NoFacBadgeWithPIV", resourceCulture);
            }
        }
        
        internal static string SystemSettingsView_Outside {
            get {
                return ResourceManager.GetString("SystemSettingsView_Outside", resourceCulture);
            }
        }
        
        internal static string SystemSettingsView_SetNextUse {
            get {
                return ResourceManager.GetString("SystemSettingsView_SetNextUse", resourceCulture);
            }
        }
        
        internal static string SystemSettingsView_UserFieldsDelete {
            get {
                return ResourceManager.GetString("SystemSettingsView_UserFieldsDelete", resourceCulture);
            }
        }
        
        internal static string SystemSettingsView_WillRestart {
            get {
                return ResourceManager.GetString("SystemSettingsView_WillRestart", resourceCulture);
            }
        }
        
        internal static string SystemView_CustomFieldLength {
            get {
                return ResourceManager.GetString("SystemView_CustomFieldLength", resourceCulture);
            }
        }
        
        internal static string SystemView_CustomFieldTitle {
            get {
                return ResourceManager.GetString("SystemView_CustomFieldTitle", resourceCulture);
            }
        }
        
        internal static string SystemView_CustomFieldType {
            get {
                return ResourceManager.GetString("SystemView_CustomFieldType", resourceCulture);
            }
        }
        
        internal static string SystemView_PleaseEnterUNC {
            get {
                return ResourceManager.GetString("SystemView_PleaseEnterUNC", resourceCulture);
            }
        }
        
        internal static string sZTelratixNormal {
            get {
                return ResourceManager.GetString("sZTelratixNormal", resourceCulture);
            }
        }
        
        internal static string sZnNORMAL_Event {
            get {
                return ResourceManager.GetString("sZnNORMAL_Event", resourceCulture);
            }
        }
        
        internal static string sZnOPEN_Event {
            get {
                return ResourceManager.GetString("sZnOPEN_Event", resourceCulture);
            }
        }
        
        internal static string sZnSHORT_Event {
            get {
                return ResourceManager.GetString("sZnSHORT_Event", resourceCulture);
            }
        }
        
        internal static string sZoneDescriptionUploaded {
            get {
                return ResourceManager.GetString("sZoneDescriptionUploaded", resourceCulture);
            }
        }
        
        internal static string sZoneDescriptionUploadFailed {
            get {
                return ResourceManager.GetString("sZoneDescriptionUploadFailed", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Text {
            get {
                object obj = ResourceManager.GetObject("Text", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Thread_Level {
            get {
                object obj = ResourceManager.GetObject("Thread_Level", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ThreatLevel_NoTransparent {
            get {
                return ResourceManager.GetString("ThreatLevel_NoTransparent", resourceCulture);
            }
        }
        
        internal static string ThreatLevelView_AllowDeny_Hint {
            get {
                return ResourceManager.GetString("ThreatLevelView_AllowDeny_Hint", resourceCulture);
            }
        }
        
        internal static string ThreatLevelView_AllowDenyAccess {
            get {
                return ResourceManager.GetString("ThreatLevelView_AllowDenyAccess", resourceCulture);
            }
        }
        
        internal static string ThreatLevelView_Area_Hint {
            get {
                return ResourceManager.GetString("ThreatLevelView_Area_Hint", resourceCulture);
            }
        }
        
        internal static string ThreatLevelView_LockdownArea {
            get {
                return ResourceManager.GetString("ThreatLevelView_LockdownArea", resourceCulture);
            }
        }
        
        internal static string ThreatLevelView_LockoutArea {
            get {
                return ResourceManager.GetString("ThreatLevelView_LockoutArea", resourceCulture);
            }
        }
        
        internal static string ThreatLevelView_NoArea {
            get {
                return ResourceManager.GetString("ThreatLevelView_NoArea", resourceCulture);
            }
        }
        
        internal static string ThreatLevelView_ThreatNumber {
            get {
                return ResourceManager.GetString("ThreatLevelView_ThreatNumber", resourceCulture);
            }
        }
        
        internal static string ThreatLevelView_TLActive {
            get {
                return ResourceManager.GetString("ThreatLevelView_TLActive", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap tick {
            get {
                object obj = ResourceManager.GetObject("tick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TimeAndAttendance_AlternetDatabase1 {
            get {
                return ResourceManager.GetString("TimeAndAttendance_AlternetDatabase1", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_AlternetDatabase2 {
            get {
                return ResourceManager.GetString("TimeAndAttendance_AlternetDatabase2", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_AlternetDataSource {
            get {
                return ResourceManager.GetString("TimeAndAttendance_AlternetDataSource", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_Areyousurewantoupdatethistemplate {
            get {
                return ResourceManager.GetString("TimeAndAttendance_Areyousurewantoupdatethistemplate", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_Arrive {
            get {
                return ResourceManager.GetString("TimeAndAttendance_Arrive", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_ArrivedDate {
            get {
                return ResourceManager.GetString("TimeAndAttendance_ArrivedDate", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_ArrivedReader {
            get {
                return ResourceManager.GetString("TimeAndAttendance_ArrivedReader", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_ArrivedTime {
            get {
                return ResourceManager.GetString("TimeAndAttendance_ArrivedTime", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_ArriveReader {
            get {
                return ResourceManager.GetString("TimeAndAttendance_ArriveReader", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_AtfirstGiveNameofyourtemplatepls {
            get {
                return ResourceManager.GetString("TimeAndAttendance_AtfirstGiveNameofyourtemplatepls", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_ByGroupName {
            get {
                return ResourceManager.GetString("TimeAndAttendance_ByGroupName", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_ConnectedToConfig {
            get {
                return ResourceManager.GetString("TimeAndAttendance_ConnectedToConfig", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_ConnectedToEvent {
            get {
                return ResourceManager.GetString("TimeAndAttendance_ConnectedToEvent", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_CurrentWeek {
            get {
                return ResourceManager.GetString("TimeAndAttendance_CurrentWeek", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_DailyTotal {
            get {
                return ResourceManager.GetString("TimeAndAttendance_DailyTotal", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_Duration {
            get {
                return ResourceManager.GetString("TimeAndAttendance_Duration", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_ForData {
            get {
                return ResourceManager.GetString("TimeAndAttendance_ForData", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_HelpMessage {
            get {
                return ResourceManager.GetString("TimeAndAttendance_HelpMessage", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_IncludeAPBReaders {
            get {
                return ResourceManager.GetString("TimeAndAttendance_IncludeAPBReaders", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_IncludeReaderDescription {
            get {
                return ResourceManager.GetString("TimeAndAttendance_IncludeReaderDescription", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_InReader {
            get {
                return ResourceManager.GetString("TimeAndAttendance_InReader", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_LastWeek {
            get {
                return ResourceManager.GetString("TimeAndAttendance_LastWeek", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_Leave {
            get {
                return ResourceManager.GetString("TimeAndAttendance_Leave", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_LeaveDate {
            get {
                return ResourceManager.GetString("TimeAndAttendance_LeaveDate", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_LeaveReader {
            get {
                return ResourceManager.GetString("TimeAndAttendance_LeaveReader", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_LeaveTime {
            get {
                return ResourceManager.GetString("TimeAndAttendance_LeaveTime", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_NewTemplateName {
            get {
                return ResourceManager.GetString("TimeAndAttendance_NewTemplateName", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_Other {
            get {
                return ResourceManager.GetString("TimeAndAttendance_Other", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_OutReader {
            get {
                return ResourceManager.GetString("TimeAndAttendance_OutReader", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_Period {
            get {
                return ResourceManager.GetString("TimeAndAttendance_Period", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_PeriodTotal {
            get {
                return ResourceManager.GetString("TimeAndAttendance_PeriodTotal", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_ReportSortOrder {
            get {
                return ResourceManager.GetString("TimeAndAttendance_ReportSortOrder", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_SelectionCriteria {
            get {
                return ResourceManager.GetString("TimeAndAttendance_SelectionCriteria", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_SelectTAReader {
            get {
                return ResourceManager.GetString("TimeAndAttendance_SelectTAReader", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_StartofWeek {
            get {
                return ResourceManager.GetString("TimeAndAttendance_StartofWeek", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_TimeAndAttendanceReport {
            get {
                return ResourceManager.GetString("TimeAndAttendance_TimeAndAttendanceReport", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_TimeSpan {
            get {
                return ResourceManager.GetString("TimeAndAttendance_TimeSpan", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_To {
            get {
                return ResourceManager.GetString("TimeAndAttendance_To", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_WeeklyTotal {
            get {
                return ResourceManager.GetString("TimeAndAttendance_WeeklyTotal", resourceCulture);
            }
        }
        
        internal static string TimeAndAttendance_YoudonotchooseanyReader {
            get {
                return ResourceManager.GetString("TimeAndAttendance_YoudonotchooseanyReader", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Tools {
            get {
                object obj = ResourceManager.GetObject("Tools", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Transparent {
            get {
                object obj = ResourceManager.GetObject("Transparent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UltraPrintPreviewDialog {
            get {
                object obj = ResourceManager.GetObject("UltraPrintPreviewDialog", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UltraProgressBar {
            get {
                object obj = ResourceManager.GetObject("UltraProgressBar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Uncheck {
            get {
                object obj = ResourceManager.GetObject("Uncheck", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Unknown_Area {
            get {
                return ResourceManager.GetString("Unknown_Area", resourceCulture);
            }
        }
        
        internal static string Unknown_Class {
            get {
                return ResourceManager.GetString("Unknown_Class", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Usage {
            get {
                object obj = ResourceManager.GetObject("Usage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string UserLoginView_Copyright {
            get {
                return ResourceManager.GetString("UserLoginView_Copyright", resourceCulture);
            }
        }
        
        internal static string UserLoginView_PleaseLogIn {
            get {
                return ResourceManager.GetString("UserLoginView_PleaseLogIn", resourceCulture);
            }
        }
        
        internal static string UserLoginView_UserName {
            get {
                return ResourceManager.GetString("UserLoginView_UserName", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap UserRole {
            get {
                object obj = ResourceManager.GetObject("UserRole", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UserRole2 {
            get {
                object obj = ResourceManager.GetObject("UserRole2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string VALID_Degr {
            get {
                return ResourceManager.GetString("VALID_Degr", resourceCulture);
            }
        }
        
        internal static string VALID_Dgr_Trk {
            get {
                return ResourceManager.GetString("VALID_Dgr_Trk", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Video {
            get {
                object obj = ResourceManager.GetObject("Video", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Video_Camera {
            get {
                object obj = ResourceManager.GetObject("Video_Camera", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ViewOnly {
            get {
                object obj = ResourceManager.GetObject("ViewOnly", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string VIOLATE_2MAN {
            get {
                return ResourceManager.GetString("VIOLATE_2MAN", resourceCulture);
            }
        }
        
        internal static string VIOLATE_APB {
            get {
                return ResourceManager.GetString("VIOLATE_APB", resourceCulture);
            }
        }
        
        internal static string VIOLATE_Category_Match {
            get {
                return ResourceManager.GetString("VIOLATE_Category_Match", resourceCulture);
            }
        }
        
        internal static string VIOLATE_FACILITY {
            get {
                return ResourceManager.GetString("VIOLATE_FACILITY", resourceCulture);
            }
        }
        
        internal static string VIOLATE_PIN {
            get {
                return ResourceManager.GetString("VIOLATE_PIN", resourceCulture);
            }
        }
        
        internal static string VIOLATE_REISSUE {
            get {
                return ResourceManager.GetString("VIOLATE_REISSUE", resourceCulture);
            }
        }
        
        internal static string VIOLATE_TIME_OF_DAY {
            get {
                return ResourceManager.GetString("VIOLATE_TIME_OF_DAY", resourceCulture);
            }
        }
        
        internal static string VIOLATE_UNAUTHORIZED {
            get {
                return ResourceManager.GetString("VIOLATE_UNAUTHORIZED", resourceCulture);
            }
        }
        
        internal static string Warning_CanNotShutdonwWhileLoggedIn {
            get {
                return ResourceManager.GetString("Warning_CanNotShutdonwWhileLoggedIn", resourceCulture);
            }
        }
        
        internal static string Warning_PleaseSaveOrCancelChangesBeforeClosing {
            get {
                return ResourceManager.GetString("Warning_PleaseSaveOrCancelChangesBeforeClosing", resourceCulture);
            }
        }
        
        internal static string Warning_PleaseSaveOrCancelChangesBeforeLogoff {
            get {
                return ResourceManager.GetString("Warning_PleaseSaveOrCancelChangesBeforeLogoff", resourceCulture);
            }
        }
        
        internal static string Warning_Supervisor_Delete {
            get {
                return ResourceManager.GetString("Warning_Supervisor_Delete", resourceCulture);
            }
        }
        
        internal static string Web_ActivityLinksAvailableMessage {
            get {
                return ResourceManager.GetString("Web_ActivityLinksAvailableMessage", resourceCulture);
            }
        }
        
        internal static string Web_AdvancedSearchOptions {
            get {
                return ResourceManager.GetString("Web_AdvancedSearchOptions", resourceCulture);
            }
        }
        
        internal static string WEB_APP_LOGIN_TITLE {
            get {
                return ResourceManager.GetString("WEB_APP_LOGIN_TITLE", resourceCulture);
            }
        }
        
        internal static string Web_ApplyFilter {
            get {
                return ResourceManager.GetString("Web_ApplyFilter", resourceCulture);
            }
        }
        
        internal static string Web_EmptyNegCheckMessage {
            get {
                return ResourceManager.GetString("Web_EmptyNegCheckMessage", resourceCulture);
            }
        }
        
        internal static string Web_EnterSearchCriteria {
            get {
                return ResourceManager.GetString("Web_EnterSearchCriteria", resourceCulture);
            }
        }
        
        internal static string Web_ExpHeaderCollapseMessage {
            get {
                return ResourceManager.GetString("Web_ExpHeaderCollapseMessage", resourceCulture);
            }
        }
        
        internal static string Web_ExpHeaderExpandMessage {
            get {
                return ResourceManager.GetString("Web_ExpHeaderExpandMessage", resourceCulture);
            }
        }
        
        internal static string Web_FieldSelection {
            get {
                return ResourceManager.GetString("Web_FieldSelection", resourceCulture);
            }
        }
        
        internal static string Web_LinksAvailableMessage {
            get {
                return ResourceManager.GetString("Web_LinksAvailableMessage", resourceCulture);
            }
        }
        
        internal static string Web_ManualLinkNote {
            get {
                return ResourceManager.GetString("Web_ManualLinkNote", resourceCulture);
            }
        }
        
        internal static string Web_Personnel_Search {
            get {
                return ResourceManager.GetString("Web_Personnel_Search", resourceCulture);
            }
        }
        
        internal static string Web_PersonnelView_LastValidAccess {
            get {
                return ResourceManager.GetString("Web_PersonnelView_LastValidAccess", resourceCulture);
            }
        }
        
        internal static string Web_ReaderAvailableMessage {
            get {
                return ResourceManager.GetString("Web_ReaderAvailableMessage", resourceCulture);
            }
        }
        
        internal static string Web_RelayAvailableMessage {
            get {
                return ResourceManager.GetString("Web_RelayAvailableMessage", resourceCulture);
            }
        }
        
        internal static string Web_RelayExist {
            get {
                return ResourceManager.GetString("Web_RelayExist", resourceCulture);
            }
        }
        
        internal static string Web_SearchForAccessGroups {
            get {
                return ResourceManager.GetString("Web_SearchForAccessGroups", resourceCulture);
            }
        }
        
        internal static string Web_SearchForBadges {
            get {
                return ResourceManager.GetString("Web_SearchForBadges", resourceCulture);
            }
        }
        
        internal static string Web_SearchForElevatorFacilities {
            get {
                return ResourceManager.GetString("Web_SearchForElevatorFacilities", resourceCulture);
            }
        }
        
        internal static string Web_SearchForElevatorFloors {
            get {
                return ResourceManager.GetString("Web_SearchForElevatorFloors", resourceCulture);
            }
        }
        
        internal static string Web_SearchForElevatorServers {
            get {
                return ResourceManager.GetString("Web_SearchForElevatorServers", resourceCulture);
            }
        }
        
        internal static string Web_SearchForHolidays {
            get {
                return ResourceManager.GetString("Web_SearchForHolidays", resourceCulture);
            }
        }
        
        internal static string Web_SearchForSchedule {
            get {
                return ResourceManager.GetString("Web_SearchForSchedule", resourceCulture);
            }
        }
        
        internal static string Web_SearchPersonnel {
            get {
                return ResourceManager.GetString("Web_SearchPersonnel", resourceCulture);
            }
        }
        
        internal static string Web_SelectMessage {
            get {
                return ResourceManager.GetString("Web_SelectMessage", resourceCulture);
            }
        }
        
        internal static string Web_SelectRowMessage {
            get {
                return ResourceManager.GetString("Web_SelectRowMessage", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Web_Station {
            get {
                object obj = ResourceManager.GetObject("Web_Station", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Web_ValidDateMessage {
            get {
                return ResourceManager.GetString("Web_ValidDateMessage", resourceCulture);
            }
        }
        
        internal static string WebLink_Dial_On_Active {
            get {
                return ResourceManager.GetString("WebLink_Dial_On_Active", resourceCulture);
            }
        }
        
        internal static string WebReader_MiscellOperAckMessage {
            get {
                return ResourceManager.GetString("WebReader_MiscellOperAckMessage", resourceCulture);
            }
        }
        
        internal static string WebReport_Events_AlternateDatabase1 {
            get {
                return ResourceManager.GetString("WebReport_Events_AlternateDatabase1", resourceCulture);
            }
        }
    }
}
