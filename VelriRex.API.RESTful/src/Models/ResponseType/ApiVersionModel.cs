/*
 * Carries a single fixed version string in result, set by the constructor.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ApiVersionModel
    {
        public ApiVersionModel()
        {
            result = "1.0.9.0";
        }
        public string result { get; }
    }
}
