/*
 * Exposes input data and an input operation under the Input prefix. Each action passes its query
 * values unchanged to the inherited api object and returns that result serialized as JSON. Every
 * action requires an authenticated caller.
 */
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;
using VelriRex.API.RESTful.Models.ResponseType;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("Input")]
    public class InputController : BaseRestApiController
    {
        [Route("Inputs")]
        [HttpGet]
        [ResponseType(typeof(List<InputInfo>))]
        public IHttpActionResult GetInputs()
        {
            return Json(api.GetInputs());
        }

        /// <summary>
        /// Id has no default value, so the query string must include it for Web API to select this
        /// action. The lookup call itself takes no arguments.
        /// </summary>
        [Route("InputsLookup")]
        [HttpGet]
        [ResponseType(typeof(List<InputsLookup>))]
        public IHttpActionResult Get(int Id)
        {
            return Json(api.GetInputsLookup());
        }

        [Route("InputControlList")]
        [HttpGet]
        [ResponseType(typeof(List<InputControl>))]
        public IHttpActionResult GetInputControlList()
        {
            return Json(api.GetInputControlList());
        }

        [Route("InputOperation")]
        [HttpGet]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult InputOperation(ushort pPanelNo, ushort pInputNo, string pInputName, bool pEnable,
            ushort pOperation)
        {
            return Json(api.InputOperation(pPanelNo, pInputNo, pInputName, pEnable, pOperation));
        }

    }
}
