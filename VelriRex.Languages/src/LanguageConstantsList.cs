namespace VelriRex.Languages
{
    /// <summary>
    /// Names of language keys, for LanguageLoader.GetText, as the web client's panel page names them.
    /// </summary>
    public static class LanguageConstantsList
    {
        public const string Mapping_Update = "Mapping_Update";
        public const string PanelView_AC_Power_Fail_Priority = "PanelView_AC_Power_Fail_Priority";
        public const string PanelView_CabinetLock = "PanelView_CabinetLock";
        public const string PanelView_DegradeMode = "PanelView_DegradeMode";
        public const string PanelView_Downloads_Priority = "PanelView_Downloads_Priority";
        public const string PanelView_EleControlType = "PanelView_EleControlType";
        public const string PanelView_ElevatorReadersChecked = "PanelView_ElevatorReadersChecked";
        public const string PanelView_ElevatorReadersUnchecked = "PanelView_ElevatorReadersUnchecked";
        public const string PanelView_EnablePassword = "PanelView_EnablePassword";
        public const string PanelView_Immediate = "PanelView_Immediate";
        public const string PanelView_InitializationParameters = "PanelView_InitializationParameters";
        public const string PanelView_InteractiveBadges = "PanelView_InteractiveBadges";
        public const string PanelView_LockInfo = "PanelView_LockInfo";
        public const string PanelView_LockSN = "PanelView_LockSN";
        public const string PanelView_MaxAccessGroups = "PanelView_MaxAccessGroups";
        public const string PanelView_MaxBadges = "PanelView_MaxBadges";
        public const string PanelView_MemoryOverflow = "PanelView_MemoryOverflow";
        public const string PanelView_Modem_Activity_Priority = "PanelView_Modem_Activity_Priority";
        public const string PanelView_OTIS = "PanelView_OTIS";
        public const string PanelView_Off_On_Line_Priority = "PanelView_Off_On_Line_Priority";
        public const string PanelView_OnDemand = "PanelView_OnDemand";
        public const string PanelView_PanelExists = "PanelView_PanelExists";
        public const string PanelView_PanelNo = "PanelView_PanelNo";
        public const string PanelView_PanelZone = "PanelView_PanelZone";
        public const string PanelView_RelayControl = "PanelView_RelayControl";
        public const string PanelView_RepeatOfflineAlert = "PanelView_RepeatOfflineAlert";
        public const string PanelView_Requires_Operator_Response = "PanelView_Requires_Operator_Response";
        public const string PanelView_TelratixChangeWarning = "PanelView_TelratixChangeWarning";
        public const string PanelView_TimeScheduleBlocks = "PanelView_TimeScheduleBlocks";
        public const string PanelView_TransactionBufferSize = "PanelView_TransactionBufferSize";
        public const string PanelView_UpdateSchedule = "PanelView_UpdateSchedule";
        public const string PanelView_UsingElevatorReaders = "PanelView_UsingElevatorReaders";
        public const string PanelView_Weekly = "PanelView_Weekly";
        public const string PanelView_XactRetrieval = "PanelView_XactRetrieval";
        public const string PersonnelView_Hol_Confi_More_Then = "PersonnelView_Hol_Confi_More_Then";
        public const string ReadOnlyMapViewWithDetails_FacilityMapForThisDevice = "ReadOnlyMapViewWithDetails_FacilityMapForThisDevice";
        public const string ReadOnlyMapViewWithDetails_MapDescription = "ReadOnlyMapViewWithDetails_MapDescription";
        public const string String_Actual = "String_Actual";
        public const string String_At_Least_One_Partition_Must_Be_Checked_While_Edit = "String_At_Least_One_Partition_Must_Be_Checked_While_Edit";
        public const string String_BatteryLevel = "String_BatteryLevel";
        public const string String_ComPort = "String_ComPort";
        public const string String_Connection = "String_Connection";
        public const string String_Daily = "String_Daily";
        public const string String_DeviceHolidayCalendar = "String_DeviceHolidayCalendar";
        public const string String_Enable_Remote_Clock = "String_Enable_Remote_Clock";
        public const string String_Enabled = "String_Enabled";
        public const string String_Free_Access_Exit_Bolt = "String_Free_Access_Exit_Bolt";
        public const string String_General = "String_General";
        public const string String_IP_Address = "String_IP_Address";
        public const string String_Insert = "String_Insert";
        public const string String_IsRequired = "String_IsRequired";
        public const string String_Location = "String_Location";
        public const string String_LocationRemarks = "String_LocationRemarks";
        public const string String_Low_Battery = "String_Low_Battery";
        public const string String_Maps = "String_Maps";
        public const string String_MaxActivityLinks = "String_MaxActivityLinks";
        public const string String_OSDP_Reader_Clock = "String_OSDP_Reader_Clock";
        public const string String_Panel = "String_Panel";
        public const string String_PanelAddress = "String_PanelAddress";
        public const string String_PanelAddressDuplicated = "String_PanelAddressDuplicated";
        public const string String_Panel_Name = "String_Panel_Name";
        public const string String_Panel_Type = "String_Panel_Type";
        public const string String_Partitions = "String_Partitions";
        public const string String_Priorities = "String_Priorities";
        public const string String_Remarks = "String_Remarks";
        public const string String_StationName = "String_StationName";
        public const string String_TELRATIXPanelLink = "String_TELRATIXPanelLink";
        public const string String_Toolbar_Cancel = "String_Toolbar_Cancel";
        public const string String_Toolbar_Save = "String_Toolbar_Save";
        public const string String_Type = "String_Type";
        public const string String_ValidationFailed = "String_ValidationFailed";
        public const string String_Yes = "String_Yes";
    }
}
