/*
 * Checks credentials through the inherited api object and reports the outcome as one JSON string.
 * It has no Authorize attribute.
 */
using System.Web.Http;
using System.Web.Http.Description;
using VelriRex.API.RESTful.Models;
using VelriRex.API.RESTful.Models.ResponseType;

namespace VelriRex.API.RESTful.Controllers
{
    public class LoginController : BaseRestApiController
    {
        [Route("Login")]
        [HttpPost]
        [ResponseType(typeof(LoginResultModel))]
        public IHttpActionResult Login(LoginModel Credentials)
        {
            string result = "Failed!";
            if (api.LogIn(Credentials?.Username, Credentials?.Password))
            {
                result = "Success";
            }
            // The outcome word and api.LastErrorStr are joined with a space, for example "Failed!
            // " followed by the api's last error text.
            return Json($"{result} {api.LastErrorStr}");
        }
    }
}
