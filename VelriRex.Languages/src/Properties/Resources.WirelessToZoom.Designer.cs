namespace VelriRex.Languages.Properties
{

    internal partial class Resources

    {
        internal static string Wireless_btnMinimize
        {
            get
            {
                return ResourceManager.GetString("Wireless_btnMinimize", resourceCulture);
            }
        }

        internal static string Wireless_Configured_Locks
        {
            get
            {
                return ResourceManager.GetString("Wireless_Configured_Locks", resourceCulture);
            }
        }

        internal static string Wireless_Main_Close
        {
            get
            {
                return ResourceManager.GetString("Wireless_Main_Close", resourceCulture);
            }
        }

        internal static string Wireless_Main_Status
        {
            get
            {
                return ResourceManager.GetString("Wireless_Main_Status", resourceCulture);
            }
        }

        internal static string Wireless_MainForm
        {
            get
            {
                return ResourceManager.GetString("Wireless_MainForm", resourceCulture);
            }
        }

        internal static string Wireless_Remote_Release
        {
            get
            {
                return ResourceManager.GetString("Wireless_Remote_Release", resourceCulture);
            }
        }

        internal static string Wireless_Remove_All_Remotes
        {
            get
            {
                return ResourceManager.GetString("Wireless_Remove_All_Remotes", resourceCulture);
            }
        }

        internal static string Wireless_Remove_Lock
        {
            get
            {
                return ResourceManager.GetString("Wireless_Remove_Lock", resourceCulture);
            }
        }

        internal static string Wireless_Remove_Remote
        {
            get
            {
                return ResourceManager.GetString("Wireless_Remove_Remote", resourceCulture);
            }
        }

        internal static string Wireless_ReStart
        {
            get
            {
                return ResourceManager.GetString("Wireless_ReStart", resourceCulture);
            }
        }

        internal static string Wireless_Selected_Lock
        {
            get
            {
                return ResourceManager.GetString("Wireless_Selected_Lock", resourceCulture);
            }
        }

        internal static string Wireless_Send_Data
        {
            get
            {
                return ResourceManager.GetString("Wireless_Send_Data", resourceCulture);
            }
        }

        internal static string Wireless_Send_Firmware
        {
            get
            {
                return ResourceManager.GetString("Wireless_Send_Firmware", resourceCulture);
            }
        }

        internal static string Wireless_Shutdown
        {
            get
            {
                return ResourceManager.GetString("Wireless_Shutdown", resourceCulture);
            }
        }

        internal static string Wireless_Signal_Wait
        {
            get
            {
                return ResourceManager.GetString("Wireless_Signal_Wait", resourceCulture);
            }
        }

        internal static string Wireless_Start
        {
            get
            {
                return ResourceManager.GetString("Wireless_Start", resourceCulture);
            }
        }

        internal static string Wireless_String_AllLocks
        {
            get
            {
                return ResourceManager.GetString("Wireless_String_AllLocks", resourceCulture);
            }
        }

        internal static string Wireless_String_SelectOption
        {
            get
            {
                return ResourceManager.GetString("Wireless_String_SelectOption", resourceCulture);
            }
        }

        internal static string Wizard_Finish
        {
            get
            {
                return ResourceManager.GetString("Wizard_Finish", resourceCulture);
            }
        }

        internal static string Wizard_Next
        {
            get
            {
                return ResourceManager.GetString("Wizard_Next", resourceCulture);
            }
        }

        internal static string WL_Add_Gateway_Manually
        {
            get
            {
                return ResourceManager.GetString("WL_Add_Gateway_Manually", resourceCulture);
            }
        }

        internal static string WL_Add_Multi_Selected_Locks
        {
            get
            {
                return ResourceManager.GetString("WL_Add_Multi_Selected_Locks", resourceCulture);
            }
        }

        internal static string WL_Add_Selected_Lock
        {
            get
            {
                return ResourceManager.GetString("WL_Add_Selected_Lock", resourceCulture);
            }
        }

        internal static string WL_AssignTo_Gateway
        {
            get
            {
                return ResourceManager.GetString("WL_AssignTo_Gateway", resourceCulture);
            }
        }

        internal static string WL_AssignTo_New_Expander
        {
            get
            {
                return ResourceManager.GetString("WL_AssignTo_New_Expander", resourceCulture);
            }
        }

        internal static string WL_Avail_Version
        {
            get
            {
                return ResourceManager.GetString("WL_Avail_Version", resourceCulture);
            }
        }

        internal static string WL_Battery_Volt
        {
            get
            {
                return ResourceManager.GetString("WL_Battery_Volt", resourceCulture);
            }
        }

        internal static string WL_CantUpdate_Expander
        {
            get
            {
                return ResourceManager.GetString("WL_CantUpdate_Expander", resourceCulture);
            }
        }

        internal static string WL_Com_Port_Number
        {
            get
            {
                return ResourceManager.GetString("WL_Com_Port_Number", resourceCulture);
            }
        }

        internal static string WL_Config_ExpanderFor
        {
            get
            {
                return ResourceManager.GetString("WL_Config_ExpanderFor", resourceCulture);
            }
        }

        internal static string WL_Config_New_Expander
        {
            get
            {
                return ResourceManager.GetString("WL_Config_New_Expander", resourceCulture);
            }
        }

        internal static string WL_Configured_Expanders_for
        {
            get
            {
                return ResourceManager.GetString("WL_Configured_Expanders_for", resourceCulture);
            }
        }

        internal static string WL_Curr_Version
        {
            get
            {
                return ResourceManager.GetString("WL_Curr_Version", resourceCulture);
            }
        }

        internal static string WL_Discover_Continue
        {
            get
            {
                return ResourceManager.GetString("WL_Discover_Continue", resourceCulture);
            }
        }

        internal static string WL_Discovering_Expanders
        {
            get
            {
                return ResourceManager.GetString("WL_Discovering_Expanders", resourceCulture);
            }
        }

        internal static string WL_DorManCDis
        {
            get
            {
                return ResourceManager.GetString("WL_DorManCDis", resourceCulture);
            }
        }

        internal static string WL_DorManCEna
        {
            get
            {
                return ResourceManager.GetString("WL_DorManCEna", resourceCulture);
            }
        }

        internal static string WL_DorManClo
        {
            get
            {
                return ResourceManager.GetString("WL_DorManClo", resourceCulture);
            }
        }

        internal static string WL_DorManDis
        {
            get
            {
                return ResourceManager.GetString("WL_DorManDis", resourceCulture);
            }
        }

        internal static string WL_DorManEna
        {
            get
            {
                return ResourceManager.GetString("WL_DorManEna", resourceCulture);
            }
        }

        internal static string WL_DorManODis
        {
            get
            {
                return ResourceManager.GetString("WL_DorManODis", resourceCulture);
            }
        }

        internal static string WL_DorManOEna
        {
            get
            {
                return ResourceManager.GetString("WL_DorManOEna", resourceCulture);
            }
        }

        internal static string WL_DorManOHld
        {
            get
            {
                return ResourceManager.GetString("WL_DorManOHld", resourceCulture);
            }
        }

        internal static string WL_DorManOHldDis
        {
            get
            {
                return ResourceManager.GetString("WL_DorManOHldDis", resourceCulture);
            }
        }

        internal static string WL_DorManOHldEna
        {
            get
            {
                return ResourceManager.GetString("WL_DorManOHldEna", resourceCulture);
            }
        }

        internal static string WL_DorManOpFa
        {
            get
            {
                return ResourceManager.GetString("WL_DorManOpFa", resourceCulture);
            }
        }

        internal static string WL_DorManOpn
        {
            get
            {
                return ResourceManager.GetString("WL_DorManOpn", resourceCulture);
            }
        }

        internal static string WL_DorManOpSu
        {
            get
            {
                return ResourceManager.GetString("WL_DorManOpSu", resourceCulture);
            }
        }

        internal static string WL_Double_Click_To_Add_The_Lock
        {
            get
            {
                return ResourceManager.GetString("WL_Double_Click_To_Add_The_Lock", resourceCulture);
            }
        }

        internal static string WL_Edit_Expander
        {
            get
            {
                return ResourceManager.GetString("WL_Edit_Expander", resourceCulture);
            }
        }

        internal static string WL_Edit_Gateway
        {
            get
            {
                return ResourceManager.GetString("WL_Edit_Gateway", resourceCulture);
            }
        }

        internal static string WL_Expander
        {
            get
            {
                return ResourceManager.GetString("WL_Expander", resourceCulture);
            }
        }

        internal static string WL_Expander_Address
        {
            get
            {
                return ResourceManager.GetString("WL_Expander_Address", resourceCulture);
            }
        }

        internal static string WL_Expander_CantRemove
        {
            get
            {
                return ResourceManager.GetString("WL_Expander_CantRemove", resourceCulture);
            }
        }

        internal static string WL_Expander_CantReset
        {
            get
            {
                return ResourceManager.GetString("WL_Expander_CantReset", resourceCulture);
            }
        }

        internal static string WL_Expander_Config_Updated
        {
            get
            {
                return ResourceManager.GetString("WL_Expander_Config_Updated", resourceCulture);
            }
        }

        internal static string WL_Expander_DiscoverMsg
        {
            get
            {
                return ResourceManager.GetString("WL_Expander_DiscoverMsg", resourceCulture);
            }
        }

        internal static string WL_Expander_Firmware_Failed
        {
            get
            {
                return ResourceManager.GetString("WL_Expander_Firmware_Failed", resourceCulture);
            }
        }

        internal static string WL_Expander_Firmware_Success
        {
            get
            {
                return ResourceManager.GetString("WL_Expander_Firmware_Success", resourceCulture);
            }
        }

        internal static string WL_Expander_Removed
        {
            get
            {
                return ResourceManager.GetString("WL_Expander_Removed", resourceCulture);
            }
        }

        internal static string WL_Expander_Reset
        {
            get
            {
                return ResourceManager.GetString("WL_Expander_Reset", resourceCulture);
            }
        }

        internal static string WL_Expander_Status
        {
            get
            {
                return ResourceManager.GetString("WL_Expander_Status", resourceCulture);
            }
        }

        internal static string WL_ExpanderNotResponding
        {
            get
            {
                return ResourceManager.GetString("WL_ExpanderNotResponding", resourceCulture);
            }
        }

        internal static string WL_ExpanderNotRespondingHeader
        {
            get
            {
                return ResourceManager.GetString("WL_ExpanderNotRespondingHeader", resourceCulture);
            }
        }

        internal static string WL_Gateway_Address
        {
            get
            {
                return ResourceManager.GetString("WL_Gateway_Address", resourceCulture);
            }
        }

        internal static string WL_Gateway_Config_Updated
        {
            get
            {
                return ResourceManager.GetString("WL_Gateway_Config_Updated", resourceCulture);
            }
        }

        internal static string WL_Gateway_Edit_Warn
        {
            get
            {
                return ResourceManager.GetString("WL_Gateway_Edit_Warn", resourceCulture);
            }
        }

        internal static string WL_Gateway_Not_Download
        {
            get
            {
                return ResourceManager.GetString("WL_Gateway_Not_Download", resourceCulture);
            }
        }

        internal static string WL_Gateway_Settings
        {
            get
            {
                return ResourceManager.GetString("WL_Gateway_Settings", resourceCulture);
            }
        }

        internal static string WL_Last_Updated_UTC
        {
            get
            {
                return ResourceManager.GetString("WL_Last_Updated_UTC", resourceCulture);
            }
        }

        internal static string WL_Locate
        {
            get
            {
                return ResourceManager.GetString("WL_Locate", resourceCulture);
            }
        }

        internal static string WL_LocateLock
        {
            get
            {
                return ResourceManager.GetString("WL_LocateLock", resourceCulture);
            }
        }

        internal static string WL_LocateTime
        {
            get
            {
                return ResourceManager.GetString("WL_LocateTime", resourceCulture);
            }
        }

        internal static string WL_Lock_Assignment_Failed
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Assignment_Failed", resourceCulture);
            }
        }

        internal static string WL_Lock_Assignment_Failed_Message
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Assignment_Failed_Message", resourceCulture);
            }
        }

        internal static string WL_Lock_Completed_Conti_Firmware
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Completed_Conti_Firmware", resourceCulture);
            }
        }

        internal static string WL_Lock_Exists_Want_To_Continue
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Exists_Want_To_Continue", resourceCulture);
            }
        }

        internal static string WL_Lock_Exists_Want_To_Continue_DiffGateway
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Exists_Want_To_Continue_DiffGateway", resourceCulture);
            }
        }

        internal static string WL_Lock_Failed_Conti_Firmware
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Failed_Conti_Firmware", resourceCulture);
            }
        }

        internal static string WL_Lock_Lock_Not_Replaced
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Lock_Not_Replaced", resourceCulture);
            }
        }

        internal static string WL_Lock_Name
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Name", resourceCulture);
            }
        }

        internal static string WL_Lock_Not_Assigned
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Not_Assigned", resourceCulture);
            }
        }

        internal static string WL_Lock_Not_Removed
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Not_Removed", resourceCulture);
            }
        }

        internal static string WL_Lock_Not_Reset
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Not_Reset", resourceCulture);
            }
        }

        internal static string WL_Lock_Replace_Want_To_Continue
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Replace_Want_To_Continue", resourceCulture);
            }
        }

        internal static string WL_Lock_Replaced
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Replaced", resourceCulture);
            }
        }

        internal static string WL_Lock_Reset
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Reset", resourceCulture);
            }
        }

        internal static string WL_Lock_Reset_Want_To_Continue
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Reset_Want_To_Continue", resourceCulture);
            }
        }

        internal static string WL_Lock_Sending_Conti_Firmware
        {
            get
            {
                return ResourceManager.GetString("WL_Lock_Sending_Conti_Firmware", resourceCulture);
            }
        }

        internal static string WL_No_Expander_Config
        {
            get
            {
                return ResourceManager.GetString("WL_No_Expander_Config", resourceCulture);
            }
        }

        internal static string WL_Please_Select_Gateway
        {
            get
            {
                return ResourceManager.GetString("WL_Please_Select_Gateway", resourceCulture);
            }
        }

        internal static string WL_Processing_Lock_Update
        {
            get
            {
                return ResourceManager.GetString("WL_Processing_Lock_Update", resourceCulture);
            }
        }

        internal static string WL_Refresh_Gateway
        {
            get
            {
                return ResourceManager.GetString("WL_Refresh_Gateway", resourceCulture);
            }
        }

        internal static string WL_Refresh_Gateways
        {
            get
            {
                return ResourceManager.GetString("WL_Refresh_Gateways", resourceCulture);
            }
        }

        internal static string WL_Refresh_Gateways_Locks
        {
            get
            {
                return ResourceManager.GetString("WL_Refresh_Gateways_Locks", resourceCulture);
            }
        }

        internal static string WL_Remove_LastExpander
        {
            get
            {
                return ResourceManager.GetString("WL_Remove_LastExpander", resourceCulture);
            }
        }

        internal static string Wl_Remove_Lock_From_Gateway
        {
            get
            {
                return ResourceManager.GetString("Wl_Remove_Lock_From_Gateway", resourceCulture);
            }
        }

        internal static string WL_Removed_Successfully
        {
            get
            {
                return ResourceManager.GetString("WL_Removed_Successfully", resourceCulture);
            }
        }

        internal static string WL_Removing_Expander
        {
            get
            {
                return ResourceManager.GetString("WL_Removing_Expander", resourceCulture);
            }
        }

        internal static string WL_Replacing_Expander
        {
            get
            {
                return ResourceManager.GetString("WL_Replacing_Expander", resourceCulture);
            }
        }

        internal static string WL_Replacing_Lock_To_Gateway
        {
            get
            {
                return ResourceManager.GetString("WL_Replacing_Lock_To_Gateway", resourceCulture);
            }
        }

        internal static string WL_Reset_LastExpander
        {
            get
            {
                return ResourceManager.GetString("WL_Reset_LastExpander", resourceCulture);
            }
        }

        internal static string WL_Resetting_Expander
        {
            get
            {
                return ResourceManager.GetString("WL_Resetting_Expander", resourceCulture);
            }
        }

        internal static string WL_Resetting_Lock_To_Gateway
        {
            get
            {
                return ResourceManager.GetString("WL_Resetting_Lock_To_Gateway", resourceCulture);
            }
        }

        internal static string WL_Select_Expander_Firmware_File
        {
            get
            {
                return ResourceManager.GetString("WL_Select_Expander_Firmware_File", resourceCulture);
            }
        }

        internal static string WL_Select_Lock_To_Replace
        {
            get
            {
                return ResourceManager.GetString("WL_Select_Lock_To_Replace", resourceCulture);
            }
        }

        internal static string WL_Select_Lock_To_Reset
        {
            get
            {
                return ResourceManager.GetString("WL_Select_Lock_To_Reset", resourceCulture);
            }
        }

        internal static string WL_Send_Firmware_Expanders
        {
            get
            {
                return ResourceManager.GetString("WL_Send_Firmware_Expanders", resourceCulture);
            }
        }

        internal static string WL_Show_Expanders
        {
            get
            {
                return ResourceManager.GetString("WL_Show_Expanders", resourceCulture);
            }
        }

        internal static string WL_Soket_Server_Settings
        {
            get
            {
                return ResourceManager.GetString("WL_Soket_Server_Settings", resourceCulture);
            }
        }

        internal static string WL_String_Add_RemoteRelease
        {
            get
            {
                return ResourceManager.GetString("WL_String_Add_RemoteRelease", resourceCulture);
            }
        }

        internal static string WL_String_Assiging_Lock_To_Gateway
        {
            get
            {
                return ResourceManager.GetString("WL_String_Assiging_Lock_To_Gateway", resourceCulture);
            }
        }

        internal static string WL_String_Common_Locks
        {
            get
            {
                return ResourceManager.GetString("WL_String_Common_Locks", resourceCulture);
            }
        }

        internal static string WL_String_Discover_Locks_Gateway
        {
            get
            {
                return ResourceManager.GetString("WL_String_Discover_Locks_Gateway", resourceCulture);
            }
        }

        internal static string WL_String_Expander_TestCancel
        {
            get
            {
                return ResourceManager.GetString("WL_String_Expander_TestCancel", resourceCulture);
            }
        }

        internal static string WL_String_Expanders_Found
        {
            get
            {
                return ResourceManager.GetString("WL_String_Expanders_Found", resourceCulture);
            }
        }

        internal static string WL_String_ExpanderTestMsg1
        {
            get
            {
                return ResourceManager.GetString("WL_String_ExpanderTestMsg1", resourceCulture);
            }
        }

        internal static string WL_String_ExpanderTestMsg2
        {
            get
            {
                return ResourceManager.GetString("WL_String_ExpanderTestMsg2", resourceCulture);
            }
        }

        internal static string WL_String_Failed_Status_Updated_for_Gateway
        {
            get
            {
                return ResourceManager.GetString("WL_String_Failed_Status_Updated_for_Gateway", resourceCulture);
            }
        }

        internal static string WL_String_Failed_Status_Updated_for_Lock
        {
            get
            {
                return ResourceManager.GetString("WL_String_Failed_Status_Updated_for_Lock", resourceCulture);
            }
        }

        internal static string WL_String_Firmware_Download_Failed
        {
            get
            {
                return ResourceManager.GetString("WL_String_Firmware_Download_Failed", resourceCulture);
            }
        }

        internal static string WL_String_Firmware_Download_Partially
        {
            get
            {
                return ResourceManager.GetString("WL_String_Firmware_Download_Partially", resourceCulture);
            }
        }

        internal static string WL_String_Gateway
        {
            get
            {
                return ResourceManager.GetString("WL_String_Gateway", resourceCulture);
            }
        }

        internal static string WL_String_Gateway_Exsists
        {
            get
            {
                return ResourceManager.GetString("WL_String_Gateway_Exsists", resourceCulture);
            }
        }

        internal static string WL_String_Gateway_Found
        {
            get
            {
                return ResourceManager.GetString("WL_String_Gateway_Found", resourceCulture);
            }
        }

        internal static string WL_String_Gateway_NotReplaced
        {
            get
            {
                return ResourceManager.GetString("WL_String_Gateway_NotReplaced", resourceCulture);
            }
        }

        internal static string WL_String_Gateway_Refresh_Completed
        {
            get
            {
                return ResourceManager.GetString("WL_String_Gateway_Refresh_Completed", resourceCulture);
            }
        }

        internal static string WL_String_Gateway_Removal_Failed
        {
            get
            {
                return ResourceManager.GetString("WL_String_Gateway_Removal_Failed", resourceCulture);
            }
        }

        internal static string WL_String_Gateway_Replaced
        {
            get
            {
                return ResourceManager.GetString("WL_String_Gateway_Replaced", resourceCulture);
            }
        }

        internal static string WL_String_Gateway_Reset_Failed
        {
            get
            {
                return ResourceManager.GetString("WL_String_Gateway_Reset_Failed", resourceCulture);
            }
        }

        internal static string WL_String_GwStatusRequest
        {
            get
            {
                return ResourceManager.GetString("WL_String_GwStatusRequest", resourceCulture);
            }
        }

        internal static string WL_String_GwUpdateRequest
        {
            get
            {
                return ResourceManager.GetString("WL_String_GwUpdateRequest", resourceCulture);
            }
        }

        internal static string WL_String_Lock_Assigned_To_Gateway
        {
            get
            {
                return ResourceManager.GetString("WL_String_Lock_Assigned_To_Gateway", resourceCulture);
            }
        }

        internal static string WL_String_Lock_FirmwareNeeded
        {
            get
            {
                return ResourceManager.GetString("WL_String_Lock_FirmwareNeeded", resourceCulture);
            }
        }

        internal static string WL_String_Lock_NotResponding
        {
            get
            {
                return ResourceManager.GetString("WL_String_Lock_NotResponding", resourceCulture);
            }
        }

        internal static string WL_String_LocksCount
        {
            get
            {
                return ResourceManager.GetString("WL_String_LocksCount", resourceCulture);
            }
        }

        internal static string WL_String_LockStatus_Request
        {
            get
            {
                return ResourceManager.GetString("WL_String_LockStatus_Request", resourceCulture);
            }
        }

        internal static string WL_String_LowSignal
        {
            get
            {
                return ResourceManager.GetString("WL_String_LowSignal", resourceCulture);
            }
        }

        internal static string WL_String_Not_Cont_Lock
        {
            get
            {
                return ResourceManager.GetString("WL_String_Not_Cont_Lock", resourceCulture);
            }
        }

        internal static string WL_String_PingSearch
        {
            get
            {
                return ResourceManager.GetString("WL_String_PingSearch", resourceCulture);
            }
        }

        internal static string WL_String_PingSearchTitle
        {
            get
            {
                return ResourceManager.GetString("WL_String_PingSearchTitle", resourceCulture);
            }
        }

        internal static string WL_String_Processing_LockUpdate
        {
            get
            {
                return ResourceManager.GetString("WL_String_Processing_LockUpdate", resourceCulture);
            }
        }

        internal static string WL_String_Processing_LockUpdateGw
        {
            get
            {
                return ResourceManager.GetString("WL_String_Processing_LockUpdateGw", resourceCulture);
            }
        }

        internal static string WL_String_Remove_RemoteRelease
        {
            get
            {
                return ResourceManager.GetString("WL_String_Remove_RemoteRelease", resourceCulture);
            }
        }

        internal static string WL_String_Repeater_Test
        {
            get
            {
                return ResourceManager.GetString("WL_String_Repeater_Test", resourceCulture);
            }
        }

        internal static string WL_String_Repeater_TestTime
        {
            get
            {
                return ResourceManager.GetString("WL_String_Repeater_TestTime", resourceCulture);
            }
        }

        internal static string WL_String_Request_Status
        {
            get
            {
                return ResourceManager.GetString("WL_String_Request_Status", resourceCulture);
            }
        }

        internal static string WL_String_Restart_Message
        {
            get
            {
                return ResourceManager.GetString("WL_String_Restart_Message", resourceCulture);
            }
        }

        internal static string WL_String_Restart_MessageConfirm
        {
            get
            {
                return ResourceManager.GetString("WL_String_Restart_MessageConfirm", resourceCulture);
            }
        }

        internal static string WL_String_RunTestMode
        {
            get
            {
                return ResourceManager.GetString("WL_String_RunTestMode", resourceCulture);
            }
        }

        internal static string WL_String_Selected_Expender
        {
            get
            {
                return ResourceManager.GetString("WL_String_Selected_Expender", resourceCulture);
            }
        }

        internal static string WL_String_SendingDataToGateway
        {
            get
            {
                return ResourceManager.GetString("WL_String_SendingDataToGateway", resourceCulture);
            }
        }

        internal static string WL_String_Server_Not_Running
        {
            get
            {
                return ResourceManager.GetString("WL_String_Server_Not_Running", resourceCulture);
            }
        }

        internal static string WL_String_ShutdownConfirm
        {
            get
            {
                return ResourceManager.GetString("WL_String_ShutdownConfirm", resourceCulture);
            }
        }

        internal static string WL_String_Start_Socket_Server
        {
            get
            {
                return ResourceManager.GetString("WL_String_Start_Socket_Server", resourceCulture);
            }
        }

        internal static string WL_String_Status
        {
            get
            {
                return ResourceManager.GetString("WL_String_Status", resourceCulture);
            }
        }

        internal static string WL_String_Status_Request
        {
            get
            {
                return ResourceManager.GetString("WL_String_Status_Request", resourceCulture);
            }
        }

        internal static string WL_String_Status_Requst_Complete
        {
            get
            {
                return ResourceManager.GetString("WL_String_Status_Requst_Complete", resourceCulture);
            }
        }

        internal static string WL_String_Successfully_Status_Updated_for_Gateway
        {
            get
            {
                return ResourceManager.GetString("WL_String_Successfully_Status_Updated_for_Gateway", resourceCulture);
            }
        }

        internal static string WL_String_Successfully_Status_Updated_for_Lock
        {
            get
            {
                return ResourceManager.GetString("WL_String_Successfully_Status_Updated_for_Lock", resourceCulture);
            }
        }

        internal static string WL_String_Sure_Want_To_Replace
        {
            get
            {
                return ResourceManager.GetString("WL_String_Sure_Want_To_Replace", resourceCulture);
            }
        }

        internal static string WL_String_Total
        {
            get
            {
                return ResourceManager.GetString("WL_String_Total", resourceCulture);
            }
        }

        internal static string WL_String_UpdatedfromDB
        {
            get
            {
                return ResourceManager.GetString("WL_String_UpdatedfromDB", resourceCulture);
            }
        }

        internal static string WL_String_UpdateShortColumn
        {
            get
            {
                return ResourceManager.GetString("WL_String_UpdateShortColumn", resourceCulture);
            }
        }

        internal static string WL_String_UpdatingfromDB
        {
            get
            {
                return ResourceManager.GetString("WL_String_UpdatingfromDB", resourceCulture);
            }
        }

        internal static string WL_String_Want_To_Add_Lock
        {
            get
            {
                return ResourceManager.GetString("WL_String_Want_To_Add_Lock", resourceCulture);
            }
        }

        internal static string WL_String_Want_To_Remove_Locks
        {
            get
            {
                return ResourceManager.GetString("WL_String_Want_To_Remove_Locks", resourceCulture);
            }
        }

        internal static string WL_Window_Busy
        {
            get
            {
                return ResourceManager.GetString("WL_Window_Busy", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap Workstation
        {
            get
            {
                object obj = ResourceManager.GetObject("Workstation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ZoomIn
        {
            get
            {
                object obj = ResourceManager.GetObject("ZoomIn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ZoomOut
        {
            get
            {
                object obj = ResourceManager.GetObject("ZoomOut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
