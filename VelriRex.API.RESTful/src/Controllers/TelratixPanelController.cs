/*
 * Handles Telratix panels under the TelratixPanel prefix. Six GET actions return status, area
 * lists, panel types, panels, area types and workstations. Five POST actions forward area, panel,
 * zone and relay changes. Every action requires authorization, passes its query values unchanged
 * and in declared order to the same-named method on the inherited api object, and returns the
 * result through Json.
 */
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;
using VelriRex.API.RESTful.Models.ResponseType;
using VelriRex.API.RESTful.Services;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("TelratixPanel")]
    public class TelratixPanelController : BaseRestApiController
    {
        [Route("TelratixStatus")]
        [HttpGet]
        [ResponseType(typeof(List<TelratixStatusModel>))]
        public IHttpActionResult GetTelratixStatus()
        {
            return Json(api.GetTelratixStatus());
        }

        /// <summary>
        /// PnlNo defaults to 0 when the query omits it.
        /// </summary>
        [Route("TelratixAreaList")]
        [HttpGet]
        [ResponseType(typeof(List<TelratixAreaListModel>))]
        public IHttpActionResult GetTelratixAreaList(int PnlNo = 0)
        {
            return Json(api.GetTelratixAreaList(PnlNo));
        }

        [Route("TelratixPanelType")]
        [HttpGet]
        [ResponseType(typeof(List<TelratixPanelType>))]
        public IHttpActionResult GetTelratixPanelType()
        {
            return Json(api.GetTelratixPanelType());
        }

        [Route("TelratixPanel")]
        [HttpGet]
        [ResponseType(typeof(List<TelratixPanel>))]
        public IHttpActionResult GetTelratixPanel()
        {
            return Json(api.GetTelratixPanel());
        }

        [Route("TelratixAreaType")]
        [HttpGet]
        [ResponseType(typeof(List<TelratixAreaType>))]
        public IHttpActionResult GetTelratixAreaType()
        {
            return Json(api.GetTelratixAreaType());
        }

        [Route("TelratixWorkstation")]
        [HttpGet]
        [ResponseType(typeof(List<TelratixWorkstation>))]
        public IHttpActionResult GetTelratixWorkstation()
        {
            return Json(api.GetTelratixWorkstation());
        }
        
        /// <summary>
        /// Takes a panel number, an Areas value and a single boolean, BArmDisarm, all from the
        /// query string.
        /// </summary>
        [Route("TelratixAreaOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult TelratixAreaOperation(ushort Panel, ushort Areas, bool BArmDisarm)
        {
            return Json(api.TelratixAreaOperation(Panel, Areas, BArmDisarm));
        }

        /// <summary>
        /// All nine values bind from the query string, including pSecurityCode, so the code travels
        /// in the request URI rather than in the body.
        /// </summary>
        [Route("TELRATIXPanelOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult TELRATIXPanelOperation(
            ushort pTelratixPanelType, 
            ushort pPanelNo, 
            string pPanelName, 
            bool pEnable, 
            string pSecurityCode,
            ushort pWorkstation, 
            ushort pConnType, 
            string pNetAddress,
            ushort pOperation)
        {
            return Json(api.TELRATIXPanelOperation(pTelratixPanelType, pPanelNo, pPanelName, pEnable, pSecurityCode, pWorkstation, pConnType, pNetAddress, pOperation));
        }
        
        /// <summary>
        /// Sends one area's fields on a Telratix panel together with pUseRelayCtrl,
        /// pUseAccessCtrlPnl, pPanelNo and pRelayNo. The controller does not relate these values to
        /// each other.
        /// </summary>
        [Route("TELRATIXAreaOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult TELRATIXAreaOperation(
            ushort pTelratixPanelNo,
            ushort pAreaNo,
            string pAreaName,
            bool pIsConfigured,
            ushort pAreaType,
            ushort pManualCtrlPriv,
            bool pUseRelayCtrl,
            bool pUseAccessCtrlPnl,
            ushort pPanelNo,
            ushort pRelayNo)
        {
            return Json(api.TELRATIXAreaOperation(pTelratixPanelNo, pAreaNo, pAreaName, pIsConfigured, pAreaType, pManualCtrlPriv, pUseRelayCtrl, pUseAccessCtrlPnl, pPanelNo, pRelayNo));
        }

        /// <summary>
        /// Takes a zone number and name, an area number on the given Telratix panel, and a
        /// configured flag.
        /// </summary>
        [Route("NAPCOzoneOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult NAPCOzoneOperation(
            ushort pTelratixPanelNo, 
            ushort pZoneNo, 
            string pZoneName,
            ushort pAreaNo,
            bool pIsConfigured)
        {
            return Json(api.NAPCOzoneOperation(pTelratixPanelNo, pZoneNo, pZoneName, pAreaNo, pIsConfigured));
        }
        
        /// <summary>
        /// Has the same shape as the zone call without the area: panel number, relay number, name
        /// and configured flag, passed in that order.
        /// </summary>
        [Route("TELRATIXRelayOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult TELRATIXRelayOperation(
            ushort pTelratixPanelNo, 
            ushort pRelayNo, 
            string pRelayName, 
            bool pIsConfigured)
        {
            return Json(api.TELRATIXRelayOperation(pTelratixPanelNo, pRelayNo, pRelayName, pIsConfigured));
        }


    }
}
