using VelriRex.API.RESTful.Models.ResponseType;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    /// <summary>
    /// System Settings API controller
    /// </summary>
    [RoutePrefix("SystemSettings")]
    public class SystemSettingsController : BaseRestApiController
    {
        /// <summary>
        /// Get list of system settings
        /// </summary>
        /// <returns></returns>
        [Route("SystemSettings")]
        [HttpGet]
        [ResponseType(typeof(List<SystemSettings>))]
        public IHttpActionResult GetSystemSettings()
        {
            return Json(api.GetSystemSettings());
        }
    }
}
