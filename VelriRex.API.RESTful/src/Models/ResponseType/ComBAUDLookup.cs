/*
 * Pairs one baud rate as an integer key with the same number as display text.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ComBAUDLookup
    {
        public ComBAUDLookup()
        {
            ValueMember = 921600;
            DisplayMember = "921600";
        }
        public int ValueMember { get; }
        public string DisplayMember { get; }
    }
}
