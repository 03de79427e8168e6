namespace VelriRex.Languages.Properties {
    using System;
    
    
    internal partial class Resources {


        /// <summary>
        ///   Looks up a localized string similar to Sort Order: Personnel.
        /// </summary>
        internal static string String_Sort_Order_Personnel {
            get {
                return ResourceManager.GetString("String_Sort_Order_Personnel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source:.
        /// </summary>
        internal static string String_Source {
            get {
                return ResourceManager.GetString("String_Source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source: Database.
        /// </summary>
        internal static string String_Source_Database {
            get {
                return ResourceManager.GetString("String_Source_Database", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source: Directory.
        /// </summary>
        internal static string String_Source_Directory {
            get {
                return ResourceManager.GetString("String_Source_Directory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Server:.
        /// </summary>
        internal static string String_SourceServer {
            get {
                return ResourceManager.GetString("String_SourceServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Split Group operation is successfully completed.
        /// </summary>
        internal static string String_Split_Group_Operation {
            get {
                return ResourceManager.GetString("String_Split_Group_Operation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SQL Connection Failed.
        /// </summary>
        internal static string String_SQLConnect_Error {
            get {
                return ResourceManager.GetString("String_SQLConnect_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SSN.
        /// </summary>
        internal static string String_SSN_Field {
            get {
                return ResourceManager.GetString("String_SSN_Field", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard.
        /// </summary>
        internal static string String_Standard {
            get {
                return ResourceManager.GetString("String_Standard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        internal static string String_Start {
            get {
                return ResourceManager.GetString("String_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Date.
        /// </summary>
        internal static string String_Start_Date {
            get {
                return ResourceManager.GetString("String_Start_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start date can be greater then end date.
        /// </summary>
        internal static string String_Start_date_greater_End_date {
            get {
                return ResourceManager.GetString("String_Start_date_greater_End_date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Time.
        /// </summary>
        internal static string String_Start_Time {
            get {
                return ResourceManager.GetString("String_Start_Time", resourceCulture);
            }
        }
        
        internal static string String_Start_time_greater_End_time {
            get {
                return ResourceManager.GetString("String_Start_time_greater_End_time", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Start/End Time.
        /// </summary>
        internal static string String_StartEndTime {
            get {
                return ResourceManager.GetString("String_StartEndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start/End Value Must Be Enter.
        /// </summary>
        internal static string String_StartEndValue {
            get {
                return ResourceManager.GetString("String_StartEndValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Startup Error.
        /// </summary>
        internal static string String_Startup_error {
            get {
                return ResourceManager.GetString("String_Startup_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State.
        /// </summary>
        internal static string String_State {
            get {
                return ResourceManager.GetString("String_State", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For use static IP need to uncheck the Use DHCP below.
        /// </summary>
        internal static string String_Static_IP_Warning {
            get {
                return ResourceManager.GetString("String_Static_IP_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Station Type.
        /// </summary>
        internal static string String_Station_Type {
            get {
                return ResourceManager.GetString("String_Station_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Station Name.
        /// </summary>
        internal static string String_StationName {
            get {
                return ResourceManager.GetString("String_StationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stations.
        /// </summary>
        internal static string String_Stations {
            get {
                return ResourceManager.GetString("String_Stations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stations Running.
        /// </summary>
        internal static string String_Stations_Running {
            get {
                return ResourceManager.GetString("String_Stations_Running", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stations / Servers.
        /// </summary>
        internal static string String_Stations_Servers {
            get {
                return ResourceManager.GetString("String_Stations_Servers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server Type.
        /// </summary>
        internal static string String_Stations_ServerType {
            get {
                return ResourceManager.GetString("String_Stations_ServerType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Started Time.
        /// </summary>
        internal static string String_Stations_StartedTime {
            get {
                return ResourceManager.GetString("String_Stations_StartedTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Workstations.
        /// </summary>
        internal static string String_Stations_Workstations {
            get {
                return ResourceManager.GetString("String_Stations_Workstations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        internal static string String_Status {
            get {
                return ResourceManager.GetString("String_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status Code.
        /// </summary>
        internal static string String_StatusCode {
            get {
                return ResourceManager.GetString("String_StatusCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status Request Interval.
        /// </summary>
        internal static string String_StatusRequestInterval {
            get {
                return ResourceManager.GetString("String_StatusRequestInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop.
        /// </summary>
        internal static string String_Stop {
            get {
                return ResourceManager.GetString("String_Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A strong password must have at least 9 characters including at least 2 uppercase letters, 2 lowercase letters, 2 numbers and 2 special characters.
        /// </summary>
        internal static string String_StrongPassword {
            get {
                return ResourceManager.GetString("String_StrongPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sub Privilege Level.
        /// </summary>
        internal static string String_Sub_Privilege_Level {
            get {
                return ResourceManager.GetString("String_Sub_Privilege_Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subnet Mask.
        /// </summary>
        internal static string String_Subnet_Mask {
            get {
                return ResourceManager.GetString("String_Subnet_Mask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subtract.
        /// </summary>
        internal static string String_Subtract {
            get {
                return ResourceManager.GetString("String_Subtract", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SubType of Event to Script.
        /// </summary>
        internal static string String_Subtype_of_event_to_script {
            get {
                return ResourceManager.GetString("String_Subtype_of_event_to_script", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sunday.
        /// </summary>
        internal static string String_Sunday {
            get {
                return ResourceManager.GetString("String_Sunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supervised.
        /// </summary>
        internal static string String_Supervised {
            get {
                return ResourceManager.GetString("String_Supervised", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supervisor.
        /// </summary>
        internal static string String_Supervisor {
            get {
                return ResourceManager.GetString("String_Supervisor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supervisor: {0}, Name: {1}, Extension:{2}.
        /// </summary>
        internal static string String_Supervisor_Ext {
            get {
                return ResourceManager.GetString("String_Supervisor_Ext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supervisor Name.
        /// </summary>
        internal static string String_Supervisor_Name {
            get {
                return ResourceManager.GetString("String_Supervisor_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supervisor Options.
        /// </summary>
        internal static string String_Supervisor_Option {
            get {
                return ResourceManager.GetString("String_Supervisor_Option", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supervisor ID.
        /// </summary>
        internal static string String_SupervisorID {
            get {
                return ResourceManager.GetString("String_SupervisorID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suppress On Time Late.
        /// </summary>
        internal static string String_Suppress_OTL {
            get {
                return ResourceManager.GetString("String_Suppress_OTL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Swiped Date.
        /// </summary>
        internal static string String_SwipedDate {
            get {
                return ResourceManager.GetString("String_SwipedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If a Switch is on when the panel is powered up and a state is selected here, the panel will automatically go back to normal when power is restored..
        /// </summary>
        internal static string String_Switch_Normal_State {
            get {
                return ResourceManager.GetString("String_Switch_Normal_State", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync AD now.
        /// </summary>
        internal static string String_Sync_AD_Now {
            get {
                return ResourceManager.GetString("String_Sync_AD_Now", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Also exclude AD read only users.
        /// </summary>
        internal static string String_Sync_exclude_AD_read_user {
            get {
                return ResourceManager.GetString("String_Sync_exclude_AD_read_user", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync Word 1 Should Match.
        /// </summary>
        internal static string String_Sync_Word_1_Match {
            get {
                return ResourceManager.GetString("String_Sync_Word_1_Match", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync Word 2 Should Match.
        /// </summary>
        internal static string String_Sync_Word_2_Match {
            get {
                return ResourceManager.GetString("String_Sync_Word_2_Match", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Health.
        /// </summary>
        internal static string String_Sys_Health {
            get {
                return ResourceManager.GetString("String_Sys_Health", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;html&gt;
        ///&lt;head&gt;
        ///&lt;meta http-equiv=&quot;X-UA-Compatible&quot; content=&quot;IE=9&quot; /&gt;
        ///&lt;/head&gt;
        ///&lt;body&gt;
        ///&lt;font face=&quot;tahoma&quot; color=&quot;#4A4A4A&quot; size=&quot;2&quot;&gt;
        ///&lt;style type=&quot;text/css&quot;&gt;
        ///.tableStyle { margin: 5px; border-collapse: collapse; width: 100%; }
        ///.tableStyle caption{text-align: left; font-size: 14px; color: White; background-color:black;}
        ///.tableStyle th{background-color:gray; border-image: none; padding:0.5em; font-bold: true; text-align:left;}
        ///.tableStyle tr { border-image: none; border-image: none; }
        ///. [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string String_SysHealthReport {
            get {
                return ResourceManager.GetString("String_SysHealthReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System.
        /// </summary>
        internal static string String_System {
            get {
                return ResourceManager.GetString("String_System", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Information.
        /// </summary>
        internal static string String_System_Information {
            get {
                return ResourceManager.GetString("String_System_Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Settings.
        /// </summary>
        internal static string String_System_Settings {
            get {
                return ResourceManager.GetString("String_System_Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Wide Script.
        /// </summary>
        internal static string String_System_Wide_Script {
            get {
                return ResourceManager.GetString("String_System_Wide_Script", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to encountered.
        /// </summary>
        internal static string String_SystemEncountered {
            get {
                return ResourceManager.GetString("String_SystemEncountered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;html&gt;
        ///&lt;head&gt;
        ///&lt;meta http-equiv=&quot;X-UA-Compatible&quot; content=&quot;IE=9&quot; /&gt;
        ///&lt;/head&gt;
        ///&lt;body&gt;
        ///&lt;font face=&quot;tahoma&quot; color=&quot;#4A4A4A&quot; size=&quot;2&quot;&gt;
        ///&lt;style type=&quot;text/css&quot;&gt;
        ///.tableStyle { margin: 5px; border-collapse: collapse; width: 100%; }
        ///.tableStyle caption{text-align: left; font-size: 14px; color: White; background-color:black;}
        ///.tableStyle th{background-color:gray; border-image: none; padding:0.5em; font-bold: true; text-align:left;}
        ///.tableStyle tr { border-image: none; border-image: none; }
        ///. [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string String_SystemSettingsReport {
            get {
                return ResourceManager.GetString("String_SystemSettingsReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Wide Script.
        /// </summary>
        internal static string String_SystemWideScript {
            get {
                return ResourceManager.GetString("String_SystemWideScript", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag.
        /// </summary>
        internal static string String_Tag {
            get {
                return ResourceManager.GetString("String_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TA In.
        /// </summary>
        internal static string String_TAIn {
            get {
                return ResourceManager.GetString("String_TAIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tamper Switch Open.
        /// </summary>
        internal static string String_Tamper_Detail {
            get {
                return ResourceManager.GetString("String_Tamper_Detail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record(s) found..
        /// </summary>
        internal static string String_tbDataView {
            get {
                return ResourceManager.GetString("String_tbDataView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template file not exists.
        /// </summary>
        internal static string String_TemplateFileNotExists {
            get {
                return ResourceManager.GetString("String_TemplateFileNotExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data from other source to different Destination.
        /// </summary>
        internal static string String_Templete_convertion {
            get {
                return ResourceManager.GetString("String_Templete_convertion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ten.
        /// </summary>
        internal static string String_Ten {
            get {
                return ResourceManager.GetString("String_Ten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminate Free Access.
        /// </summary>
        internal static string String_Terminate_Free_Access {
            get {
                return ResourceManager.GetString("String_Terminate_Free_Access", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The.
        /// </summary>
        internal static string String_The {
            get {
                return ResourceManager.GetString("String_The", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected firmware file is corrupted. Please Re-download and try again later.
        /// </summary>
        internal static string String_The_firmware_file_corrupted {
            get {
                return ResourceManager.GetString("String_The_firmware_file_corrupted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The firmware folder cannot be found on this workstation. For download firmware file, right-click on the lock and TOGGLE EXPERT MODE, click TOOLS, and then click DOWNLOAD FIRMWARE.
        /// </summary>
        internal static string String_The_firmware_folder_not_found {
            get {
                return ResourceManager.GetString("String_The_firmware_folder_not_found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Following Field(s) contains duplicate :.
        /// </summary>
        internal static string String_The_Following_Field_Duplicate {
            get {
                return ResourceManager.GetString("String_The_Following_Field_Duplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The lock address already exists..
        /// </summary>
        internal static string String_The_lock_address_already_exists {
            get {
                return ResourceManager.GetString("String_The_lock_address_already_exists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The lock address already exists..  Select another lock.
        /// </summary>
        internal static string String_The_lock_address_already_exists_select_another {
            get {
                return ResourceManager.GetString("String_The_lock_address_already_exists_select_another", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The lock address is incorrect..
        /// </summary>
        internal static string String_The_lock_address_incorrect {
            get {
                return ResourceManager.GetString("String_The_lock_address_incorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The lock did not respond to normal removal.  A lock must be online in order to be removed.  Do you want to remove it from the database?.
        /// </summary>
        internal static string String_The_lock_did_not_respond_to_normal_removal {
            get {
                return ResourceManager.GetString("String_The_lock_did_not_respond_to_normal_removal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The lock ID is Incorrect.
        /// </summary>
        internal static string String_The_lock_ID_is_incorrect {
            get {
                return ResourceManager.GetString("String_The_lock_ID_is_incorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The lock was removed successfully..
        /// </summary>
        internal static string String_The_lock_was_successfully_removed {
            get {
                return ResourceManager.GetString("String_The_lock_was_successfully_removed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The panel number already exists.
        /// </summary>
        internal static string String_The_Panel_already_use {
            get {
                return ResourceManager.GetString("String_The_Panel_already_use", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The panel number is invalid..
        /// </summary>
        internal static string String_The_Panel_number_invalid {
            get {
                return ResourceManager.GetString("String_The_Panel_number_invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected Com Port could not be assigned.
        /// </summary>
        internal static string String_The_selected_COM_port_could_not_assigned {
            get {
                return ResourceManager.GetString("String_The_selected_COM_port_could_not_assigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected Gateway already added.
        /// </summary>
        internal static string String_The_selected_Gateway_already_added {
            get {
                return ResourceManager.GetString("String_The_selected_Gateway_already_added", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected lock will go off line.
        /// </summary>
        internal static string String_The_selected_lock_will_go_off_line {
            get {
                return ResourceManager.GetString("String_The_selected_lock_will_go_off_line", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are no Serial COM Server devices found..
        /// </summary>
        internal static string String_There_are_no_available_Com_servers {
            get {
                return ResourceManager.GetString("String_There_are_no_available_Com_servers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are no available Com ports.
        /// </summary>
        internal static string String_There_are_no_available_Com_ports {
            get {
                return ResourceManager.GetString("String_There_are_no_available_Com_ports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was error adding selected lock.
        /// </summary>
        internal static string String_There_was_error_adding_selected_lock {
            get {
                return ResourceManager.GetString("String_There_was_error_adding_selected_lock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was error assigning lock.
        /// </summary>
        internal static string String_There_was_error_assigning_lock {
            get {
                return ResourceManager.GetString("String_There_was_error_assigning_lock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was error configuring selected lock.
        /// </summary>
        internal static string String_There_was_error_configuring_selected_lock {
            get {
                return ResourceManager.GetString("String_There_was_error_configuring_selected_lock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Machine.
        /// </summary>
        internal static string String_This_Machine {
            get {
                return ResourceManager.GetString("String_This_Machine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This may cause Gateway to reset.
        /// </summary>
        internal static string String_This_may_cause_Gateway {
            get {
                return ResourceManager.GetString("String_This_may_cause_Gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Badge Number.
        /// </summary>
        internal static string String_This_Utility_Use_Badge {
            get {
                return ResourceManager.GetString("String_This_Utility_Use_Badge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Threat Level.
        /// </summary>
        internal static string String_Threat_Level {
            get {
                return ResourceManager.GetString("String_Threat_Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Threat Level Control.
        /// </summary>
        internal static string String_Threat_Level_Control {
            get {
                return ResourceManager.GetString("String_Threat_Level_Control", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Threat Level 1.
        /// </summary>
        internal static string String_Threat_Level1 {
            get {
                return ResourceManager.GetString("String_Threat_Level1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Threat Level 2.
        /// </summary>
        internal static string String_Threat_Level2 {
            get {
                return ResourceManager.GetString("String_Threat_Level2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Threat Level 3.
        /// </summary>
        internal static string String_Threat_Level3 {
            get {
                return ResourceManager.GetString("String_Threat_Level3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Threat Level 4.
        /// </summary>
        internal static string String_Threat_Level4 {
            get {
                return ResourceManager.GetString("String_Threat_Level4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Threat Level 5.
        /// </summary>
        internal static string String_Threat_Level5 {
            get {
                return ResourceManager.GetString("String_Threat_Level5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply.
        /// </summary>
        internal static string String_ThreatAccess_Apply {
            get {
                return ResourceManager.GetString("String_ThreatAccess_Apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Threat level is about to be activated. Please continue.
        /// </summary>
        internal static string String_ThreatActivatePrompt {
            get {
                return ResourceManager.GetString("String_ThreatActivatePrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Threat Control.
        /// </summary>
        internal static string String_ThreatControl {
            get {
                return ResourceManager.GetString("String_ThreatControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Threat level is about to be deactivated. Please continue.
        /// </summary>
        internal static string String_ThreatDeactivatePrompt {
            get {
                return ResourceManager.GetString("String_ThreatDeactivatePrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Threat Level.
        /// </summary>
        internal static string String_ThreatLevel {
            get {
                return ResourceManager.GetString("String_ThreatLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Threat Level Exists.
        /// </summary>
        internal static string String_ThreatLevelExists {
            get {
                return ResourceManager.GetString("String_ThreatLevelExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Threat Level Management.
        /// </summary>
        internal static string String_ThreatLevelManagement {
            get {
                return ResourceManager.GetString("String_ThreatLevelManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Threat Level will provide maintenance personnel access to all locks configured with threat level group id 1. 
        ///
        ///Locks that have been tamper opened will still require threat level group id 1 to be granted 24/7 remote unlock access..
        /// </summary>
        internal static string String_ThreatLevelMax {
            get {
                return ResourceManager.GetString("String_ThreatLevelMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Threat Level will provide maintenance personnel access to all locks configured with threat level group id 1. Locks that have been tamper opened will still require threat level group id 1 to be granted 24|7 remote unlock access.
        /// </summary>
        internal static string String_ThreatLevelNote {
            get {
                return ResourceManager.GetString("String_ThreatLevelNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Three.
        /// </summary>
        internal static string String_Three {
            get {
                return ResourceManager.GetString("String_Three", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thru.
        /// </summary>
        internal static string String_Thru {
            get {
                return ResourceManager.GetString("String_Thru", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thursday.
        /// </summary>
        internal static string String_Thusday {
            get {
                return ResourceManager.GetString("String_Thusday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        internal static string String_Time {
            get {
                return ResourceManager.GetString("String_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Zone.
        /// </summary>
        internal static string String_Time_Zone {
            get {
                return ResourceManager.GetString("String_Time_Zone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time and Attendance.
        /// </summary>
        internal static string String_TimeAttend {
            get {
                return ResourceManager.GetString("String_TimeAttend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time and Block Limit.
        /// </summary>
        internal static string String_TimeBlockLimit {
            get {
                return ResourceManager.GetString("String_TimeBlockLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Format.
        /// </summary>
        internal static string String_TimeFormat {
            get {
                return ResourceManager.GetString("String_TimeFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Sch Partition.
        /// </summary>
        internal static string String_TimeSch_Partition {
            get {
                return ResourceManager.GetString("String_TimeSch_Partition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Schedule.
        /// </summary>
        internal static string String_TimeSchedule {
            get {
                return ResourceManager.GetString("String_TimeSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Schedule List.
        /// </summary>
        internal static string String_TimeSchedule_List {
            get {
                return ResourceManager.GetString("String_TimeSchedule_List", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Schedule not currently used by personnel record.
        /// </summary>
        internal static string String_TimeSchedule_Unused {
            get {
                return ResourceManager.GetString("String_TimeSchedule_Unused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Schedules.
        /// </summary>
        internal static string String_TimeSchedules {
            get {
                return ResourceManager.GetString("String_TimeSchedules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time &amp; Schedules.
        /// </summary>
        internal static string String_TimeSchedulesAmp {
            get {
                return ResourceManager.GetString("String_TimeSchedulesAmp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Zone ID.
        /// </summary>
        internal static string String_TimeZoneID {
            get {
                return ResourceManager.GetString("String_TimeZoneID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        internal static string String_To {
            get {
                return ResourceManager.GetString("String_To", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today.
        /// </summary>
        internal static string String_Today {
            get {
                return ResourceManager.GetString("String_Today", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A-Z.
        /// </summary>
        internal static string String_tolowercase {
            get {
                return ResourceManager.GetString("String_tolowercase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too Many Login Attempts.
        /// </summary>
        internal static string String_Too_Many_Login_Attempts {
            get {
                return ResourceManager.GetString("String_Too_Many_Login_Attempts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too Many Records.
        /// </summary>
        internal static string String_Too_Many_Records {
            get {
                return ResourceManager.GetString("String_Too_Many_Records", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toogle Expert Mode.
        /// </summary>
        internal static string String_Toogle_Mode {
            get {
                return ResourceManager.GetString("String_Toogle_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        internal static string String_Toolbar_Cancel {
            get {
                return ResourceManager.GetString("String_Toolbar_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ctrl + L.
        /// </summary>
        internal static string String_Toolbar_CancelShortCut {
            get {
                return ResourceManager.GetString("String_Toolbar_CancelShortCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        internal static string String_Toolbar_Delete {
            get {
                return ResourceManager.GetString("String_Toolbar_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ctrl + D.
        /// </summary>
        internal static string String_Toolbar_DeleteShortCut {
            get {
                return ResourceManager.GetString("String_Toolbar_DeleteShortCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        internal static string String_Toolbar_Edit {
            get {
                return ResourceManager.GetString("String_Toolbar_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First In.
        /// </summary>
        internal static string String_Toolbar_FirstIn {
            get {
                return ResourceManager.GetString("String_Toolbar_FirstIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        internal static string String_Toolbar_New {
            get {
                return ResourceManager.GetString("String_Toolbar_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ctrl + Shift + N.
        /// </summary>
        internal static string String_Toolbar_NewCalendarShortCut {
            get {
                return ResourceManager.GetString("String_Toolbar_NewCalendarShortCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        internal static string String_Toolbar_NewComServerShortCut {
            get {
                return ResourceManager.GetString("String_Toolbar_NewComServerShortCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ctrl + Shift + S.
        /// </summary>
        internal static string String_Toolbar_NewPersonnelShortCut {
            get {
                return ResourceManager.GetString("String_Toolbar_NewPersonnelShortCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ctrl + N.
        /// </summary>
        internal static string String_Toolbar_NewShortCut {
            get {
                return ResourceManager.GetString("String_Toolbar_NewShortCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        internal static string String_Toolbar_Refresh {
            get {
                return ResourceManager.GetString("String_Toolbar_Refresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Offline Workstation.
        /// </summary>
        internal static string String_Toolbar_RemoveOfflineWorkstation {
            get {
                return ResourceManager.GetString("String_Toolbar_RemoveOfflineWorkstation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        internal static string String_Toolbar_Save {
            get {
                return ResourceManager.GetString("String_Toolbar_Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ctrl + S.
        /// </summary>
        internal static string String_Toolbar_SaveShortCut {
            get {
                return ResourceManager.GetString("String_Toolbar_SaveShortCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search.
        /// </summary>
        internal static string String_Toolbar_Search {
            get {
                return ResourceManager.GetString("String_Toolbar_Search", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Badges Imported.
        /// </summary>
        internal static string String_Total_Badges_Imported {
            get {
                return ResourceManager.GetString("String_Total_Badges_Imported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Event(s).
        /// </summary>
        internal static string String_Total_Events {
            get {
                return ResourceManager.GetString("String_Total_Events", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Track.
        /// </summary>
        internal static string String_Track {
            get {
                return ResourceManager.GetString("String_Track", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Track Schedule.
        /// </summary>
        internal static string String_Track_Schedule {
            get {
                return ResourceManager.GetString("String_Track_Schedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Track Badge.
        /// </summary>
        internal static string String_TrackBadge {
            get {
                return ResourceManager.GetString("String_TrackBadge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tracked.
        /// </summary>
        internal static string String_Tracked {
            get {
                return ResourceManager.GetString("String_Tracked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Track Person.
        /// </summary>
        internal static string String_TrackPerson {
            get {
                return ResourceManager.GetString("String_TrackPerson", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transmit Signal.
        /// </summary>
        internal static string String_Transmit_Signal {
            get {
                return ResourceManager.GetString("String_Transmit_Signal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trouble.
        /// </summary>
        internal static string String_Trouble {
            get {
                return ResourceManager.GetString("String_Trouble", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to True.
        /// </summary>
        internal static string String_True {
            get {
                return ResourceManager.GetString("String_True", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trying to connect {0} host.
        /// </summary>
        internal static string String_TryingToConnectHost {
            get {
                return ResourceManager.GetString("String_TryingToConnectHost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trying to reconnect...
        /// </summary>
        internal static string String_Tryingtoreconnect {
            get {
                return ResourceManager.GetString("String_Tryingtoreconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tuesday.
        /// </summary>
        internal static string String_Tuesday {
            get {
                return ResourceManager.GetString("String_Tuesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 12 Hr Format.
        /// </summary>
        internal static string String_Twelve_Format {
            get {
                return ResourceManager.GetString("String_Twelve_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Two.
        /// </summary>
        internal static string String_Two {
            get {
                return ResourceManager.GetString("String_Two", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TX.
        /// </summary>
        internal static string String_TX {
            get {
                return ResourceManager.GetString("String_TX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        internal static string String_Type {
            get {
                return ResourceManager.GetString("String_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type of Event to Script.
        /// </summary>
        internal static string String_Type_of_event_to_script {
            get {
                return ResourceManager.GetString("String_Type_of_event_to_script", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type of Action.
        /// </summary>
        internal static string String_TypeofAction {
            get {
                return ResourceManager.GetString("String_TypeofAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System.
        /// </summary>
        internal static string String_UC_System {
            get {
                return ResourceManager.GetString("String_UC_System", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to download Tallatra firmware to Gateway.
        /// </summary>
        internal static string String_Unable_download_Tallatra_firmware_to_Gateway {
            get {
                return ResourceManager.GetString("String_Unable_download_Tallatra_firmware_to_Gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to download firmware.
        /// </summary>
        internal static string String_Unable_download_firmware {
            get {
                return ResourceManager.GetString("String_Unable_download_firmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to load existing config.
        /// </summary>
        internal static string String_Unable_load_existing_config {
            get {
                return ResourceManager.GetString("String_Unable_load_existing_config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to save Network Settings.
        /// </summary>
        internal static string String_Unable_save_Network_Settings {
            get {
                return ResourceManager.GetString("String_Unable_save_Network_Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to reconfigure selected Lock.
        /// </summary>
        internal static string String_Unable_to_reconfigure_selected_Lock {
            get {
                return ResourceManager.GetString("String_Unable_to_reconfigure_selected_Lock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UnAcked.
        /// </summary>
        internal static string String_UnAcked {
            get {
                return ResourceManager.GetString("String_UnAcked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UnAcked By.
        /// </summary>
        internal static string String_UnAckedBy {
            get {
                return ResourceManager.GetString("String_UnAckedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unassign All.
        /// </summary>
        internal static string String_Unassign_All {
            get {
                return ResourceManager.GetString("String_Unassign_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unauthorized to Delete.
        /// </summary>
        internal static string String_Unauthorized_to_Delete {
            get {
                return ResourceManager.GetString("String_Unauthorized_to_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UNC Name.
        /// </summary>
        internal static string String_UNC_Name {
            get {
                return ResourceManager.GetString("String_UNC_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uncheck All.
        /// </summary>
        internal static string String_UnCheck_All {
            get {
                return ResourceManager.GetString("String_UnCheck_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UNC Name.
        /// </summary>
        internal static string String_UNCName {
            get {
                return ResourceManager.GetString("String_UNCName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UNC Name cannot be blank.
        /// </summary>
        internal static string String_UNCNameCannotbeblank {
            get {
                return ResourceManager.GetString("String_UNCNameCannotbeblank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        internal static string String_Undefined {
            get {
                return ResourceManager.GetString("String_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        internal static string String_Unknown {
            get {
                return ResourceManager.GetString("String_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlock.
        /// </summary>
        internal static string String_Unlock {
            get {
                return ResourceManager.GetString("String_Unlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlock and Disable.
        /// </summary>
        internal static string String_Unlock_and_Disable {
            get {
                return ResourceManager.GetString("String_Unlock_and_Disable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlock and Enable.
        /// </summary>
        internal static string String_Unlock_and_Enable {
            get {
                return ResourceManager.GetString("String_Unlock_and_Enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlock and Hold.
        /// </summary>
        internal static string String_Unlock_and_Hold {
            get {
                return ResourceManager.GetString("String_Unlock_and_Hold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unseen.
        /// </summary>
        internal static string String_Unseen {
            get {
                return ResourceManager.GetString("String_Unseen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;p&gt;Unable to support selected file type&lt;/p&gt;
        ///
        ///&lt;p&gt;Select a file either in XML or CSV format. Then Try again&lt;/p&gt;.
        /// </summary>
        internal static string String_UnsupportedFileType {
            get {
                return ResourceManager.GetString("String_UnsupportedFileType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Untrack Badge.
        /// </summary>
        internal static string String_UntrackBadge {
            get {
                return ResourceManager.GetString("String_UntrackBadge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Untrack Person.
        /// </summary>
        internal static string String_UntrackPerson {
            get {
                return ResourceManager.GetString("String_UntrackPerson", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unused Badge Delete Setting.
        /// </summary>
        internal static string String_UnUsed_Badge_Delete_Setting {
            get {
                return ResourceManager.GetString("String_UnUsed_Badge_Delete_Setting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unused Badge Auto Disable Delete Mode.
        /// </summary>
        internal static string String_UnusedBadgeAutoDisableDeleteMode {
            get {
                return ResourceManager.GetString("String_UnusedBadgeAutoDisableDeleteMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unused Time Schedule.
        /// </summary>
        internal static string String_UnusedTimeSchedule {
            get {
                return ResourceManager.GetString("String_UnusedTimeSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updata UNC.
        /// </summary>
        internal static string String_UpdataUNC {
            get {
                return ResourceManager.GetString("String_UpdataUNC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update.
        /// </summary>
        internal static string String_Update {
            get {
                return ResourceManager.GetString("String_Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Gateway Status.
        /// </summary>
        internal static string String_Update_Gateway_Status {
            get {
                return ResourceManager.GetString("String_Update_Gateway_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update lock status command sent.
        /// </summary>
        internal static string String_Update_lock_status_command_sent {
            get {
                return ResourceManager.GetString("String_Update_lock_status_command_sent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Status Interval.
        /// </summary>
        internal static string String_Update_Status_Interval {
            get {
                return ResourceManager.GetString("String_Update_Status_Interval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update From Database.
        /// </summary>
        internal static string String_UpdateFromDB {
            get {
                return ResourceManager.GetString("String_UpdateFromDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Interval.
        /// </summary>
        internal static string String_UpdateInterval {
            get {
                return ResourceManager.GetString("String_UpdateInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating....
        /// </summary>
        internal static string String_Updating {
            get {
                return ResourceManager.GetString("String_Updating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating and reconfiguring Lock.
        /// </summary>
        internal static string String_Updating_and_reconfiguring_Lock {
            get {
                return ResourceManager.GetString("String_Updating_and_reconfiguring_Lock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating Badges.
        /// </summary>
        internal static string String_Updating_Badges {
            get {
                return ResourceManager.GetString("String_Updating_Badges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating clock on all locks.
        /// </summary>
        internal static string String_Updating_clock_on_all_locks {
            get {
                return ResourceManager.GetString("String_Updating_clock_on_all_locks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating Network settings....
        /// </summary>
        internal static string String_Updating_Network_settings {
            get {
                return ResourceManager.GetString("String_Updating_Network_settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Badge Number.
        /// </summary>
        internal static string String_Use_Badge_Number {
            get {
                return ResourceManager.GetString("String_Use_Badge_Number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Count.
        /// </summary>
        internal static string String_Use_Count {
            get {
                return ResourceManager.GetString("String_Use_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use CustomMenu.
        /// </summary>
        internal static string String_Use_CustomMenu {
            get {
                return ResourceManager.GetString("String_Use_CustomMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use DHCP.
        /// </summary>
        internal static string String_Use_DHCP {
            get {
                return ResourceManager.GetString("String_Use_DHCP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Host Global Timezone. Change Need Data Download.
        /// </summary>
        internal static string String_Use_Host_Global_Timezone_Change_Need_Data_Download {
            get {
                return ResourceManager.GetString("String_Use_Host_Global_Timezone_Change_Need_Data_Download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Last/First Name.
        /// </summary>
        internal static string String_Use_Last_First_Name {
            get {
                return ResourceManager.GetString("String_Use_Last_First_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use ping.
        /// </summary>
        internal static string String_Use_ping {
            get {
                return ResourceManager.GetString("String_Use_ping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Relay Control Group.
        /// </summary>
        internal static string String_Use_Relay_Control_Group {
            get {
                return ResourceManager.GetString("String_Use_Relay_Control_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used Cards.
        /// </summary>
        internal static string String_UsedCards {
            get {
                return ResourceManager.GetString("String_UsedCards", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User can able to view only 1000 records at a time.
        /// </summary>
        internal static string String_User_Can_Able_View_Maximum_1000 {
            get {
                return ResourceManager.GetString("String_User_Can_Able_View_Maximum_1000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Field Length.
        /// </summary>
        internal static string String_UserFieldLength {
            get {
                return ResourceManager.GetString("String_UserFieldLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Field Name.
        /// </summary>
        internal static string String_UserFieldName {
            get {
                return ResourceManager.GetString("String_UserFieldName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Field Tab Name.
        /// </summary>
        internal static string String_UserFieldTabName {
            get {
                return ResourceManager.GetString("String_UserFieldTabName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Field Type.
        /// </summary>
        internal static string String_UserFieldType {
            get {
                return ResourceManager.GetString("String_UserFieldType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Number.
        /// </summary>
        internal static string String_UserNumber {
            get {
                return ResourceManager.GetString("String_UserNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Number Exists.
        /// </summary>
        internal static string String_UserNumberExists {
            get {
                return ResourceManager.GetString("String_UserNumberExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UTC Offset.
        /// </summary>
        internal static string String_UTCOffset {
            get {
                return ResourceManager.GetString("String_UTCOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid.
        /// </summary>
        internal static string String_Valid {
            get {
                return ResourceManager.GetString("String_Valid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validation failed.
        /// </summary>
        internal static string String_ValidationFailed {
            get {
                return ResourceManager.GetString("String_ValidationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        internal static string String_Value {
            get {
                return ResourceManager.GetString("String_Value", resourceCulture);
            }
        }
    }
}
