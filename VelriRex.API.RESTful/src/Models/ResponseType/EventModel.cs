/*
 * Describes one logged event with class, text, location, panel and acknowledge times, operator,
 * priority and offset. It matches BadgeEvent except that it has no Badge or Facility properties.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class EventModel
    {
        public EventModel()
        {
            Class = "BADGE Valid";
            Description = "Badge= 1009 (1009-IL 0)";
            Location = "1-1 Panel_1_Reader_1";
            Panel_Date_Time = "2022-01-11T23:55:36.413"; Acknowedge_At = "2022-01-11T23:56:45.287"; Operator = "admin";
            Priority = 83; UTCOffset = 360;
        }
        public string Class { get; }
        public string Description { get; }
        public string Location { get; }
        public string Panel_Date_Time { get; }
        public string Acknowedge_At { get; }
        public string Operator { get; }
        public int Priority { get; }
        public int UTCOffset { get; }

    }
}
