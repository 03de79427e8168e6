namespace VelriRex.API.RESTful.Models
{
    /// <summary>
    /// An operator's login name and password, as the Login action reads them from the request body (form or JSON).
    /// </summary>
    public class LoginModel
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
