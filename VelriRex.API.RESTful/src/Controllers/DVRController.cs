/*
 * Lists DVR servers, their cameras and the server types, and forwards DVR server changes, for
 * authorized callers under the DVR prefix. Cameras are fetched per server by that server's Guid.
 * All results come unchanged from the inherited api object.
 */
using VelriRex.API.RESTful.Models.ResponseType;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;
using System;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("DVR")]
    public class DVRController : BaseRestApiController
    {
		[Route("DVRServer")]
		[HttpGet]
		[ResponseType(typeof(List<DVRServer>))]
		public IHttpActionResult GetDVRServer()
		{
			return Json(api.GetDVRServer());
		}

		[Route("DVRCamera")]
		[HttpGet]
		[ResponseType(typeof(List<DVRCamera>))]
		public IHttpActionResult GetDVRCamera(Guid DVRServerID)
		{
			return Json(api.GetDVRCamera(DVRServerID));
		}

		[Route("DVRServerType")]
		[HttpGet]
		[ResponseType(typeof(List<DVRServerTypeLookup>))]
		public IHttpActionResult GetDVRServerType()
		{
			return Json(api.GetDVRServerType());
		}

		[Route("DVRServerOperation")]
		[HttpPost]
		[ResponseType(typeof(IntResultZero))]
		public IHttpActionResult DVRServerOperation(ushort pDVRServerType, String pDVRServerIP, Boolean pIsEnabled, String pDVRServrName,
			Guid pDVRServerID, ushort pDVRServerTimeZone, String pDVRUserName, String pPassword, Boolean pNotification, ushort pOperation)
		{
			// Every parameter is a simple type, so Web API binds each one from the query string
			// even on this POST. They are passed on in declared order.
			return Json(api.DVRServerOperation(pDVRServerType,pDVRServerIP,pIsEnabled,pDVRServrName,pDVRServerID,pDVRServerTimeZone,
				pDVRUserName,pPassword,pNotification,pOperation));
		}
	}
}
