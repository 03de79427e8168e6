/*
 * Serves one authorized GET at the badgeholdersin prefix that returns the list of badge holders
 * built by BadgeHoldersInService, wrapped in a 200 response. The service is created from the
 * inherited api object, and any exception it throws is logged and turned into an empty 500
 * response.
 */
#region Using ...
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;
using DorlaLia.Models;
using DorlaLia.Services;
using VelriRex.Logging;
#endregion

namespace DorlaLia.Controllers
{
    [Authorize]
    [RoutePrefix("badgeholdersin")]
    public class BadgeHoldersInApiController : BaseAPIController
    {
        /// <summary>
        /// Each controller instance gets its own service, built in the constructor from the
        /// inherited api object once base() has run.
        /// </summary>
        private BadgeHoldersInService _badgeHoldersInService;
        private static ILog Log = Logger.GetLogger("DorlaLia");

        /// <summary>
        /// constructor creates instance of badgeholdersin service
        /// </summary>
        public BadgeHoldersInApiController() : base()
        {
            _badgeHoldersInService = new BadgeHoldersInService(api);
        }

        /// <summary>
        /// Get all badgeholder details present inside building
        /// </summary>
        /// <returns>all badgeholders info like TenantName, Name, Time</returns>
        [Route("")]
        [HttpGet()]
        public async Task<IHttpActionResult> Get()
        {
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.InfoFormat("BadgeHoldersInApiController: Get() started..");

                // Any exception from the service lands in the catch below, so the client gets
                // either the whole list or a 500.
                List<BadgeHoldersIn> result = await _badgeHoldersInService.Get();

                if (Log != null && Log.IsDebugEnabled)
                    Log.InfoFormat("BadgeHoldersInApiController: Get() completed..");

                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("InlistAllQuery() Error: {0}", ex);
                return InternalServerError();
            }
        }
    }
}
