namespace VelriRex.Languages.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Reader Forced Remote Ctrl.
        /// </summary>
        internal static string ReaderView_Forced_Remote_Ctrl {
            get {
                return ResourceManager.GetString("ReaderView_Forced_Remote_Ctrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free Access Time Schedule.
        /// </summary>
        internal static string ReaderView_FreeAccessTimeSchedule {
            get {
                return ResourceManager.GetString("ReaderView_FreeAccessTimeSchedule", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bypass.
        /// </summary>
        internal static string ReaderView_Handle_Bypass {
            get {
                return ResourceManager.GetString("ReaderView_Handle_Bypass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Increment Category Threat Level Counter.
        /// </summary>
        internal static string ReaderView_IncrementCategoryCounter {
            get {
                return ResourceManager.GetString("ReaderView_IncrementCategoryCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Increment Deny After &gt; High Setpoint.
        /// </summary>
        internal static string ReaderView_IncrementDenyAfterHighSetpoint {
            get {
                return ResourceManager.GetString("ReaderView_IncrementDenyAfterHighSetpoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Increment Deny Category Threat Level Counter.
        /// </summary>
        internal static string ReaderView_IncrementDenyCategoryCounter {
            get {
                return ResourceManager.GetString("ReaderView_IncrementDenyCategoryCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Designation.
        /// </summary>
        internal static string ReaderView_Input_Designation {
            get {
                return ResourceManager.GetString("ReaderView_Input_Designation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intrusion Delay.
        /// </summary>
        internal static string ReaderView_IntrusionDelay {
            get {
                return ResourceManager.GetString("ReaderView_IntrusionDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keypad Enabled.
        /// </summary>
        internal static string ReaderView_KeypadEnabled {
            get {
                return ResourceManager.GetString("ReaderView_KeypadEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keypad Settings.
        /// </summary>
        internal static string ReaderView_KeypadSettings {
            get {
                return ResourceManager.GetString("ReaderView_KeypadSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local Lockdown.
        /// </summary>
        internal static string ReaderView_LocalLockdown {
            get {
                return ResourceManager.GetString("ReaderView_LocalLockdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock Addr.
        /// </summary>
        internal static string ReaderView_LockAddr {
            get {
                return ResourceManager.GetString("ReaderView_LockAddr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock Control.
        /// </summary>
        internal static string ReaderView_LockControl {
            get {
                return ResourceManager.GetString("ReaderView_LockControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Misc Priorities.
        /// </summary>
        internal static string ReaderView_MiscPriorities {
            get {
                return ResourceManager.GetString("ReaderView_MiscPriorities", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MultiBadge.
        /// </summary>
        internal static string ReaderView_MultiBadge {
            get {
                return ResourceManager.GetString("ReaderView_MultiBadge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multi Badge Read Timeout.
        /// </summary>
        internal static string ReaderView_MultiBadgeReadTimeout {
            get {
                return ResourceManager.GetString("ReaderView_MultiBadgeReadTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Telratix Support.
        /// </summary>
        internal static string ReaderView_Telratix {
            get {
                return ResourceManager.GetString("ReaderView_Telratix", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Area 1.
        /// </summary>
        internal static string ReaderView_Telratix_Area1 {
            get {
                return ResourceManager.GetString("ReaderView_Telratix_Area1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area 2.
        /// </summary>
        internal static string ReaderView_Telratix_Area2 {
            get {
                return ResourceManager.GetString("ReaderView_Telratix_Area2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area 3.
        /// </summary>
        internal static string ReaderView_Telratix_Area3 {
            get {
                return ResourceManager.GetString("ReaderView_Telratix_Area3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area 4.
        /// </summary>
        internal static string ReaderView_Telratix_Area4 {
            get {
                return ResourceManager.GetString("ReaderView_Telratix_Area4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area 5.
        /// </summary>
        internal static string ReaderView_Telratix_Area5 {
            get {
                return ResourceManager.GetString("ReaderView_Telratix_Area5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area 6.
        /// </summary>
        internal static string ReaderView_Telratix_Area6 {
            get {
                return ResourceManager.GetString("ReaderView_Telratix_Area6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area 7.
        /// </summary>
        internal static string ReaderView_Telratix_Area7 {
            get {
                return ResourceManager.GetString("ReaderView_Telratix_Area7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area 8.
        /// </summary>
        internal static string ReaderView_Telratix_Area8 {
            get {
                return ResourceManager.GetString("ReaderView_Telratix_Area8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Telratix Arm/Disarm.
        /// </summary>
        internal static string ReaderView_TelratixArmDisarm {
            get {
                return ResourceManager.GetString("ReaderView_TelratixArmDisarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Never.
        /// </summary>
        internal static string ReaderView_Never {
            get {
                return ResourceManager.GetString("ReaderView_Never", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Badge Match Required.
        /// </summary>
        internal static string ReaderView_NoBadgeMatchRequired {
            get {
                return ResourceManager.GetString("ReaderView_NoBadgeMatchRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Sound.
        /// </summary>
        internal static string ReaderView_NoSound {
            get {
                return ResourceManager.GetString("ReaderView_NoSound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Transaction for Valid Access.
        /// </summary>
        internal static string ReaderView_NoTransactionforValid {
            get {
                return ResourceManager.GetString("ReaderView_NoTransactionforValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OneTime.
        /// </summary>
        internal static string ReaderView_OneTime {
            get {
                return ResourceManager.GetString("ReaderView_OneTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Denied.
        /// </summary>
        internal static string ReaderView_OtherDenied {
            get {
                return ResourceManager.GetString("ReaderView_OtherDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTL.
        /// </summary>
        internal static string ReaderView_OTL {
            get {
                return ResourceManager.GetString("ReaderView_OTL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OTL Enable.
        /// </summary>
        internal static string ReaderView_OTLEnable {
            get {
                return ResourceManager.GetString("ReaderView_OTLEnable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTL Enable Schedule.
        /// </summary>
        internal static string ReaderView_OTLEnableSchedule {
            get {
                return ResourceManager.GetString("ReaderView_OTLEnableSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel Full.
        /// </summary>
        internal static string ReaderView_PanelFull {
            get {
                return ResourceManager.GetString("ReaderView_PanelFull", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Priority Settings.
        /// </summary>
        internal static string ReaderView_PrioritySettings {
            get {
                return ResourceManager.GetString("ReaderView_PrioritySettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rdr Type.
        /// </summary>
        internal static string ReaderView_RdrType {
            get {
                return ResourceManager.GetString("ReaderView_RdrType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader with this No already exists..
        /// </summary>
        internal static string ReaderView_ReaderExists {
            get {
                return ResourceManager.GetString("ReaderView_ReaderExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader No.
        /// </summary>
        internal static string ReaderView_ReaderNo {
            get {
                return ResourceManager.GetString("ReaderView_ReaderNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relay to Call Buttons.
        /// </summary>
        internal static string ReaderView_RelayCallButtons {
            get {
                return ResourceManager.GetString("ReaderView_RelayCallButtons", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Repeat Still Open Alert.
        /// </summary>
        internal static string ReaderView_RepeatStillOpenAlert {
            get {
                return ResourceManager.GetString("ReaderView_RepeatStillOpenAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Access After Open.
        /// </summary>
        internal static string ReaderView_ReportAccessAfterOpen {
            get {
                return ResourceManager.GetString("ReaderView_ReportAccessAfterOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Bypass.
        /// </summary>
        internal static string ReaderView_ReportBypass {
            get {
                return ResourceManager.GetString("ReaderView_ReportBypass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rpt After Open.
        /// </summary>
        internal static string ReaderView_Rpt_After_Open {
            get {
                return ResourceManager.GetString("ReaderView_Rpt_After_Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Bypass Open.
        /// </summary>
        internal static string ReaderView_Rpt_Bypass {
            get {
                return ResourceManager.GetString("ReaderView_Rpt_Bypass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setrec.
        /// </summary>
        internal static string ReaderView_Setrec {
            get {
                return ResourceManager.GetString("ReaderView_Setrec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setrec.
        /// </summary>
        internal static string ReaderView_Setrec2 {
            get {
                return ResourceManager.GetString("ReaderView_Setrec2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snapshot Delay.
        /// </summary>
        internal static string ReaderView_SnapshotDelay {
            get {
                return ResourceManager.GetString("ReaderView_SnapshotDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Still Open Delay.
        /// </summary>
        internal static string ReaderView_StillOpenDelay {
            get {
                return ResourceManager.GetString("ReaderView_StillOpenDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suppress OTL Warning.
        /// </summary>
        internal static string ReaderView_SuppressOTLWarning {
            get {
                return ResourceManager.GetString("ReaderView_SuppressOTLWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Time &amp; Attendance Type.
        /// </summary>
        internal static string ReaderView_TimeAttendanceType {
            get {
                return ResourceManager.GetString("ReaderView_TimeAttendanceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Schedule Violate Override Access.
        /// </summary>
        internal static string ReaderView_TimeScheduleViolateOverride {
            get {
                return ResourceManager.GetString("ReaderView_TimeScheduleViolateOverride", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tracked Badge.
        /// </summary>
        internal static string ReaderView_TrackedBadge {
            get {
                return ResourceManager.GetString("ReaderView_TrackedBadge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReaderView_Trked_Bg_Rmt_Ctrl {
            get {
                return ResourceManager.GetString("ReaderView_Trked_Bg_Rmt_Ctrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReaderView_TwoPersonReaderType {
            get {
                return ResourceManager.GetString("ReaderView_TwoPersonReaderType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReaderView_UsedForThreatLevel {
            get {
                return ResourceManager.GetString("ReaderView_UsedForThreatLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReaderView_ValidAccess {
            get {
                return ResourceManager.GetString("ReaderView_ValidAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReaderView_ValidBadge {
            get {
                return ResourceManager.GetString("ReaderView_ValidBadge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReaderView_VehicleTag1 {
            get {
                return ResourceManager.GetString("ReaderView_VehicleTag1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReaderView_VehicleTag2 {
            get {
                return ResourceManager.GetString("ReaderView_VehicleTag2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReaderView_Void_Bg_Remote_Ctrl {
            get {
                return ResourceManager.GetString("ReaderView_Void_Bg_Remote_Ctrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReaderView_VoidBadge {
            get {
                return ResourceManager.GetString("ReaderView_VoidBadge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W - Static Ckt/W-Always.
        /// </summary>
        internal static string ReaderView_Wireless {
            get {
                return ResourceManager.GetString("ReaderView_Wireless", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Facility Map for this Device.
        /// </summary>
        internal static string ReadOnlyMapViewWithDetails_FacilityMapForThisDevice {
            get {
                return ResourceManager.GetString("ReadOnlyMapViewWithDetails_FacilityMapForThisDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Map Description.
        /// </summary>
        internal static string ReadOnlyMapViewWithDetails_MapDescription {
            get {
                return ResourceManager.GetString("ReadOnlyMapViewWithDetails_MapDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Facility Map Configured for this deveice.
        /// </summary>
        internal static string ReadOnlyMapViewWithDetails_NoFacilityMapConfigured {
            get {
                return ResourceManager.GetString("ReadOnlyMapViewWithDetails_NoFacilityMapConfigured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Maps.
        /// </summary>
        internal static string ReadOnlyMapViewWithDetails_ViewMaps {
            get {
                return ResourceManager.GetString("ReadOnlyMapViewWithDetails_ViewMaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Refresh {
            get {
                object obj = ResourceManager.GetObject("Refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Refresh2 {
            get {
                object obj = ResourceManager.GetObject("Refresh2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap relay {
            get {
                object obj = ResourceManager.GetObject("relay", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N - No Timeout.
        /// </summary>
        internal static string Relay_Alone_String {
            get {
                return ResourceManager.GetString("Relay_Alone_String", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relay OFF.
        /// </summary>
        internal static string Relay_OFF {
            get {
                return ResourceManager.GetString("Relay_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relay ON.
        /// </summary>
        internal static string Relay_ON {
            get {
                return ResourceManager.GetString("Relay_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relays View.
        /// </summary>
        internal static string RelaysView_Full {
            get {
                return ResourceManager.GetString("RelaysView_Full", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert on Change.
        /// </summary>
        internal static string RelayView_AlertonChange {
            get {
                return ResourceManager.GetString("RelayView_AlertonChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dial On Change.
        /// </summary>
        internal static string RelayView_Dial_On_Change {
            get {
                return ResourceManager.GetString("RelayView_Dial_On_Change", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dial upon Change.
        /// </summary>
        internal static string RelayView_DialuponChange {
            get {
                return ResourceManager.GetString("RelayView_DialuponChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Energize Time.
        /// </summary>
        internal static string RelayView_Energize_Time {
            get {
                return ResourceManager.GetString("RelayView_Energize_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normally Energized.
        /// </summary>
        internal static string RelayView_Normally_Energized {
            get {
                return ResourceManager.GetString("RelayView_Normally_Energized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Off State Energized.
        /// </summary>
        internal static string RelayView_OffStateEnergized {
            get {
                return ResourceManager.GetString("RelayView_OffStateEnergized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel Relay.
        /// </summary>
        internal static string RelayView_Panel_Relay {
            get {
                return ResourceManager.GetString("RelayView_Panel_Relay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relay with this No already exists..
        /// </summary>
        internal static string RelayView_RelayExists {
            get {
                return ResourceManager.GetString("RelayView_RelayExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relay No.
        /// </summary>
        internal static string RelayView_RelayNo {
            get {
                return ResourceManager.GetString("RelayView_RelayNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Times.
        /// </summary>
        internal static string RelayView_Times {
            get {
                return ResourceManager.GetString("RelayView_Times", resourceCulture);
            }
        }

        /// <summary>  
        ///    Looks up a localized string similar to REMOTE_RELEASE Enrolled.  
        /// </summary>  
        internal static string REMOTE_RELEASE_Enrolled {
            get {
                return ResourceManager.GetString("REMOTE_RELEASE_Enrolled", resourceCulture);
            }
        }

        /// <summary>  
        ///    Looks up a localized string similar to REMOTE_RELEASE Removed.  
        /// </summary>  
        internal static string REMOTE_RELEASE_Removed {
            get {
                return ResourceManager.GetString("REMOTE_RELEASE_Removed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Report {
            get {
                object obj = ResourceManager.GetObject("Report", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activity Link Description.
        /// </summary>
        internal static string Report_ActivityLinks_CT_ActivityLinkDescription {
            get {
                return ResourceManager.GetString("Report_ActivityLinks_CT_ActivityLinkDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activity Link Group.
        /// </summary>
        internal static string Report_ActivityLinks_CT_ActivityLinkGroup {
            get {
                return ResourceManager.GetString("Report_ActivityLinks_CT_ActivityLinkGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event.
        /// </summary>
        internal static string Report_ActivityLinks_CT_Event {
            get {
                return ResourceManager.GetString("Report_ActivityLinks_CT_Event", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hold on Relays.
        /// </summary>
        internal static string Report_ActivityLinks_CT_HoldONRelays {
            get {
                return ResourceManager.GetString("Report_ActivityLinks_CT_HoldONRelays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OFF Relays.
        /// </summary>
        internal static string Report_ActivityLinks_CT_OFFRelays {
            get {
                return ResourceManager.GetString("Report_ActivityLinks_CT_OFFRelays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ON Relays.
        /// </summary>
        internal static string Report_ActivityLinks_CT_ONRelays {
            get {
                return ResourceManager.GetString("Report_ActivityLinks_CT_ONRelays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Event.
        /// </summary>
        internal static string Report_ActivityLinks_SelectEvent {
            get {
                return ResourceManager.GetString("Report_ActivityLinks_SelectEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Panel.
        /// </summary>
        internal static string Report_ActivityLinks_SelectPanel {
            get {
                return ResourceManager.GetString("Report_ActivityLinks_SelectPanel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Panel.
        /// </summary>
        internal static string Report_ActivityLinks_SelectPanel1 {
            get {
                return ResourceManager.GetString("Report_ActivityLinks_SelectPanel1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specific Panel.
        /// </summary>
        internal static string Report_ActivityLinks_SpecificPanel {
            get {
                return ResourceManager.GetString("Report_ActivityLinks_SpecificPanel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert Response.
        /// </summary>
        internal static string Report_AlertResponse {
            get {
                return ResourceManager.GetString("Report_AlertResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert Response Message.
        /// </summary>
        internal static string Report_AlertResponse_CT_AlertResponseMessage {
            get {
                return ResourceManager.GetString("Report_AlertResponse_CT_AlertResponseMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert Response Report.
        /// </summary>
        internal static string Report_AlertResponse_Heading {
            get {
                return ResourceManager.GetString("Report_AlertResponse_Heading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;.
        /// </summary>
        internal static string Report_AlertResponseAmp {
            get {
                return ResourceManager.GetString("Report_AlertResponseAmp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Badge Greater Then/Less Then.
        /// </summary>
        internal static string Report_BadgeGreaterThenLessThen {
            get {
                return ResourceManager.GetString("Report_BadgeGreaterThenLessThen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Badge Import Completed.
        /// </summary>
        internal static string Report_BadgeImports_Completed {
            get {
                return ResourceManager.GetString("Report_BadgeImports_Completed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Badge Import Successfull.
        /// </summary>
        internal static string Report_BadgeImportsSuccessfull {
            get {
                return ResourceManager.GetString("Report_BadgeImportsSuccessfull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Badge Mode.
        /// </summary>
        internal static string Report_BadgeMode {
            get {
                return ResourceManager.GetString("Report_BadgeMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Badge Records Added.
        /// </summary>
        internal static string Report_BadgeRecordsAdded {
            get {
                return ResourceManager.GetString("Report_BadgeRecordsAdded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Access Group List.
        /// </summary>
        internal static string Report_Badges_AccessGroupList {
            get {
                return ResourceManager.GetString("Report_Badges_AccessGroupList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access List.
        /// </summary>
        internal static string Report_Badges_AccessList {
            get {
                return ResourceManager.GetString("Report_Badges_AccessList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activation.
        /// </summary>
        internal static string Report_Badges_Activation {
            get {
                return ResourceManager.GetString("Report_Badges_Activation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm Shunt Group.
        /// </summary>
        internal static string Report_Badges_AlarmShuntGroup {
            get {
                return ResourceManager.GetString("Report_Badges_AlarmShuntGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ASC.
        /// </summary>
        internal static string Report_Badges_ASC {
            get {
                return ResourceManager.GetString("Report_Badges_ASC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Badgeholder Name.
        /// </summary>
        internal static string Report_Badges_BadgeholderName {
            get {
                return ResourceManager.GetString("Report_Badges_BadgeholderName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Name, First Name.
        /// </summary>
        internal static string Report_Badges_BadgeLastNameFirstName {
            get {
                return ResourceManager.GetString("Report_Badges_BadgeLastNameFirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Name, Middle Name, First Name.
        /// </summary>
        internal static string Report_Badges_BadgeLastNameMiddleNameFirstName {
            get {
                return ResourceManager.GetString("Report_Badges_BadgeLastNameMiddleNameFirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic Information Boolean Types.
        /// </summary>
        internal static string Report_Badges_BasicInformationBooleanType {
            get {
                return ResourceManager.GetString("Report_Badges_BasicInformationBooleanType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort By.
        /// </summary>
        internal static string Report_Badges_ChangeSortCriteria {
            get {
                return ResourceManager.GetString("Report_Badges_ChangeSortCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear Selected.
        /// </summary>
        internal static string Report_Badges_ClearSelected {
            get {
                return ResourceManager.GetString("Report_Badges_ClearSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Hired.
        /// </summary>
        internal static string Report_Badges_DateHired {
            get {
                return ResourceManager.GetString("Report_Badges_DateHired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Range From.
        /// </summary>
        internal static string Report_Badges_DateRanges {
            get {
                return ResourceManager.GetString("Report_Badges_DateRanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deactivation.
        /// </summary>
        internal static string Report_Badges_Deactivation {
            get {
                return ResourceManager.GetString("Report_Badges_Deactivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DESC.
        /// </summary>
        internal static string Report_Badges_DESC {
            get {
                return ResourceManager.GetString("Report_Badges_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Facility Badge.
        /// </summary>
        internal static string Report_Badges_FacilityBadge {
            get {
                return ResourceManager.GetString("Report_Badges_FacilityBadge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hire Date.
        /// </summary>
        internal static string Report_Badges_HireDate {
            get {
                return ResourceManager.GetString("Report_Badges_HireDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Access Information.
        /// </summary>
        internal static string Report_Badges_LastAccessInformation {
            get {
                return ResourceManager.GetString("Report_Badges_LastAccessInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Name, First Name.
        /// </summary>
        internal static string Report_Badges_LastNameFirstName {
            get {
                return ResourceManager.GetString("Report_Badges_LastNameFirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to When Under.
        /// </summary>
        internal static string Report_Badges_Minimum {
            get {
                return ResourceManager.GetString("Report_Badges_Minimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Non-Resident.
        /// </summary>
        internal static string Report_Badges_NonResident {
            get {
                return ResourceManager.GetString("Report_Badges_NonResident", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Search Criteria.
        /// </summary>
        internal static string Report_Badges_OtherSearchCriteria {
            get {
                return ResourceManager.GetString("Report_Badges_OtherSearchCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Conditions.
        /// </summary>
        internal static string Report_Badges_OutputConditions {
            get {
                return ResourceManager.GetString("Report_Badges_OutputConditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panel No, Reader No, Reader Name.
        /// </summary>
        internal static string Report_Badges_PanelNoReaderNoReaderName {
            get {
                return ResourceManager.GetString("Report_Badges_PanelNoReaderNoReaderName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personnel Access List.
        /// </summary>
        internal static string Report_Badges_PersonnelAccessList {
            get {
                return ResourceManager.GetString("Report_Badges_PersonnelAccessList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personnel Information.
        /// </summary>
        internal static string Report_Badges_PersonnelInformation {
            get {
                return ResourceManager.GetString("Report_Badges_PersonnelInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select any Badge Report criteria and then click OK.
        /// </summary>
        internal static string Report_Badges_PleaseSelectReportCriteria {
            get {
                return ResourceManager.GetString("Report_Badges_PleaseSelectReportCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader Access List.
        /// </summary>
        internal static string Report_Badges_ReaderAccessList {
            get {
                return ResourceManager.GetString("Report_Badges_ReaderAccessList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader Description.
        /// </summary>
        internal static string Report_Badges_ReaderDescription {
            get {
                return ResourceManager.GetString("Report_Badges_ReaderDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resident.
        /// </summary>
        internal static string Report_Badges_Resident {
            get {
                return ResourceManager.GetString("Report_Badges_Resident", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Report Type.
        /// </summary>
        internal static string Report_Badges_Selectreporttype {
            get {
                return ResourceManager.GetString("Report_Badges_Selectreporttype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort Criteria.
        /// </summary>
        internal static string Report_Badges_SortCriteria {
            get {
                return ResourceManager.GetString("Report_Badges_SortCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort by.
        /// </summary>
        internal static string Report_Badges_SortExpression {
            get {
                return ResourceManager.GetString("Report_Badges_SortExpression", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Zone.
        /// </summary>
        internal static string Report_Badges_TimeZoneName {
            get {
                return ResourceManager.GetString("Report_Badges_TimeZoneName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unused Badges Since.
        /// </summary>
        internal static string Report_Badges_UnusedBadgesSince {
            get {
                return ResourceManager.GetString("Report_Badges_UnusedBadgesSince", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected User Fields.
        /// </summary>
        internal static string Report_Badges_UserFields {
            get {
                return ResourceManager.GetString("Report_Badges_UserFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to With Personnel Data.
        /// </summary>
        internal static string Report_Badges_WithPersonnelData {
            get {
                return ResourceManager.GetString("Report_Badges_WithPersonnelData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse...
        /// </summary>
        internal static string Report_Browse_File {
            get {
                return ResourceManager.GetString("Report_Browse_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapping of badge no is missing.
        /// </summary>
        internal static string Report_ColumnsBadgeMissing {
            get {
                return ResourceManager.GetString("Report_ColumnsBadgeMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapping of facility no is missing.
        /// </summary>
        internal static string Report_ColumnsFacilityMissing {
            get {
                return ResourceManager.GetString("Report_ColumnsFacilityMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapping of last name is missing.
        /// </summary>
        internal static string Report_ColumnsLastNameMissing {
            get {
                return ResourceManager.GetString("Report_ColumnsLastNameMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dulpicate mapping is found.Please map each column to unique field.
        /// </summary>
        internal static string Report_ColumnsNotUnique {
            get {
                return ResourceManager.GetString("Report_ColumnsNotUnique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pin is exceeding maximum length allowed.Please remove pin mapping if not used.
        /// </summary>
        internal static string Report_ColumnsPinExcced {
            get {
                return ResourceManager.GetString("Report_ColumnsPinExcced", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Duplicate Badge No in file not allowed.
        /// </summary>
        internal static string Report_DuplicateBadgeNoNotAllowed {
            get {
                return ResourceManager.GetString("Report_DuplicateBadgeNoNotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Include or Exclude Abnormal/Normal Events.
        /// </summary>
        internal static string Report_Events_AbnormalNormal {
            get {
                return ResourceManager.GetString("Report_Events_AbnormalNormal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Access Events.
        /// </summary>
        internal static string Report_Events_AccessEvents {
            get {
                return ResourceManager.GetString("Report_Events_AccessEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Acknowledge Date.
        /// </summary>
        internal static string Report_Events_AcknowledgeDate {
            get {
                return ResourceManager.GetString("Report_Events_AcknowledgeDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Acknowledge Operator.
        /// </summary>
        internal static string Report_Events_AcknowledgeOperator {
            get {
                return ResourceManager.GetString("Report_Events_AcknowledgeOperator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced Search.
        /// </summary>
        internal static string Report_Events_AdvancedSearch {
            get {
                return ResourceManager.GetString("Report_Events_AdvancedSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert Class.
        /// </summary>
        internal static string Report_Events_AlertClass {
            get {
                return ResourceManager.GetString("Report_Events_AlertClass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AllBadge Events.
        /// </summary>
        internal static string Report_Events_AllBadgeEvents {
            get {
                return ResourceManager.GetString("Report_Events_AllBadgeEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All DVR Video.
        /// </summary>
        internal static string Report_Events_ALLDVRVIDEO {
            get {
                return ResourceManager.GetString("Report_Events_ALLDVRVIDEO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Events and Photos.
        /// </summary>
        internal static string Report_Events_AllEventsPhotos {
            get {
                return ResourceManager.GetString("Report_Events_AllEventsPhotos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alternate database 1.
        /// </summary>
        internal static string Report_Events_AlternateDatabase1 {
            get {
                return ResourceManager.GetString("Report_Events_AlternateDatabase1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alternate database 2.
        /// </summary>
        internal static string Report_Events_AlternateDatabase2 {
            get {
                return ResourceManager.GetString("Report_Events_AlternateDatabase2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to APB Events.
        /// </summary>
        internal static string Report_Events_APB {
            get {
                return ResourceManager.GetString("Report_Events_APB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to APB/APBIO Events.
        /// </summary>
        internal static string Report_Events_APBIO {
            get {
                return ResourceManager.GetString("Report_Events_APBIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Archive Server Name.
        /// </summary>
        internal static string Report_Events_ArchiveServerName {
            get {
                return ResourceManager.GetString("Report_Events_ArchiveServerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arm/Disarm Events.
        /// </summary>
        internal static string Report_Events_ArmDisarm {
            get {
                return ResourceManager.GetString("Report_Events_ArmDisarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arm/Disarm Request Events.
        /// </summary>
        internal static string Report_Events_ArmDisarmRequest {
            get {
                return ResourceManager.GetString("Report_Events_ArmDisarmRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to As Received.
        /// </summary>
        internal static string Report_Events_AsReceived {
            get {
                return ResourceManager.GetString("Report_Events_AsReceived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available only with vehicle tag events.
        /// </summary>
        internal static string Report_Events_Availableonlywithvehicletag {
            get {
                return ResourceManager.GetString("Report_Events_Availableonlywithvehicletag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Badge Selection.
        /// </summary>
        internal static string Report_Events_BadgeSelection {
            get {
                return ResourceManager.GetString("Report_Events_BadgeSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Between hours.
        /// </summary>
        internal static string Report_Events_BetweenHours {
            get {
                return ResourceManager.GetString("Report_Events_BetweenHours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ByPass.
        /// </summary>
        internal static string Report_Events_ByPass {
            get {
                return ResourceManager.GetString("Report_Events_ByPass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Time.
        /// </summary>
        internal static string Report_Events_ByTime {
            get {
                return ResourceManager.GetString("Report_Events_ByTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Category not match.
        /// </summary>
        internal static string Report_Events_Categorynomatch {
            get {
                return ResourceManager.GetString("Report_Events_Categorynomatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clock In/Out Events.
        /// </summary>
        internal static string Report_Events_ClockInOut {
            get {
                return ResourceManager.GetString("Report_Events_ClockInOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Common.
        /// </summary>
        internal static string Report_Events_Common {
            get {
                return ResourceManager.GetString("Report_Events_Common", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to COM Port.
        /// </summary>
        internal static string Report_Events_ComPort {
            get {
                return ResourceManager.GetString("Report_Events_ComPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contiguous Hours.
        /// </summary>
        internal static string Report_Events_ContiguousHours {
            get {
                return ResourceManager.GetString("Report_Events_ContiguousHours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contiguous time range&lt;End hour is less than starthour&gt;.
        /// </summary>
        internal static string Report_Events_ContiguousTimeRange {
            get {
                return ResourceManager.GetString("Report_Events_ContiguousTimeRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current.
        /// </summary>
        internal static string Report_Events_Current {
            get {
                return ResourceManager.GetString("Report_Events_Current", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database Name.
        /// </summary>
        internal static string Report_Events_DatabaseName {
            get {
                return ResourceManager.GetString("Report_Events_DatabaseName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Load.
        /// </summary>
        internal static string Report_Events_DataLoad {
            get {
                return ResourceManager.GetString("Report_Events_DataLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Degraded.
        /// </summary>
        internal static string Report_Events_Degraded {
            get {
                return ResourceManager.GetString("Report_Events_Degraded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description and Badge for Badge events.
        /// </summary>
        internal static string Report_Events_DescriptionandBadgeforBadgeevent {
            get {
                return ResourceManager.GetString("Report_Events_DescriptionandBadgeforBadgeevent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device Type.
        /// </summary>
        internal static string Report_Events_DeviceType {
            get {
                return ResourceManager.GetString("Report_Events_DeviceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dial Up.
        /// </summary>
        internal static string Report_Events_DialUp {
            get {
                return ResourceManager.GetString("Report_Events_DialUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event Occured Date.
        /// </summary>
        internal static string Report_Events_EventOccuredDate {
            get {
                return ResourceManager.GetString("Report_Events_EventOccuredDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event occured in.
        /// </summary>
        internal static string Report_Events_Eventoccuredin {
            get {
                return ResourceManager.GetString("Report_Events_Eventoccuredin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Facility No.
        /// </summary>
        internal static string Report_Events_FacilityNo {
            get {
                return ResourceManager.GetString("Report_Events_FacilityNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to delete template.
        /// </summary>
        internal static string Report_Events_Failedtodeletetemplate {
            get {
                return ResourceManager.GetString("Report_Events_Failedtodeletetemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save template.
        /// </summary>
        internal static string Report_Events_Failedtosavetemplate {
            get {
                return ResourceManager.GetString("Report_Events_Failedtosavetemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failure.
        /// </summary>
        internal static string Report_Events_Failure {
            get {
                return ResourceManager.GetString("Report_Events_Failure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware Load.
        /// </summary>
        internal static string Report_Events_FirmwareLoad {
            get {
                return ResourceManager.GetString("Report_Events_FirmwareLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Forced.
        /// </summary>
        internal static string Report_Events_Forced {
            get {
                return ResourceManager.GetString("Report_Events_Forced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Events.
        /// </summary>
        internal static string Report_Events_GeneralEvent {
            get {
                return ResourceManager.GetString("Report_Events_GeneralEvent", resourceCulture);
            }
        }
    }
}
