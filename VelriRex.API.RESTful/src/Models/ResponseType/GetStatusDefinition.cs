/*
 * Pairs a status text with a numeric status type and an int wireless flag, all fixed in the
 * constructor and read-only.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class GetStatusDefinition
    {
        public GetStatusDefinition()
        {
            StatusDescription = "DOOR is Secure";
            StatusType = 2;
            IsWireless = 0;
        }
        public string StatusDescription { get; }
        public int StatusType { get; }
        public int IsWireless { get; }
    }
}
