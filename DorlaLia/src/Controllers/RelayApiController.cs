/*
 * Exposes relay listing and relay activation over HTTP to authenticated callers, passing each
 * request to a RelayService built from the base controller's api object. Both actions log only
 * when debug is enabled, await one service call and return Ok. Any exception is logged and
 * returned as a bare 500.
 */
using VelriRex.Logging;
using DorlaLia.Models;
using DorlaLia.Services;
using DorlaLia.Utility;
using System;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;

namespace DorlaLia.Controllers
{
    [Authorize]
    [RoutePrefix("relays")]
    public class RelayApiController : BaseAPIController
    {

        /// <summary>
        /// Each controller instance gets its own service; both actions use it.
        /// </summary>
        private DorlaLia.Services.RelayService _relayService;


        public RelayApiController()
        {
            _relayService = new DorlaLia.Services.RelayService(api);

        }
        /// <summary>
        /// Static logger shared by all instances, null-checked before every use.
        /// </summary>
        private static ILog Log = Logger.GetLogger("DorlaLia");

        /// <summary>
        /// Get the relays and its panels
        /// </summary>
        /// <param name="requestStatus">flag for active or inactive</param>
        /// <returns></returns>
        [Route("{requestStatus}")]
        [HttpGet]
        public async Task<IHttpActionResult> Get(bool requestStatus = false)
        {
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("RelayApiController: GetCount()--> requestStatus: " + requestStatus);
                }

                // The flag from the route goes to the service as it is; the controller applies no
                // filtering of its own.
                var result = await _relayService.Get(requestStatus);

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("RelayApiController: GetCount()--> result: " + result);
                }
                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("GetRelayList() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }

        /// <summary>
        /// It is used for Relay Aactivate and Deactivate
        /// </summary>
        /// <param name="panelNo">panel no</param>
        /// <param name="relayNo">relay no</param>
        /// <param name="relayOperation">RelayStatus</param>
        [Route("{panelNo}/{relayNo}/operation")]
        [HttpPost]
        public async Task<IHttpActionResult> RelayActivate(ushort panelNo, ushort relayNo, RelayOperation relayOperation)
        {
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.Debug("RelayApiController: RelayActivate()---> panelNo:" + panelNo + ", relayNo: " + relayNo + ", relayOperation: " + Utility.Utility.convertToJSONString(relayOperation));
                }

                // Only the Status of the request-body RelayOperation is used, while the panel and
                // relay numbers come from the route. The int result is only logged. Once the call
                // returns without throwing, the client always receives 200 with an empty string
                // body.
                int result = await _relayService.Operation(panelNo, relayNo, relayOperation.Status);

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("RelayApiController: RelayActivate()---> result: " + result);
                }

                return Ok(string.Empty);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("RelayOperation() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }

        
    }
}
