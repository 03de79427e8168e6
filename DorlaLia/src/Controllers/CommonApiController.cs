/*
 * Web API endpoints forward each request to a CommonService built over the base class's shared API
 * and turn its result into an HTTP answer. Most endpoints follow one shape: optional debug
 * logging, one awaited call, then Ok or Json with the result. Any exception, including one from a
 * null request body, is logged and answered with InternalServerError. The base class holds one
 * request lock across ExecuteAsync, so each awaited service call keeps other requests waiting
 * until it finishes. Two endpoints bypass the service: one toggles the API's own logging, and one
 * appends client text to a local file.
 */
using VelriRex.KnownObjects;
using DorlaLia.Models;
using DorlaLia.Services;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.Cors;
using ILog = VelriRex.Logging.ILog;
using Logger = VelriRex.Logging.Logger;

namespace DorlaLia.Controllers
{
    public class CommonApiController : BaseAPIController
    {
        /// <summary>
        /// Every log call checks this for null, so a missing logger only silences logging and never
        /// fails a request.
        /// </summary>
        private static ILog Log = Logger.GetLogger("DorlaLia");

        private CommonService _commonService;

        /// <summary>
        /// The base constructor runs first and sets api, so the service is given the same shared
        /// API object that the controller uses.
        /// </summary>
        public CommonApiController()
        {
            this._commonService = new CommonService(api);
        }

        [Route("partition-list")]
        [HttpGet]
        public async Task<IHttpActionResult> PartitionList()
        {
            try
            {
                // The started and completed lines are written at Info level but only when Debug is
                // enabled, so at plain Info level this endpoint logs only failures.
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("CommonAPIController: PartitionList() started..");
                }
                var result = await _commonService.GetPartitionList();
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("CommonAPIController: PartitionList() completed..");
                }
                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("GetAllPartitions() Error: {0}", ex);
                }
                // The exception text stays in the log, and the caller sees only a bare 500.
                return InternalServerError();
            }
        }

        [Route("partition")]
        [HttpPost]
        public async Task<IHttpActionResult> IsHavingPartition(PartitionCheckRequest partitionCheckRequest)
        {
            try
            {
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("CommonAPIController: IsHavingPartition() ----> partitionCheckRequest: {0}", partitionCheckRequest);
                }
                // A null body is passed to the service as is, and what the service does with null
                // decides whether the answer is Ok or 500.
                var result = await _commonService.IsHavingPartition(partitionCheckRequest);
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("CommonAPIController: IsHavingPartition() ---->  partitionCheckRequest: {0}", partitionCheckRequest);
                }
                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("GetAllPartitions() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }

        [Route("access-group-list")]
        [HttpGet]
        public async Task<IHttpActionResult> GetAccessgroups()
        {
            try
            {
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("CommonAPIController: GetAccessgroups() started..");
                }
                var result = await _commonService.GetAccessgroups();
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("CommonAPIController: GetAccessgroups() completed..");
                }
                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("GetAccessgroups() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }

        /// <summary>
        /// Both route segments bind to numeric parameters, the badge as a long and the facility as
        /// an int.
        /// </summary>
        [Route("access-group-badge/{badgeNo}/{facilityNo}")]
        [HttpGet]
        public async Task<IHttpActionResult> GetAccessGroupForBadge(long badgeNo, int facilityNo)
        {
            try
            {
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("CommonAPIController: GetAccessGroupForBadge()--> {0}" , $"Badge: {badgeNo}" + $"facilityNo: {facilityNo}");
                }
                var result = await _commonService.GetAccessGroupForBadge(badgeNo, facilityNo);
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("CommonAPIController: GetAccessGroupForBadge()-->  result: " + result);
                }
                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("GetAccessGroupForBadge() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }

        [Route("system-settings")]
        [HttpGet]
        public async Task<IHttpActionResult> GetSystemSettings()
        {
            try
            {
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("CommonAPIController: GetSystemSettings() started..");
                }
                var result = await _commonService.GetSystemSettings();
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("CommonAPIController: GetSystemSettings() completed --> result: " + result);
                }
                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("GetSystemSettings() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }

        [Route("badges-by-perosn-names")]
        [HttpPost]
        public async Task<IHttpActionResult> GetAllBadgesByPersonName(PersonnelRequest personnel)
        {
            try
            {
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    Log.Info("CommonAPIController: GetAllBadgesByPersonName() started  ---> personnel: " + DorlaLia.Utility.Utility.convertToJSONString(personnel));
                }
                // A null body throws here on personnel.FirstName and is answered with 500.
                var result = await _commonService.GetAllBadgesByPersonName(personnel.FirstName, personnel.LastName);
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    Log.Info("CommonAPIController: GetAllBadgesByPersonName() completed --> result" + DorlaLia.Utility.Utility.convertToJSONString(result));
                }
               
                // Json serializes the result as JSON whatever the request's Accept header says,
                // unlike the Ok answers elsewhere, which go through content negotiation.
                return Json(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("GetSystemSettings() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }

        [Route("post-event")]
        [HttpPost]
        public async Task<IHttpActionResult> PostEvent(PostEvent postEvent)
        {
            try
            {
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    Log.Debug("CommonAPIController: PostEvent() ---> postEvent: " + DorlaLia.Utility.Utility.convertToJSONString(postEvent));
                }
                var result = await _commonService.PostEvent(postEvent);
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    Log.Debug("CommonAPIController: PostEvent() ---> result: " + result);
                }
                return Ok(result);

            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("PostEvent() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }

        [Route("change-password")]
        [HttpPost]
        public async Task<IHttpActionResult> ChangePassword(ChangePassword changePassword)
        {
            try
            {
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    // changePassword.userName is read before any check, so a null body ends in the
                    // catch with 500.
                    Log.InfoFormat("CommonAPIController: ChangePassword()--> started.. UserName: " + changePassword.userName);
                }
                // A password that fails the strength check gets status 200 with a message string
                // and never reaches the service, so callers must read the body, not the status, to
                // tell a rejection from a success.
                if(!Telratix.Common.PasswordAdvisor.IsStrengthPassword(changePassword.NewPassword))
                {
                    return Content(HttpStatusCode.OK, "Password is not Strong");
                }
                var result = await _commonService.ChangePassword(changePassword);
                if ((Log != null) && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("CommonAPIController: ChangePassword()---> completed... UserName: " + changePassword.userName);
                }
                return Ok(result);

            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("PostEvent() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }

        [Route("enable-apilog")]
        [HttpPost]
        public async Task<IHttpActionResult> EnableCa4kAPIDebugLog(DebugInfo debugInfo)
        {
            try
            {
                // The flag change runs on a thread-pool thread; a null body throws inside the
                // task, and the await rethrows it into the catch below.
                await Task.Run(()=> {
                    api.EnabledLogs(debugInfo.isEnabled);
                });

                // Success is shown only by the 200 status, since the body is an empty string.
                return Ok(string.Empty);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("Enable API LOG() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }
       
        [Route("webapi-log")]
        [HttpPost]
        public async Task<IHttpActionResult> WriteLog(LogInfo logInfo)
        {
            try
            {
                bool isDone = false;

                // Text is written only when the client marks it as debug-enabled; a null body or a
                // false flag returns Ok(false) without touching the file.
                if (logInfo != null && logInfo.isDebugEnabled)
                {
                    // logData catches its own errors, so a failed write arrives here as false
                    // rather than as a 500.
                    var result = await Task<bool>.Run(() => logData(logInfo.logData));
                    isDone = result;
                    return Ok(isDone);
                }

                return Ok(isDone);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("WriteLog() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }

        /// <summary>
        /// Appends one line to a fixed file path, the local time, a space and then the text, and
        /// creates the file if it is absent. Any error, such as a missing folder or a locked file,
        /// is swallowed and reported as false.
        /// </summary>
        private bool logData(string log)
        {
            try
            {
                string docPath = @"C:\Program Files (x86)\CA4KMobile\Api\Log" + @"\WebAPILog.txt"; ;

                // Append the given text to the file. 
                using (var outputFile = new System.IO.StreamWriter(docPath, true))
                {
                    // DateTime.Now is formatted with the current culture, so the timestamp layout
                    // depends on the machine's settings.
                    outputFile.WriteLine(System.DateTime.Now + " " + log);
                    // Returning inside using still disposes the writer, which flushes the line
                    // before the method ends.
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
