/*
 * Lists report titles in the same order as categoryReport, but numbered implicitly from 0.
 */
namespace Obmelor.Web.Enums
{
    public enum reportTitle
    {
        AccessGroups,       
        ActivityLinks,
        AlertResponse,
        Attendance,
        Badges,
        Events,
        FacilityCode,
        Holidays,
        /// <summary>
        /// InList is 8 here but 39 in categoryReport, so the offset between the two enums is 30
        /// before this member and 31 from here on.
        /// </summary>
        InList,
        Links,
        Modem,
        Operators,
        TimeAndAttendance,
        TimeSchedules,
        Personnel
        
    }
}
