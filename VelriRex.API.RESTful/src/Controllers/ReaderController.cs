using VelriRex.API.RESTful.Services;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using VelriRex.API.RESTful.Models.ResponseType;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    /// <summary>
    /// Reader controller
    /// </summary>
    [Authorize]
    [RoutePrefix("Reader")]
    public class ReaderController : BaseRestApiController
    {
        /// <summary>
        /// Get list of readers
        /// </summary>
        /// <returns></returns>
        [Route("Readers")]
        [HttpGet]
        [ResponseType(typeof(List<ReaderDataInfo>))]
        public IHttpActionResult GetReaders()
        {
            return Json(api.GetReaders(0, 0));
        }

        /// <summary>
        /// Get readers detail by panelNo & readerNo
        /// </summary>
        /// <param name="PnlNo"></param>
        /// <param name="RdrNo"></param>
        /// <returns></returns>
        [Route("ReadersDetail")]
        [HttpGet]
        [ResponseType(typeof(List<ReaderDetails>))]
        public IHttpActionResult ReadersDetails(int PnlNo = 0, int RdrNo = 0)
        {
            return Json(api.GetReadersDetail(PnlNo, RdrNo));
        }

        /// <summary>
        /// Get Reader types
        /// </summary>
        /// <returns></returns>
        [Route("ReaderType")]
        [HttpGet]
        [ResponseType(typeof(List<ReaderTypeModel>))]
        public IHttpActionResult GetReaderType()
        {
            return Json(api.GetReaderType());
        }

        /// <summary>
        /// Get list of OTL Control Type
        /// </summary>
        /// <returns></returns>
        [Route("OTLControlType")]
        [HttpGet]
        [ResponseType(typeof(List<OTLControlTypeModel>))]
        public IHttpActionResult GetOTLControlType()
        {
            return Json(api.GetOTLControlType());
        }

        /// <summary>
        /// Get list of Lock Control Type
        /// </summary>
        /// <returns></returns>
        [Route("LockControlType")]
        [HttpGet]
        [ResponseType(typeof(List<LockControlTypeModel>))]
        public IHttpActionResult GetLockControlType()
        {
            return Json(api.GetLockControlType());
        }

        /// <summary>
        /// Gert list of Reader Control 
        /// </summary>
        /// <returns></returns>
        [Route("RederControlList")]
        [HttpGet]
        [ResponseType(typeof(List<ReaderControlModel>))]
        public IHttpActionResult GetRederControlList()
        {
            return Json(api.GetRederControlList());
        }

        /// <summary>
        /// Get list of Time Attendance Type
        /// </summary>
        /// <returns></returns>
        [Route("TimeAttendanceType")]
        [HttpGet]
        [ResponseType(typeof(List<TimeAttendanceType>))]
        public IHttpActionResult GetTimeAttendanceType()
        {
            return Json(api.GetTimeAttendanceType());
        }

        /// <summary>
        /// Get list of Two Man Reader Type
        /// </summary>
        /// <returns></returns>
        [Route("TwoManReaderType")]
        [HttpGet]
        [ResponseType(typeof(List<TwoManReaderType>))]
        public IHttpActionResult GetTwoManReaderType()
        {
            return Json(api.GetTwoManReaderType());
        }

        /// <summary>
        /// Peform above operations on selected door
        /// </summary>
        /// <param name="Panel"></param>
        /// <param name="Door"></param>
        /// <param name="Time"></param>
        /// <param name="Operation"></param>
        /// <param name="RequestStatusAfterManualControl"></param>
        /// <returns></returns>
        [Route("DoorOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult DoorOperation(UInt16 Panel, UInt16 Door, UInt16 Time, UInt16 Operation,  bool RequestStatusAfterManualControl = false)
        {
            return Json(api.DoorOperation(Panel, Door, Time, Operation, RequestStatusAfterManualControl));
        }

        /// <summary>
        /// Peform above operations on selected door with badge details
        /// </summary>
        /// <param name="Panel"></param>
        /// <param name="Door"></param>
        /// <param name="Badge"></param>
        /// <param name="Facility"></param>
        /// <param name="Time"></param>
        /// <param name="Operation"></param>
        /// <param name="PinCode"></param>
        /// <param name="RequestStatusAfterManualControl"></param>
        /// <returns></returns>
        [Route("DoorOperationByBadge")]
        [HttpPost]
        [ResponseType(typeof(DoorOperationByBadgeModel))]
        public IHttpActionResult DoorOperationByBadge(UInt16 Panel, UInt16 Door,Int64 Badge, int Facility, UInt16 Time, UInt16 Operation, int PinCode = 0, bool RequestStatusAfterManualControl = false)
        {
            return Json(api.DoorOperationByBadge(Panel, Door, Badge, Facility, Time, Operation, PinCode, RequestStatusAfterManualControl));
        }
        
        /// <summary>
        /// Change reader status to Enable/Disable
        /// </summary>
        /// <param name="Panel"></param>
        /// <param name="Reader"></param>
        /// <param name="Enabled"></param>
        /// <returns></returns>
        [Route("ReaderOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult ReaderOperation(UInt16 Panel, UInt16 Reader, bool Enabled)
        {
            return Json(api.ReaderOperation(Panel, Reader, Enabled));
        }

        /// <summary>
        /// Update configuration of Selected Reader
        /// </summary>
        /// <param name="PrevPanelNo"></param>
        /// <param name="PrevReaderNo"></param>
        /// <param name="PanelNo"></param>
        /// <param name="ReaderNo"></param>
        /// <param name="ReaderInfo"></param>
        /// <param name="pOperation"></param>
        /// <returns></returns>
        [Route("ReaderConfiguration")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult ReaderConfiguration(Int32 PrevPanelNo, Int32 PrevReaderNo, Int32 PanelNo, Int32 ReaderNo,
           ReaderInfo ReaderInfo, UInt16 pOperation)
        {
            return Json(api.ReaderConfiguration(PrevPanelNo, PrevReaderNo, PanelNo, ReaderNo, ReaderInfo?.ReaderGeneralInfo, ReaderInfo?.ReaderControlInfo, ReaderInfo?.ReaderOptionsInfo, ReaderInfo?.ReaderPriorityInfo, pOperation, ReaderInfo?.ReaderCategories));
        }

        /// <summary>
        /// Get Reader configuration of Selected Reader
        /// </summary>
        /// <param name="PanelNo"></param>
        /// <param name="ReaderNo"></param>
        /// <returns></returns>
        [Route("GetReaderConfiguration")]
        [HttpGet]
        [ResponseType(typeof(ReaderConfigurationModel))]
        public IHttpActionResult GetReaderConfig(Int32 PanelNo, Int32 ReaderNo)
        {
            ReaderInfo ReaderInfo = new ReaderInfo();
            APIReaderGeneralInfo generalInfo = new APIReaderGeneralInfo();
            APIReaderDoorControlInfo controlInfo = new APIReaderDoorControlInfo();
            APIReaderOptionsInfo optionsInfo = new APIReaderOptionsInfo();
            APIReaderPriorityInfo priorityInfo = new APIReaderPriorityInfo();
            try
            {
                string result = api.GetReaderConfig(PanelNo, ReaderNo, ref generalInfo, ref controlInfo, ref optionsInfo, ref priorityInfo);
                ReaderInfo.ReaderControlInfo = controlInfo;
                ReaderInfo.ReaderGeneralInfo = generalInfo;
                ReaderInfo.ReaderOptionsInfo = optionsInfo;
                ReaderInfo.ReaderPriorityInfo = priorityInfo;
                return Ok(ReaderInfo);
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message ?? "";
                return BadRequest(strMessage);
            }
        }

        /// <summary>
        /// Get list of Readers by caObjectId
        /// </summary>
        /// <param name="caObjectId"></param>
        /// <returns></returns>
        [Route("DoorInfoByCaObjectId")]
        [HttpGet]
        [ResponseType(typeof(List<ReaderDataInfo>))]
        public IHttpActionResult GetDoorsByCaObjectId(Guid caObjectId)
        {
            return Json(api.GetDoorsByCaObjectId(caObjectId));
        }
    }
}
