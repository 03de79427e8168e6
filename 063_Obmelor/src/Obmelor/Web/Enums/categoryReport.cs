/*
 * Gives each report category an explicit number from 30 upward.
 */
namespace Obmelor.Web.Enums
{
    public enum categoryReport
    {
        AccessGroupReport=30,
        ActivityLinkReport=31,
        AlertResponseReport=32,
        AttendanceReport=33,
        BadgeReport=34,
        EventReport=35,
        FacilityCodeReport=36,
        HolidaysReport=37,
        /// <summary>
        /// Numbering skips 38, so InList is 39 and casting 38 yields a value matching no member.
        /// </summary>
        InListReport=39,
        LinkReport=40,
        ModemReport=41,
        OperatorReport=42,
        TimeAndAttendance=43,
        TimeScheduleReport=44,
        PersonnelReport=45
    }
}
