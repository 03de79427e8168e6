
/*
 * Sets its pair with property initializers, which run on each construction, and uses the string
 * "1" where most lookups here use int values.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class MapDeviceType
    {
        public string ValueMember { get; } = "1";
        public string DisplayMember { get; } = "Input";
    }
}
