/*
 * Pairs a string key with a string label, both holding the same digit.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class Priority
    {
        public Priority()
        {
            ValueMember = "0";
            DisplayMember = "0";
        }
        public string ValueMember { get; }
        public string DisplayMember { get; }
    }
}
