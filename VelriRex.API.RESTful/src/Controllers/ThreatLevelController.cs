using VelriRex.API.RESTful.Models.ResponseType;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    /// <summary>
    /// Threat controller
    /// </summary>
    [Authorize]
    [RoutePrefix("ThreatLevel")]
    public class ThreatLevelController : BaseRestApiController
    {
        /// <summary>
        /// Get list of threat level categories
        /// </summary>
        /// <returns></returns>
        [Route("ThreatLevelCategories")]
        [HttpGet]
        [ResponseType(typeof (List<ThreatLevelCategory>))]
        public IHttpActionResult GetThreatLevelCategories()
        {
            return Json(api.GetThreatLevelCategories());
        }

        /// <summary>
        /// Get list of threat level
        /// </summary>
        /// <returns></returns>
        [Route("ThreatLevels")]
        [HttpGet]
        [ResponseType(typeof(List<ThreatLevelModel>))]
        public IHttpActionResult GetThreatLevels()
        {
            return Json(api.GetThreatLevels());
        }

        /// <summary>
        /// Get currently activated threat level
        /// </summary>
        /// <returns></returns>
        [Route("ActiveThreatLevels")]
        [HttpGet]
        [ResponseType(typeof(List<ThreatLevelModel>))]
        public IHttpActionResult GetActiveThreatLevels()
        {
            return Json(api.GetActiveThreatLevels());
        }

        /// <summary>
        /// Perform operation on selected threat level
        /// </summary>
        /// <param name="ThreatLevelName"></param>
        /// <param name="ThreatLevelNo"></param>
        /// <param name="LockdownAreaNo"></param>
        /// <param name="DenyAccess"></param>
        /// <param name="CategoryNumber"></param>
        /// <param name="CategoryName"></param>
        /// <param name="CategoryAssign"></param>
        /// <param name="Operation"></param>
        /// <returns></returns>
        [Route("ThreatLevelAreaOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult ThreatLevelAreaOperation(string ThreatLevelName, int ThreatLevelNo, int LockdownAreaNo, bool DenyAccess, int CategoryNumber,
                 string CategoryName, bool CategoryAssign, UInt16 Operation)
        {
            return Json(api.ThreatLevelAreaOperation(ThreatLevelName, ThreatLevelNo, LockdownAreaNo, DenyAccess, CategoryNumber, CategoryName, CategoryAssign, Operation));
        }

        /// <summary>
        /// Activate selecetd threat level
        /// </summary>
        /// <param name="LevelNo"></param>
        /// <param name="Activate"></param>
        /// <returns></returns>
        [Route("ThreatLevelActivate")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult ThreatLevelActivate(UInt16 LevelNo, bool Activate)
        {
            return Json(api.ThreatLevelActivate(LevelNo, Activate));
        }
    }
}
