using VelriRex.API.RESTful.Models.ResponseType;
using System;
using System.Collections.Generic;
using System.Web.Http;
using VelriRex.API.RESTful.Models.ResponseType;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    /// <summary>
    /// This class contains web api methods related to badge and card access group 
    /// The methods are network specific and will be performed on a network selected by the user at connection time.
    /// </summary>
    /// <example>
    /// Example to create Header data for the REST API client using raw http request
    /// <code>
    /// using (var client = new HttpClient())
    /// {
    ///     //setup client
    ///     client.BaseAddress = new Uri("http://localhost:3800/");
    ///     client.DefaultRequestHeaders.Accept.Clear();
    ///     client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
    ///     client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("bearer", accessToken);
    ///     client.DefaultRequestHeaders.Add("netname", "Example1");
    ///     client.DefaultRequestHeaders.Add("CorrelationID", "6a9566a87f16ff89162a75f290210ad2");
    /// </code>
    /// </example>
    [Authorize, RoutePrefix("Access")]
    public class AccessController : BaseRestApiController
    {
        #region "GET"

        #region AccessReaderByBadge
        /// <summary>
        /// This method returns a list of readers that a user has access.
        /// </summary>
        /// <param name="Badge">User badge.</param>
        /// <param name="Facility">Badge facility.</param>
        /// <returns></returns>
        [Route("AccessReaderByBadge"), HttpGet, ResponseType(typeof(List<AccessReaderByBadge>))]
        public IHttpActionResult GetAccessReaderByBadge(Int64 Badge, UInt16 Facility)
        {
            // Each action passes api's return value to Json, so the response body is that value
            // serialized. ResponseType only describes the result for API help pages and does not
            // change what is sent.
            return Json(api.GetAccessReaderByBadge(Badge,Facility));
        }
        #endregion
        #region AccessGroups 
        /// <summary>
        /// This method gets all the access group for each user.
        /// </summary>
        /// <returns></returns>
        [Route("AccessGroups")]
        [HttpGet, ResponseType(typeof(List<AccessGroupLookup>))]
        public IHttpActionResult GetAccessGroups()
        {
            return Json(api.GetAccessGroups());
        }
         #endregion
        #region AccessGroupsForAgSchedule 
         /// <summary>
        /// This method gets the access groups for access group schedules.
         /// </summary>
         /// <returns></returns>
         [Route("AccessGroupsForAgSchedule")]
         [HttpGet, ResponseType(typeof(List<AccessGroupLookup>))]
        public IHttpActionResult GetAccessGroupsForAgSchedule()
        {
            return Json(api.GetAccessGroupsForAgSchedule());
        }
        #endregion
        #region AccessGroupTimeSchedule
        /// <summary>
        /// Returns schedule information for each access group.
        /// </summary>
        /// <param name="AccessGrpNo">Access group number</param>
        /// <param name="PnlRef">Panel refernce.</param>
        /// <returns>List of Access group time schedule.</returns>
        [Route("AccessGroupTimeSchedule")]
        [HttpGet, ResponseType(typeof(List<AccessGroupTimeSchedule>))]
        public IHttpActionResult GetAccessGroupTimeSchedule(int AccessGrpNo = 0, int PnlRef = 0)
        {
            // A request that leaves out AccessGrpNo or PnlRef passes 0 for it to api.
            return Json(api.GetAccessGroupTimeSchedule(AccessGrpNo, PnlRef));
        }
        #endregion
        #region AccessGroupForBadge 
        /// <summary>
        /// Return list of access group a badge belongs to.
        /// </summary>
        /// <param name="Badge">User badge.</param>
        /// <param name="Fac">Badge facility.</param>
        /// <returns>List of access group a badge belongs to</returns>
        [Route("AccessGroupForBadge")]
        [HttpGet, ResponseType(typeof(List<AccessGroupForBadge>))]
        public IHttpActionResult GetAccessGroupForBadge(Int64 Badge, int Fac)
        {
            return Json(api.GetAccessGroupForBadge(Badge,Fac));
        }
        #endregion
        #endregion
        #region "POST"

        #region AccessGroupOperation 
        /// <summary>
        /// Creates,Updates and Deletes Access group
        /// </summary>
        /// <param name="AccessGroupName">Access group name.</param>
        /// <param name="AccessGroupNo">Access group number.</param>
        /// <param name="Operation">
        /// Operation code to:
        /// 0 - Add a new Access group. 
        /// 1 - Update existing access group.
        /// 2 - Delete an access group.
        /// </param>
        /// <returns></returns>
        [Route("AccessGroupOperation")]
        [HttpPost, ResponseType(typeof(IntResultZero))]
        public IHttpActionResult AccessGroupOperation(string AccessGroupName, int AccessGroupNo, UInt16 Operation)
        {
            // Operation reaches api as received. This action does not check it against the three
            // codes listed above.
            return Json(api.AccessGroupOperation(AccessGroupName, AccessGroupNo, Operation));
        }
        #endregion

        #region UpdateBadgeAccessGroup
        /// <summary>
        /// Add or Delete access group(s) assigned to a badge.
        /// Badge could have more than one access group assigned thus, this mehod takes an array of integer as one of its params.
        /// This is called MVMI - (Multi-value multi-instance) data.
        /// </summary>
        /// <param name="Facility">Badge Facility</param>
        /// <param name="Badge">User Badge number</param>
        /// <param name="AGNos">Bit encoded integer value assigned to an access group when it was created.</param>
        /// <returns></returns>
        [Route("UpdateBadgeAccessGroup")]
        [HttpPost, ResponseType(typeof(IntResultZero))]
        public IHttpActionResult UpdateBadgeAccessGroup(UInt16 Facility, UInt64 Badge, [FromUri]UInt16[] AGNos)
        {

            // Without [FromUri], Web API would look for the array in the request body. With it,
            // the values come from repeated query keys, for example ?AGNos=3&AGNos=7. When no
            // AGNos key is given, what reaches api depends on the binder, not on this action.
            return Json(api.UpdateBadgeAccessGroup(Facility, Badge, AGNos));

        }

        /// <summary>
        /// This overload shares its route and verb with the array version above. Web API picks
        /// between them by which query parameters the request carries, so AGseqNo and AGNo are what
        /// select this one. Adding a required parameter to either overload could make requests
        /// match both.
        /// </summary>
        [Route("UpdateBadgeAccessGroup")]
        [HttpPost, ResponseType(typeof(IntResultZero))]
        /// <summary>
        /// Update badge record and access group.
        /// </summary>
        /// <param name="Facility">Badge Facility</param>
        /// <param name="Badge">User Badge number</param>
        /// <param name="AGseqNo">Assigned access group sequence number</param>
        /// <param name="AGNo">Bit encoded integer value assigned to an access group when it was created.</param>
        /// <param name="AgActTime">Date access group activated.</param>
        /// <param name="AgDeactTime">Date access group deactivated.</param>
        /// <returns></returns>
        public IHttpActionResult UpdateBadgeAccessGroup(UInt16 Facility, UInt64 Badge, UInt16 AGseqNo, UInt16 AGNo, DateTime? AgActTime = null, DateTime? AgDeactTime = null)
        {
            // The shorter api overload is used only when both dates are missing. If just one date
            // is supplied, the other becomes default(DateTime), which is DateTime.MinValue,
            // through GetValueOrDefault below.
            if (!AgActTime.HasValue && !AgDeactTime.HasValue)
            {
                return Json(api.UpdateBadgeAccessGroup(Facility, Badge, AGseqNo, AGNo));

            }else
            {
                // A missing date reaches api here as DateTime.MinValue, not as null.
                return Json(api.UpdateBadgeAccessGroup(Facility, Badge, AGseqNo, AGNo,AgActTime.GetValueOrDefault(), AgDeactTime.GetValueOrDefault()));
            }

        }
        #endregion
        #region IsTimeAllowed
        /// <summary>
        /// Return true if user has accesss to enter reader.
        /// </summary>
        /// <param name="PnlNo">Panel Number</param>
        /// <param name="RdrNo">Panel Reader Number</param>
        /// /// <param name="Badge">User Badge number</param>
        /// /// <param name="Fac">User Badge facility</param>
        /// <returns>true or false.</returns>
        [Route("IsTimeAllowed")]
        [HttpGet, ResponseType(typeof(BooleanResultTrue))]
        public IHttpActionResult IsTimeAllowed(int PnlNo, int RdrNo,long Badge, int Fac)
        {
            // This action is served over GET even though it sits in the POST region, so clients
            // pass all four values in the query string.
            return Json(api.IsTimeAllowed(PnlNo, RdrNo,Badge,Fac));
        }

        [Route("ScheduleIsValidNow")]
        [HttpGet, ResponseType(typeof(BooleanResultFalse))]
        public IHttpActionResult ScheduleIsValidNow(int Sched, int PnlNo = 0)
        {
            return Json(false);
        }
        #endregion
        #endregion
    }
}
