/*
 * Wraps single result values. Three types fix result to true, false or zero in their constructors,
 * while StringResult and Lookup have setters and start at their defaults.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class BooleanResultTrue
    {
        public BooleanResultTrue()
        {
            result = true;
        }
        public bool result { get; }
    }

    public class BooleanResultFalse
    {
        public BooleanResultFalse()
        {
            result = false;
        }
        public bool result { get; }
    }

    public class IntResultZero
    {
        public IntResultZero()
        {
            result = 0;
        }
        public int result { get; }
    }
    public class StringResult
    {
        public string result { get; set; }
    }

    /// <summary>
    /// Lookup is the settable counterpart of SMSProvider and TimeSchedule, which share its member
    /// names and types.
    /// </summary>
    public class Lookup
    {
        public int ValueMember { get; set; }
        public string DisplayMember { get; set; }
    }

}
