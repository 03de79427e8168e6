/*
 * Serves device lookups for authorized callers under the Device prefix. These are status by type,
 * devices by panel and type, priorities, fields per device type, devices and manual privileges.
 * Each action is a single call to the inherited api object, and its result is sent back as JSON.
 */
using VelriRex.API.RESTful.Models.ResponseType;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("Device")]
    public class DeviceController : BaseRestApiController
    {
		[Route("DeviceStatus")]
		[HttpGet]
		[ResponseType(typeof(List<DeviceStatusModel>))]
		public IHttpActionResult GetDeviceStatus(int type)
		{
			return Json(api.GetDeviceStatus(type));
		}

		[Route("DevicesByDeviceType")]
		[HttpGet]
		[ResponseType(typeof(List<DeviceType>))]
		public IHttpActionResult GetDevicesByDeviceType(int PnlNo, int DeviceType)
		{
			return Json(api.GetDevicesByDeviceType(PnlNo, DeviceType));
		}

		[Route("Priority")]
		[HttpGet]
		[ResponseType(typeof(List<Priority>))]
		public IHttpActionResult GetPriority()
		{
			return Json(api.GetPriority());
		}

		[Route("FieldsByDeviceType")]
		[HttpGet]
		[ResponseType(typeof(List<FieldsByDeviceType>))]
		public IHttpActionResult GetFieldsByDeviceType(int DeviceType)
		{
			return Json(api.GetFieldsByDeviceType(DeviceType));
		}

		[Route("Devices")]
		[HttpGet]
		[ResponseType(typeof(List<DeviceModel>))]
		public IHttpActionResult GetDevices(ushort DeviceType)
		{
			// DeviceType is a ushort here, so a negative value or one above 65535 cannot bind. The
			// other actions take DeviceType as an int.
			return Json(api.GetDevices(DeviceType));
		}

		[Route("ManualPrivilege")]
		[HttpGet]
		[ResponseType(typeof(List<ManualPrivilege>))]
		public IHttpActionResult GetManualPrivilege()
		{
			return Json(api.GetManualPrivilege());
		}
	}
}
