/*
 * Sets a panel's facility codes for authorized callers under the FacilityCodes prefix. The panel
 * number, ten codes Fac1 to Fac10 and an operation value arrive as query arguments. They go to the
 * inherited api object, and its result is returned.
 */
using VelriRex.API.RESTful.Models.ResponseType;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("FacilityCodes")]
    public class FacilityCodeController : BaseRestApiController
    {
		[Route("FacilityCodesConfiguration")]
		[HttpPost]
		[ResponseType(typeof(IntResultZero))]
		public IHttpActionResult FacilityCodesConfiguration(int PanelNo, int Fac1, int Fac2, int Fac3, int Fac4, int Fac5,
			int Fac6, int Fac7, int Fac8, int Fac9, int Fac10, ushort Operation)
		{
			return Json(api.FacilityCodesConfiguration(PanelNo,  Fac1,  Fac2,  Fac3,  Fac4,  Fac5, Fac6,  Fac7,  Fac8, Fac9,  Fac10,  Operation));
		}
	}
}
