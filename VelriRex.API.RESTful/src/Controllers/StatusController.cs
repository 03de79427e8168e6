using VelriRex.API.RESTful.Models.ResponseType;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    /// <summary>
    /// Status API controller
    /// </summary>
    [Authorize]
    [RoutePrefix("Status")]
    public class StatusController : BaseRestApiController
    {
        /// <summary>
        /// Get list of stations
        /// </summary>
        /// <returns></returns>
        [Route("Stations")]
        [HttpGet]
        [ResponseType(typeof(List<StationModel>))]
        public IHttpActionResult GetStations()
        {
            return Json(api.GetStations());
        }

        /// <summary>
        /// Get list of servers
        /// </summary>
        /// <returns></returns>
        [Route("Servers")]
        [HttpGet]
        [ResponseType(typeof(List<ServerModel>))]
        public IHttpActionResult GetServers()
        {
            return Json(api.GetServers());
        }

        /// <summary>
        /// Get list of workstations
        /// </summary>
        /// <returns></returns>
        [Route("Workstations")]
        [HttpGet]
        [ResponseType(typeof(List<WorkstationLookup>))]
        public IHttpActionResult GetWorkstations()
        {
            return Json(api.GetWorkstations());
        }

        /// <summary>
        /// Get list of status definitiion
        /// </summary>
        /// <returns></returns>
        [Route("GetStatusDefinition")]
        [HttpGet]
        [ResponseType(typeof(List<GetStatusDefinition>))]
        public IHttpActionResult GetStatusDefinition()
        {
            return Json(api.GetStatusDefinition());
        }

        /// <summary>
        /// Get type of status
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        [Route("GetStatus")]
        [HttpGet]
        [ResponseType(typeof(List<GetStatus>))]
        public IHttpActionResult GetStatus(int type)
        {
            return Json(api.GetStatus(type));
        }
    }
}
