/*
 * Exposes GET endpoints under the Inlist prefix. Each one forwards query-string values for panel,
 * reader, badges or a filter to the inherited api object and returns the result as JSON.
 */
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;
using VelriRex.API.RESTful.Models.ResponseType;
using VelriRex.KnownObjects.API;

namespace VelriRex.API.RESTful.Controllers
{
    /// <summary>
    /// Only authenticated callers reach these actions.
    /// </summary>
    [Authorize]
    [RoutePrefix("Inlist")]
    public class InlistController : BaseRestApiController
    {

        #region Public Methods

        [Route("InlistAllQuery")]
        [HttpGet]
        [ResponseType(typeof(List<InlistAllQuery>))]
        public IHttpActionResult InlistAllQuery()
        {
            // Passes null in place of a filter, so both InlistAllQuery routes share one api call.
            var returnData = api.InlistAllQuery(null);
            return Json(returnData);
        }

        /// <summary>
        /// This overload shares its name with the one above and is told apart by its route. The
        /// filter is bound from the query string.
        /// </summary>
        [Route("InlistAllQueryFilter")]
        [HttpGet]
        [ResponseType(typeof(List<InlistAllQueryFilter>))]
        public IHttpActionResult InlistAllQuery([FromUri]InListFilterParam inListFilter)
        {
            var returnData = api.InlistAllQuery(inListFilter);
            return Json(returnData);
        }

        [Route("InlistQuery")]
        [HttpGet]
        [ResponseType(typeof(List<InlistQuery>))]
        public IHttpActionResult InlistQuery(ushort Panel, ushort Reader)
        {
            var returnData = api.InlistQuery(Panel, Reader);
            return Json(returnData);
        }

        [Route("InlistQueryByBadge")]
        [HttpGet]
        [ResponseType(typeof(InlistQueryBadgeListModel))]
        public IHttpActionResult InlistQueryByBadge(ushort Panel, ushort Reader, [FromUri]ulong[] BadgeList)
        {
            int result;
            ushort updatedBadges;
            // The api call returns a status code and writes the updated-badge count to the out
            // variable.
            result = api.InlistQuery(Panel, Reader, BadgeList, out updatedBadges);
            // These serialize as properties named result and updatedBadges.
            var returnData = new { result, updatedBadges};
            return Json(returnData);
        }

        #endregion Public Methods

    }
}
