/*
 * Pairs a string key with a DVR server type label; ValueMember is a string here, not an int.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class DVRServerTypeLookup
    {
        public DVRServerTypeLookup()
        {
            ValueMember = "1";
            DisplayMember = "DVR caRemoteView-[Integral Server]";
        }
        public string ValueMember { get; }
        public string DisplayMember { get; }

    }
}
