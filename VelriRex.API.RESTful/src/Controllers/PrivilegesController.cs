/*
 * Serves read-only privilege lookups under the Privileges prefix to authenticated callers. It
 * passes each request to the inherited api object and returns the result as JSON.
 */
using VelriRex.API.RESTful.Models.ResponseType;
using System;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("Privileges")]
    public class PrivilegesController : BaseRestApiController
    {
        [Route("AllScreens")]
        [HttpGet]
        [ResponseType(typeof(List<Screen>))]
        public IHttpActionResult GetAllScreens()
        {
            return Json(api.GetAllScreens());
        }

        [Route("AllPrivilegesByRoleId")]
        [HttpGet]
        [ResponseType(typeof(List<RolePrivilege>))]
        public IHttpActionResult GetAllPrivilegesByRoleId(Guid RoleId)
        {
            // RoleId comes from the request as a Guid and is handed on unchanged.
            return Json(api.GetAllPrivilegesByRoleId(RoleId));
        }
    }
}
