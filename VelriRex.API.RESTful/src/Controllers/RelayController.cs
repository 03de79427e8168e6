/*
 * Lists, reads and drives relays under the Relay prefix. Three GET actions return lists, one of
 * them filtered by panel, and two POST actions change relay state or settings. Each action
 * forwards its arguments unchanged to the inherited api object and returns the result as JSON.
 */
using VelriRex.API.RESTful.Models.ResponseType;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("Relay")]
    public class RelayController : BaseRestApiController
    {
        [Route("RelayList")]
        [HttpGet]
        [ResponseType(typeof(List<Relay>))]
        public IHttpActionResult GetRelayList()
        {
            return Json(api.GetRelayList());
        }

        [Route("RelayControlList")]
        [HttpGet]
        [ResponseType(typeof(List<RelayControl>))]
        public IHttpActionResult GetRelayControlList()
        {
            return Json(api.GetRelayControlList());
        }

        [Route("Relays")]
        [HttpGet]
        [ResponseType(typeof(List<RelayInfo>))]
        public IHttpActionResult GetRelays(int PanelNo = 0)
        {
            // If the caller omits PanelNo, the default 0 is forwarded, and this action gives 0 no
            // meaning of its own.
            return Json(api.GetRelays(PanelNo));
        }

        [Route("RelayOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult RelayOperation(ushort Panel, ushort Operation, ushort[] Relays, ushort RelayCount, ushort Seconds, bool RequestStatusAfterManualControl = false)
        {
            // RequestStatusAfterManualControl is false unless supplied.
            return Json(api.RelayOperation(Panel, Operation, Relays, RelayCount, Seconds, RequestStatusAfterManualControl));
        }

        [Route("RelayConfigure")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult RelayConfigure(ushort pPanelNo, ushort pRelayNo, string pRelayName, ushort pEnergTime, bool pEnable, ushort pOperation)
        {
            // The configuration values go to the api's RelayOperation overload that takes a relay
            // name and an enable flag.
            return Json(api.RelayOperation(pPanelNo, pRelayNo, pRelayName, pEnergTime, pEnable, pOperation));
        }
    }
}
