/*
 * Serves the audit trail records between two dates through an authorized GET endpoint, passing
 * both dates unchanged to the api object inherited from BaseRestApiController and returning its
 * result as JSON.
 */
using VelriRex.API.RESTful.Models.ResponseType;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    /// <summary>
    /// Requests without an authenticated user are rejected before the action runs.
    /// </summary>
    [Authorize]
    [RoutePrefix("AuditTrail")]
    public class AuditTrailController : BaseRestApiController
    {
        /// <summary>
        /// Get Audit Trail
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns>List of AuditTrailModel</returns>
        [Route("AuditTrail")]
        [HttpGet]
        [ResponseType(typeof(List<AuditTrailModel>))]
        public IHttpActionResult GetAuditTrail(DateTime StartDate, DateTime EndDate)
        {
            // StartDate and EndDate are bound from the request and forwarded as given.
            return Json(api.GetAuditTrail(StartDate, EndDate));
        }
    }
}
