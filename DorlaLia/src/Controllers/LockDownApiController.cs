/*
 * Offers lockdown endpoints under the lockdowns prefix. They list lockdown areas, apply an
 * operation to one area, and apply an all-areas operation through LockDownService.ActivateAll. The
 * single-area action calls the inherited api object's LockdownArea directly. The list and
 * all-areas actions go through the service built on that same object. Each action logs its input
 * and turns any exception into an empty 500 response.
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
    [RoutePrefix("lockdowns")]
    public class LockDownApiController : BaseAPIController
    {
        /// <summary>
        /// Created in the constructor from the inherited api object after base() has run.
        /// </summary>
        private LockDownService _lockDownService;
        private static ILog Log = Logger.GetLogger("DorlaLia");
        /// <summary>
        /// Constructor to initialize lockdown service 
        /// </summary>
        public LockDownApiController() : base()
        {
            _lockDownService = new LockDownService(api);
        }

        /// <summary>
        /// List all lockdown areas
        /// </summary>
        /// <returns>list of lockdown areas</returns>
        [Route("")]
        [HttpGet()]
        public async Task<IHttpActionResult> Get()
        {
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.InfoFormat("LockDownApiController: Get() started..");
                List<LockDown> result = await _lockDownService.Get();

                if (Log != null && Log.IsDebugEnabled)
                    Log.InfoFormat("LockDownApiController: Get() completed..");

                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetLockdownAreas() Error: {0}", ex);
                return InternalServerError();
            }
        }

        /// <summary>
        /// Activate or Deactivate lockdown using areaNo
        /// </summary>
        /// <param name="areaNo"></param>
        /// <param name="lockOperation"></param>
        /// <returns>Lockdown status - Activated or Deactivated</returns>

        [Route("{areaNo}/operation")]
        [HttpPost()]
        public async Task<IHttpActionResult> LockDownActivate(UInt16 areaNo, LockDownOperation lockOperation)
        {
            // Nothing is awaited here, so LockdownArea runs on the request thread and the task
            // completes only after it returns.
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.Debug("LockDownApiController: LockDownActivate()---> AreaNo: " + areaNo + 
                        ", LockDownOperation: "+Utility.Utility.convertToJSONString(lockOperation));

                // Status from the body is passed unchanged, and a null body ends in an exception
                // and a 500. The returned code is only logged, and the client gets 200 with an
                // empty string whatever its value.
                int result = api.LockdownArea(areaNo, lockOperation.Status);

                if (Log != null && Log.IsDebugEnabled)
                    Log.DebugFormat("LockDownApiController: LockDownActivate()---> Status: " + result);

                return Ok(string.Empty);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("LockdownArea() Error: {0}", ex);
                return InternalServerError();
            }
        }

        [Route("all-operation")]
        [HttpPost()]
        public async Task<IHttpActionResult> LockDownAllActivate(LockDownOperation lockOperation)
        {
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.Debug("LockDownApiController: LockDownAllActivate() --> LockDownOperation: "
                         + Utility.Utility.convertToJSONString(lockOperation));

                // Unlike the single-area action, no result code is read here. Completion without
                // an exception is reported as 200 with an empty string.
                await _lockDownService.ActivateAll(lockOperation);

                if (Log != null && Log.IsDebugEnabled)
                    Log.Debug("LockDownApiController: LockDownAllActivate()-- > LockDownOperation: " +
                    Utility.Utility.convertToJSONString(lockOperation) + " completed");


                return Ok(string.Empty);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("LockdownArea() Error: {0}", ex);
                return InternalServerError();
            }
        }
    }
}
