/*
 * Describes one logged event with its class, text, location, times, operator and priority, plus
 * the badge and facility numbers. Every value is fixed by the constructor and the properties are
 * get-only, so an instance cannot be changed after construction.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class BadgeEvent
    {
        public BadgeEvent()
        {
            Class = "BADGE Valid";
            Description = "Badge: 1009 (1009-IL 0)";
            Location = "1-1 Panel_1_Reader_1";
            Panel_Date_Time = "2022-01-11T23:55:36.413"; Acknowedge_At = "2022-01-11T23:56:45.287"; Operator = "admin";
            Priority = 83; UTCOffset = 360;
            Badge = 1001; Facility = 0;
        }
        public string Class { get; }
        public string Description { get; }
        public string Location { get; }
        public string Panel_Date_Time { get; }
        public string Acknowedge_At { get; }
        public string Operator { get; }
        public int Priority { get; }
        public int UTCOffset { get; }
        public long Badge { get; }
        public int Facility { get; }
    }
}
