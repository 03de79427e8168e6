/*
 * Pairs an integer key with a display label, both fixed by the constructor, for one list entry.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class CatControlListLookup
    {
        public CatControlListLookup()
        {
            ValueMember = 1;
            DisplayMember = "Cancel Denial";
        }
        public int ValueMember { get; }
        public string DisplayMember { get; }

    }
}
