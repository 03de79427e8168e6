/*
 * RelayControl always exposes the same read-only value-and-label pair, 1 and "Momentary", set in
 * its constructor.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class RelayControl
    {
        public RelayControl()
        {
            ValueMember = 1;
            DisplayMember = "Momentary";
        }
        public int ValueMember { get; }
        public string DisplayMember { get; }
    }
}
