namespace VelriRex.Languages.Properties {
    internal partial class Resources {
        
        internal static string BadgeTemplateView_CommonTask {
            get {
                return ResourceManager.GetString("BadgeTemplateView_CommonTask", resourceCulture);
            }
        }
        
        internal static string BadgeTemplateView_Edit {
            get {
                return ResourceManager.GetString("BadgeTemplateView_Edit", resourceCulture);
            }
        }
        
        internal static string BadgeTemplateView_lblSearchKey {
            get {
                return ResourceManager.GetString("BadgeTemplateView_lblSearchKey", resourceCulture);
            }
        }
        
        internal static string BadgeTemplateView_New {
            get {
                return ResourceManager.GetString("BadgeTemplateView_New", resourceCulture);
            }
        }
        
        internal static string BadgeTemplateView_SearchTemplate {
            get {
                return ResourceManager.GetString("BadgeTemplateView_SearchTemplate", resourceCulture);
            }
        }
        
        internal static string BadgeTemplateView_SelectedTemplateDeleteMessage {
            get {
                return ResourceManager.GetString("BadgeTemplateView_SelectedTemplateDeleteMessage", resourceCulture);
            }
        }
        
        internal static string BadgeTemplateView_SelectedTemplateErrorMessage {
            get {
                return ResourceManager.GetString("BadgeTemplateView_SelectedTemplateErrorMessage", resourceCulture);
            }
        }
        
        internal static string BadgeTemplateView_SelectTemplateToDelete {
            get {
                return ResourceManager.GetString("BadgeTemplateView_SelectTemplateToDelete", resourceCulture);
            }
        }
        
        internal static string BadgeTemplateView_SelectTemplateToEdit {
            get {
                return ResourceManager.GetString("BadgeTemplateView_SelectTemplateToEdit", resourceCulture);
            }
        }
        
        internal static string Badging_BadgeDesignerView_Caption {
            get {
                return ResourceManager.GetString("Badging_BadgeDesignerView_Caption", resourceCulture);
            }
        }
        
        internal static string Badging3000View_AdjustByExample {
            get {
                return ResourceManager.GetString("Badging3000View_AdjustByExample", resourceCulture);
            }
        }
        
        internal static string Badging3000View_CapturePhoto {
            get {
                return ResourceManager.GetString("Badging3000View_CapturePhoto", resourceCulture);
            }
        }
        
        internal static string Badging3000View_CaptureSignature {
            get {
                return ResourceManager.GetString("Badging3000View_CaptureSignature", resourceCulture);
            }
        }
        
        internal static string Badging3000View_ClearImage {
            get {
                return ResourceManager.GetString("Badging3000View_ClearImage", resourceCulture);
            }
        }
        
        internal static string Badging3000View_CropImage {
            get {
                return ResourceManager.GetString("Badging3000View_CropImage", resourceCulture);
            }
        }
        
        internal static string Badging3000View_EffectsByExample {
            get {
                return ResourceManager.GetString("Badging3000View_EffectsByExample", resourceCulture);
            }
        }
        
        internal static string Badging3000View_EnhanceImage {
            get {
                return ResourceManager.GetString("Badging3000View_EnhanceImage", resourceCulture);
            }
        }
        
        internal static string Badging3000View_ExportImage {
            get {
                return ResourceManager.GetString("Badging3000View_ExportImage", resourceCulture);
            }
        }
        
        internal static string Badging3000View_FindFace {
            get {
                return ResourceManager.GetString("Badging3000View_FindFace", resourceCulture);
            }
        }
        
        internal static string Badging3000View_FindFaceSettings {
            get {
                return ResourceManager.GetString("Badging3000View_FindFaceSettings", resourceCulture);
            }
        }
        
        internal static string Badging3000View_ImageIsEmpty {
            get {
                return ResourceManager.GetString("Badging3000View_ImageIsEmpty", resourceCulture);
            }
        }
        
        internal static string Badging3000View_ImageTask {
            get {
                return ResourceManager.GetString("Badging3000View_ImageTask", resourceCulture);
            }
        }
        
        internal static string Badging3000View_NotSelectedBadgeTemplate {
            get {
                return ResourceManager.GetString("Badging3000View_NotSelectedBadgeTemplate", resourceCulture);
            }
        }
        
        internal static string Badging3000View_PrintCard {
            get {
                return ResourceManager.GetString("Badging3000View_PrintCard", resourceCulture);
            }
        }
        
        internal static string Badging3000View_PrintingTask {
            get {
                return ResourceManager.GetString("Badging3000View_PrintingTask", resourceCulture);
            }
        }
        
        internal static string Badging3000View_RemoveRedEye {
            get {
                return ResourceManager.GetString("Badging3000View_RemoveRedEye", resourceCulture);
            }
        }
        
        internal static string Badging3000View_SelectBadgeTemplate {
            get {
                return ResourceManager.GetString("Badging3000View_SelectBadgeTemplate", resourceCulture);
            }
        }
        
        internal static string Badging3000View_SetImage {
            get {
                return ResourceManager.GetString("Badging3000View_SetImage", resourceCulture);
            }
        }
        
        internal static string Badging3000View_Signature {
            get {
                return ResourceManager.GetString("Badging3000View_Signature", resourceCulture);
            }
        }
        
        internal static string Badging3000View_Templates {
            get {
                return ResourceManager.GetString("Badging3000View_Templates", resourceCulture);
            }
        }
        
        internal static string Badging3000View_UnableToGetImage {
            get {
                return ResourceManager.GetString("Badging3000View_UnableToGetImage", resourceCulture);
            }
        }
        
        internal static string Badging3000View_Vignette {
            get {
                return ResourceManager.GetString("Badging3000View_Vignette", resourceCulture);
            }
        }
        
        internal static string BaseEditorScreen_AcceptChanges {
            get {
                return ResourceManager.GetString("BaseEditorScreen_AcceptChanges", resourceCulture);
            }
        }
        
        internal static string BaseEditorScreen_AddNew {
            get {
                return ResourceManager.GetString("BaseEditorScreen_AddNew", resourceCulture);
            }
        }
        
        internal static string BaseEditorScreen_CancelChanges {
            get {
                return ResourceManager.GetString("BaseEditorScreen_CancelChanges", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap batch {
            get {
                object obj = ResourceManager.GetObject("batch", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BatchModify_Warning {
            get {
                return ResourceManager.GetString("BatchModify_Warning", resourceCulture);
            }
        }
        
        internal static string BatchModify_Warning_Text {
            get {
                return ResourceManager.GetString("BatchModify_Warning_Text", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup10Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup10Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup11Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup11Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup12Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup12Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup13Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup13Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup14Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup14Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup15Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup15Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup16Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup16Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup1Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup1Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup2Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup2Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup3Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup3Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup4Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup4Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup5Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup5Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup6Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup6Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup7Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup7Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup8Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup8Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AAccessGroup9Date {
            get {
                return ResourceManager.GetString("BatchModifyView_AAccessGroup9Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup1 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup1", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup10 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup10", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup11 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup11", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup12 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup12", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup13 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup13", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup14 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup14", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup15 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup15", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup16 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup16", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup2 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup2", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup3 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup3", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup4 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup4", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup5 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup5", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup6 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup6", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup7 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup7", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup8 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup8", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_AccessGroup9 {
            get {
                return ResourceManager.GetString("BatchModifyView_AccessGroup9", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_Added {
            get {
                return ResourceManager.GetString("BatchModifyView_Added", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_BadgeRangeMissing {
            get {
                return ResourceManager.GetString("BatchModifyView_BadgeRangeMissing", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_BatchCriteria {
            get {
                return ResourceManager.GetString("BatchModifyView_BatchCriteria", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_BatchModifyBadges {
            get {
                return ResourceManager.GetString("BatchModifyView_BatchModifyBadges", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_BlankLastName {
            get {
                return ResourceManager.GetString("BatchModifyView_BlankLastName", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_ContinueProcess {
            get {
                return ResourceManager.GetString("BatchModifyView_ContinueProcess", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_CreateandorModifyAll {
            get {
                return ResourceManager.GetString("BatchModifyView_CreateandorModifyAll", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_CreateNewOnlyIgnoreExisting {
            get {
                return ResourceManager.GetString("BatchModifyView_CreateNewOnlyIgnoreExisting", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_CreateOnly {
            get {
                return ResourceManager.GetString("BatchModifyView_CreateOnly", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_Deleted {
            get {
                return ResourceManager.GetString("BatchModifyView_Deleted", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_DeleteExisting {
            get {
                return ResourceManager.GetString("BatchModifyView_DeleteExisting", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_DeleteMany {
            get {
                return ResourceManager.GetString("BatchModifyView_DeleteMany", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_DuplicateAccessGroup {
            get {
                return ResourceManager.GetString("BatchModifyView_DuplicateAccessGroup", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_HowToHandle {
            get {
                return ResourceManager.GetString("BatchModifyView_HowToHandle", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_Include {
            get {
                return ResourceManager.GetString("BatchModifyView_Include", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_Modified {
            get {
                return ResourceManager.GetString("BatchModifyView_Modified", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_ModifyExistingOnly {
            get {
                return ResourceManager.GetString("BatchModifyView_ModifyExistingOnly", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_ModifyMany {
            get {
                return ResourceManager.GetString("BatchModifyView_ModifyMany", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_MoreThan2AccessGroups {
            get {
                return ResourceManager.GetString("BatchModifyView_MoreThan2AccessGroups", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_NoCriteriaForNewOnly {
            get {
                return ResourceManager.GetString("BatchModifyView_NoCriteriaForNewOnly", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_NoFilter {
            get {
                return ResourceManager.GetString("BatchModifyView_NoFilter", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_NoInclude {
            get {
                return ResourceManager.GetString("BatchModifyView_NoInclude", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_NoMatchingCriteria {
            get {
                return ResourceManager.GetString("BatchModifyView_NoMatchingCriteria", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_SelectBatchCriteria {
            get {
                return ResourceManager.GetString("BatchModifyView_SelectBatchCriteria", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_SendBadgesToPanels {
            get {
                return ResourceManager.GetString("BatchModifyView_SendBadgesToPanels", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_ValueToBeSet {
            get {
                return ResourceManager.GetString("BatchModifyView_ValueToBeSet", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_Working {
            get {
                return ResourceManager.GetString("BatchModifyView_Working", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup10Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup10Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup11Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup11Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup12Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup12Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup13Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup13Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup14Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup14Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup15Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup15Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup16Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup16Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup1Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup1Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup2Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup2Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup3Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup3Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup4Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup4Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup5Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup5Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup6Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup6Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup7Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup7Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup8Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup8Date", resourceCulture);
            }
        }
        
        internal static string BatchModifyView_XAccessGroup9Date {
            get {
                return ResourceManager.GetString("BatchModifyView_XAccessGroup9Date", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap blank {
            get {
                object obj = ResourceManager.GetObject("blank", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Book {
            get {
                object obj = ResourceManager.GetObject("Book", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Book2 {
            get {
                object obj = ResourceManager.GetObject("Book2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cam {
            get {
                object obj = ResourceManager.GetObject("cam", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cam_photo {
            get {
                object obj = ResourceManager.GetObject("cam_photo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap camera {
            get {
                object obj = ResourceManager.GetObject("camera", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Camera_Digital {
            get {
                object obj = ResourceManager.GetObject("Camera_Digital", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Cancel {
            get {
                object obj = ResourceManager.GetObject("Cancel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CancelActive {
            get {
                object obj = ResourceManager.GetObject("CancelActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Category_High {
            get {
                return ResourceManager.GetString("Category_High", resourceCulture);
            }
        }
        
        internal static string Category_Low {
            get {
                return ResourceManager.GetString("Category_Low", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_2ManReadOnly {
            get {
                return ResourceManager.GetString("CategoryCounterView_2ManReadOnly", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_BatchSetOfCategoryCounters {
            get {
                return ResourceManager.GetString("CategoryCounterView_BatchSetOfCategoryCounters", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_CountValue {
            get {
                return ResourceManager.GetString("CategoryCounterView_CountValue", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_HighSetpoint {
            get {
                return ResourceManager.GetString("CategoryCounterView_HighSetpoint", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_List {
            get {
                return ResourceManager.GetString("CategoryCounterView_List", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_LowSetpoint {
            get {
                return ResourceManager.GetString("CategoryCounterView_LowSetpoint", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_PresetControl {
            get {
                return ResourceManager.GetString("CategoryCounterView_PresetControl", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_PriorityValueBetween0and99 {
            get {
                return ResourceManager.GetString("CategoryCounterView_PriorityValueBetween0and99", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_SelectCategories {
            get {
                return ResourceManager.GetString("CategoryCounterView_SelectCategories", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_SelectCondition {
            get {
                return ResourceManager.GetString("CategoryCounterView_SelectCondition", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_SelectPanels {
            get {
                return ResourceManager.GetString("CategoryCounterView_SelectPanels", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_SetCategories {
            get {
                return ResourceManager.GetString("CategoryCounterView_SetCategories", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_SetCategoryPrompt1 {
            get {
                return ResourceManager.GetString("CategoryCounterView_SetCategoryPrompt1", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_SetCategoryPrompt2 {
            get {
                return ResourceManager.GetString("CategoryCounterView_SetCategoryPrompt2", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_SetCategoryPrompt3 {
            get {
                return ResourceManager.GetString("CategoryCounterView_SetCategoryPrompt3", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_SetCount {
            get {
                return ResourceManager.GetString("CategoryCounterView_SetCount", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_SetIfCurrentIsGreaterThanValue {
            get {
                return ResourceManager.GetString("CategoryCounterView_SetIfCurrentIsGreaterThanValue", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_SetIfCurrentIsLessThanValue {
            get {
                return ResourceManager.GetString("CategoryCounterView_SetIfCurrentIsLessThanValue", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_SetToValue {
            get {
                return ResourceManager.GetString("CategoryCounterView_SetToValue", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_SetUnconditionally {
            get {
                return ResourceManager.GetString("CategoryCounterView_SetUnconditionally", resourceCulture);
            }
        }
        
        internal static string CategoryCounterView_ValueBetween0and65000 {
            get {
                return ResourceManager.GetString("CategoryCounterView_ValueBetween0and65000", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Central {
            get {
                object obj = ResourceManager.GetObject("Central", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Clip {
            get {
                object obj = ResourceManager.GetObject("Clip", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Close {
            get {
                object obj = ResourceManager.GetObject("Close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Common_Minutes {
            get {
                return ResourceManager.GetString("Common_Minutes", resourceCulture);
            }
        }
        
        internal static string Common_Seconds {
            get {
                return ResourceManager.GetString("Common_Seconds", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon Community {
            get {
                object obj = ResourceManager.GetObject("Community", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Community1 {
            get {
                object obj = ResourceManager.GetObject("Community1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string CompareAuditView_AllColumns {
            get {
                return ResourceManager.GetString("CompareAuditView_AllColumns", resourceCulture);
            }
        }
        
        internal static string CompareAuditView_Old {
            get {
                return ResourceManager.GetString("CompareAuditView_Old", resourceCulture);
            }
        }
        
        internal static string ComPorts_BAUD_Rate {
            get {
                return ResourceManager.GetString("ComPorts_BAUD_Rate", resourceCulture);
            }
        }
        
        internal static string ComPorts_Channel {
            get {
                return ResourceManager.GetString("ComPorts_Channel", resourceCulture);
            }
        }
        
        internal static string ComPorts_CommChannels {
            get {
                return ResourceManager.GetString("ComPorts_CommChannels", resourceCulture);
            }
        }
        
        internal static string ComPorts_Compressed_Mode {
            get {
                return ResourceManager.GetString("ComPorts_Compressed_Mode", resourceCulture);
            }
        }
        
        internal static string ComPorts_DeleteBlock {
            get {
                return ResourceManager.GetString("ComPorts_DeleteBlock", resourceCulture);
            }
        }
        
        internal static string ComPorts_DeleteChildPrompt {
            get {
                return ResourceManager.GetString("ComPorts_DeleteChildPrompt", resourceCulture);
            }
        }
        
        internal static string ComPorts_DeletePrompt {
            get {
                return ResourceManager.GetString("ComPorts_DeletePrompt", resourceCulture);
            }
        }
        
        internal static string ComPorts_DeletePrompt2 {
            get {
                return ResourceManager.GetString("ComPorts_DeletePrompt2", resourceCulture);
            }
        }
        
        internal static string ComPorts_IP_Port {
            get {
                return ResourceManager.GetString("ComPorts_IP_Port", resourceCulture);
            }
        }
        
        internal static string ComPorts_Name {
            get {
                return ResourceManager.GetString("ComPorts_Name", resourceCulture);
            }
        }
        
        internal static string ComPorts_NewBlock {
            get {
                return ResourceManager.GetString("ComPorts_NewBlock", resourceCulture);
            }
        }
        
        internal static string ComPorts_Non_Polling {
            get {
                return ResourceManager.GetString("ComPorts_Non_Polling", resourceCulture);
            }
        }
        
        internal static string ComPorts_NonPolling {
            get {
                return ResourceManager.GetString("ComPorts_NonPolling", resourceCulture);
            }
        }
        
        internal static string ComPorts_Number {
            get {
                return ResourceManager.GetString("ComPorts_Number", resourceCulture);
            }
        }
        
        internal static string ComPorts_Use_PWD {
            get {
                return ResourceManager.GetString("ComPorts_Use_PWD", resourceCulture);
            }
        }
        
        internal static string ComPorts_UTC_Zone {
            get {
                return ResourceManager.GetString("ComPorts_UTC_Zone", resourceCulture);
            }
        }
        
        internal static string ComPortsView_ZENMEZO_Manual_Restart {
            get {
                return ResourceManager.GetString("ComPortsView_ZENMEZO_Manual_Restart", resourceCulture);
            }
        }
        
        internal static string ComPortsView_ZENMEZO_Manual_Stop {
            get {
                return ResourceManager.GetString("ComPortsView_ZENMEZO_Manual_Stop", resourceCulture);
            }
        }
        
        internal static string ComPortView_Zenmezo_Service {
            get {
                return ResourceManager.GetString("ComPortView_Zenmezo_Service", resourceCulture);
            }
        }
        
        internal static string ComPortView_Not_InUse {
            get {
                return ResourceManager.GetString("ComPortView_Not_InUse", resourceCulture);
            }
        }
        
        internal static string ComPortView_Pause_Pending {
            get {
                return ResourceManager.GetString("ComPortView_Pause_Pending", resourceCulture);
            }
        }
        
        internal static string ComPortView_Paused {
            get {
                return ResourceManager.GetString("ComPortView_Paused", resourceCulture);
            }
        }
        
        internal static string ComPortView_Port_Exists {
            get {
                return ResourceManager.GetString("ComPortView_Port_Exists", resourceCulture);
            }
        }
        
        internal static string ComPortView_Running {
            get {
                return ResourceManager.GetString("ComPortView_Running", resourceCulture);
            }
        }
        
        internal static string ComPortView_Start_Pending {
            get {
                return ResourceManager.GetString("ComPortView_Start_Pending", resourceCulture);
            }
        }
        
        internal static string ComPortView_Stop_Pending {
            get {
                return ResourceManager.GetString("ComPortView_Stop_Pending", resourceCulture);
            }
        }
        
        internal static string ComPortView_Stopped {
            get {
                return ResourceManager.GetString("ComPortView_Stopped", resourceCulture);
            }
        }
        
        internal static string Config_Not_Retrieved {
            get {
                return ResourceManager.GetString("Config_Not_Retrieved", resourceCulture);
            }
        }
        
        internal static string Config_Retrieved {
            get {
                return ResourceManager.GetString("Config_Retrieved", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ConfigureMaps {
            get {
                object obj = ResourceManager.GetObject("ConfigureMaps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Control_ScheduledChange {
            get {
                return ResourceManager.GetString("Control_ScheduledChange", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Controlpanel {
            get {
                object obj = ResourceManager.GetObject("Controlpanel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Count {
            get {
                object obj = ResourceManager.GetObject("Count", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
