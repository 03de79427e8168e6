using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

using VelriRex.API.RESTful.Models.ResponseType;
using VelriRex.API.RESTful.Services;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    /// <summary>
    /// Every action in this controller requires an authenticated caller, because the attribute sits
    /// on the class rather than on each action.
    /// </summary>
    [Authorize]
    [RoutePrefix("APB")]
    public class APBController : BaseRestApiController
    {
        /// <summary>
        /// Get APB Area detail
        /// </summary>
        /// <returns>List of APBArea</returns>
        [Route("APBAreas")]
        [HttpGet]
        [ResponseType(typeof(List<APBArea>))]
        public IHttpActionResult GetAPBAreas()
        {
            return Json(api.GetAPBAreas());
        }

        /// <summary>
        /// Get APB Lookup
        /// </summary>
        /// <returns>List of APBAreasLookup</returns>
        [Route("APBAreasLookup")]
        [HttpGet]
        [ResponseType(typeof(List<APBAreasLookup>))]
        public IHttpActionResult GetAPBAreasLookup()
        {
            return Json(api.GetAPBAreasLookup());
        }

        /// <summary>
        /// Get Standard APB Type detail
        /// </summary>
        /// <returns>List of StdAPBTypeLookup</returns>
        [Route("StdAPBType")]
        [HttpGet]
        [ResponseType(typeof(List<StdAPBTypeLookup>))]
        public IHttpActionResult GetStdAPBType()
        {
            return Json(api.GetStdAPBType());
        }
        
        /// <summary>
        /// APB Area Or Standard APB Type Operation
        /// </summary>
        /// <param name="APBAreaName"></param>
        /// <param name="APBAreaNo"></param>
        /// <param name="AlertOnFirstLastCount"></param>
        /// <param name="UseFirstIn"></param>
        /// <param name="IsFreeAccessLockdown"></param>
        /// <param name="LinkVacant"></param>
        /// <param name="LinkOccupied"></param>
        /// <param name="AreaCountUp"></param>
        /// <param name="LinkOnCountUp"></param>
        /// <param name="AreaCountDown"></param>
        /// <param name="LinkOnCountDown"></param>
        /// <param name="Operation"></param>
        /// <returns></returns>
        [Route("APBAreasOperation")]
        [HttpPost]
        [ResponseType(typeof(Models.ResponseType.IntResultZero))]
        public IHttpActionResult APBAreasOperation(string APBAreaName, 
            int APBAreaNo, 
            bool AlertOnFirstLastCount, 
            bool UseFirstIn, 
            bool IsFreeAccessLockdown, 
            int LinkVacant, 
            int LinkOccupied, 
            int AreaCountUp, 
            int LinkOnCountUp, 
            int AreaCountDown, 
            int LinkOnCountDown, 
            ushort Operation)
        {
            // All twelve values are bound from the query string and forwarded in the same order as
            // the service's parameter list. Because the types match in groups (bools, then ints),
            // reordering arguments would still compile but send values to the wrong fields.
            // Operation chooses the kind of change the service applies.
            return Json(api.APBAreasOperation(APBAreaName, APBAreaNo, AlertOnFirstLastCount, UseFirstIn, IsFreeAccessLockdown,LinkVacant, LinkOccupied, AreaCountUp, LinkOnCountUp, AreaCountDown, LinkOnCountDown, Operation));
        }

        /// <summary>
        /// Reset Badge APBStatus
        /// </summary>
        /// <param name="Badge"></param>
        /// <param name="Facility"></param>
        /// <param name="APBResetType"></param>
        /// <param name="APBResetArea"></param>
        /// <returns>0 if ok, anything else is an error.</returns>
        [Route("ResetBadgeAPBStatus")]
        [HttpPost]
        [ResponseType(typeof(Models.ResponseType.IntResultZero))]
        public IHttpActionResult ResetBadgeAPBStatus(UInt64 Badge, UInt16 Facility, UInt16 APBResetType, UInt32 APBResetArea)
        {
            // The service result is returned as-is: 0 means the reset succeeded, anything else is
            // an error code. This overload also passes APBResetArea so the reset can be limited to
            // one area.
            return Json(api.ResetBadgeAPBStatus(Badge, Facility, APBResetType, APBResetArea));
        }

        /// <summary>
        /// Reset Badge APBStatus
        /// </summary>
        /// <param name="Badge"></param>
        /// <param name="Facility"></param>
        /// <param name="APBResetType"></param>
        /// <returns>0 if ok, anything else is an error.</returns>
        [Route("ResetBadgeAPBStatus")]
        [HttpPost]
        [ResponseType(typeof(Models.ResponseType.IntResultZero))]
        public IHttpActionResult ResetBadgeAPBStatus(UInt64 Badge, UInt16 Facility, UInt16 APBResetType)
        {
            // This overload shares its route with the four-argument version. Web API picks between
            // them by which query parameters are present, so a request that includes APBResetArea
            // binds to the other action.
            return Json(api.ResetBadgeAPBStatus(Badge, Facility, APBResetType));
        }

        /// <summary>
        /// Reset Global APBStatus
        /// </summary>
        /// <param name="APBResetArea"></param>
        /// <param name="SchduleTime"></param>
        /// <returns>0 if ok, otherwise error</returns>
        [Route("ResetGlobalAPBStatus")]
        [HttpPost]
        [ResponseType(typeof(Models.ResponseType.IntResultZero))]
        public IHttpActionResult ResetGlobalAPBStatus(UInt16 APBResetArea, DateTime SchduleTime )
        {
            // SchduleTime is bound from the query string using the server's culture and
            // DateTimeKind rules. The service receives it with no conversion applied here.
            return Json(api.ResetGlobalAPBStatus(APBResetArea, SchduleTime));
        }

        /// <summary>
        /// Reset Global APBStatus
        /// </summary>
        /// <param name="ResetAPBArea"></param>
        /// <returns>0 if ok, otherwise error</returns>
        [Route("ResetGlobalAPBStatus")]
        [HttpPost]
        [ResponseType(typeof(Models.ResponseType.IntResultZero))]
        public IHttpActionResult ResetGlobalAPBStatus(UInt16 ResetAPBArea)
        {
            // This overload shares its route with the scheduled version. A request without
            // SchduleTime binds here.
            return Json(api.ResetGlobalAPBStatus(ResetAPBArea));
        }

        /// <summary>
        /// Get BadgeAPBTAInStatus
        /// </summary>
        /// <param name="Badge"></param>
        /// <param name="Facility"></param>
        /// <param name="PanelNo"></param>
        /// <param name="ReaderNo"></param>
        /// <param name="ReaderABPType"></param>
        /// <param name="APBOvr"></param>
        /// <returns>BadgeAPBTAInStatus if ok, otherwise error</returns>
        [Route("BadgeAPBTAInStatus")]
        [HttpGet]
        [ResponseType(typeof(BadgeAPBTAInStatus))]
        public IHttpActionResult GetBadgeAPBTAInStatus(long Badge, int Facility, int PanelNo, int ReaderNo, int ReaderABPType, bool APBOvr)
        {
            // TAStatus must be assigned before it can be passed by ref. Its starting value of
            // false is what the client receives if the service never writes to it.
            bool TAStatus = false;
            // The bool return value reports whether the panel was reached. The time-attendance
            // result comes back only through the ref argument.
            bool PanelConnected = api.GetBadgeAPBTAInStatus(Badge, Facility, PanelNo, ReaderNo, ReaderABPType, APBOvr, ref TAStatus);
            // The response is an anonymous object with exactly two fields, so clients read
            // PanelConnected and TAStatus by name.
            return Json(new { PanelConnected = PanelConnected, TAStatus = TAStatus });
        }
    }
}
