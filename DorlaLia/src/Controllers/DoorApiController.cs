/*
 * Exposes door endpoints under the doors prefix. They list doors, fetch one door, count and page a
 * name-filtered list, lock or unlock a door, unlock for a badge, and query a PIN setting. Reads go
 * through DoorService. The lock and unlock actions call the inherited api object directly inside
 * Task.Run, and first look up the badge's AccessTime when a positive badge number is given. The
 * count and page endpoints filter the same door list in the same way, so a client can size its
 * pager from one and fetch pages from the other. Every action logs and turns any exception into an
 * empty 500 response.
 */
#region Using ...
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;
using DorlaLia.Services;
using DorlaLia.Utility;
using VelriRex.Logging;
using DorlaLia.Models;
#endregion

namespace DorlaLia.Controllers
{
    [Authorize]
    [RoutePrefix("doors")]
    public class DoorApiController : BaseAPIController
    {
        /// <summary>
        /// Built in the constructor from the inherited api object; each controller instance has its
        /// own.
        /// </summary>
        private DoorService _doorService;
        /// <summary>
        /// Static, so one logger is shared by all instances; every use below is guarded by a null
        /// check.
        /// </summary>
        private static ILog Log = Logger.GetLogger("DorlaLia");
        /// <summary>
        /// Doors per page in GetPagedDoors: page n covers filtered doors n*20 through n*20+19.
        /// </summary>
        private const int PageSize = 20;

        /// <summary>
        /// constructor to create and initialize DoorService
        /// </summary>
        public DoorApiController() : base()
        {
            _doorService = new DoorService(api);
        }

        /// <summary>
        /// Get all doors
        /// </summary>
        /// <returns>all active/inactive doors</returns>
        [Route("status/{requestStatus?}/{wlockRequetStatus?}")]
        [HttpGet()]
        public async Task<IHttpActionResult> Get(bool requestStatus = false, bool wlockRequetStatus = false)
        {
            // Both route flags are optional and default to false, so a plain GET on doors/status
            // arrives with both off. They are passed unchanged to DoorService.Get.
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.InfoFormat("DoorAPIController: Get() --->requestStatus: " + requestStatus + ", wlockRequestStatus: " + wlockRequetStatus);

                List<Models.Door> result = await _doorService.Get(requestStatus, wlockRequetStatus);

                if (Log != null && Log.IsDebugEnabled)
                    Log.InfoFormat("DoorAPIController: Get() ---> result:" + result);

                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetReaders() Error: {0}", ex);
                return InternalServerError();
            }
        }

        /// <summary>
        /// Get all doors
        /// </summary>
        /// <returns>all active/inactive doors</returns>
        [Route("{badge}/{facility}/{requestStatus}/{wlockRequetStatus}")]
        [HttpPost()]
        public async Task<IHttpActionResult> Get(Int64 Badge, UInt16 Facility, bool requestStatus = false, bool wlockRequetStatus = false)
        {
            // Answers POST on doors/{badge}/{facility}/{requestStatus}/{wlockRequetStatus}, with
            // all four segments required. Badge and facility are handed with both flags to the
            // badge-aware DoorService.Get overload.
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.InfoFormat("DoorAPIController: Get()-->Badge: " + Badge + ", Facility: " + Facility + ", requestStatus: " + requestStatus + ", wlockRequestStatus: " + wlockRequetStatus);
 
                List<Models.Door> result = await _doorService.Get(Badge,Facility,requestStatus, wlockRequetStatus);

                if (Log != null && Log.IsDebugEnabled)
                    Log.InfoFormat("DoorAPIController: Get()--> result: " + result);

                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetReaders() Error: {0}", ex);
                return InternalServerError();
            }
        }

        /// <summary>
        /// Get a single door details using Panel Id and Door Id
        /// </summary>
        /// <param name="panelId"></param>
        /// <param name="doorId"></param>
        /// <returns>Details about a single door</returns>
        [Route("{panelId}/{doorId}")]
        [HttpGet()]
        public async Task<IHttpActionResult> SingleDoor(int panelId, int doorId)
        {
            // Looks up one door by panel and door number; the result is logged as JSON and
            // returned as GetDoor produced it.
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.InfoFormat("DoorAPIController: SingleDoor() --> panelId: " + panelId + "doorId: " + doorId);

				Models.Door result = await _doorService.GetDoor(panelId, doorId);

				if (Log != null && Log.IsDebugEnabled)
                    Log.InfoFormat("DoorAPIController: SingleDoor() -->  Door: " + Utility.Utility.convertToJSONString(result));

                return Ok(result);

			}
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetReaders()/GetDeviceStatus() Error: {0}", ex);
                return InternalServerError();
            }
        }

        /// <summary>
        /// Locks the door, unlocks it, or holds it unlocked, according to the Status in the posted
        /// body. An optional badge in the body supplies the access time.
        /// </summary>
        [Route("{panelId}/{doorId}/operation")]
        [HttpPost()]
        public async Task<IHttpActionResult> DoorLockUnLock(UInt16 panelId, UInt16 doorId, DoorOperation operation)
        {
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.DebugFormat("DoorAPIController: DoorLockUnLock() -->panelId: " + panelId + 
                        "doorId: " + doorId+ "operation: " + (operation != null ? operation.Status : null));

                // The blocking api calls run on a thread-pool thread. Any exception thrown inside,
                // such as a null operation body or an unsupported status, surfaces at this await
                // and becomes a 500.
                await Task.Run(() =>
               {
                   // Operation code passed to api.DoorOperation: 2 for unlock (kept by the unlock
                   // case), 3 for unlockhold, 1 for lock.
                   int opr = 2;

                   // Matching is exact and case-sensitive, so "Lock" or a null Status falls to the
                   // default case.
                   switch (operation.Status)
                   {
                       case "unlock":
                           {
                               break;
                           }
                       case "unlockhold":
                           {
                               opr = 3;
                               break;
                           }
                       case "lock":
                           {
                               opr = 1;
                               break;
                           }
                       default:
                           {
                               // Rejects the status before any api call is made; the catch turns
                               // this into a 500, not a 400.
                               throw new ArgumentException("Unsupported door operation status.");
                           }
                   }
                   // Stays 0 unless a positive badge number returns at least one badge row.
                   UInt16 time = 0;

                   if (operation.Badge > 0)
                   {
                       System.Data.DataTable dt = api.GetBadgeInfo(operation.Badge, operation.Facility);

                       if (Log != null && Log.IsDebugEnabled)
                           Log.InfoFormat("DoorAPIController: api.GetBadgeInfo() --> Badge: " + operation.Badge + "facility: " + operation.Facility);

                       // Only the first row's AccessTime is used. In an unchecked context the
                       // ushort cast wraps, so 70000 becomes 4464.
                       if (dt != null && dt.Rows.Count > 0)
                           time = (ushort)(Utility.Utility.parseDBInt(dt.Rows[0]["AccessTime"]));
                   }

                   if (Log != null && Log.IsDebugEnabled)
                       Log.InfoFormat("DoorAPIController: api.DoorOperation() --> panelId: " + panelId + ", doorId: " + doorId +
                           ", time: " + time + "operationType: " + opr + "requestStatus: " + operation.requestStatus);

                   // The return value of this call is not read; once it returns, the endpoint
                   // answers 200 with an empty string.
                   api.DoorOperation(panelId, doorId, time, (ushort)opr, operation.requestStatus);
               });

                if (Log != null && Log.IsDebugEnabled)
                    Log.DebugFormat("DoorAPIController: DoorLockUnLock() completed..");

                return Ok(string.Empty);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("DoorOperation() Error: {0}", ex);
                return InternalServerError();
            }
        }

        /// <summary>
        /// Returns only the number of doors whose name contains filterText, compared after
        /// lowercasing both sides. An empty filter matches every door, so doors/count gives the
        /// full total.
        /// </summary>
        [Route("count/{requestStatus?}/{filterText?}")]
        [HttpGet()]
        public async Task<IHttpActionResult> GetDoorsCount(bool requestStatus = false, string filterText = "")
        {
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.InfoFormat("DoorAPIController: GetDoorsCount() -->requestStatus: " + requestStatus + ", filterText: " + filterText);

                // Uses the same list and filter as GetPagedDoors, with the second flag fixed at
                // false in both, so the count matches the pages served there.
                List<Models.Door> result = await _doorService.Get(requestStatus, false);


                if (Log != null && Log.IsDebugEnabled)
                    Log.InfoFormat("DoorAPIController: GetDoorsCount()-->result: " + result);

                return Ok(result.Where(d => d.DoorName.ToLower().Contains(filterText.ToLower())).Count());
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetReaders() Error: {0}", ex);
                return InternalServerError();
            }
        }

        /// <summary>
        /// pageIndex is zero-based and requestStatus defaults to false in the route. For example,
        /// doors/page/2 skips 40 matching doors and returns up to the next 20.
        /// </summary>
        [Route("page/{pageIndex:int}/{requestStatus=false}/{filterText?}")]
        [HttpGet()]
        public async Task<IHttpActionResult> GetPagedDoors(bool requestStatus, int pageIndex, string filterText  = "")
        {
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.InfoFormat("DoorAPIController: GetPagedDoors()--> {0}", "requestStatus: " + requestStatus + ", pageIndex: " + pageIndex + "filterText: " + filterText);

                List<Models.Door> doors = await _doorService.Get(requestStatus, false);

                // Filtering runs before paging, so the page index counts matching doors only. A
                // negative pageIndex makes Skip skip nothing and returns the first page. The query
                // is lazy and is enumerated when the response is serialized, after this method has
                // returned.
                var result = doors.Where(d => d.DoorName.ToLower().Contains(filterText.ToLower())).Skip(pageIndex * PageSize).Take(PageSize);

                if (Log != null && Log.IsDebugEnabled)
                    Log.InfoFormat("DoorAPIController: GetPagedDoors() completed");


                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetReaders() Error: {0}", ex);
                return InternalServerError();
            }
        }

        /// <summary>
        /// Unlocks a door for a badge holder and returns to the client the integer that
        /// api.DoorOperationByBadge reports.
        /// </summary>
        [Route("{panelId}/{doorId}/unlockmydoor")]
        [HttpPost()]
        public async Task<IHttpActionResult> UnLockMyDoor(UInt16 panelId, UInt16 doorId, DoorOperation operation)
        {
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.DebugFormat("DoorAPIController: UnLockMyDoor() started.. {0}", "Panel ID:" + panelId + " , Door Id:"
                        + doorId + ", " + (operation != null ? operation.Status : null));

                // Assigned inside the lambda. Any exception skips the Ok below, so a 200 response
                // always carries the value from DoorOperationByBadge.
                int result = -1;
                await Task.Run(() =>
               {
                   // This endpoint has only the unlock path, using the same code as the unlock
                   // case in DoorLockUnLock.
                   int opr = 2; // unlock

                   UInt16 time = 0;

                   // A zero or negative badge skips the lookup and leaves time at 0, but badge and
                   // facility are still passed to DoorOperationByBadge.
                   if (operation.Badge > 0)
                   {
                        System.Data.DataTable dt = api.GetBadgeInfo(operation.Badge, operation.Facility);

                        if (dt != null && dt.Rows.Count > 0)
                            time += (ushort)(Utility.Utility.parseDBInt(dt.Rows[0]["AccessTime"]));

                        if (Log != null && Log.IsDebugEnabled)
                            Log.Debug("DoorAPIController: UnLockMyDoor-> api.GetBadgeInfo()--> badgeinfo: " + Utility.Utility.convertToJSONString(dt));
                    }

                    // A missing Pin is sent as 0 through GetValueOrDefault; requestStatus comes
                    // straight from the body.
                    result = api.DoorOperationByBadge(panelId,
                                                       doorId,
                                                       operation.Badge,
                                                       operation.Facility,
                                                       time,
                                                       (ushort)opr,
                                                       operation.Pin.GetValueOrDefault(),
                                                        operation.requestStatus);

                   if (Log != null && Log.IsDebugEnabled)
                       Log.DebugFormat("DoorAPIController: UnLockMyDoor-> api.DoorOperationByBadge()-->  panelId:" + panelId + 
                           ", doorId:" + doorId + " Badge:" + operation.Badge + ", Facility:" + operation.Facility + ", result: " + result);

               });

                if (Log != null && Log.IsDebugEnabled)
                    Log.DebugFormat("DoorAPIController: UnLockMyDoor()--> result:" + result);


                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("MyDoorUnlock() Error: {0}", ex);
                return InternalServerError();
            }
        }

        /// <summary>
        /// Returns the integer from DoorService.IsPINCommonCodeEnabled for the given panel and
        /// device.
        /// </summary>
        [Route("door/{panelNo}/{deviceNo}")]
        [HttpGet()]
        public async Task<IHttpActionResult> isPINCommonCodeEnabled(int panelNo,int deviceNo)
        {
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.DebugFormat("DoorAPIController: isPINCommonCodeEnabled() started  --> Panel No: "
                        + panelNo + ", Device No: " + deviceNo);

                int result = await _doorService.IsPINCommonCodeEnabled(panelNo, deviceNo);

                if (Log != null && Log.IsDebugEnabled)
                    Log.DebugFormat("DoorAPIController: isPINCommonCodeEnabled() completed --> Panel No: "
                         + panelNo + ", Device No:" + deviceNo  + ", result: " + result);

                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("isPINCommonCodeEnabled() Error: {0}", ex);
                return InternalServerError();
            }
        }
    }
}
