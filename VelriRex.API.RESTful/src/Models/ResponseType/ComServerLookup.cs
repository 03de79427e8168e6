/*
 * Pairs an integer key with a server label, both fixed when the object is built.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ComServerLookup
    {
        public ComServerLookup()
        {
            ValueMember = 1;
            DisplayMember = "Server 1";
        }
        public int ValueMember { get; }
        public string DisplayMember { get; }

    }
}
