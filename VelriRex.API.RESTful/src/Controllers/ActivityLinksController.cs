using VelriRex.API.RESTful.Models.ResponseType;
using VelriRex.API.RESTful.Services;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;

namespace VelriRex.API.RESTful.Controllers
{
    /// <summary>
    /// Every action in this controller requires an authenticated caller, because the attribute sits
    /// on the class rather than on each action.
    /// </summary>
    [Authorize]
    [RoutePrefix("ActivityLinks")]
    public class ActivityLinksController : BaseRestApiController
    {
        /// <summary>
        /// Get AL Panel Numbers
        /// </summary>
        /// <returns>List of ALPEnforcedReaderModel</returns>
        [Route("ALPEnforcedReader")]
        [HttpGet]
        [ResponseType(typeof(List<ALPEnforcedReaderModel>))]
        public IHttpActionResult GetALPEnforcedReader()
        {
            return Json(api.GetALPEnforcedReader());
        }

        /// <summary>
        /// Get Activity Links
        /// </summary>
        /// <param name="PnlNo">default : 0</param>
        /// <returns>List of ActivityLink</returns>
        [Route("ActivityLinks")]
        [HttpGet]
        [ResponseType(typeof(List<ActivityLink>))]
        public IHttpActionResult GetActivityLinks(int PnlNo = 0)
        {
            // When the query string omits PnlNo, Web API binds the default of 0. The value is
            // passed through unchanged, so the meaning of panel 0 is decided by
            // api.GetActivityLinks.
            return Json(api.GetActivityLinks(PnlNo));
        }

        /// <summary>
        /// Get Activity Link Events
        /// </summary>
        /// <returns>List of ActivityLinkEvents</returns>
        [Route("ActivityLinkEvents")]
        [HttpGet]
        [ResponseType(typeof(List<ActivityLinkEvents>))]
        public IHttpActionResult GetActivityLinkEvents()
        {
            return Json(api.GetActivityLinkEvents());
        }

        /// <summary>
        /// Get Activity Link for APB Areas
        /// </summary>
        /// <returns>List of ActivityLinkForAPBArea</returns>
        [Route("ActivityLinksForAPBArea")]
        [HttpGet]
        [ResponseType(typeof(List<ActivityLinkForAPBArea>))]
        public IHttpActionResult GetActivityLinksForAPBArea()
        {
            return Json(api.GetActivityLinksForAPBArea());
        }

        /// <summary>
        /// Activity Link Operation
        /// </summary>
        /// <param name="Panel"></param>
        /// <param name="ActivityLink"></param>
        /// <param name="Enabled"></param>
        /// <returns>0 if ok, otherwise error</returns>
        [Route("ActivityLinkOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult ActivityLinkOperation(ushort Panel, ushort ActivityLink, bool Enabled)
        {
            // The three values are bound from the query string rather than the body. The integer
            // result comes back unchanged: 0 means success and any other value is an error code.
            return Json(api.ActivityLinkOperation(Panel, ActivityLink, Enabled));
        }

        /// <summary>
        /// Activity Link Operation
        /// </summary>
        /// <param name="pPanelNo"></param>
        /// <param name="pActivityLinkNo"></param>
        /// <param name="linkInfo"></param>
        /// <param name="pOperation"></param>
        /// <returns>0 if ok, otherwise error</returns>
        [Route("ActivityLinkConfiguration")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult ActivityLinkConfiguration(UInt16 pPanelNo, UInt16 pActivityLinkNo, ActivityLinkInfo linkInfo, UInt16 pOperation)
        {
            // The null-conditional reads mean a missing or unparseable body does not throw here.
            // Every list argument becomes null instead, so api.ActivityLinkConfiguration must
            // accept nulls. pOperation selects the kind of change, and its values are defined by
            // the service.
            return Json(api.ActivityLinkConfiguration(pPanelNo, pActivityLinkNo, linkInfo?.ActivityLinkGeneralInfo, linkInfo?.PanelList, linkInfo?.RelayList, linkInfo?.ReaderList, linkInfo?.InputList, linkInfo?.PersonnelList, pOperation));
        }
    }
}
