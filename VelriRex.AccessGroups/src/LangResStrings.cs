namespace VelriRex.AccessGroups
{
    /// <summary>
    /// The language resource keys (VelriRex.Languages) that the access groups screen reads.
    /// </summary>
    internal static class LangResStrings
    {
        public const string PersonnelView_Find = "PersonnelView_Find";
        public const string String_AccessGroupExists = "String_AccessGroupExists";
        public const string String_Configured = "String_Configured";
        public const string String_Confirmation = "String_Confirmation";
        public const string String_Description_Text = "String_Description_Text";
        public const string String_General = "String_General";
        public const string String_GetTemplate = "String_GetTemplate";
        public const string String_Last_Edit = "String_Last_Edit";
        public const string String_Loading = "String_Loading";
        public const string String_PanelReader = "String_PanelReader";
        public const string String_Show_Access_List = "String_Show_Access_List";
        public const string String_Show_Time_Schedule = "String_Show_Time_Schedule";
        public const string String_TimeSchedule = "String_TimeSchedule";
        public const string String_Toolbar_DeleteShortCut = "String_Toolbar_DeleteShortCut";
        public const string String_Toolbar_NewShortCut = "String_Toolbar_NewShortCut";
        public const string String_Warning = "String_Warning";
        public const string SystemHealth_Reader = "SystemHealth_Reader";
    }
}
