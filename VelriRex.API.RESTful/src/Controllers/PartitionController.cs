/*
 * Returns all partitions and answers whether an operator has a partition for a screen device type.
 * Both go through the inherited api object and are open only to authorized callers.
 */
using System;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;
using VelriRex.API.RESTful.Models.ResponseType;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("Partitions")]
    public class PartitionController : BaseRestApiController
    {
        [Route("AllPartitions")]
        [HttpGet]
        [ResponseType(typeof(List<Partition>))]
        public IHttpActionResult GetAllPartitions()
        {
            return Json(api.GetAllPartitions());
        }
        
        /// <summary>
        /// CurrentOperatorId must parse from the query string as a Guid.
        /// </summary>
        [Route("IsHavingPartition")]
        [HttpGet]
        [ResponseType(typeof(IsHavingPartitionModel))]
        public IHttpActionResult IsHavingPartition(Guid CurrentOperatorId, int ScreenDeviceType)
        {
            return Json(api.IsHavingPartition(CurrentOperatorId, ScreenDeviceType));
        }

    }
}
