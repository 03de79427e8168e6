/*
 * Manages holidays for authorized callers under the Holidays prefix. It forwards a named holiday
 * operation, lists holidays, and lists the time block indexes of the calendar chosen by
 * HolidayCalendarNo. Each action returns the inherited api object's result as JSON.
 */
using VelriRex.API.RESTful.Models.ResponseType;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("Holidays")]
    public class HolidayController : BaseRestApiController
    {
		[Route("HolidaysOperation")]
		[HttpPost]
		[ResponseType(typeof(IntResultZero))]
		public IHttpActionResult HolidaysOperation(string HolidayName, int HolidayCalendarNo, ushort Operation)
		{
			return Json(api.HolidaysOperation(HolidayName, HolidayCalendarNo, Operation));
		}

		[Route("Holidays")]
		[HttpGet]
		[ResponseType(typeof(List<HolidayLookup>))]
		public IHttpActionResult GetHolidays()
		{
			return Json(api.GetHolidays());
		}

		[Route("HolidayTimeBlockIndex")]
		[HttpGet]
		[ResponseType(typeof(List<TimeBlockIndexLookup>))]
		public IHttpActionResult GetHolidayTimeBlockIndex(int HolidayCalendarNo)
		{
			return Json(api.GetHolidayTimeBlockIndex(HolidayCalendarNo));
		}
	}
}
