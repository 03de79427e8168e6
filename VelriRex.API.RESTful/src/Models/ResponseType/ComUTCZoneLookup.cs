/*
 * Pairs an integer zone key with its time zone label, both fixed by the constructor.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ComUTCZoneLookup
    {
        public ComUTCZoneLookup()
        {
            ValueMember = 38;
            DisplayMember = "(GMT) Casablanca; Monrovia; Reykjavik";
        }
        public int ValueMember { get; }
        public string DisplayMember { get; }
    }
}
