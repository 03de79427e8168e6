// The report layouts (Crystal templates, each a ReportClass as the web's ReportFactory loads them) that the report screens fill in: each names the objects its screen sets,
// section by section (0 report header, 1 page header, 2 details, 3 report footer, 4 page footer).
using CrystalDecisions.CrystalReports.Engine;

namespace VelriRex.Reports.AccessGroups.CrystalTemplate
{
    public class AccessGroups : ReportClass
    {
        public AccessGroups()
        {
            AddTextObject(0, "txtHeader", "txtRDate");
            AddTextObject(1, "txtAccessGroup", "txtLastEdit", "txtPanel", "txtReader", "txtSchedule", "txtStructure");
            AddFieldObject(1, "txtUTCOffset");
        }
    }
}

namespace VelriRex.Reports.ActivityLinks.CrystalTemplate
{
    public class ActivityLinks : ReportClass
    {
        public ActivityLinks()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "Text4", "txtActivityLinkDescription", "txtAlertPriority", "txtAlertRequiresResponse", "txtDescription", "txtDevice", "txtDeviceName", "txtDeviceType", "txtEnabled", "txtEvent", "txtGlobal", "txtLastEdit", "txtManualControlPrivileze", "txtPanel", "txtStatus", "txtStructure", "txtUndo");
            AddFieldObject(1, "txtUTCOffset");
        }
    }
}

namespace VelriRex.Reports.AlertResponse.CrystalTemplate
{
    public class AlertResponseReport : ReportClass
    {
        public AlertResponseReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtAlertResponseMessage", "txtDescription", "txtStructure");
        }
    }
}

namespace VelriRex.Reports.AuditTrail.CrystalTemplate
{
    public class AuditTrailReport : ReportClass
    {
        public AuditTrailReport()
        {
            AddTextObject(0, "Text4");
            AddTextObject(1, "txtHAction", "txtHDate", "txtHDescription", "txtHOperatorName", "txtHTableName");
            AddTextObject(2, "txtAction", "txtDate", "txtDescription", "txtHUTCOffset", "txtOperatorName", "txtTableName");
        }
    }
}

namespace VelriRex.Reports.Badges.CrystalTemplate
{
    public class ReaderAccessListReport : ReportClass
    {
        public ReaderAccessListReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtStructure", "txtLastFirstName", "txtBadgeIDLastName", "txtFacility", "txtAccessGroupName", "txtTimeZoneName");
        }
    }
    public class AccessGroupListReport : ReportClass
    {
        public AccessGroupListReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtStructure", "txtBadgeID", "txtFacility", "txtLastNameFirstName");
        }
    }
    public class BadgeHolderNameReport : ReportClass
    {
        public BadgeHolderNameReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtStructure", "txtPanelNoReaderNo", "txtTimeSchedule");
        }
    }
    public class MinimalBadgeReport : ReportClass
    {
        public MinimalBadgeReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtStructure", "txtLastNameFirstName", "txtFacilityBadge", "txtBasicInformationOther", "txtAccessGroups", "txtCagegories", "txtPageHeaderShunt", "txtLastAccess");
            AddTextObject(3, "txtLastNameFirstName1", "txtFacility", "txtBadge");
            AddFieldObject(3, "facilityID", "BadgeID");
            AddTextObject(5, "txtlasAccess", "txtAccGroups", "txtCategory", "txtShuntHeader");
        }
    }
    public class WithPersonnelBadgeReport : ReportClass
    {
        public WithPersonnelBadgeReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtStructure", "txtLastNameFirstName", "txtFacilityBadge", "txtBasicInformationOther", "txtAccessGroups", "txtHireDate", "txtCustomFieldsValues", "txtCagegories", "txtPageHeaderShunt", "txtPersonalInformation");
            AddTextObject(3, "txtPersonalInfo", "txtLastNameFrstName");
            AddFieldObject(3, "BadgeID1", "FacilityID1");
            AddTextObject(5, "txtCategories", "txtShuntHeader", "txtAccGroups", "txtlastAccess", "txtUserFields", "txtFacility", "txtBadge");
            AddTextObject(6);
        }
    }
    // The all-data report's sections and objects are those of the with-personnel report.
    public class AllDataBadgeReport : WithPersonnelBadgeReport { }
    public class UserFieldsBadgeReport : ReportClass
    {
        public UserFieldsBadgeReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtStructure", "txtName", "txtBadgeName", "txtFacility", "txtBadgeFacility", "txtBadgeNo", "txtBadgebadge", "txtCustomFieldsValues");
            AddTextObject(3, "txtFirstLastName");
        }
    }
    public class CompressedReport : ReportClass
    {
        public CompressedReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(2, "txtBadge", "txtName", "txtEnabled", "txtEscort", "txtTracked", "txtResident", "txtDoorShunt", "txtDedicated");
        }
    }
    public class FirstInAreaAccessReport : ReportClass
    {
        public FirstInAreaAccessReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtStructure", "txtArea", "txtBadgeID", "txtLastNameFirstName", "txtBadgeNo", "txtDateTime", "txtReader");
        }
    }
}

namespace VelriRex.Reports.Events.CrystalTemplate
{
    public class EventsReport : ReportClass
    {
        public EventsReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtStructure", "txtEventOccuredDate", "txtAlertClass", "txtDescription", "txtEventoccuredin", "txtAcknowledgeDate",
                "txtAcknowledgeOperator", "txtAlertResponses", "txtResponseDateTime", "txtResponseOperator");
            AddTextObject(2, "txtDate", "txtClass", "txtDescription2", "txtLocation", "txtAck");
            // The event's alert responses (the report data's second table), under it when the report shows them.
            AddSubreport("EventResponse", "SeqNo", "ShowAlertResponse");
        }
    }
}

namespace VelriRex.Reports.FacilityCode.CrystalTemplate
{
    public class FacilityCodeReport : ReportClass
    {
        public FacilityCodeReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtFacilityCode1", "txtFacilityCode2", "txtFacilityCode3", "txtFacilityCode4", "txtLastEdit", "txtPanel", "txtPanelID", "txtSL1", "txtSL2", "txtSL3", "txtSL4", "txtStructure");
            AddFieldObject(1, "txtUTCOffset");
        }
    }
}

namespace VelriRex.Reports.Hardware.CrystalTemplate
{
    /// <summary>The objects that the hardware screen names in whichever of its reports it shows (each report is a
    /// ReportClass of its own, as the web's report factory asks).</summary>
    static class HardwareTemplate
    {
        internal static void Layout(System.Action<int, string[]> text, System.Action<int, string[]> field, System.Action<string[]> subreports)
        {
            text(0, new[] { "Text20", "Text4" });
            text(1, new[] { "Text13", "Text16", "tStructure", "txtLastEdited", "txtPanelNoPanelName" });
            field(1, new[] { "txtUTCOffset" });
            field(3, new[] { "GroupNamePanelID1", "PanelName1" });
            text(4, new[] { "Text105", "Text106", "Text107", "Text108", "Text19", "Text3", "Text6", "Text60", "txtCategory_Counters1", "txtTELRATIXAlarmPanelAreas1" });
            subreports(new[] { "InputSubReport", "ReaderSubReport", "RelaySubReport" });
        }
    }

    public class PanelReport : ReportClass { public PanelReport() { HardwareTemplate.Layout(AddTextObject, AddFieldObject, AddSubreports); } }
    public class ReaderReport : ReportClass { public ReaderReport() { HardwareTemplate.Layout(AddTextObject, AddFieldObject, AddSubreports); } }
    public class InputReport : ReportClass { public InputReport() { HardwareTemplate.Layout(AddTextObject, AddFieldObject, AddSubreports); } }
    public class RelayReport : ReportClass { public RelayReport() { HardwareTemplate.Layout(AddTextObject, AddFieldObject, AddSubreports); } }
    public class CompositeReport : ReportClass { public CompositeReport() { HardwareTemplate.Layout(AddTextObject, AddFieldObject, AddSubreports); } }
    public class TelratixPanelReport : ReportClass { public TelratixPanelReport() { HardwareTemplate.Layout(AddTextObject, AddFieldObject, AddSubreports); } }
    public class ActivityLinksReport : ReportClass { public ActivityLinksReport() { HardwareTemplate.Layout(AddTextObject, AddFieldObject, AddSubreports); } }
    public class CategoryCountersReport : ReportClass { public CategoryCountersReport() { HardwareTemplate.Layout(AddTextObject, AddFieldObject, AddSubreports); } }
}

namespace VelriRex.Reports.Holidays.CrystalTemplate
{
    public class HolidaysReport : ReportClass
    {
        public HolidaysReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtCalendar", "txtHoliday", "txtLastEdit", "txtStructure");
            AddFieldObject(1, "txtUTCOffset");
        }
    }
}

namespace VelriRex.Reports.InList.CrystalTemplate
{
    public class InListGeneralReport : ReportClass
    {
        public InListGeneralReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtAPBArea", "txtAPBIN", "txtBadgeHolderName", "txtReaderName", "txtStructure", "txtTAIn", "txtTimeofEntry", "txtTotalBadgeHoldersinreader");
            AddTextObject(2, "txtBadgeHolders");
        }
    }
    public class InListReport : ReportClass
    {
        public InListReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtAPBArea", "txtAPBIN", "txtBadgeHolderName", "txtReaderName", "txtStructure", "txtTAIn", "txtTimeofEntry", "txtTotalBadgeHoldersinreader");
            AddTextObject(2, "txtBadgeHolders");
        }
    }
}

namespace VelriRex.Reports.Links.CrystalTemplate
{
    public class LinkReport : ReportClass
    {
        public LinkReport()
        {
            AddTextObject(0, "rtxtHeader", "rtxtPDate");
            AddTextObject(1, "rtxtStructure", "txtDescription", "txtLastEdited", "txtPanelDescription", "txtPanelID", "txtProgNo");
            AddFieldObject(1, "txtUTCOffset");
            AddTextObject(3, "LastUpdated", "rtxtInputs", "rtxtOFF", "rtxtON", "rtxtTRACK", "txtLinkIDName", "txtPanelIDName");
            AddFieldObject(3, "UTCOffset1");
        }
    }
}

namespace VelriRex.Reports.Modem.CrystalTemplate
{
    public class ModemReport : ReportClass
    {
        public ModemReport()
        {
        }
    }
}

namespace VelriRex.Reports.Operators.CrystalTemplate
{
    public class OperatorsReport : ReportClass
    {
        public OperatorsReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtAckTime", "txtLastEdited", "txtName", "txtPrivilege", "txtScreenName", "txtStructure");
            AddFieldObject(1, "txtUTCOffset");
            AddTextObject(2, "txtAckTimeUnit1");
        }
    }
}

namespace VelriRex.Reports.Personnel.CrystalTemplate
{
    public class PersonnelReport : ReportClass
    {
        public PersonnelReport()
        {
            AddTextObject(0, "txtHeader", "txtRDate");
            // The eight chosen columns first (the screen sizes them by index): headings {?Col1}.. and fields {@Formula0}..
            AddFieldObject(1, "Col1", "Col2", "Col3", "Col4", "Col5", "Col6", "Col7", "Col8");
            AddBoxObject(1, "Box5");
            AddLineObject(1, "Line3");
            AddFieldObject(2, "Field1", "Field2", "Field3", "Field4", "Field5", "Field6", "Field7", "Field8");
            AddTextObject(2, "txtAccGroups");
            AddTextObject(3, "BadgeImage1");
            AddBoxObject(3, "Box3");
        }
    }
}

namespace VelriRex.Reports.SystemHealth.CrystalTemplate
{
    public class SystemHealthReport : ReportClass
    {
        public SystemHealthReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
        }
    }
}

namespace VelriRex.Reports.SystemSettings.CrystalTemplate
{
    public class SystemSettingsPartOneReport : ReportClass
    {
        public SystemSettingsPartOneReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtAlertsMaps", "txtArchive", "txtBadges", "txtDny1", "txtDny5", "txtEventPrinter", "txtMisc", "txtModems", "txtPrinter", "txtPrivacySettingsHeader", "txtRemoteControl", "txtStructure", "txtThLevel", "txtVideoBadging");
            AddTextObject(3, "txtAGPBadge", "txtAPBResetTime", "txtActivityLinking", "txtAlertNotification", "txtBadgeSize", "txtBadgingPackage", "txtBadgingPrinter", "txtCat21", "txtClearCustomFields", "txtConfigDB", "txtConfigServer", "txtDeleteTransactionHistory", "txtEnableAPB", "txtEnableCat", "txtEnablePrivacyMode", "txtEnableSound", "txtEventDB", "txtEventServer", "txtHArchive", "txtHBadges", "txtHEventPrinter", "txtHModem", "txtHPrinter", "txtHRemoteControl", "txtHVideoBadging", "txtHidePin", "txtHideSSN", "txtHoliday", "txtLastChange", "txtLine1", "txtLine2", "txtPlayInterval", "txtPrivacyRecordDeletionTimeInDays", "txtPrivacySettings", "txtReIssueInAlert", "txtRequiredSchedule", "txtScriptServer", "txtSetToMultiAPB", "txtSoundFile", "txtStation", "txtTELRATIXServer", "txtVehicleTag");
            AddTextObject(4, "txtLockdownArea", "txtTypeOfControl");
        }
    }
    public class SystemSettingsPartTwoReport : ReportClass
    {
        public SystemSettingsPartTwoReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtAlertsMaps", "txtArchive", "txtBadges", "txtDny1", "txtDny5", "txtEventPrinter", "txtMisc", "txtModems", "txtPrinter", "txtPrivacySettingsHeader", "txtRemoteControl", "txtStructure", "txtThLevel", "txtVideoBadging");
            AddTextObject(3, "txtAGPBadge", "txtAPBResetTime", "txtActivityLinking", "txtAlertNotification", "txtBadgeSize", "txtBadgingPackage", "txtBadgingPrinter", "txtCat21", "txtClearCustomFields", "txtConfigDB", "txtConfigServer", "txtDeleteTransactionHistory", "txtEnableAPB", "txtEnableCat", "txtEnablePrivacyMode", "txtEnableSound", "txtEventDB", "txtEventServer", "txtHArchive", "txtHBadges", "txtHEventPrinter", "txtHModem", "txtHPrinter", "txtHRemoteControl", "txtHVideoBadging", "txtHidePin", "txtHideSSN", "txtHoliday", "txtLastChange", "txtLine1", "txtLine2", "txtPlayInterval", "txtPrivacyRecordDeletionTimeInDays", "txtPrivacySettings", "txtReIssueInAlert", "txtRequiredSchedule", "txtScriptServer", "txtSetToMultiAPB", "txtSoundFile", "txtStation", "txtTELRATIXServer", "txtVehicleTag");
            AddTextObject(4, "txtLockdownArea", "txtTypeOfControl");
        }
    }
}

namespace VelriRex.Reports.TimeAndAttendance.CrystalTemplate
{
    public class TimeAndAttendanceReport : ReportClass
    {
        public TimeAndAttendanceReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtArrivedTime", "txtBadgeHolder", "txtDailyTotal", "txtDuration", "txtForDate", "txtInReader", "txtLeavedTime", "txtOutReader", "txtPeriodTotal", "txtStructure", "txtWeeklyTotal");
        }
    }
}

namespace VelriRex.Reports.TimeSchedules.CrystalTemplate
{
    public class TimeSchedulesReport : ReportClass
    {
        public TimeSchedulesReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtStructure");
        }
    }
}
