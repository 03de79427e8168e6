/*
 * Serves link lists and link changes under the Links prefix for authorized callers. Each action
 * passes its parameters to the inherited api object and wraps the return value with Json.
 */
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;
using VelriRex.API.RESTful.Models.ResponseType;
using VelriRex.API.RESTful.Services;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("Links")]
    public class LinkController : BaseRestApiController
    {
        [Route("LinkList")]
        [HttpGet]
        [ResponseType(typeof(List<LinkList>))]
        public IHttpActionResult GetLinkList()
        {
            return Json(api.GetLinkList());
        }

        [Route("AvailableLinkList")]
        [HttpGet]
        [ResponseType(typeof(List<LinkModel>))]
        public IHttpActionResult GetAvailableLinkList()
        {
            return Json(api.GetAvailableLinkList());
        }

        /// <summary>
        /// PnlNo is optional. When the query omits it, GetLinks receives 0.
        /// </summary>
        [Route("Links")]
        [HttpGet]
        [ResponseType(typeof(List<LinkModel>))]
        public IHttpActionResult GetLinks(int PnlNo = 0)
        {
            return Json(api.GetLinks(PnlNo));
        }

        [Route("LinkOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult LinkOperation(ushort Panel, ushort Link, ushort Operation)
        {
            return Json(api.LinkOperation(Panel, Link, Operation));
        }

        /// <summary>
        /// The simple values bind from the query string, while linkInfo is a complex type and binds
        /// from the request body. If the body is absent, the null-conditional reads pass null for
        /// all four info parts instead of throwing.
        /// </summary>
        [Route("LinkConfiguration")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult LinkConfiguration(string PrivPanelProg, ushort pPanelNo, ushort pLinkNo, LinkInfo linkInfo, ushort pOperation)
        {
            return Json(api.LinkConfiguration(PrivPanelProg, pPanelNo, pLinkNo, linkInfo?.LinkGeneralInfo,
                linkInfo?.LinkInputInfo, linkInfo?.LinkOutputInfo, linkInfo?.LinkLocationInfo, pOperation));
        }



    }
}
