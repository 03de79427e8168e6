/*
 * Pairs a display text with a value string, both fixed by the constructor and read-only;
 * ValueMember is a string here, unlike the int in Lookup.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class DaysForTimeSchedule
    {
        public DaysForTimeSchedule()
        {
            DisplayMember = "HOL";
            ValueMember = "8";
        }
        public string DisplayMember { get; }
        public string ValueMember { get; }
    }
}
