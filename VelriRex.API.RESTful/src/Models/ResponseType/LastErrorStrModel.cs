/*
 * Carries one fixed error message string in result, set at construction.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class LastErrorStrModel
    {
        public LastErrorStrModel()
        {
            result = "Don't have valid API License!";
        }
        public string result { get; }
    }
}
