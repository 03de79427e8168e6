using VelriRex.API.RESTful.Models.ResponseType;
using System;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    /// <summary>
    /// Schedule change controller
    /// </summary>
    [Authorize]
    [RoutePrefix("ScheduleChanges")]
    public class ScheduleChangeController : BaseRestApiController
    {
        /// <summary>
        /// Get list of schedule changes.
        /// </summary>
        /// <returns></returns>
        [Route("ScheduleChanges")]
        [HttpGet]
        [ResponseType(typeof(ScheduleChanges))]
        public IHttpActionResult GetScheduleChanges()
        {
            return Json(api.GetScheduleChanges());
        }

        /// <summary>
        /// Perform operation on selected record of schedule changes. 
        /// </summary>
        /// <param name="PrevSchedChangesId"></param>
        /// <param name="Description"></param>
        /// <param name="PnlNo"></param>
        /// <param name="DeviceType"></param>
        /// <param name="DeviceNo"></param>
        /// <param name="DeviceText"></param>
        /// <param name="FieldNo"></param>
        /// <param name="FieldInText"></param>
        /// <param name="ScheduleNo"></param>
        /// <param name="DateFrom"></param>
        /// <param name="DateTo"></param>
        /// <param name="Operation"></param>
        /// <returns></returns>
        [Route("ScheduleChangesOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult ScheduleChangesOperation(Guid PrevSchedChangesId,string Description, int PnlNo,
            int DeviceType, int DeviceNo, string DeviceText, int FieldNo, string FieldInText, int ScheduleNo, DateTime DateFrom, DateTime DateTo, UInt16 Operation)
        {
            return Json(api.ScheduleChangesOperation(PrevSchedChangesId, Description, PnlNo, DeviceType, DeviceNo, DeviceText, FieldNo, FieldInText, ScheduleNo, DateFrom, DateTo, Operation));
        }

        /// <summary>
        /// Cancel active schedule change
        /// </summary>
        /// <param name="schduleNo"></param>
        /// <param name="keepSchdule"></param>
        /// <returns></returns>
        [Route("CancelActiveSchduleChange")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult CancelActiveSchduleChange(Guid schduleNo, bool keepSchdule)
        {
            return Json(api.CancelActiveSchduleChange(schduleNo,keepSchdule));
        }
    }
}
