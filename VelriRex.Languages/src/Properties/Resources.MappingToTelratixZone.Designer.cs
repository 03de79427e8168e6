namespace VelriRex.Languages.Properties {
    internal partial class Resources {
        
        internal static string Mapping_AlertDetails {
            get {
                return ResourceManager.GetString("Mapping_AlertDetails", resourceCulture);
            }
        }
        
        internal static string Mapping_AlertInterval {
            get {
                return ResourceManager.GetString("Mapping_AlertInterval", resourceCulture);
            }
        }
        
        internal static string Mapping_AlertLimitReached {
            get {
                return ResourceManager.GetString("Mapping_AlertLimitReached", resourceCulture);
            }
        }
        
        internal static string Mapping_APBAreaReader {
            get {
                return ResourceManager.GetString("Mapping_APBAreaReader", resourceCulture);
            }
        }
        
        internal static string Mapping_APBAreaSelect {
            get {
                return ResourceManager.GetString("Mapping_APBAreaSelect", resourceCulture);
            }
        }
        
        internal static string Mapping_ApbEntryExitSame {
            get {
                return ResourceManager.GetString("Mapping_ApbEntryExitSame", resourceCulture);
            }
        }
        
        internal static string Mapping_APBPolygon_Title {
            get {
                return ResourceManager.GetString("Mapping_APBPolygon_Title", resourceCulture);
            }
        }
        
        internal static string Mapping_APBRectangle_Title {
            get {
                return ResourceManager.GetString("Mapping_APBRectangle_Title", resourceCulture);
            }
        }
        
        internal static string Mapping_APBSelectMsg {
            get {
                return ResourceManager.GetString("Mapping_APBSelectMsg", resourceCulture);
            }
        }
        
        internal static string Mapping_ApbSetup {
            get {
                return ResourceManager.GetString("Mapping_ApbSetup", resourceCulture);
            }
        }
        
        internal static string Mapping_APBShape {
            get {
                return ResourceManager.GetString("Mapping_APBShape", resourceCulture);
            }
        }
        
        internal static string Mapping_ApbZone {
            get {
                return ResourceManager.GetString("Mapping_ApbZone", resourceCulture);
            }
        }
        
        internal static string Mapping_ArchiveHistory {
            get {
                return ResourceManager.GetString("Mapping_ArchiveHistory", resourceCulture);
            }
        }
        
        internal static string Mapping_CameraIcon {
            get {
                return ResourceManager.GetString("Mapping_CameraIcon", resourceCulture);
            }
        }
        
        internal static string Mapping_CancelDrawing {
            get {
                return ResourceManager.GetString("Mapping_CancelDrawing", resourceCulture);
            }
        }
        
        internal static string Mapping_CircleAPB_Title {
            get {
                return ResourceManager.GetString("Mapping_CircleAPB_Title", resourceCulture);
            }
        }
        
        internal static string Mapping_ClearDrawingMessage {
            get {
                return ResourceManager.GetString("Mapping_ClearDrawingMessage", resourceCulture);
            }
        }
        
        internal static string Mapping_ClearMap {
            get {
                return ResourceManager.GetString("Mapping_ClearMap", resourceCulture);
            }
        }
        
        internal static string Mapping_CloseAlert {
            get {
                return ResourceManager.GetString("Mapping_CloseAlert", resourceCulture);
            }
        }
        
        internal static string Mapping_CloseThisWindows {
            get {
                return ResourceManager.GetString("Mapping_CloseThisWindows", resourceCulture);
            }
        }
        
        internal static string Mapping_ConfigureAPBReaders {
            get {
                return ResourceManager.GetString("Mapping_ConfigureAPBReaders", resourceCulture);
            }
        }
        
        internal static string Mapping_ConfigureApbZone {
            get {
                return ResourceManager.GetString("Mapping_ConfigureApbZone", resourceCulture);
            }
        }
        
        internal static string Mapping_Content {
            get {
                return ResourceManager.GetString("Mapping_Content", resourceCulture);
            }
        }
        
        internal static string Mapping_ContentError {
            get {
                return ResourceManager.GetString("Mapping_ContentError", resourceCulture);
            }
        }
        
        internal static string Mapping_CreateNewMap {
            get {
                return ResourceManager.GetString("Mapping_CreateNewMap", resourceCulture);
            }
        }
        
        internal static string Mapping_CustomizeIcon {
            get {
                return ResourceManager.GetString("Mapping_CustomizeIcon", resourceCulture);
            }
        }
        
        internal static string Mapping_CustomizeIconDirty {
            get {
                return ResourceManager.GetString("Mapping_CustomizeIconDirty", resourceCulture);
            }
        }
        
        internal static string Mapping_DefaultIcon {
            get {
                return ResourceManager.GetString("Mapping_DefaultIcon", resourceCulture);
            }
        }
        
        internal static string Mapping_DefaultMap {
            get {
                return ResourceManager.GetString("Mapping_DefaultMap", resourceCulture);
            }
        }
        
        internal static string Mapping_DefaultMapDirty {
            get {
                return ResourceManager.GetString("Mapping_DefaultMapDirty", resourceCulture);
            }
        }
        
        internal static string Mapping_DeleteAPBArea {
            get {
                return ResourceManager.GetString("Mapping_DeleteAPBArea", resourceCulture);
            }
        }
        
        internal static string Mapping_DeleteMap {
            get {
                return ResourceManager.GetString("Mapping_DeleteMap", resourceCulture);
            }
        }
        
        internal static string Mapping_DeleteMapConfirmation {
            get {
                return ResourceManager.GetString("Mapping_DeleteMapConfirmation", resourceCulture);
            }
        }
        
        internal static string Mapping_DeleteMapRestrict {
            get {
                return ResourceManager.GetString("Mapping_DeleteMapRestrict", resourceCulture);
            }
        }
        
        internal static string Mapping_DeleteSelectedMap {
            get {
                return ResourceManager.GetString("Mapping_DeleteSelectedMap", resourceCulture);
            }
        }
        
        internal static string Mapping_DeviceExistsMsg {
            get {
                return ResourceManager.GetString("Mapping_DeviceExistsMsg", resourceCulture);
            }
        }
        
        internal static string Mapping_DeviceList {
            get {
                return ResourceManager.GetString("Mapping_DeviceList", resourceCulture);
            }
        }
        
        internal static string Mapping_DeviceNo {
            get {
                return ResourceManager.GetString("Mapping_DeviceNo", resourceCulture);
            }
        }
        
        internal static string Mapping_DisableAlertPopup {
            get {
                return ResourceManager.GetString("Mapping_DisableAlertPopup", resourceCulture);
            }
        }
        
        internal static string Mapping_DisableMap {
            get {
                return ResourceManager.GetString("Mapping_DisableMap", resourceCulture);
            }
        }
        
        internal static string Mapping_DisplayIcon {
            get {
                return ResourceManager.GetString("Mapping_DisplayIcon", resourceCulture);
            }
        }
        
        internal static string Mapping_DisplayIconID {
            get {
                return ResourceManager.GetString("Mapping_DisplayIconID", resourceCulture);
            }
        }
        
        internal static string Mapping_DoorIcon {
            get {
                return ResourceManager.GetString("Mapping_DoorIcon", resourceCulture);
            }
        }
        
        internal static string Mapping_DuplicateArea {
            get {
                return ResourceManager.GetString("Mapping_DuplicateArea", resourceCulture);
            }
        }
        
        internal static string Mapping_DuplicateDevice {
            get {
                return ResourceManager.GetString("Mapping_DuplicateDevice", resourceCulture);
            }
        }
        
        internal static string Mapping_DVRNotConfigured {
            get {
                return ResourceManager.GetString("Mapping_DVRNotConfigured", resourceCulture);
            }
        }
        
        internal static string Mapping_EditMap {
            get {
                return ResourceManager.GetString("Mapping_EditMap", resourceCulture);
            }
        }
        
        internal static string Mapping_EditMapDirty {
            get {
                return ResourceManager.GetString("Mapping_EditMapDirty", resourceCulture);
            }
        }
        
        internal static string Mapping_EditMapSaveStatus {
            get {
                return ResourceManager.GetString("Mapping_EditMapSaveStatus", resourceCulture);
            }
        }
        
        internal static string Mapping_EditSelectedMap {
            get {
                return ResourceManager.GetString("Mapping_EditSelectedMap", resourceCulture);
            }
        }
        
        internal static string Mapping_EnableAlertPopup {
            get {
                return ResourceManager.GetString("Mapping_EnableAlertPopup", resourceCulture);
            }
        }
        
        internal static string Mapping_EnableDblClick {
            get {
                return ResourceManager.GetString("Mapping_EnableDblClick", resourceCulture);
            }
        }
        
        internal static string Mapping_EnableMap {
            get {
                return ResourceManager.GetString("Mapping_EnableMap", resourceCulture);
            }
        }
        
        internal static string Mapping_EndDrawing {
            get {
                return ResourceManager.GetString("Mapping_EndDrawing", resourceCulture);
            }
        }
        
        internal static string Mapping_errorAPBPriv {
            get {
                return ResourceManager.GetString("Mapping_errorAPBPriv", resourceCulture);
            }
        }
        
        internal static string Mapping_EventResponse {
            get {
                return ResourceManager.GetString("Mapping_EventResponse", resourceCulture);
            }
        }
        
        internal static string Mapping_ExistsMapMsg {
            get {
                return ResourceManager.GetString("Mapping_ExistsMapMsg", resourceCulture);
            }
        }
        
        internal static string Mapping_FreezeTooltip {
            get {
                return ResourceManager.GetString("Mapping_FreezeTooltip", resourceCulture);
            }
        }
        
        internal static string Mapping_HasPhoto {
            get {
                return ResourceManager.GetString("Mapping_HasPhoto", resourceCulture);
            }
        }
        
        internal static string Mapping_HideTooltip {
            get {
                return ResourceManager.GetString("Mapping_HideTooltip", resourceCulture);
            }
        }
        
        internal static string Mapping_IconSize {
            get {
                return ResourceManager.GetString("Mapping_IconSize", resourceCulture);
            }
        }
        
        internal static string Mapping_InputIcon {
            get {
                return ResourceManager.GetString("Mapping_InputIcon", resourceCulture);
            }
        }
        
        internal static string Mapping_IntervalDurationInvalid {
            get {
                return ResourceManager.GetString("Mapping_IntervalDurationInvalid", resourceCulture);
            }
        }
        
        internal static string Mapping_LinkIcon {
            get {
                return ResourceManager.GetString("Mapping_LinkIcon", resourceCulture);
            }
        }
        
        internal static string Mapping_LoginMsg {
            get {
                return ResourceManager.GetString("Mapping_LoginMsg", resourceCulture);
            }
        }
        
        internal static string Mapping_MainTitleSystem {
            get {
                return ResourceManager.GetString("Mapping_MainTitleSystem", resourceCulture);
            }
        }
        
        internal static string Mapping_ManualControlFail {
            get {
                return ResourceManager.GetString("Mapping_ManualControlFail", resourceCulture);
            }
        }
        
        internal static string Mapping_MapBrowser {
            get {
                return ResourceManager.GetString("Mapping_MapBrowser", resourceCulture);
            }
        }
        
        internal static string Mapping_MapHeight {
            get {
                return ResourceManager.GetString("Mapping_MapHeight", resourceCulture);
            }
        }
        
        internal static string Mapping_MapIcon {
            get {
                return ResourceManager.GetString("Mapping_MapIcon", resourceCulture);
            }
        }
        
        internal static string Mapping_MapID {
            get {
                return ResourceManager.GetString("Mapping_MapID", resourceCulture);
            }
        }
        
        internal static string Mapping_MapLegend {
            get {
                return ResourceManager.GetString("Mapping_MapLegend", resourceCulture);
            }
        }
        
        internal static string Mapping_MapList {
            get {
                return ResourceManager.GetString("Mapping_MapList", resourceCulture);
            }
        }
        
        internal static string Mapping_MapName {
            get {
                return ResourceManager.GetString("Mapping_MapName", resourceCulture);
            }
        }
        
        internal static string Mapping_MapNameEmpty {
            get {
                return ResourceManager.GetString("Mapping_MapNameEmpty", resourceCulture);
            }
        }
        
        internal static string Mapping_MapNameExistsError {
            get {
                return ResourceManager.GetString("Mapping_MapNameExistsError", resourceCulture);
            }
        }
        
        internal static string Mapping_MapNotSavedMessage {
            get {
                return ResourceManager.GetString("Mapping_MapNotSavedMessage", resourceCulture);
            }
        }
        
        internal static string Mapping_MapProperties {
            get {
                return ResourceManager.GetString("Mapping_MapProperties", resourceCulture);
            }
        }
        
        internal static string Mapping_MapPropertiesReq {
            get {
                return ResourceManager.GetString("Mapping_MapPropertiesReq", resourceCulture);
            }
        }
        
        internal static string Mapping_MapSave {
            get {
                return ResourceManager.GetString("Mapping_MapSave", resourceCulture);
            }
        }
        
        internal static string Mapping_MapSaveConcurrency {
            get {
                return ResourceManager.GetString("Mapping_MapSaveConcurrency", resourceCulture);
            }
        }
        
        internal static string Mapping_MapSavedMessage {
            get {
                return ResourceManager.GetString("Mapping_MapSavedMessage", resourceCulture);
            }
        }
        
        internal static string Mapping_MapSaveDuplicate {
            get {
                return ResourceManager.GetString("Mapping_MapSaveDuplicate", resourceCulture);
            }
        }
        
        internal static string Mapping_MapSelect {
            get {
                return ResourceManager.GetString("Mapping_MapSelect", resourceCulture);
            }
        }
        
        internal static string Mapping_MapSelection {
            get {
                return ResourceManager.GetString("Mapping_MapSelection", resourceCulture);
            }
        }
        
        internal static string Mapping_MapSelectionMonitor {
            get {
                return ResourceManager.GetString("Mapping_MapSelectionMonitor", resourceCulture);
            }
        }
        
        internal static string Mapping_MapSizeMessege {
            get {
                return ResourceManager.GetString("Mapping_MapSizeMessege", resourceCulture);
            }
        }
        
        internal static string Mapping_MapTask {
            get {
                return ResourceManager.GetString("Mapping_MapTask", resourceCulture);
            }
        }
        
        internal static string Mapping_MapWidth {
            get {
                return ResourceManager.GetString("Mapping_MapWidth", resourceCulture);
            }
        }
        
        internal static string Mapping_Menu_Mapping {
            get {
                return ResourceManager.GetString("Mapping_Menu_Mapping", resourceCulture);
            }
        }
        
        internal static string Mapping_MonitorAlert {
            get {
                return ResourceManager.GetString("Mapping_MonitorAlert", resourceCulture);
            }
        }
        
        internal static string Mapping_MonitoredMaps {
            get {
                return ResourceManager.GetString("Mapping_MonitoredMaps", resourceCulture);
            }
        }
        
        internal static string Mapping_MonitorMap {
            get {
                return ResourceManager.GetString("Mapping_MonitorMap", resourceCulture);
            }
        }
        
        internal static string Mapping_MonitorSelectedMapAlert {
            get {
                return ResourceManager.GetString("Mapping_MonitorSelectedMapAlert", resourceCulture);
            }
        }
        
        internal static string Mapping_MultiMapMonitor {
            get {
                return ResourceManager.GetString("Mapping_MultiMapMonitor", resourceCulture);
            }
        }
        
        internal static string Mapping_NameInvalid {
            get {
                return ResourceManager.GetString("Mapping_NameInvalid", resourceCulture);
            }
        }
        
        internal static string Mapping_NewMap {
            get {
                return ResourceManager.GetString("Mapping_NewMap", resourceCulture);
            }
        }
        
        internal static string Mapping_NewMapName {
            get {
                return ResourceManager.GetString("Mapping_NewMapName", resourceCulture);
            }
        }
        
        internal static string Mapping_NoSelectedDevMessage {
            get {
                return ResourceManager.GetString("Mapping_NoSelectedDevMessage", resourceCulture);
            }
        }
        
        internal static string Mapping_OrthoPolygonAPB_Title {
            get {
                return ResourceManager.GetString("Mapping_OrthoPolygonAPB_Title", resourceCulture);
            }
        }
        
        internal static string Mapping_OvalAPB_Title {
            get {
                return ResourceManager.GetString("Mapping_OvalAPB_Title", resourceCulture);
            }
        }
        
        internal static string Mapping_PanelIcon {
            get {
                return ResourceManager.GetString("Mapping_PanelIcon", resourceCulture);
            }
        }
        
        internal static string Mapping_PassswordConfirmEmpty {
            get {
                return ResourceManager.GetString("Mapping_PassswordConfirmEmpty", resourceCulture);
            }
        }
        
        internal static string Mapping_PassswordNewEmpty {
            get {
                return ResourceManager.GetString("Mapping_PassswordNewEmpty", resourceCulture);
            }
        }
        
        internal static string Mapping_PasswordConfirmed {
            get {
                return ResourceManager.GetString("Mapping_PasswordConfirmed", resourceCulture);
            }
        }
        
        internal static string Mapping_PasswordSame {
            get {
                return ResourceManager.GetString("Mapping_PasswordSame", resourceCulture);
            }
        }
        
        internal static string Mapping_PloigonPoint {
            get {
                return ResourceManager.GetString("Mapping_PloigonPoint", resourceCulture);
            }
        }
        
        internal static string Mapping_PropertyGrid {
            get {
                return ResourceManager.GetString("Mapping_PropertyGrid", resourceCulture);
            }
        }
        
        internal static string Mapping_QueryExectedMess {
            get {
                return ResourceManager.GetString("Mapping_QueryExectedMess", resourceCulture);
            }
        }
        
        internal static string Mapping_RecentResponses {
            get {
                return ResourceManager.GetString("Mapping_RecentResponses", resourceCulture);
            }
        }
        
        internal static string Mapping_RecordedVideo {
            get {
                return ResourceManager.GetString("Mapping_RecordedVideo", resourceCulture);
            }
        }
        
        internal static string Mapping_Redo {
            get {
                return ResourceManager.GetString("Mapping_Redo", resourceCulture);
            }
        }
        
        internal static string Mapping_RefreshAndReloadData {
            get {
                return ResourceManager.GetString("Mapping_RefreshAndReloadData", resourceCulture);
            }
        }
        
        internal static string Mapping_RejectChanges {
            get {
                return ResourceManager.GetString("Mapping_RejectChanges", resourceCulture);
            }
        }
        
        internal static string Mapping_RelayIcon {
            get {
                return ResourceManager.GetString("Mapping_RelayIcon", resourceCulture);
            }
        }
        
        internal static string Mapping_RemoveMap {
            get {
                return ResourceManager.GetString("Mapping_RemoveMap", resourceCulture);
            }
        }
        
        internal static string Mapping_Rename {
            get {
                return ResourceManager.GetString("Mapping_Rename", resourceCulture);
            }
        }
        
        internal static string Mapping_RenameMap {
            get {
                return ResourceManager.GetString("Mapping_RenameMap", resourceCulture);
            }
        }
        
        internal static string Mapping_ResetSearchAndRefresh {
            get {
                return ResourceManager.GetString("Mapping_ResetSearchAndRefresh", resourceCulture);
            }
        }
        
        internal static string Mapping_ResponseLimit {
            get {
                return ResourceManager.GetString("Mapping_ResponseLimit", resourceCulture);
            }
        }
        
        internal static string Mapping_ResponseMessage {
            get {
                return ResourceManager.GetString("Mapping_ResponseMessage", resourceCulture);
            }
        }
        
        internal static string Mapping_RestoreDefault {
            get {
                return ResourceManager.GetString("Mapping_RestoreDefault", resourceCulture);
            }
        }
        
        internal static string Mapping_SavedFailedSystem {
            get {
                return ResourceManager.GetString("Mapping_SavedFailedSystem", resourceCulture);
            }
        }
        
        internal static string Mapping_SearchAPBZone {
            get {
                return ResourceManager.GetString("Mapping_SearchAPBZone", resourceCulture);
            }
        }
        
        internal static string Mapping_SearchBlockChar {
            get {
                return ResourceManager.GetString("Mapping_SearchBlockChar", resourceCulture);
            }
        }
        
        internal static string Mapping_SearchDevice {
            get {
                return ResourceManager.GetString("Mapping_SearchDevice", resourceCulture);
            }
        }
        
        internal static string Mapping_SearchMap {
            get {
                return ResourceManager.GetString("Mapping_SearchMap", resourceCulture);
            }
        }
        
        internal static string Mapping_SearchNotFound {
            get {
                return ResourceManager.GetString("Mapping_SearchNotFound", resourceCulture);
            }
        }
        
        internal static string Mapping_SearchNotFoundABP {
            get {
                return ResourceManager.GetString("Mapping_SearchNotFoundABP", resourceCulture);
            }
        }
        
        internal static string Mapping_SearchResult {
            get {
                return ResourceManager.GetString("Mapping_SearchResult", resourceCulture);
            }
        }
        
        internal static string Mapping_SelectIcon {
            get {
                return ResourceManager.GetString("Mapping_SelectIcon", resourceCulture);
            }
        }
        
        internal static string Mapping_SelectMap {
            get {
                return ResourceManager.GetString("Mapping_SelectMap", resourceCulture);
            }
        }
        
        internal static string Mapping_SelectMapFile {
            get {
                return ResourceManager.GetString("Mapping_SelectMapFile", resourceCulture);
            }
        }
        
        internal static string Mapping_SetDefaultMap {
            get {
                return ResourceManager.GetString("Mapping_SetDefaultMap", resourceCulture);
            }
        }
        
        internal static string Mapping_ShowMap {
            get {
                return ResourceManager.GetString("Mapping_ShowMap", resourceCulture);
            }
        }
        
        internal static string Mapping_ShowPhoto {
            get {
                return ResourceManager.GetString("Mapping_ShowPhoto", resourceCulture);
            }
        }
        
        internal static string Mapping_Shutdown {
            get {
                return ResourceManager.GetString("Mapping_Shutdown", resourceCulture);
            }
        }
        
        internal static string Mapping_SingleMapMonitor {
            get {
                return ResourceManager.GetString("Mapping_SingleMapMonitor", resourceCulture);
            }
        }
        
        internal static string Mapping_StartMonitoring {
            get {
                return ResourceManager.GetString("Mapping_StartMonitoring", resourceCulture);
            }
        }
        
        internal static string Mapping_Successfullysaved {
            get {
                return ResourceManager.GetString("Mapping_Successfullysaved", resourceCulture);
            }
        }
        
        internal static string Mapping_SuccessfullySavedRestart {
            get {
                return ResourceManager.GetString("Mapping_SuccessfullySavedRestart", resourceCulture);
            }
        }
        
        internal static string Mapping_ThreatNoLockout {
            get {
                return ResourceManager.GetString("Mapping_ThreatNoLockout", resourceCulture);
            }
        }
        
        internal static string Mapping_TimeStamp {
            get {
                return ResourceManager.GetString("Mapping_TimeStamp", resourceCulture);
            }
        }
        
        internal static string Mapping_Tools {
            get {
                return ResourceManager.GetString("Mapping_Tools", resourceCulture);
            }
        }
        
        internal static string Mapping_Update {
            get {
                return ResourceManager.GetString("Mapping_Update", resourceCulture);
            }
        }
        
        internal static string Mapping_UpdateCaption {
            get {
                return ResourceManager.GetString("Mapping_UpdateCaption", resourceCulture);
            }
        }
        
        internal static string Mapping_UpdateMessage {
            get {
                return ResourceManager.GetString("Mapping_UpdateMessage", resourceCulture);
            }
        }
        
        internal static string Mapping_UpdateStatusInterval {
            get {
                return ResourceManager.GetString("Mapping_UpdateStatusInterval", resourceCulture);
            }
        }
        
        internal static string Mapping_User {
            get {
                return ResourceManager.GetString("Mapping_User", resourceCulture);
            }
        }
        
        internal static string Mapping_UTC {
            get {
                return ResourceManager.GetString("Mapping_UTC", resourceCulture);
            }
        }
        
        internal static string Mapping_ViewDeviceList {
            get {
                return ResourceManager.GetString("Mapping_ViewDeviceList", resourceCulture);
            }
        }
        
        internal static string Mapping_ViewMap {
            get {
                return ResourceManager.GetString("Mapping_ViewMap", resourceCulture);
            }
        }
        
        internal static string Mapping_ViewMapLegend {
            get {
                return ResourceManager.GetString("Mapping_ViewMapLegend", resourceCulture);
            }
        }
        
        internal static string Mapping_Welcome {
            get {
                return ResourceManager.GetString("Mapping_Welcome", resourceCulture);
            }
        }
        
        internal static string Mapping_Zoom {
            get {
                return ResourceManager.GetString("Mapping_Zoom", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Master_Server {
            get {
                object obj = ResourceManager.GetObject("Master_Server", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MaxHitMessage {
            get {
                return ResourceManager.GetString("MaxHitMessage", resourceCulture);
            }
        }
        
        internal static string Menu_View {
            get {
                return ResourceManager.GetString("Menu_View", resourceCulture);
            }
        }
        
        internal static string MenuItem_About {
            get {
                return ResourceManager.GetString("MenuItem_About", resourceCulture);
            }
        }
        
        internal static string MenuItem_Documents {
            get {
                return ResourceManager.GetString("MenuItem_Documents", resourceCulture);
            }
        }
        
        internal static string MenuItem_Help {
            get {
                return ResourceManager.GetString("MenuItem_Help", resourceCulture);
            }
        }
        
        internal static string MenuItem_System {
            get {
                return ResourceManager.GetString("MenuItem_System", resourceCulture);
            }
        }
        
        internal static string MenuItem_System_Logoff {
            get {
                return ResourceManager.GetString("MenuItem_System_Logoff", resourceCulture);
            }
        }
        
        internal static string MenuItem_System_SystemSettings {
            get {
                return ResourceManager.GetString("MenuItem_System_SystemSettings", resourceCulture);
            }
        }
        
        internal static string MenuItem_VideoTutorials {
            get {
                return ResourceManager.GetString("MenuItem_VideoTutorials", resourceCulture);
            }
        }
        
        internal static string MenuItem_Window {
            get {
                return ResourceManager.GetString("MenuItem_Window", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Modem {
            get {
                object obj = ResourceManager.GetObject("Modem", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TELRATIX_Arm_Request {
            get {
                return ResourceManager.GetString("TELRATIX_Arm_Request", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap TELRATIX_Blue {
            get {
                object obj = ResourceManager.GetObject("TELRATIX_Blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TELRATIX_DISARM_Request {
            get {
                return ResourceManager.GetString("TELRATIX_DISARM_Request", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap TELRATIX_Red {
            get {
                object obj = ResourceManager.GetObject("TELRATIX_Red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TelratixAreaView_Area_Type {
            get {
                return ResourceManager.GetString("TelratixAreaView_Area_Type", resourceCulture);
            }
        }
        
        internal static string TelratixAreaView_UseAccessControlPanel {
            get {
                return ResourceManager.GetString("TelratixAreaView_UseAccessControlPanel", resourceCulture);
            }
        }
        
        internal static string TelratixAreaView_UseRelayControl {
            get {
                return ResourceManager.GetString("TelratixAreaView_UseRelayControl", resourceCulture);
            }
        }
        
        internal static string TELRATIXArmDisarmView_Arm {
            get {
                return ResourceManager.GetString("TELRATIXArmDisarmView_Arm", resourceCulture);
            }
        }
        
        internal static string TELRATIXArmDisarmView_ArmDisarm {
            get {
                return ResourceManager.GetString("TELRATIXArmDisarmView_ArmDisarm", resourceCulture);
            }
        }
        
        internal static string TELRATIXArmDisarmView_Disarm {
            get {
                return ResourceManager.GetString("TELRATIXArmDisarmView_Disarm", resourceCulture);
            }
        }
        
        internal static string TELRATIXArmDisarmView_ExecuteTELRATIXAlarmAction {
            get {
                return ResourceManager.GetString("TELRATIXArmDisarmView_ExecuteTELRATIXAlarmAction", resourceCulture);
            }
        }
        
        internal static string TELRATIXArmDisarmView_TELRATIXPanel {
            get {
                return ResourceManager.GetString("TELRATIXArmDisarmView_TELRATIXPanel", resourceCulture);
            }
        }
        
        internal static string TELRATIXArmDisarmView_TELRATIXPanelAction {
            get {
                return ResourceManager.GetString("TELRATIXArmDisarmView_TELRATIXPanelAction", resourceCulture);
            }
        }
        
        internal static string TELRATIXArmDisarmView_Title {
            get {
                return ResourceManager.GetString("TELRATIXArmDisarmView_Title", resourceCulture);
            }
        }
        
        internal static string telratixPanels_MasterProgramCode {
            get {
                return ResourceManager.GetString("telratixPanels_MasterProgramCode", resourceCulture);
            }
        }
        
        internal static string TelratixPanelView_Address {
            get {
                return ResourceManager.GetString("TelratixPanelView_Address", resourceCulture);
            }
        }
        
        internal static string TelratixPanelView_AddUser {
            get {
                return ResourceManager.GetString("TelratixPanelView_AddUser", resourceCulture);
            }
        }
        
        internal static string TelratixPanelView_ConnectionInfo {
            get {
                return ResourceManager.GetString("TelratixPanelView_ConnectionInfo", resourceCulture);
            }
        }
        
        internal static string TelratixPanelView_DeleteUser {
            get {
                return ResourceManager.GetString("TelratixPanelView_DeleteUser", resourceCulture);
            }
        }
        
        internal static string TelratixPanelView_GeneralInfo {
            get {
                return ResourceManager.GetString("TelratixPanelView_GeneralInfo", resourceCulture);
            }
        }
        
        internal static string TelratixPanelView_Master_Program_Code {
            get {
                return ResourceManager.GetString("TelratixPanelView_Master_Program_Code", resourceCulture);
            }
        }
        
        internal static string TelratixPanelView_NetLinkInfo {
            get {
                return ResourceManager.GetString("TelratixPanelView_NetLinkInfo", resourceCulture);
            }
        }
        
        internal static string TelratixPanelView_NetworkAddress {
            get {
                return ResourceManager.GetString("TelratixPanelView_NetworkAddress", resourceCulture);
            }
        }
        
        internal static string TelratixPanelView_NewPanel {
            get {
                return ResourceManager.GetString("TelratixPanelView_NewPanel", resourceCulture);
            }
        }
        
        internal static string TelratixPanelView_Panel_Number {
            get {
                return ResourceManager.GetString("TelratixPanelView_Panel_Number", resourceCulture);
            }
        }
        
        internal static string TelratixPanelView_PanelUsers {
            get {
                return ResourceManager.GetString("TelratixPanelView_PanelUsers", resourceCulture);
            }
        }
        
        internal static string TelratixPanelView_PortNumber {
            get {
                return ResourceManager.GetString("TelratixPanelView_PortNumber", resourceCulture);
            }
        }
        
        internal static string TelratixPanelView_SocketNumber {
            get {
                return ResourceManager.GetString("TelratixPanelView_SocketNumber", resourceCulture);
            }
        }
        
        internal static string TelratixPermissionView_AllowArm {
            get {
                return ResourceManager.GetString("TelratixPermissionView_AllowArm", resourceCulture);
            }
        }
        
        internal static string TelratixPermissionView_AllowDisarm {
            get {
                return ResourceManager.GetString("TelratixPermissionView_AllowDisarm", resourceCulture);
            }
        }
        
        internal static string TelratixPermissionView_Permission_Name {
            get {
                return ResourceManager.GetString("TelratixPermissionView_Permission_Name", resourceCulture);
            }
        }
        
        internal static string TelratixPermissionView_Permission_No {
            get {
                return ResourceManager.GetString("TelratixPermissionView_Permission_No", resourceCulture);
            }
        }
        
        internal static string TelratixPermissionView_PermissionNumber {
            get {
                return ResourceManager.GetString("TelratixPermissionView_PermissionNumber", resourceCulture);
            }
        }
        
        internal static string TelratixRelayView_Configured {
            get {
                return ResourceManager.GetString("TelratixRelayView_Configured", resourceCulture);
            }
        }
        
        internal static string TelratixZoneView_Configured {
            get {
                return ResourceManager.GetString("TelratixZoneView_Configured", resourceCulture);
            }
        }
        
        internal static string TelratixZoneView_Noofsecondstorecord {
            get {
                return ResourceManager.GetString("TelratixZoneView_Noofsecondstorecord", resourceCulture);
            }
        }
    }
}
