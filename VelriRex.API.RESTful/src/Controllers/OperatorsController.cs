/*
 * Publishes operator names, lists, roles, responses and instructions, and forwards operator,
 * response, instruction-link and password changes. All routes sit under the Operators prefix and
 * require authorization. Each action passes its bound parameters unchanged to the inherited api
 * object and returns the result through Json. The CurrentOperator route pairs a GET that reads
 * api.APICurrentOperator with a POST that assigns it, so the GET returns whatever that property
 * last held.
 */
using System;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;
using VelriRex.API.RESTful.Models.ResponseType;
using VelriRex.API.RESTful.Services;
using VelriRex.KnownObjects;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("Operators")]
    public class OperatorsController : BaseRestApiController
    {
        [Route("AllOperatorNames")]
        [HttpGet]
        [ResponseType(typeof(List<AllOperatorNames>))]
        public IHttpActionResult GetAllOperatorNames()
        {
            return Json(api.GetAllOperatorNames());
        }

        [Route("CurrentOperator")]
        [HttpGet]
        [ResponseType(typeof(CurrentOperatorModel))]
        public IHttpActionResult GetCurrentOperator()
        {
            return Json(api.APICurrentOperator);
        }

        /// <summary>
        /// Oper is a complex type and binds from the request body. The assignment replaces the
        /// previous value outright, and the reply is a fixed confirmation string whatever was
        /// stored.
        /// </summary>
        [Route("CurrentOperator")]
        [HttpPost]
        [ResponseType(typeof(PostCurrentOperator))]
        public IHttpActionResult SetCurrentOperator(CurrentOperatorClass Oper)
        {
            api.APICurrentOperator = Oper;
            return Json("Operator set done");
        }

        [Route("OperatorsList")]
        [HttpGet]
        [ResponseType(typeof(List<OperatorModel>))]
        public IHttpActionResult GetOperatorsList()
        {
            return Json(api.GetOperatorsList());
        }

        [Route("OperatorRoles")]
        [HttpGet]
        [ResponseType(typeof(List<OperatorRole>))]
        public IHttpActionResult GetOperatorRoles()
        {
            return Json(api.GetOperatorRolse());
        }

        [Route("OperatorResponses")]
        [HttpGet]
        [ResponseType(typeof(List<OperatorResponses>))]
        public IHttpActionResult GetOperatorResponses()
        {
            return Json(api.GetOperatorResponses());
        }

        /// <summary>
        /// DeviceType has no default, so it must be in the query string. It is the only value
        /// passed to the api call.
        /// </summary>
        [Route("EventsForInstructionLinks")]
        [HttpGet]
        [ResponseType(typeof(List<EventsForInstructionLink>))]
        public IHttpActionResult GetEventsForInstructionLinks(int DeviceType)
        {
            return Json(api.GetEventsForInstructionLinks(DeviceType));
        }

        /// <summary>
        /// All ten values bind from the query string, and InstructionId must parse as a Guid. They
        /// reach the api call in the same order as declared here.
        /// </summary>
        [Route("OperatorInstructionLinkOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult OperatorInstructionLinkOperation(
            int PnlNo,
            int DeviceType,
            int DeviceNo,
            int EventStatus,
            Guid InstructionId,
            bool InstructionEnabled,
            string AlertSound,
            bool SoundEnabled,
            int SoundInterval,
            ushort Operation)
        {
            return Json(api.OperatorInstructionLinkOperation(PnlNo, DeviceType, DeviceNo, EventStatus, InstructionId,
                InstructionEnabled, AlertSound, SoundEnabled, SoundInterval, Operation));
        }

        [Route("OperatorInstructions")]
        [HttpGet]
        [ResponseType(typeof(List<OperatorInstruction>))]
        public IHttpActionResult GetOperatorInstructions()
        {
            return Json(api.GetOperatorInstructions());
        }
        
        /// <summary>
        /// Carries both the previous and the new response text for the response identified by
        /// RespId, with Operation passed alongside them.
        /// </summary>
        [Route("OperatorResponseOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult OperatorResponseOperation(
            Guid RespId,
            string PrevResponseText,
            string NewResponseText,
            ushort Operation)
        {
            return Json(api.OperatorResponseOperation(RespId, PrevResponseText, NewResponseText, Operation));
        }
        
        [Route("OperatorInstructionsOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult OperatorInstructionsOperation(
            Guid InstructionId,
            string InstructionName,
            string InstructionMsg,
            ushort Operation)
        {
            return Json(api.OperatorInstructionsOperation(InstructionId, InstructionName, InstructionMsg, Operation));
        }
        
        /// <summary>
        /// OprInfo binds from the request body. When the body is missing, the null-conditional
        /// reads pass null for both the general and the personal parts.
        /// </summary>
        [Route("OperatorConfiguration")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult OperatorConfiguration(string pOperatorID, OperatorInfo OprInfo, ushort pOperation)
        {
            return Json(api.OperatorConfiguration(pOperatorID, OprInfo?.pOperatorGeneralInfo, OprInfo?.pOperatorPersonalInfo, pOperation));
        }
        
        /// <summary>
        /// This action does not compare NewPassword with ConfirmPassword. All four strings are
        /// passed through as received, and the reply is documented as a boolean.
        /// </summary>
        [Route("changeOperatorPassword")]
        [HttpPost]
        [ResponseType(typeof(BooleanResultTrue))]
        public IHttpActionResult changeOperatorPassword(string UserName, string OldPassword, string NewPassword,
            string ConfirmPassword)
        {
            return Json(api.changeOperatorPassword(UserName, OldPassword, NewPassword, ConfirmPassword));
        }

    }
}
