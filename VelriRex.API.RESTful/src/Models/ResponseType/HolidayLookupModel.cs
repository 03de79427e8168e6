
/*
 * Defines two value/display lookup shapes whose get-only properties are assigned only in their
 * constructors, so every instance carries the same fixed pair and no caller can change it
 * afterwards.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class HolidayLookup
    {
        public HolidayLookup() 
        {
            ValueMember = 0;
            DisplayMember = "DefaultHoliday";
        }
        public int ValueMember { get;  }
        public string DisplayMember { get; }
    }
    public class TimeBlockIndexLookup
    {
        public TimeBlockIndexLookup()
        {
            DisplayMember = 1;
            ValueMember = 1;
        }
        public int DisplayMember { get; }
        public int ValueMember { get; }
    }
}
