// The report layouts (Crystal templates) that the report screens fill in: each names the objects its screen sets,
// section by section (0 report header, 1 page header, 2 details, 3 report footer, 4 page footer).
using CrystalDecisions.CrystalReports.Engine;

namespace VelriRex.Reports.AccessGroups.CrystalTemplate
{
    public class AccessGroups : ReportDocument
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
    public class ActivityLinks : ReportDocument
    {
        public ActivityLinks()
        {
            AddTextObject(0, "Text4", "txtActivityLinkDescription", "txtAlertPriority", "txtAlertRequiresResponse", "txtDescription", "txtDevice", "txtDeviceName", "txtDeviceType", "txtEnabled", "txtEvent", "txtGlobal", "txtHeader", "txtLastEdit", "txtManualControlPrivileze", "txtPDate", "txtPanel", "txtStatus", "txtStructure", "txtUTCOffset", "txtUndo");
        }
    }
}

namespace VelriRex.Reports.AlertResponse.CrystalTemplate
{
    public class AlertResponseReport : ReportDocument
    {
        public AlertResponseReport()
        {
            AddTextObject(0, "txtAlertResponseMessage", "txtDescription", "txtHeader", "txtPDate", "txtStructure");
        }
    }
}

namespace VelriRex.Reports.AuditTrail.CrystalTemplate
{
    public class AuditTrailReport : ReportDocument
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
    public class ReaderAccessListReport : ReportDocument
    {
        public ReaderAccessListReport()
        {
        }
    }
    public class AccessGroupListReport : ReportDocument
    {
        public AccessGroupListReport()
        {
        }
    }
    public class BadgeHolderNameReport : ReportDocument
    {
        public BadgeHolderNameReport()
        {
        }
    }
    public class MinimalBadgeReport : ReportDocument
    {
        public MinimalBadgeReport()
        {
        }
    }
    public class WithPersonnelBadgeReport : ReportDocument
    {
        public WithPersonnelBadgeReport()
        {
        }
    }
    public class AllDataBadgeReport : ReportDocument
    {
        public AllDataBadgeReport()
        {
        }
    }
    public class UserFieldsBadgeReport : ReportDocument
    {
        public UserFieldsBadgeReport()
        {
        }
    }
    public class CompressedReport : ReportDocument
    {
        public CompressedReport()
        {
        }
    }
    public class FirstInAreaAccessReport : ReportDocument
    {
        public FirstInAreaAccessReport()
        {
        }
    }
}

namespace VelriRex.Reports.Events.CrystalTemplate
{
    public class EventsReport : ReportDocument
    {
        public EventsReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtStructure");
        }
    }
}

namespace VelriRex.Reports.FacilityCode.CrystalTemplate
{
    public class FacilityCodeReport : ReportDocument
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
    /// <summary>The objects that the hardware screen names in whichever of its reports it shows.</summary>
    public class HardwareTemplate : ReportDocument
    {
        public HardwareTemplate()
        {
            AddTextObject(0, "Text20", "Text4");
            AddTextObject(1, "Text13", "Text16", "tStructure", "txtLastEdited", "txtPanelNoPanelName");
            AddFieldObject(1, "txtUTCOffset");
            AddFieldObject(3, "GroupNamePanelID1", "PanelName1");
            AddTextObject(4, "Text105", "Text106", "Text107", "Text108", "Text19", "Text3", "Text6", "Text60", "txtCategory_Counters1", "txtTELRATIXAlarmPanelAreas1");
            AddSubreports("InputSubReport", "ReaderSubReport", "RelaySubReport");
        }
    }

    public class PanelReport : HardwareTemplate { }
    public class ReaderReport : HardwareTemplate { }
    public class InputReport : HardwareTemplate { }
    public class RelayReport : HardwareTemplate { }
    public class CompositeReport : HardwareTemplate { }
    public class TelratixPanelReport : HardwareTemplate { }
    public class ActivityLinksReport : HardwareTemplate { }
    public class CategoryCountersReport : HardwareTemplate { }
}

namespace VelriRex.Reports.Holidays.CrystalTemplate
{
    public class HolidaysReport : ReportDocument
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
    public class InListGeneralReport : ReportDocument
    {
        public InListGeneralReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtAPBArea", "txtAPBIN", "txtBadgeHolderName", "txtReaderName", "txtStructure", "txtTAIn", "txtTimeofEntry", "txtTotalBadgeHoldersinreader");
            AddTextObject(2, "txtBadgeHolders");
        }
    }
    public class InListReport : ReportDocument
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
    public class LinkReport : ReportDocument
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
    public class ModemReport : ReportDocument
    {
        public ModemReport()
        {
        }
    }
}

namespace VelriRex.Reports.Operators.CrystalTemplate
{
    public class OperatorsReport : ReportDocument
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
    public class PersonnelReport : ReportDocument
    {
        public PersonnelReport()
        {
            AddTextObject(0, "txtHeader", "txtRDate");
            AddBoxObject(1, "Box5");
            AddLineObject(1, "Line3");
            AddTextObject(2, "txtAccGroups");
            AddTextObject(3, "BadgeImage1");
            AddBoxObject(3, "Box3");
        }
    }
}

namespace VelriRex.Reports.SystemHealth.CrystalTemplate
{
    public class SystemHealthReport : ReportDocument
    {
        public SystemHealthReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
        }
    }
}

namespace VelriRex.Reports.SystemSettings.CrystalTemplate
{
    public class SystemSettingsPartOneReport : ReportDocument
    {
        public SystemSettingsPartOneReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtAlertsMaps", "txtArchive", "txtBadges", "txtDny1", "txtDny5", "txtEventPrinter", "txtMisc", "txtModems", "txtPrinter", "txtPrivacySettingsHeader", "txtRemoteControl", "txtStructure", "txtThLevel", "txtVideoBadging");
            AddTextObject(3, "txtAGPBadge", "txtAPBResetTime", "txtActivityLinking", "txtAlertNotification", "txtBadgeSize", "txtBadgingPackage", "txtBadgingPrinter", "txtCat21", "txtClearCustomFields", "txtConfigDB", "txtConfigServer", "txtDeleteTransactionHistory", "txtEnableAPB", "txtEnableCat", "txtEnablePrivacyMode", "txtEnableSound", "txtEventDB", "txtEventServer", "txtHArchive", "txtHBadges", "txtHEventPrinter", "txtHModem", "txtHPrinter", "txtHRemoteControl", "txtHVideoBadging", "txtHidePin", "txtHideSSN", "txtHoliday", "txtLastChange", "txtLine1", "txtLine2", "txtPlayInterval", "txtPrivacyRecordDeletionTimeInDays", "txtPrivacySettings", "txtReIssueInAlert", "txtRequiredSchedule", "txtScriptServer", "txtSetToMultiAPB", "txtSoundFile", "txtStation", "txtTELRATIXServer", "txtVehicleTag");
            AddTextObject(4, "txtLockdownArea", "txtTypeOfControl");
        }
    }
    public class SystemSettingsPartTwoReport : ReportDocument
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
    public class TimeAndAttendanceReport : ReportDocument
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
    public class TimeSchedulesReport : ReportDocument
    {
        public TimeSchedulesReport()
        {
            AddTextObject(0, "txtHeader", "txtPDate");
            AddTextObject(1, "txtStructure");
        }
    }
}
