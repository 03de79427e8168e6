/*
 * Holds one time zone entry: a day range and a from/to time, with hours and minutes in separate
 * int fields, all fixed and read-only.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class TimeScheduleDetail
    {

        public TimeScheduleDetail()
        {
            TimeZoneId = 1;
            TimeZoneNo = 1;
            DayFrom = 1;
            DayTo = 7;
            // Hours and minutes have no range check. FromHour 8 and ToHour 18 with both minutes at
            // 0 give a window that ends after it starts, but nothing enforces that order.
            FromHour = 8;
            FromMinute = 0;
            ToHour = 18;
            ToMinute = 0;
            
        }
        public int TimeZoneId { get; }
        public int TimeZoneNo { get; }
        public int DayFrom { get; }
        public int DayTo { get; }
        public int FromHour { get; }
        public int FromMinute { get; }
        public int ToHour { get; }
        public int ToMinute { get; }
    }
}
