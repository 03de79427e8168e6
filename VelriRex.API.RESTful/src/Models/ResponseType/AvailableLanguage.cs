/*
 * Pairs a fixed language label with a value; ValueMember is a string here, not an int.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class AvailableLanguage
    {
        public AvailableLanguage()
        {
            DisplayMember = "dansk (Danmark)";
            ValueMember = "1030";
        }
        public string DisplayMember { get; }
        public string ValueMember { get; }
    }
}
