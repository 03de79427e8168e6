/*
 * Reads badge custom-field definitions and values, and updates one field of one badge, under the
 * CustomFields prefix and only for authorized callers. A badge is addressed by the pair Facility
 * and Badge. Each action hands its arguments to the inherited api object and returns its result as
 * JSON.
 */
using VelriRex.API.RESTful.Models.ResponseType;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("CustomFields")]
    public class CustomFieldsController : BaseRestApiController
    {
        [Route("UpdateBadgeCustomField")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult UpdateBadgeCustomField(ushort Facility, ulong Badge, ushort FieldId, string FieldValue)
        {
            return Json(api.UpdateBadgeCustomField(Facility, Badge, FieldId, FieldValue));
        }

		[Route("UserFieldDef")]
		[HttpGet]
		[ResponseType(typeof(List<UserFieldDef>))]
		public IHttpActionResult GetUserFieldDef()
		{
			return Json(api.GetUserFieldDef());
		}

		[Route("UserFields")]
		[HttpGet]
		[ResponseType(typeof(List<UserField2>))]
		public IHttpActionResult GetUserFields(ushort Facility, ulong Badge)
		{
			return Json(api.GetUserFields(Facility, Badge));
		}
	}
}
