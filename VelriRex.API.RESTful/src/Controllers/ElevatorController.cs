/*
 * Reads elevator facilities, types, servers and floors, and forwards configuration of floors,
 * servers and facilities, for authorized callers under the Elevator prefix. The three
 * configuration actions are POSTs whose simple arguments come from the query string. Each passes
 * them in declared order to the matching api method and returns its result as JSON. Floor and
 * server configuration both take an ElevFacilityNo.
 */
using VelriRex.API.RESTful.Models.ResponseType;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;
using System;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("Elevator")]
    public class ElevatorController : BaseRestApiController
    {
		[Route("ElevatorFacilities")]
		[HttpGet]
		[ResponseType(typeof(List<ElevatorFacilities>))]
		public IHttpActionResult GetElevatorFacilities()
		{
			return Json(api.GetElevatorFacilities());
		}

		[Route("ElevatorType")]
		[HttpGet]
		[ResponseType(typeof(List<ElevatorType>))]
		public IHttpActionResult GetElevatorType()
		{
			return Json(api.GetElevatorType());
		}

		[Route("ElevatorServers")]
		[HttpGet]
		[ResponseType(typeof(List<ElevatorServerModel>))]
		public IHttpActionResult GetElevatorServers()
		{
			return Json(api.GetElevatorServers());
		}

		[Route("ElevatorFloors")]
		[HttpGet]
		[ResponseType(typeof(List<ElevatorFloorModel>))]
		public IHttpActionResult GetElevatorFloors()
		{
			return Json(api.GetElevatorFloors());
		}

		[Route("ElevatorFloorConfiguration")]
		[HttpPost]
		[ResponseType(typeof(IntResultZero))]
		public IHttpActionResult ElevatorFloorConfiguration(Guid PrevElevFloorId, int ElevFloorNo, int ElevFacilityNo, 
			String ElevFloorName, ushort Operation, bool FrontDoor = false, bool RearDoor = false)
			{
			// FrontDoor and RearDoor default to false, so if a request leaves them out, false is
			// sent for both doors.
			return Json(api.ElevatorFloorConfiguration(PrevElevFloorId, ElevFloorNo, ElevFacilityNo, ElevFloorName, 
				Operation, FrontDoor, RearDoor));
		}

		[Route("ElevatorServarConfiguration")]
		[HttpPost]
		[ResponseType(typeof(IntResultZero))]
		public IHttpActionResult ElevatorServarConfiguration(int PrevElevServarNo, Guid PrevElevServerId, 
			String ElevServerName, String ElevIPAddress, int ElevType, int ElevFacilityNo, String Workstation, 
			ushort Operation, int DecMode = 0, bool EnabledPinSecurity = false)
		{
			// The route keeps the spelling ElevatorServarConfiguration, which clients must match.
			// DecMode defaults to 0 and EnabledPinSecurity defaults to false when they are absent.
			return Json(api.ElevatorServarConfiguration(PrevElevServarNo, PrevElevServerId, ElevServerName, ElevIPAddress, 
				ElevType, ElevFacilityNo, Workstation, Operation, DecMode, EnabledPinSecurity));
		}

		[Route("ElevatorFacilityConfiguration")]
		[HttpPost]
		[ResponseType(typeof(IntResultZero))]
		public IHttpActionResult ElevatorFacilityConfiguration(int ElevFacilityNo, Guid ElevFacilityId, 
			String ElevFacilityName, ushort Operation)
		{
			// The facility is given both as a number and as a Guid, and both are passed on.
			return Json(api.ElevatorFacilityConfiguration(ElevFacilityNo, ElevFacilityId, ElevFacilityName, Operation));
		}
	}
}
