/*
 * Lists facility maps and map device types, replaces a map's image, and forwards map point
 * operations, for authorized callers under the FacilityMaps prefix. ChangeFacilityMap is the only
 * action that reads the request itself instead of bound parameters. The other actions return the
 * api result as JSON.
 */
using VelriRex.API.RESTful.Models.ResponseType;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web;
using System.Net;
using System.Drawing;
using System.IO;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("FacilityMaps")]
    public class FacilityMapsController : BaseRestApiController
    {
        [Route("FacilityMaps")]
        [HttpGet]
        [ResponseType(typeof(List<FacilityMapModel>))]
        public IHttpActionResult GetFacilityMaps()
        {
            return Json(api.GetFacilityMaps());
        }

        [Route("MapDeviceType")]
        [HttpGet]
        [ResponseType(typeof(List<MapDeviceType>))]
        public IHttpActionResult GetMapDeviceType()
        {
            return Json(api.GetMapDeviceType());
        }

        [Route("ChangeFacilityMap"), HttpPost]
        [ResponseType(typeof(int))]
        public IHttpActionResult ChangeFacilityMap(int MapNo)
        {
            Image GetNewMap()
            {
                // The image comes from the uploaded file named newmap. When no such file exists,
                // the local function returns null.
                Stream fileConent = System.Web.HttpContext.Current.Request.Files["newmap"]?.InputStream;
                if (fileConent != null)
                    return Image.FromStream(fileConent);
                return null;
            }

            var result = GetNewMap();
            // A missing upload yields 400 Bad Request. Otherwise the image is disposed after the
            // api call, and the result is returned with status 200 as content rather than through
            // Json.
            if (result != null)
                using (result)
                    return Content(HttpStatusCode.OK, api.ChangeFacilityMap(MapNo, result));
            else
                return BadRequest();
        }

        [Route("FacilityMapPointOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult FacilityMapPointOperation(ushort pMapID, ushort pPanelNo, ushort pMapDeviecType, ushort pDeviceNo,
            float pPointX, float pPointY, ushort pOperation)
        {
            return Json(api.FacilityMapPointOperation(pMapID, pPanelNo, pMapDeviecType, pDeviceNo, pPointX, pPointY, pOperation));
        }
    }
}
