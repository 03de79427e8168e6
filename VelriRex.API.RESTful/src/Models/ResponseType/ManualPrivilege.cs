/*
 * Pairs an integer key with a label, set to zero and its matching text.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ManualPrivilege
    {
        public ManualPrivilege()
        {
            ValueMember = 0;
            DisplayMember = "All";
        }
        public int ValueMember { get; }
        public string DisplayMember { get; }
    }
}
