/*
 * Pairs an int value with a display name, fixed by the constructor; it has the same member types
 * as Lookup but is read-only.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class SMSProvider
    {
        public SMSProvider()
        {
            ValueMember = 1;
            DisplayMember = "SMSProvider1";
        }
        public int ValueMember { get; }
        public string DisplayMember { get; }
    }
}
