/*
 * Lists lockdown areas, APB areas and lockdown status, and applies lockdown changes, under the
 * Lockdown prefix. Each action hands its query parameters straight to the inherited api object and
 * returns the result through Json, with no checks of its own. Authorization is required for every
 * route.
 */
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;
using VelriRex.API.RESTful.Models.ResponseType;
using VelriRex.API.RESTful.Services;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("Lockdown")]
    public class LockdownController : BaseRestApiController
    {
        [Route("LockdownAreas")]
        [HttpGet]
        [ResponseType(typeof(List<LockdownArea>))]
        public IHttpActionResult GetLockdownAreas()
        {
            return Json(api.GetLockdownAreas());
        }

        [Route("LockdownAPBAreas")]
        [HttpGet]
        [ResponseType(typeof(List<LockdownAPBArea>))]
        public IHttpActionResult GetLockdownAPBAreas()
        {
            return Json(api.GetLockdownAPBAreas());
        }

        [Route("LockdownStatus")]
        [HttpGet]
        [ResponseType(typeof(List<LockdownStatus>))]
        public IHttpActionResult GetLockdownStatus()
        {
            return Json(api.GetLockdownStatus());
        }

        /// <summary>
        /// Takes an area name and number plus a panel and reader pair, with UseReader passed
        /// alongside. All six values come from the query string and reach LockdownAreaOperation in
        /// the same order.
        /// </summary>
        [Route("LockdownAreaOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult LockdownAreaOperation(string LockdownAreaName, int LockdownAreaNo,
            int PanelNo, int ReaderNo, bool UseReader, ushort Operation)
        {
            return Json(api.LockdownAreaOperation(LockdownAreaName, LockdownAreaNo, PanelNo, ReaderNo, UseReader, Operation));
        }
        
        
        /// <summary>
        /// Targets one area by number, with LockEnable as the only other value sent.
        /// </summary>
        [Route("LockdownArea")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult LockdownArea(ushort AreaNo, bool LockEnable)
        {
            return Json(api.LockdownArea(AreaNo, LockEnable));
        }
        
        
        [Route("LockdownAPBArea")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult LockdownAPBArea(ushort AreaNo, bool BLock)
        {
            return Json(api.LockdownAPBArea(AreaNo, BLock));
        }

    }
}
