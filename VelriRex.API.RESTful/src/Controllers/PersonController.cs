/*
 * Serves personnel queries under the Personnel route prefix. Each action passes its query-string
 * arguments to the inherited api object and wraps the result with Json. No action keeps state, so
 * they can be called in any order, and only the count action reshapes what the api returns.
 */
using System;
using System.Collections.Generic;
using System.Web.Http;
using VelriRex.API.RESTful.Models;
using System.Web.Http.Description;
using VelriRex.API.RESTful.Models.ResponseType;

namespace VelriRex.API.RESTful.Controllers
{
    /// <summary>
    /// Because [Authorize] is on the class, it covers every action, so unauthenticated requests are
    /// refused before any api call.
    /// </summary>
    [Authorize]
    [RoutePrefix("Personnel")]
    public class PersonController : BaseRestApiController
    {
        [Route("AllPerson")]
        [HttpGet]
        [ResponseType(typeof(List<PersonInfo>))]
        public IHttpActionResult GetAllPerson()
        {
            return Json(api.GetAllPerson());
        }

        [Route("Persons")]
        [HttpGet]
        [ResponseType(typeof(List<PersonInfo>))]
        public IHttpActionResult GetPersons(string FilterOption, string FilterText)
        {
            return Json(api.GetPersons(FilterOption, FilterText));
        }

        [Route("PersonsByPage")]
        [HttpGet]
        [ResponseType(typeof(List<PersonInfo>))]
        public IHttpActionResult GetPersonsByPage(int PageSize, int PageIndex, string SortByColum, int SortOrder, string FilterOption, string FilterText)
        {
            // Paging, sort and filter values are passed on as received, and this action does no
            // range checks of its own.
            return Json(api.GetPersonsByPage(PageSize, PageIndex, SortByColum, SortOrder, FilterOption, FilterText));
        }

        [Route("AllBadgesByPerson")]
        [HttpGet]
        [ResponseType(typeof(List<AllBadgesByPerson>))]
        public IHttpActionResult GetAllBadgesByPerson(Guid PersonId)
        {
            return Json(api.GetAllBadgesByPerson(PersonId));
        }

        [Route("PersonnelAndBadgeCount")]
        [HttpGet]
        [ResponseType(typeof(List<int>))]
        public IHttpActionResult GetPersonnelAndBadgeCount()
        {
            int personnelCount = 0; int badgeCount = 0;
            // Both counts come back through out parameters and are packed in a fixed order,
            // personnel first. For example, 120 people and 45 badges serialize as [120,45].
            api.GetPersonnelAndBadgeCount(out personnelCount, out badgeCount);
            return Json(new List<int>() { personnelCount, badgeCount });
        }

        [Route("PersonnelsCount")]
        [HttpGet]
        [ResponseType(typeof(PersonnelsCount))]
        public IHttpActionResult GetPersonnelsCount()
        {
            return Json(api.GetPersonnelsCount());
        }
    }
}
