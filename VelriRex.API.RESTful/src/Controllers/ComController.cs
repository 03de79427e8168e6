/*
 * Serves lookup lists for communication servers, ports, UTC zones, baud rates and channel types
 * under the Com prefix, and only for authorized callers. Each read action calls the matching
 * getter on the inherited api object. The two operation actions pass every query argument,
 * pOperation included, straight through in declared order. All of them return the api result as
 * JSON.
 */
using System;
using VelriRex.API.RESTful.Models.ResponseType;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("Com")]
    public class ComController : BaseRestApiController
    {
        [Route("ComServer")]
        [HttpGet]
        [ResponseType(typeof(List<ComServerLookup>))]
        public IHttpActionResult GetComServer()
        {
            return Json(api.GetComServer());
        }

		[Route("ComPort")]
		[HttpGet]
		[ResponseType(typeof(List<ComPortModel>))]
		public IHttpActionResult GetComPort()
		{
			return Json(api.GetComPort());
		}

		[Route("ComUTCZone")]
		[HttpGet]
		[ResponseType(typeof(List<ComUTCZoneLookup>))]
		public IHttpActionResult GetComUTCZone()
		{
			return Json(api.GetComUTCZone());
		}

		[Route("ComBAUD")]
		[HttpGet]
		[ResponseType(typeof(List<ComBAUDLookup>))]
		public IHttpActionResult GetComBAUD()
		{
			return Json(api.GetComBAUD());
		}

		[Route("ComTypeList")]
		[HttpGet]
		[ResponseType(typeof(List<ComTypeListLookup>))]
		public IHttpActionResult GetComTypeList()
		{
			return Json(api.GetComTypeList());
		}

		[Route("ComServerOperaton")]
		[HttpGet]
		[ResponseType(typeof(IntResultZero))]
		public IHttpActionResult ComServerOperaton(String pDescription, String pUNCName, int pZENMEZONo, ushort pOperation)
		{
			// The route and the method name keep the spelling ComServerOperaton, so clients must
			// call that exact path.
			return Json(api.ComServerOperaton(pDescription, pUNCName, pZENMEZONo, pOperation));
		}

		[Route("ComChannelOperation")]
		[HttpGet]
		[ResponseType(typeof(IntResultZero))]
		public IHttpActionResult ComChannelOperation(ushort pZENMEZONo, ushort pComport, ushort pComType, int pBAUDRate, String pIPAddress, ushort pUTCZone, ushort pOperation)
		{
			return Json(api.ComChannelOperation(pZENMEZONo, pComport, pComType, pBAUDRate, pIPAddress, pUTCZone, pOperation));
		}

		[Route("APIPanelDevicePair")]
		[HttpGet]
		[ResponseType(typeof(APIPanelDevicePairModel))]
		public IHttpActionResult APIPanelDevicePair()
		{
			// Unlike the other actions, this one does not call the api object; it serializes a
			// newly built APIPanelDevicePair.
			return Json(new APIPanelDevicePair());
		}
	}
}
