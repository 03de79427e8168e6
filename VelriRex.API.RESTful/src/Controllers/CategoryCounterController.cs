/*
 * Exposes category-counter data and commands over HTTP under the CategoryCounters prefix, and only
 * for authorized callers. Each action passes its query or body arguments unchanged to the
 * inherited api object and wraps what it returns with Json. Results and error codes therefore come
 * from that object, not from this controller.
 */
using VelriRex.API.RESTful.Models.ResponseType;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;
using VelriRex.KnownObjects.API;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("CategoryCounters")]
    public class CategoryCounterController : BaseRestApiController
    {
        [Route("CategoryCounter")]
        [HttpGet]
        [ResponseType(typeof(List<CategoryCounter>))]
        public IHttpActionResult GetCategoryCounter(int PnlRef = 0, int ProgNo = 0)
        {
            // Both arguments default to 0 when they are left out of the query string, and that 0
            // is passed on as it is.
            return Json(api.GetCategoryCounter(PnlRef, ProgNo));
        }

		[Route("CatControlList")]
		[HttpGet]
		[ResponseType(typeof(List<CatControlListLookup>))]
		public IHttpActionResult GetCatControlList()
		{
			return Json(api.GetCatControlList());
		}

		[Route("GetCategoryCounters")]
		[HttpGet]
		[ResponseType(typeof(List<CategoryCounter2>))]
		public IHttpActionResult GetCategoryCounters()
		{
			return Json(api.GetCategoryCounters());
		}

		[Route("GetCategoryCounterDetails")]
		[HttpGet]
		[ResponseType(typeof(List<CategoryCounterDetails>))]
		public IHttpActionResult GetCategoryCounterDetails(ushort pPanelNo)
		{
			return Json(api.GetCategoryCounterDetails(pPanelNo));
		}

		[Route("CategoryCounterOperation")]
		[HttpGet]
		[ResponseType(typeof(IntResultZero))]
		public IHttpActionResult CategoryCounterOperation(ushort pPanelNo, ushort pOperation, [FromUri] List<APICategoryCounter> aPICategoryCounters)
		{
			// Although this is a GET, the list is bound from the query string through FromUri
			// rather than from a request body.
			return Json(api.CategoryCounterOperation(pPanelNo, pOperation, aPICategoryCounters));
		}

		[Route("CategoryPresetControl")]
		[HttpPost]
		[ResponseType(typeof(IntResultZero))]
		public IHttpActionResult CategoryPresetControl(CategoryPresetControl CatPresetControl)
		{
			return Json(api.CategoryPresetControl(CatPresetControl));
		}
	}
}
