/*
 * Reports panels, usage, status and local time, and applies panel changes, under the Panel prefix
 * for authorized callers. RequestPanelStatus and PanelStatus are separate calls on the api object:
 * one takes a request flag and the other returns a status list. The controller keeps no state of
 * its own between them.
 */
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;
using VelriRex.API.RESTful.Models.ResponseType;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("Panel")]
    public class PanelController : BaseRestApiController
    {
        [Route("Panels")]
        [HttpGet]
        [ResponseType(typeof(List<Panel>))]
        public IHttpActionResult GetPanels()
        {
            return Json(api.GetPanels());
        }

        [Route("Usage")]
        [HttpGet]
        [ResponseType(typeof(PanelUsage))]
        public IHttpActionResult GetUsage(int Type, int Param)
        {
            return Json(api.GetUsage(Type, Param));
        }

        /// <summary>
        /// RequestWirelessStatus defaults to false when the query omits it.
        /// </summary>
        [Route("RequestPanelStatus")]
        [HttpGet]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult RequestPanelStatus(bool RequestWirelessStatus = false)
        {
            return Json(api.RequestPanelStatus(RequestWirelessStatus));
        }

        [Route("PanelStatus")]
        [HttpGet]
        [ResponseType(typeof(List<PanelStatus>))]
        public IHttpActionResult GetPanelStatus()
        {
            return Json(api.GetPanelStatus());
        }

        [Route("PanelLocalTime")]
        [HttpGet]
        [ResponseType(typeof(PanelLocalTime))]
        public IHttpActionResult GetPanelLocalTime(int PnlNo)
        {
            return Json(api.GetPanelLocalTime(PnlNo));
        }
        
        [Route("PanelOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult PanelOperation(ushort Panel, bool Enabled)
        {
            return Json(api.PanelOperation(Panel, Enabled));
        }
        
        /// <summary>
        /// Both PanelOperation actions share this route and verb. Web API chooses between them by
        /// which parameter names the query string supplies. A request carrying only Panel and
        /// Enabled matches the first, and one carrying the six p-prefixed values matches the
        /// second.
        /// </summary>
        [Route("PanelOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult PanelOperation(ushort pZENMEZONo, ushort pComPortNo, ushort pPanelNo,
            string pPanelName, ushort pPanelAddress, ushort pOperation)
        {
            return Json(api.PanelOperation(pZENMEZONo, pComPortNo, pPanelNo, pPanelName, pPanelAddress, pOperation));
        }
        


    }
}
