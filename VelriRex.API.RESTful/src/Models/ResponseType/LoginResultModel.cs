/*
 * Holds one fixed result string, set in the constructor and read-only afterwards.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class LoginResultModel
    {
        public LoginResultModel() 
        {
            result = "Success API Loaded successfully";
        }
        public string result { get; }
    }
}
