/*
 * Pairs an int value with a display name, fixed and read-only, using the same member types as
 * Lookup.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class TimeSchedule
    {

        public TimeSchedule()
        {
            ValueMember = 1;
            DisplayMember = "TimeSchedule 1";
        }
        public int ValueMember { get; }
        public string DisplayMember { get; }
    }
}
