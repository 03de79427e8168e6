namespace VelriRex.Languages.Properties {
    internal partial class Resources {
        internal static string TelratixZoneView_Zone_Name {
            get {
                return ResourceManager.GetString("TelratixZoneView_Zone_Name", resourceCulture);
            }
        }
        internal static string TelratixZoneView_Zone_Number {
            get {
                return ResourceManager.GetString("TelratixZoneView_Zone_Number", resourceCulture);
            }
        }
        internal static string TelratixZoneView_Zone_UploadMessage {
            get {
                return ResourceManager.GetString("TelratixZoneView_Zone_UploadMessage", resourceCulture);
            }
        }
        internal static string TelratixZoneView_Zone_UploadZoneDesc {
            get {
                return ResourceManager.GetString("TelratixZoneView_Zone_UploadZoneDesc", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Network_Computer {
            get {
                object obj = ResourceManager.GetObject("Network_Computer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap New {
            get {
                object obj = ResourceManager.GetObject("New", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap News {
            get {
                object obj = ResourceManager.GetObject("News", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Next {
            get {
                object obj = ResourceManager.GetObject("Next", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string NI_String_Alarm_Code {
            get {
                return ResourceManager.GetString("NI_String_Alarm_Code", resourceCulture);
            }
        }
        internal static string NI_String_CheckIn_For_Account {
            get {
                return ResourceManager.GetString("NI_String_CheckIn_For_Account", resourceCulture);
            }
        }
        internal static string NI_String_Failed {
            get {
                return ResourceManager.GetString("NI_String_Failed", resourceCulture);
            }
        }
        internal static string NI_String_Reporting_Central_Station {
            get {
                return ResourceManager.GetString("NI_String_Reporting_Central_Station", resourceCulture);
            }
        }
        internal static string NI_String_Success {
            get {
                return ResourceManager.GetString("NI_String_Success", resourceCulture);
            }
        }
        internal static string NI_String_To_Central_Station {
            get {
                return ResourceManager.GetString("NI_String_To_Central_Station", resourceCulture);
            }
        }
        internal static string NodesView_BothModemLines {
            get {
                return ResourceManager.GetString("NodesView_BothModemLines", resourceCulture);
            }
        }
        internal static string NodesView_BySchedule {
            get {
                return ResourceManager.GetString("NodesView_BySchedule", resourceCulture);
            }
        }
        internal static string NodesView_Dial_Frequency {
            get {
                return ResourceManager.GetString("NodesView_Dial_Frequency", resourceCulture);
            }
        }
        internal static string NodesView_Dial_Schedule {
            get {
                return ResourceManager.GetString("NodesView_Dial_Schedule", resourceCulture);
            }
        }
        internal static string NodesView_DialInLine {
            get {
                return ResourceManager.GetString("NodesView_DialInLine", resourceCulture);
            }
        }
        internal static string NodesView_DialOutLine {
            get {
                return ResourceManager.GetString("NodesView_DialOutLine", resourceCulture);
            }
        }
        internal static string NodesView_DialOutSchedule {
            get {
                return ResourceManager.GetString("NodesView_DialOutSchedule", resourceCulture);
            }
        }
        internal static string NodesView_ManualConnect {
            get {
                return ResourceManager.GetString("NodesView_ManualConnect", resourceCulture);
            }
        }
        internal static string NodesView_ManualConnectWorkstationsIncoming {
            get {
                return ResourceManager.GetString("NodesView_ManualConnectWorkstationsIncoming", resourceCulture);
            }
        }
        internal static string NodesView_ModemLine1 {
            get {
                return ResourceManager.GetString("NodesView_ModemLine1", resourceCulture);
            }
        }
        internal static string NodesView_ModemLine1NotConfigured {
            get {
                return ResourceManager.GetString("NodesView_ModemLine1NotConfigured", resourceCulture);
            }
        }
        internal static string NodesView_ModemLine2 {
            get {
                return ResourceManager.GetString("NodesView_ModemLine2", resourceCulture);
            }
        }
        internal static string NodesView_ModemLine2NotConfigured {
            get {
                return ResourceManager.GetString("NodesView_ModemLine2NotConfigured", resourceCulture);
            }
        }
        internal static string NodesView_NodeExists {
            get {
                return ResourceManager.GetString("NodesView_NodeExists", resourceCulture);
            }
        }
        internal static string NodesView_NodeName {
            get {
                return ResourceManager.GetString("NodesView_NodeName", resourceCulture);
            }
        }
        internal static string NodesView_NodeNumber {
            get {
                return ResourceManager.GetString("NodesView_NodeNumber", resourceCulture);
            }
        }
        internal static string NodesView_OnTheHour {
            get {
                return ResourceManager.GetString("NodesView_OnTheHour", resourceCulture);
            }
        }
        internal static string NodesView_Panel_Phone {
            get {
                return ResourceManager.GetString("NodesView_Panel_Phone", resourceCulture);
            }
        }
        internal static string NodesView_Setup_Text_1 {
            get {
                return ResourceManager.GetString("NodesView_Setup_Text_1", resourceCulture);
            }
        }
        internal static string NodesView_Setup_Text_2 {
            get {
                return ResourceManager.GetString("NodesView_Setup_Text_2", resourceCulture);
            }
        }
        internal static string NodesView_Station {
            get {
                return ResourceManager.GetString("NodesView_Station", resourceCulture);
            }
        }
        internal static string NodesView_TelephoneNo {
            get {
                return ResourceManager.GetString("NodesView_TelephoneNo", resourceCulture);
            }
        }
        internal static string NodesView_TelephoneNoLine1 {
            get {
                return ResourceManager.GetString("NodesView_TelephoneNoLine1", resourceCulture);
            }
        }
        internal static string NodesView_TelephoneNoLine2 {
            get {
                return ResourceManager.GetString("NodesView_TelephoneNoLine2", resourceCulture);
            }
        }
        internal static string NodesView_TwiceDaily {
            get {
                return ResourceManager.GetString("NodesView_TwiceDaily", resourceCulture);
            }
        }
        internal static string NoUserProvidedForAuthentication {
            get {
                return ResourceManager.GetString("NoUserProvidedForAuthentication", resourceCulture);
            }
        }
        internal static string Now_CLOSED {
            get {
                return ResourceManager.GetString("Now_CLOSED", resourceCulture);
            }
        }
        internal static string Open_Too_Long {
            get {
                return ResourceManager.GetString("Open_Too_Long", resourceCulture);
            }
        }
        internal static string OpenBadgeDialog_FormCaption {
            get {
                return ResourceManager.GetString("OpenBadgeDialog_FormCaption", resourceCulture);
            }
        }
        internal static string OpenBadgeDialog_InvalidSelection {
            get {
                return ResourceManager.GetString("OpenBadgeDialog_InvalidSelection", resourceCulture);
            }
        }
        internal static string OpenBadgeDialog_InvalidTemplateSelection {
            get {
                return ResourceManager.GetString("OpenBadgeDialog_InvalidTemplateSelection", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Oper2 {
            get {
                object obj = ResourceManager.GetObject("Oper2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Operator {
            get {
                object obj = ResourceManager.GetObject("Operator", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Operator_Ins {
            get {
                object obj = ResourceManager.GetObject("Operator_Ins", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Operator_InsLink {
            get {
                object obj = ResourceManager.GetObject("Operator_InsLink", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Operator_Response {
            get {
                object obj = ResourceManager.GetObject("Operator_Response", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string OperatorInstructionLinksView_InstructionToUse {
            get {
                return ResourceManager.GetString("OperatorInstructionLinksView_InstructionToUse", resourceCulture);
            }
        }
        internal static string OperatorInstructionLinksView_LinkEnabled {
            get {
                return ResourceManager.GetString("OperatorInstructionLinksView_LinkEnabled", resourceCulture);
            }
        }
        internal static string OperatorInstructionsView_Instruction_Name {
            get {
                return ResourceManager.GetString("OperatorInstructionsView_Instruction_Name", resourceCulture);
            }
        }
        internal static string OperatorInstructionsView_Instructions {
            get {
                return ResourceManager.GetString("OperatorInstructionsView_Instructions", resourceCulture);
            }
        }
        internal static string OperatorResponsesView_BlankName {
            get {
                return ResourceManager.GetString("OperatorResponsesView_BlankName", resourceCulture);
            }
        }
        internal static string OperatorResponsesView_minimumName {
            get {
                return ResourceManager.GetString("OperatorResponsesView_minimumName", resourceCulture);
            }
        }
        internal static string OperatorResponseView_Response_Text {
            get {
                return ResourceManager.GetString("OperatorResponseView_Response_Text", resourceCulture);
            }
        }
        internal static string OperatorView_AckTimeout {
            get {
                return ResourceManager.GetString("OperatorView_AckTimeout", resourceCulture);
            }
        }
        internal static string OperatorView_Admin {
            get {
                return ResourceManager.GetString("OperatorView_Admin", resourceCulture);
            }
        }
        internal static string OperatorView_AdminCannotBeRemoved {
            get {
                return ResourceManager.GetString("OperatorView_AdminCannotBeRemoved", resourceCulture);
            }
        }
        internal static string OperatorView_Apply_To_All_Children {
            get {
                return ResourceManager.GetString("OperatorView_Apply_To_All_Children", resourceCulture);
            }
        }
        internal static string OperatorView_AssignedPartitions {
            get {
                return ResourceManager.GetString("OperatorView_AssignedPartitions", resourceCulture);
            }
        }
        internal static string OperatorView_AtLeastOnePartition {
            get {
                return ResourceManager.GetString("OperatorView_AtLeastOnePartition", resourceCulture);
            }
        }
        internal static string OperatorView_AutoAckTime {
            get {
                return ResourceManager.GetString("OperatorView_AutoAckTime", resourceCulture);
            }
        }
        internal static string OperatorView_AvailablePartitions {
            get {
                return ResourceManager.GetString("OperatorView_AvailablePartitions", resourceCulture);
            }
        }
        internal static string OperatorView_ChageAdminOperator {
            get {
                return ResourceManager.GetString("OperatorView_ChageAdminOperator", resourceCulture);
            }
        }
        internal static string OperatorView_ConfirmPassword {
            get {
                return ResourceManager.GetString("OperatorView_ConfirmPassword", resourceCulture);
            }
        }
        internal static string OperatorView_Create_And_Edit_Only {
            get {
                return ResourceManager.GetString("OperatorView_Create_And_Edit_Only", resourceCulture);
            }
        }
        internal static string OperatorView_Create_Only {
            get {
                return ResourceManager.GetString("OperatorView_Create_Only", resourceCulture);
            }
        }
        internal static string OperatorView_DeleteAdmin {
            get {
                return ResourceManager.GetString("OperatorView_DeleteAdmin", resourceCulture);
            }
        }
        internal static string OperatorView_DeleteCurrentOperator {
            get {
                return ResourceManager.GetString("OperatorView_DeleteCurrentOperator", resourceCulture);
            }
        }
        internal static string OperatorView_Disable {
            get {
                return ResourceManager.GetString("OperatorView_Disable", resourceCulture);
            }
        }
        internal static string OperatorView_DisableLogoff {
            get {
                return ResourceManager.GetString("OperatorView_DisableLogoff", resourceCulture);
            }
        }
        internal static string OperatorView_Edit_Only {
            get {
                return ResourceManager.GetString("OperatorView_Edit_Only", resourceCulture);
            }
        }
        internal static string OperatorView_Email {
            get {
                return ResourceManager.GetString("OperatorView_Email", resourceCulture);
            }
        }
        internal static string OperatorView_EnableEmail {
            get {
                return ResourceManager.GetString("OperatorView_EnableEmail", resourceCulture);
            }
        }
        internal static string OperatorView_EnablePaging {
            get {
                return ResourceManager.GetString("OperatorView_EnablePaging", resourceCulture);
            }
        }
        internal static string OperatorView_EnableSMS {
            get {
                return ResourceManager.GetString("OperatorView_EnableSMS", resourceCulture);
            }
        }
        internal static string OperatorView_ErrorSaving {
            get {
                return ResourceManager.GetString("OperatorView_ErrorSaving", resourceCulture);
            }
        }
        internal static string OperatorView_FullAccess {
            get {
                return ResourceManager.GetString("OperatorView_FullAccess", resourceCulture);
            }
        }
        internal static string OperatorView_Hidden {
            get {
                return ResourceManager.GetString("OperatorView_Hidden", resourceCulture);
            }
        }
        internal static string OperatorView_ImportPersonalInformation {
            get {
                return ResourceManager.GetString("OperatorView_ImportPersonalInformation", resourceCulture);
            }
        }
        internal static string OperatorView_ImportPersonInformation {
            get {
                return ResourceManager.GetString("OperatorView_ImportPersonInformation", resourceCulture);
            }
        }
        internal static string OperatorView_LoginInfo {
            get {
                return ResourceManager.GetString("OperatorView_LoginInfo", resourceCulture);
            }
        }
        internal static string OperatorView_LoginName {
            get {
                return ResourceManager.GetString("OperatorView_LoginName", resourceCulture);
            }
        }
        internal static string OperatorView_LogoffTime {
            get {
                return ResourceManager.GetString("OperatorView_LogoffTime", resourceCulture);
            }
        }
        internal static string OperatorView_Object_Name {
            get {
                return ResourceManager.GetString("OperatorView_Object_Name", resourceCulture);
            }
        }
        internal static string OperatorView_OperLoginName {
            get {
                return ResourceManager.GetString("OperatorView_OperLoginName", resourceCulture);
            }
        }
        internal static string OperatorView_PagerNum {
            get {
                return ResourceManager.GetString("OperatorView_PagerNum", resourceCulture);
            }
        }
        internal static string OperatorView_PagerProvider {
            get {
                return ResourceManager.GetString("OperatorView_PagerProvider", resourceCulture);
            }
        }
        internal static string OperatorView_PartitionName {
            get {
                return ResourceManager.GetString("OperatorView_PartitionName", resourceCulture);
            }
        }
        internal static string OperatorView_PersonalInformation {
            get {
                return ResourceManager.GetString("OperatorView_PersonalInformation", resourceCulture);
            }
        }
        internal static string OperatorView_PhoneNum {
            get {
                return ResourceManager.GetString("OperatorView_PhoneNum", resourceCulture);
            }
        }
        internal static string OperatorView_Privilege_Apply_To_Childern {
            get {
                return ResourceManager.GetString("OperatorView_Privilege_Apply_To_Childern", resourceCulture);
            }
        }
        internal static string OperatorView_Privilege_Info {
            get {
                return ResourceManager.GetString("OperatorView_Privilege_Info", resourceCulture);
            }
        }
        internal static string OperatorView_Privileges {
            get {
                return ResourceManager.GetString("OperatorView_Privileges", resourceCulture);
            }
        }
        internal static string OperatorView_PrivilegesAccessLevel {
            get {
                return ResourceManager.GetString("OperatorView_PrivilegesAccessLevel", resourceCulture);
            }
        }
        internal static string OperatorView_Provider {
            get {
                return ResourceManager.GetString("OperatorView_Provider", resourceCulture);
            }
        }
        internal static string OperatorView_ReadOnly {
            get {
                return ResourceManager.GetString("OperatorView_ReadOnly", resourceCulture);
            }
        }
        internal static string OperatorView_Role {
            get {
                return ResourceManager.GetString("OperatorView_Role", resourceCulture);
            }
        }
        internal static string OperatorView_ScreenObjectID {
            get {
                return ResourceManager.GetString("OperatorView_ScreenObjectID", resourceCulture);
            }
        }
        internal static string OperatorView_ScreenObjects {
            get {
                return ResourceManager.GetString("OperatorView_ScreenObjects", resourceCulture);
            }
        }
        internal static string OperatorView_Screens {
            get {
                return ResourceManager.GetString("OperatorView_Screens", resourceCulture);
            }
        }
        internal static string OperatorView_SetupRoles {
            get {
                return ResourceManager.GetString("OperatorView_SetupRoles", resourceCulture);
            }
        }
        internal static string OperatorView_Some_Child_With_Reduced_Privileges {
            get {
                return ResourceManager.GetString("OperatorView_Some_Child_With_Reduced_Privileges", resourceCulture);
            }
        }
        internal static string OperatorView_UseLegacyMode {
            get {
                return ResourceManager.GetString("OperatorView_UseLegacyMode", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap padlock {
            get {
                object obj = ResourceManager.GetObject("padlock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Panel_Icon {
            get {
                object obj = ResourceManager.GetObject("Panel_Icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string PanelDownloadView_AbortDownload {
            get {
                return ResourceManager.GetString("PanelDownloadView_AbortDownload", resourceCulture);
            }
        }
        internal static string PanelDownloadView_APBReset {
            get {
                return ResourceManager.GetString("PanelDownloadView_APBReset", resourceCulture);
            }
        }
        internal static string PanelDownloadView_DownloadPanel {
            get {
                return ResourceManager.GetString("PanelDownloadView_DownloadPanel", resourceCulture);
            }
        }
        internal static string PanelDownloadView_FirmwareDownloadAll {
            get {
                return ResourceManager.GetString("PanelDownloadView_FirmwareDownloadAll", resourceCulture);
            }
        }
        internal static string PanelDownloadView_FirmwareDownloadOne {
            get {
                return ResourceManager.GetString("PanelDownloadView_FirmwareDownloadOne", resourceCulture);
            }
        }
        internal static string PanelDownloadView_FullDownload {
            get {
                return ResourceManager.GetString("PanelDownloadView_FullDownload", resourceCulture);
            }
        }
        internal static string PanelDownloadView_MultiselectMessage {
            get {
                return ResourceManager.GetString("PanelDownloadView_MultiselectMessage", resourceCulture);
            }
        }
        internal static string PanelDownloadView_PanelDownload {
            get {
                return ResourceManager.GetString("PanelDownloadView_PanelDownload", resourceCulture);
            }
        }
        internal static string PanelDownloadView_PanelDownloadAbort {
            get {
                return ResourceManager.GetString("PanelDownloadView_PanelDownloadAbort", resourceCulture);
            }
        }
        internal static string PanelDownloadView_PanelDownloadAllPanel {
            get {
                return ResourceManager.GetString("PanelDownloadView_PanelDownloadAllPanel", resourceCulture);
            }
        }
        internal static string PanelDownloadView_PanelDownloadOnePanel {
            get {
                return ResourceManager.GetString("PanelDownloadView_PanelDownloadOnePanel", resourceCulture);
            }
        }
        internal static string PanelDownloadView_ResetAPB {
            get {
                return ResourceManager.GetString("PanelDownloadView_ResetAPB", resourceCulture);
            }
        }
        internal static string PanelDownloadView_SettoMultiAPBArea {
            get {
                return ResourceManager.GetString("PanelDownloadView_SettoMultiAPBArea", resourceCulture);
            }
        }
        internal static string PanelDownloadView_StartDownloadAllPanels {
            get {
                return ResourceManager.GetString("PanelDownloadView_StartDownloadAllPanels", resourceCulture);
            }
        }
        internal static string PanelDownloadView_StartDownloadPanel {
            get {
                return ResourceManager.GetString("PanelDownloadView_StartDownloadPanel", resourceCulture);
            }
        }
        internal static string PanelDownloadView_StartDownloadSelectedPanels {
            get {
                return ResourceManager.GetString("PanelDownloadView_StartDownloadSelectedPanels", resourceCulture);
            }
        }
        internal static string PanelView_AC_Power_Fail_Priority {
            get {
                return ResourceManager.GetString("PanelView_AC_Power_Fail_Priority", resourceCulture);
            }
        }
        internal static string PanelView_ActivityLinksWarning {
            get {
                return ResourceManager.GetString("PanelView_ActivityLinksWarning", resourceCulture);
            }
        }
        internal static string PanelView_Buffer_Size {
            get {
                return ResourceManager.GetString("PanelView_Buffer_Size", resourceCulture);
            }
        }
        internal static string PanelView_BufferSizeChange {
            get {
                return ResourceManager.GetString("PanelView_BufferSizeChange", resourceCulture);
            }
        }
        internal static string PanelView_CabinetLock {
            get {
                return ResourceManager.GetString("PanelView_CabinetLock", resourceCulture);
            }
        }
        internal static string PanelView_ComServer {
            get {
                return ResourceManager.GetString("PanelView_ComServer", resourceCulture);
            }
        }
        internal static string PanelView_DegradeMode {
            get {
                return ResourceManager.GetString("PanelView_DegradeMode", resourceCulture);
            }
        }
        internal static string PanelView_DeletePrompt {
            get {
                return ResourceManager.GetString("PanelView_DeletePrompt", resourceCulture);
            }
        }
        internal static string PanelView_Dialup_Node {
            get {
                return ResourceManager.GetString("PanelView_Dialup_Node", resourceCulture);
            }
        }
        internal static string PanelView_Download {
            get {
                return ResourceManager.GetString("PanelView_Download", resourceCulture);
            }
        }
        internal static string PanelView_Downloads_Priority {
            get {
                return ResourceManager.GetString("PanelView_Downloads_Priority", resourceCulture);
            }
        }
        internal static string PanelView_EleControlType {
            get {
                return ResourceManager.GetString("PanelView_EleControlType", resourceCulture);
            }
        }
        internal static string PanelView_ElevatorReadersChecked {
            get {
                return ResourceManager.GetString("PanelView_ElevatorReadersChecked", resourceCulture);
            }
        }
        internal static string PanelView_ElevatorReadersUnchecked {
            get {
                return ResourceManager.GetString("PanelView_ElevatorReadersUnchecked", resourceCulture);
            }
        }
        internal static string PanelView_EnablePassword {
            get {
                return ResourceManager.GetString("PanelView_EnablePassword", resourceCulture);
            }
        }
        internal static string PanelView_FullDownload {
            get {
                return ResourceManager.GetString("PanelView_FullDownload", resourceCulture);
            }
        }
        internal static string PanelView_Immediate {
            get {
                return ResourceManager.GetString("PanelView_Immediate", resourceCulture);
            }
        }
        internal static string PanelView_InitializationParameters {
            get {
                return ResourceManager.GetString("PanelView_InitializationParameters", resourceCulture);
            }
        }
        internal static string PanelView_InitParams {
            get {
                return ResourceManager.GetString("PanelView_InitParams", resourceCulture);
            }
        }
        internal static string PanelView_InteractiveBadges {
            get {
                return ResourceManager.GetString("PanelView_InteractiveBadges", resourceCulture);
            }
        }
        internal static string PanelView_Is_Interactive {
            get {
                return ResourceManager.GetString("PanelView_Is_Interactive", resourceCulture);
            }
        }
        internal static string PanelView_Keypad_Option {
            get {
                return ResourceManager.GetString("PanelView_Keypad_Option", resourceCulture);
            }
        }
        internal static string PanelView_LockInfo {
            get {
                return ResourceManager.GetString("PanelView_LockInfo", resourceCulture);
            }
        }
        internal static string PanelView_LockSN {
            get {
                return ResourceManager.GetString("PanelView_LockSN", resourceCulture);
            }
        }
        internal static string PanelView_Manual {
            get {
                return ResourceManager.GetString("PanelView_Manual", resourceCulture);
            }
        }
        internal static string PanelView_MaxAccess {
            get {
                return ResourceManager.GetString("PanelView_MaxAccess", resourceCulture);
            }
        }
        internal static string PanelView_MaxAccessGroupNumber {
            get {
                return ResourceManager.GetString("PanelView_MaxAccessGroupNumber", resourceCulture);
            }
        }
        internal static string PanelView_MaxAccessGroups {
            get {
                return ResourceManager.GetString("PanelView_MaxAccessGroups", resourceCulture);
            }
        }
        internal static string PanelView_MaxAccessGroups_Actual {
            get {
                return ResourceManager.GetString("PanelView_MaxAccessGroups_Actual", resourceCulture);
            }
        }
        internal static string PanelView_MaxAccessWarning {
            get {
                return ResourceManager.GetString("PanelView_MaxAccessWarning", resourceCulture);
            }
        }
        internal static string PanelView_MaxActivityLinks_Actual {
            get {
                return ResourceManager.GetString("PanelView_MaxActivityLinks_Actual", resourceCulture);
            }
        }
        internal static string PanelView_MaxBadges {
            get {
                return ResourceManager.GetString("PanelView_MaxBadges", resourceCulture);
            }
        }
        internal static string PanelView_MemoryOverflow {
            get {
                return ResourceManager.GetString("PanelView_MemoryOverflow", resourceCulture);
            }
        }
        internal static string PanelView_Mobile_CouldUploadSuccess {
            get {
                return ResourceManager.GetString("PanelView_Mobile_CouldUploadSuccess", resourceCulture);
            }
        }
        internal static string PanelView_Mobile_EmailFail {
            get {
                return ResourceManager.GetString("PanelView_Mobile_EmailFail", resourceCulture);
            }
        }
        internal static string PanelView_Mobile_EmailSuccess {
            get {
                return ResourceManager.GetString("PanelView_Mobile_EmailSuccess", resourceCulture);
            }
        }
        internal static string PanelView_Mobile_PhoneCredential {
            get {
                return ResourceManager.GetString("PanelView_Mobile_PhoneCredential", resourceCulture);
            }
        }
        internal static string PanelView_Mobile_SmsFail {
            get {
                return ResourceManager.GetString("PanelView_Mobile_SmsFail", resourceCulture);
            }
        }
        internal static string PanelView_Mobile_SmsSend1 {
            get {
                return ResourceManager.GetString("PanelView_Mobile_SmsSend1", resourceCulture);
            }
        }
        internal static string PanelView_Mobile_SmsSend2 {
            get {
                return ResourceManager.GetString("PanelView_Mobile_SmsSend2", resourceCulture);
            }
        }
        internal static string PanelView_Mobile_UploadFail {
            get {
                return ResourceManager.GetString("PanelView_Mobile_UploadFail", resourceCulture);
            }
        }
        internal static string PanelView_Mobile_UploadSuccess {
            get {
                return ResourceManager.GetString("PanelView_Mobile_UploadSuccess", resourceCulture);
            }
        }
        internal static string PanelView_Modem_Activity_Priority {
            get {
                return ResourceManager.GetString("PanelView_Modem_Activity_Priority", resourceCulture);
            }
        }
        internal static string PanelView_TelratixChangeWarning {
            get {
                return ResourceManager.GetString("PanelView_TelratixChangeWarning", resourceCulture);
            }
        }
        internal static string PanelView_No_Repeat_Fail {
            get {
                return ResourceManager.GetString("PanelView_No_Repeat_Fail", resourceCulture);
            }
        }
        internal static string PanelView_Off_On_Line_Priority {
            get {
                return ResourceManager.GetString("PanelView_Off_On_Line_Priority", resourceCulture);
            }
        }
        internal static string PanelView_OnDemand {
            get {
                return ResourceManager.GetString("PanelView_OnDemand", resourceCulture);
            }
        }
        internal static string PanelView_OTIS {
            get {
                return ResourceManager.GetString("PanelView_OTIS", resourceCulture);
            }
        }
        internal static string PanelView_PanelExists {
            get {
                return ResourceManager.GetString("PanelView_PanelExists", resourceCulture);
            }
        }
        internal static string PanelView_PanelNo {
            get {
                return ResourceManager.GetString("PanelView_PanelNo", resourceCulture);
            }
        }
        internal static string PanelView_PanelZone {
            get {
                return ResourceManager.GetString("PanelView_PanelZone", resourceCulture);
            }
        }
        internal static string PanelView_Pnl_Address {
            get {
                return ResourceManager.GetString("PanelView_Pnl_Address", resourceCulture);
            }
        }
        internal static string PanelView_PowerSave {
            get {
                return ResourceManager.GetString("PanelView_PowerSave", resourceCulture);
            }
        }
        internal static string PanelView_RealTime {
            get {
                return ResourceManager.GetString("PanelView_RealTime", resourceCulture);
            }
        }
        internal static string PanelView_RelayControl {
            get {
                return ResourceManager.GetString("PanelView_RelayControl", resourceCulture);
            }
        }
        internal static string PanelView_RepeatOfflineAlert {
            get {
                return ResourceManager.GetString("PanelView_RepeatOfflineAlert", resourceCulture);
            }
        }
        internal static string PanelView_Requires_Operator_Response {
            get {
                return ResourceManager.GetString("PanelView_Requires_Operator_Response", resourceCulture);
            }
        }
        internal static string PanelView_RetrieveLog {
            get {
                return ResourceManager.GetString("PanelView_RetrieveLog", resourceCulture);
            }
        }
        internal static string PanelView_SDCFirmwareDownload {
            get {
                return ResourceManager.GetString("PanelView_SDCFirmwareDownload", resourceCulture);
            }
        }
        internal static string PanelView_TimeScheduleBlocks {
            get {
                return ResourceManager.GetString("PanelView_TimeScheduleBlocks", resourceCulture);
            }
        }
        internal static string PanelView_TransactionBufferSize {
            get {
                return ResourceManager.GetString("PanelView_TransactionBufferSize", resourceCulture);
            }
        }
        internal static string PanelView_TransactionBufferSize_Actual {
            get {
                return ResourceManager.GetString("PanelView_TransactionBufferSize_Actual", resourceCulture);
            }
        }
        internal static string PanelView_UpdateSchedule {
            get {
                return ResourceManager.GetString("PanelView_UpdateSchedule", resourceCulture);
            }
        }
        internal static string PanelView_UsingElevatorReaders {
            get {
                return ResourceManager.GetString("PanelView_UsingElevatorReaders", resourceCulture);
            }
        }
        internal static string PanelView_Weekly {
            get {
                return ResourceManager.GetString("PanelView_Weekly", resourceCulture);
            }
        }
        internal static string PanelView_XactRetrieval {
            get {
                return ResourceManager.GetString("PanelView_XactRetrieval", resourceCulture);
            }
        }
        internal static string Partition_PartitionInfoSaved {
            get {
                return ResourceManager.GetString("Partition_PartitionInfoSaved", resourceCulture);
            }
        }
        internal static string Partition_PartitionInfoSaveError {
            get {
                return ResourceManager.GetString("Partition_PartitionInfoSaveError", resourceCulture);
            }
        }
        internal static string Partitions {
            get {
                return ResourceManager.GetString("Partitions", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Pause {
            get {
                object obj = ResourceManager.GetObject("Pause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap pending {
            get {
                object obj = ResourceManager.GetObject("pending", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
