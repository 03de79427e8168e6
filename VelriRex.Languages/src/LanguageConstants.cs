namespace VelriRex.Languages
{
    /// <summary>
    /// Names of language keys, for LanguageLoader.GetText.
    /// </summary>
    public static class LanguageConstants
    {
        public const string OperatorViewApplyToAllChildren = "OperatorView_Apply_To_All_Children";
        public const string OperatorViewCreateAndEditOnly = "OperatorView_Create_And_Edit_Only";
        public const string OperatorViewCreateOnly = "OperatorView_Create_Only";
        public const string OperatorViewDisable = "OperatorView_Disable";
        public const string OperatorViewEditOnly = "OperatorView_Edit_Only";
        public const string OperatorViewFullAccess = "OperatorView_FullAccess";
        public const string OperatorViewHidden = "OperatorView_Hidden";
        public const string OperatorViewObjectName = "OperatorView_Object_Name";
        public const string OperatorViewPrivilegeApplyToChilderen = "OperatorView_Privilege_Apply_To_Childern";
        public const string OperatorViewReadOnly = "OperatorView_ReadOnly";
        public const string StringPrivilege = "String_Privilege";
        public const string StringScreenName = "String_Screen_Name";
    }
}
