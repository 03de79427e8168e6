using System.Web.Http;
using System.Web.Http.Description;
using VelriRex.API.RESTful.Models.ResponseType;

namespace VelriRex.API.RESTful.Controllers
{
    public class LoginController : BaseRestApiController
    {
        [Route("Login")]
        [HttpGet]
        [ResponseType(typeof(LoginResultModel))]
        public IHttpActionResult Login(string Username, string Password)
        {
            string result = "Failed!";
            if (api.LogIn(Username, Password))
            {
                result = "Success";
            }
            return Json($"{result} {api.LastErrorStr}");
        }
    }
}
