/*
 * Describes one pending event with class, text, location, alert time, priority and offset, all
 * fixed at construction. Unlike EventModel it has no acknowledge time or operator.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class PendingEvent
    {
        public PendingEvent()
        {
            Class = "Badge Valid";
            Description = "Badge Valide";
            Location = "Badge Valide";
            Alert_Date_Time = "2022-01-26T14:38:46.727";
            Priority = 1;
            UTCOffset = 360;
        }
        public string Class { get; }
        public string Description { get; }
        public string Location { get; }
        public string Alert_Date_Time { get; }
        public int Priority { get; }
        public int UTCOffset { get; }
    }
}
