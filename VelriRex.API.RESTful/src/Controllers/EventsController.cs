/*
 * Reads events, badge events, pending events and event class definitions, and posts new events,
 * for authorized callers under the Events prefix. Most actions pass their arguments directly to
 * the inherited api object. GetBadgeEvents and the longer PostEvent first turn sentinel defaults
 * into null or Guid.Empty before the call.
 */
using VelriRex.API.RESTful.Models.ResponseType;
using System;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("Events")]
    public class EventsController : BaseRestApiController
    {
		[Route("Events")]
		[HttpGet]
		[ResponseType(typeof(List<EventModel>))]
		public IHttpActionResult GetEvents(DateTime StartDate, DateTime EndDate)
		{
			return Json(api.GetEvents(StartDate, EndDate));
		}

		[Route("BadgeEvents")]
		[HttpGet]
		[ResponseType(typeof(List<BadgeEvent>))]
		public IHttpActionResult GetBadgeEvents(DateTime StartDate, DateTime EndDate, long Badge = 0, int Facility = -1)
		{
			int? LFacility = null;
			long? LBadge = null;
			// The sentinels become null filters: a Facility of -1 or below and a Badge of 0 or
			// below mean no filter. For example, Badge=0&Facility=5 sends a null badge and
			// facility 5.
			if (Facility > -1)
				LFacility = Facility;
			if (Badge > 0)
				LBadge = Badge;
			return Json(api.GetBadgeEvents(StartDate, EndDate, LBadge, LFacility));
		}

		[Route("PendingEvents")]
		[HttpGet]
		[ResponseType(typeof(List<PendingEvent>))]
		public IHttpActionResult GetPendingEvents()
		{
			return Json(api.GetPendingEvents());
		}

		[Route("AlertSubscriberStatus")]
		[HttpGet]
		[ResponseType(typeof(BooleanResultTrue))]
		public IHttpActionResult AlertSubscriberStatus()
		{
			return Json(api.AlertSubscriberStatus);
		}

		[Route("PostEvent")]
		[HttpPost]
		[ResponseType(typeof(BooleanResultTrue))]
		public IHttpActionResult PostEvent(int Cat, String Class, String Description, String Name, 
			bool Pending = false, int Priority = 40, bool RespReq = false)
		{
			return Json(api.PostEvent(Cat, Class, Description, Name, Pending, Priority, RespReq));
		}

		/// <summary>
		/// Both PostEvent overloads share one route. Web API picks the action whose parameters best
		/// match the supplied query values, so supplying PanelNo and the other extra fields selects
		/// this one.
		/// </summary>
		[Route("PostEvent")]
		[HttpPost]
		[ResponseType(typeof(BooleanResultTrue))]
		public IHttpActionResult PostEvent(int Cat, String Class, String Description, String Name, int PanelNo, int DeviceNo, long Badge, 
			int Facility, int Status, bool Pending, int Priority, bool RespReq, Guid? ObjectId = null)
		{
			// A missing ObjectId becomes Guid.Empty so that a non-null value can be passed on.
			if (!ObjectId.HasValue)
				ObjectId = Guid.Empty;
			return Json(api.PostEvent(Cat, Class, Description, Name,  PanelNo,  DeviceNo,  Badge,  Facility,  Status,  Pending,  Priority,
				RespReq,  ObjectId.Value));
		}

		[Route("EventClassDefinations")]
		[HttpGet]
		[ResponseType(typeof(List<EventClassDefinition>))]
		public IHttpActionResult GetEventClassDefs()
		{
			return Json(api.GetEventClassDefs());
		}

	}
}
