using VelriRex.API.RESTful.Models.ResponseType;
using System;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    /// <summary>
    /// Scripts controller
    /// </summary>
    [Authorize]
    [RoutePrefix("Scripts")]
    public class ScriptsController : BaseRestApiController
    {
        /// <summary>
        /// Get list of user scripts
        /// </summary>
        /// <returns></returns>
        [Route("Scripts")]
        [HttpGet]
        [ResponseType(typeof(System.Collections.Generic.List<ScriptModel>))]
        public IHttpActionResult GetScripts()
        {
            return Json(api.GetScripts());
        }

        /// <summary>
        /// Get list of SMS Providers
        /// </summary>
        /// <returns></returns>
        [Route("SMSProvider")]
        [HttpGet]
        [ResponseType(typeof(System.Collections.Generic.List<SMSProvider>))]
        public IHttpActionResult GetSMSProvider()
        {
            return Json(api.GetSMSProvider());
        }

        /// <summary>
        /// Excecute Script by scriptNo
        /// </summary>
        /// <param name="ScriptNo"></param>
        /// <returns></returns>
        [Route("ExcecuteScript")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult ExcecuteScript(UInt16 ScriptNo)
        {
            return Json(api.ExcecuteScript(ScriptNo));
        }
    }
}
