/*
 * Pairs an integer key with a connection type label; the constructor sets key zero and its text.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ComTypeListLookup
    {
        public ComTypeListLookup()
        {
            ValueMember = 0;
            DisplayMember = "Not Used - connection is disabled";
        }
        public int ValueMember { get; }
        public string DisplayMember { get; }
    }
}
