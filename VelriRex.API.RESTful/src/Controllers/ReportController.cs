using VelriRex.API.RESTful.Models.ResponseType;
using VelriRex.API.RESTful.Services;
using VelriRex.KnownObjects.API;
using VelriRex.KnownObjects.entities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;


namespace VelriRex.API.RESTful.Controllers
{
    /// <summary>
    /// Reports API controller
    /// </summary>
    [Authorize]
    [RoutePrefix("Reports")]
    public class ReportController : BaseRestApiController
    {
        /// <summary>
        /// Get personal report
        /// </summary>
        /// <param name="WhereClause"></param>
        /// <returns></returns>
        [Route("PersonalReport")]
        [HttpGet]
        [ResponseType(typeof(List<PersonalReportModel>))]
        public IHttpActionResult GetPersonalReport(string WhereClause)
        {
            return Json(api.GetPersonalReport(WhereClause));
        }

        /// <summary>
        /// Get time attendance report
        /// </summary>
        /// <param name="ReaderList"></param>
        /// <param name="DateFrom"></param>
        /// <param name="DateTo"></param>
        /// <param name="ExtraWhereClause"></param>
        /// <param name="OrderingColumns"></param>
        /// <param name="EventServer"></param>
        /// <param name="EventDatabase"></param>
        /// <returns></returns>
        [Route("TimeAttendanceReport")]
        [HttpGet]
        [ResponseType(typeof(List<AttendanceReportModel>))]
        public IHttpActionResult GetTimeAttendanceReport(DataTable ReaderList, DateTime DateFrom, DateTime DateTo, string ExtraWhereClause,
            string OrderingColumns, string EventServer, string EventDatabase)
        {
            return Json(api.GetTimeAttendanceReport(ReaderList, DateFrom, DateTo, ExtraWhereClause, OrderingColumns, EventServer, EventDatabase));
        }

        /// <summary>
        /// Fetch events report
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="Erf"></param>
        /// <returns></returns>
        [Route("Events")]
        [HttpPost]
        [ResponseType(typeof(List<EventReportModel>))]
        public IEnumerable GetEventsReport(DateTime StartDate,DateTime EndDate,EventReportFilter Erf)
        {     
            var result = api.GetEventReport(StartDate, EndDate, Erf);
                return result;
          }

        /// <summary>
        /// Fetch Badge A
        /// </summary>
        /// <param name="bf"></param>
        /// <returns></returns>
        [Route("BadgeA")]
        [HttpPost]
        [ResponseType(typeof(List<BadgeAModel>))]
        public IEnumerable GetBadgeA(BadgeFilter bf)
        {
            var result = api.GetBadgeA(bf);

            return result;
        }

        /// <summary>
        /// Fetch Badge B
        /// </summary>
        /// <param name="bf"></param>
        /// <returns></returns>
        [Route("BadgeB")]
        [HttpPost]
        [ResponseType(typeof(List<BadgeBModel>))]
        public IHttpActionResult GetBadgeB(BadgeFilter bf)
        {
            try
            {
                var result = api.GetBadgeB(bf);
                
                return Ok(result);
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message ?? "";
                return BadRequest(strMessage);
            }
        }

        /// <summary>
        /// Get list of event class category
        /// </summary>
        /// <returns></returns>
        [Route("EventClassCategoryDefs")]
        [HttpGet]
        public IHttpActionResult GetEventClassCategoryDefs()
        {
            return Json(api.GetEventClassCategoryDefs());
        }
    }
}
