using VelriRex.API.RESTful.Models.ResponseType;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Data.SqlClient;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    /// <summary>
    /// Shunt controller
    /// </summary>
    [Authorize]
    [RoutePrefix("ShuntGroups")]
    public class ShuntGroupsController : BaseRestApiController
    {
        /// <summary>
        /// Get shunt group list
        /// </summary>
        /// <returns></returns>
        [Route("ShuntGroups")]
        [HttpGet]
        [ResponseType(typeof(List<ShuntGroups>))]
        public IHttpActionResult ShuntGroups()
        {
            return Json(api.GetShuntGroups());
        }

        /// <summary>
        /// Perform operation on selected shunt group
        /// </summary>
        /// <param name="PrevShuntGroupNo"></param>
        /// <param name="PrevShuntGroupId"></param>
        /// <param name="Description"></param>
        /// <param name="PanelInputsList"></param>
        /// <param name="Operation"></param>
        /// <returns></returns>
        [Route("ShuntGroupsConfiguration")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult ShuntGroupsConfiguration(Int32 PrevShuntGroupNo, Guid PrevShuntGroupId, string Description, List<APIPanelDevicePair> PanelInputsList, UInt16 Operation)
        {
            return Json(api.ShuntGroupsConfiguration(PrevShuntGroupNo, PrevShuntGroupId, Description, PanelInputsList, Operation));
        }

        /// <summary>
        /// Change status of shunt group
        /// </summary>
        /// <param name="ShuntGroupNo"></param>
        /// <param name="BActive"></param>
        /// <returns></returns>
        [Route("ShuntGroupOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult ShuntGroupOperation(UInt16 ShuntGroupNo, UInt16 BActive)
        {
            return Json(api.ShuntGroupOperation(ShuntGroupNo, BActive));
        }
    }
}
