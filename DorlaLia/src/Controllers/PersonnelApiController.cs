/*
 * Exposes personnel and badge operations over HTTP to authenticated callers. It hands all data
 * work to a PersonnelService, plus a CommonService that is used only for a partition check. Most
 * actions follow the same shape: optional debug logging, one or more awaited service calls, then
 * Ok with the result. Any exception is logged and turned into a bare 500. Create, Update and
 * Delete share one route and one request model, and the model's Operation field must match the
 * HTTP verb before any service call is made. Reads cover the full list, a paged and filtered grid,
 * a filtered count, badge lookups and a per-person detail whose shape depends on which optional
 * route values are present.
 */
using VelriRex.API;
using VelriRex.Logging;
using DorlaLia.Models;
using DorlaLia.Services;
using DorlaLia.Utility;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace DorlaLia.Controllers
{
    /// <summary>
    /// Every action needs an authenticated caller and sits under the personnel prefix. The empty
    /// Route on Get, Create, Update and Delete maps to the prefix itself, so those four are told
    /// apart only by HTTP verb.
    /// </summary>
    [Authorize]
    [RoutePrefix("personnel")]
    public class PersonnelApiController : BaseAPIController
    {
        #region Application Scope Variables


        /// <summary>
        /// Each controller instance builds its own PersonnelService, which handles listing, badge
        /// checks and the create, update and delete calls.
        /// </summary>
        private PersonnelService _perosnnelService;
        /// <summary>
        /// Only Create uses this service, to read the partition list before a new badge is added.
        /// </summary>
        private CommonService _commonService;

        #endregion

        /// <summary>
        /// Fixed number of rows per page that the paged Get passes to the service; callers cannot
        /// change it through the route.
        /// </summary>
        const int PageSize = 20;


        public PersonnelApiController()
        {
            // Both services receive the same api instance that is held by BaseAPIController.
            _perosnnelService = new PersonnelService(api);
            _commonService = new CommonService(api);
        }
        /// <summary>
        /// One static logger shared by all instances. Every use checks it for null. Start and
        /// finish messages go through InfoFormat but are written only when debug is enabled.
        /// </summary>
        private static ILog Log = Logger.GetLogger("DorlaLia");


        /// <summary>
        /// This method will get list of all personnel
        /// </summary>
        /// <returns></returns>
        [Route("")]
        [HttpGet]
        public async Task<IHttpActionResult> Get()
        {
            // Unhandled failures are logged and come back as a 500 with no exception details.
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("PersonnelApiController: Get() started..");
                }

                // Unfiltered list of all personnel. PersonnelDetail falls back to this same call
                // when no usable badge is given.
                var result = await _perosnnelService.Get();

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("PersonnelApiController: Get() completed..");
                }

                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("GetAllPerson() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }

        /// <summary>
        /// This method will create a new badge & person
        /// </summary>
        /// <param name="requestmodel">Request Model</param>
        /// <returns></returns>
        [Route("")]
        [HttpPost]
        public async Task<IHttpActionResult> Create(PersonnelRequest requestmodel)
        {
            // The verb and the Operation field must agree. A POST that carries any other
            // operation, such as Delete, gets 400 before any logging or service call.
            if (requestmodel.Operation != PersonnelOperation.Create)
            {
                return Content(HttpStatusCode.BadRequest, "Invalid Operation Type");
            }

            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.Debug("PersonnelApiController: Create()-->  requestModel: " + Utility.Utility.convertToJSONString(requestmodel));
                }

                #region Check Have Any Partion

                // Creation goes ahead only if at least one partition has DeviceType
                // GenericAccessController or Null. An empty list, or a list holding only other
                // device types, blocks it.
                bool procced = false;
                var lstParationList = await _commonService.GetPartitionList();

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("PersonnelApiController: Create()--> GetPartitionList()---> Total Partition: " + lstParationList.Count);
                }

                if (lstParationList.Count > 0)
                {
                    // FirstOrDefault serves only as an existence test; the matching partition
                    // itself is not used afterwards.
                    var patrtion = lstParationList.Where(p => p.DeviceType == DeviceType.GenericAccessController
                                                      || p.DeviceType == DeviceType.Null).FirstOrDefault();

                    if (patrtion != null)
                        procced = true;
                }

                if (!procced)
                {
                    if (Log != null && Log.IsDebugEnabled)
                    {
                        Log.DebugFormat("PersonnelApiController: Create()--> GetPartitionList() ----> You don't have Generic or this device specific partition.");
                    }
                    // A missing partition is reported as 303 See Other with a message, not as 400,
                    // so callers see this status code for the refusal.
                    return Content(HttpStatusCode.SeeOther, "Sorry, You don't have Generic or this device specific partition.");
                }
                #endregion Check Have Any Partion

                // A missing facility or badge becomes 0, so a request with neither is checked as
                // badge 0 at facility 0. Both nullable locals always hold a value after this, so
                // the .Value reads below do not throw.
                ushort? facility = requestmodel.Facility.HasValue ? requestmodel.Facility.Value : (ushort)0;
                long? badge = requestmodel.Badge.HasValue ? (long)requestmodel.Badge.Value : 0;

                //Check badge is already exist or not
                bool badgeExist = await _perosnnelService.BadgeExist(badge.Value, facility.Value);

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("PersonnelApiController: Create()--> BadgeExist()---> Badge: " + badge + ", facility: " + facility + " Badge Exits: " + badgeExist);
                }

                // The Operation test always holds here, because the method has already returned
                // for any other operation. The effective rule is that an existing badge and
                // facility pair gives 400.
                if (badgeExist && requestmodel.Operation == PersonnelOperation.Create)
                {
                    return Content(HttpStatusCode.BadRequest, "Badge Exist.");
                }
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.Debug("PersonnelApiController: Create()--> personnelService.CRUD()---> RequestModel: " + Utility.Utility.convertToJSONString(requestmodel));
                }

                // Crud receives the request model unchanged, and its string result becomes the
                // response body.
                string result = await _perosnnelService.Crud(requestmodel);

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("PersonnelApiController:Create()--> personnelService.CRUD()---> Result: " + result);
                }

                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("BadgeOperation() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }

        /// <summary>
        /// This method will update Person Or Badge
        /// </summary>
        /// <param name="requestmodel">Request Model</param>
        /// <returns></returns>
        [Route("")]
        [HttpPut]
        public async Task<IHttpActionResult> Update(PersonnelRequest requestmodel)
        {
            // PUT accepts only the three update operations; Create, Delete or any other value gets
            // 400.
            if (requestmodel.Operation != PersonnelOperation.UpdatePerson
                && requestmodel.Operation != PersonnelOperation.UpdateBagde
                && requestmodel.Operation != PersonnelOperation.UpdateBagdeSetDefult)
            {
                return Content(HttpStatusCode.BadRequest, "Invalid Operation Type");
            }


            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.Debug("PersonnelApiController: Update() ---> requestModel: " + Utility.Utility.convertToJSONString(requestmodel));
                }

                // Same defaulting as Create: a missing badge or facility is looked up as 0.
                ushort? facility = requestmodel.Facility.HasValue ? requestmodel.Facility.Value : (ushort)0;
                long? badge = requestmodel.Badge.HasValue ? (long)requestmodel.Badge.Value : 0;

                //Check badge is already exist or not
                bool badgeExist = await _perosnnelService.BadgeExist(badge.Value, facility.Value);

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("PersonnelApiController: Update()--> BadgeExist()---> Badge: " + badge + ", facility: " + facility + " Badge Exits: "
                        + badgeExist);
                }

                // This is the reverse of Create's check: the badge and facility pair must already
                // exist, otherwise the caller gets 400 and no change is made.
                if (!badgeExist)
                {
                    return Content(HttpStatusCode.BadRequest, "Badge Does not Exist.");
                }

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.Debug("PersonnelApiController: Update()--> personnelService.CRUD()---> requestModel: " + Utility.Utility.convertToJSONString(requestmodel));
                }

                string result = await _perosnnelService.Crud(requestmodel);

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("PersonnelApiController: Update()--> personnelService.CRUD()--->  Result: " + result);
                }


                // A badge update is followed by a person update. The request's Operation is
                // overwritten with UpdatePerson and Crud runs a second time with the same data.
                // Only the second call's result is returned; the first is logged and then
                // replaced. If the second call throws, the first has already been applied and the
                // client gets a 500.
                if (requestmodel.Operation == PersonnelOperation.UpdateBagde ||
                    requestmodel.Operation == PersonnelOperation.UpdateBagdeSetDefult)
                {
                    requestmodel.Operation = PersonnelOperation.UpdatePerson;

                    if (Log != null && Log.IsDebugEnabled)
                    {
                        Log.DebugFormat("PersonnelApiController: Update()--> personnelService.CRUD()--->  Operation : " + requestmodel.Operation);
                    }

                    result = await _perosnnelService.Crud(requestmodel);
                }

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("PersonnelApiController: Update()---> result: " + result);
                }

                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("BadgeOperation() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }


        /// <summary>
        /// This method will delete personnel
        /// </summary>
        /// <param name="requestmodel">Request Model</param>
        /// <returns></returns>
        [Route("")]
        [HttpDelete]
        public async Task<IHttpActionResult> Delete(PersonnelRequest requestmodel)
        {
            // Delete goes straight to Crud with no badge existence check, unlike Update, and
            // passes back whatever string Crud returns.
            if (requestmodel.Operation != PersonnelOperation.Delete)
            {
                return Content(HttpStatusCode.BadRequest, "Invalid Operation Type");
            }

            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.Debug("PersonnelApiController: Delete()---> requestModel: " + Utility.Utility.convertToJSONString(requestmodel));
                }

                string result = await _perosnnelService.Crud(requestmodel);

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("PersonnelApiController: Delete()---> result:" + result);
                }

                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("BadgeOperation() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }

        /// <summary>
        /// This method will get list of personnel
        /// This both can used for person detail and personnel detail
        /// </summary>
        /// <param name="personId">person_guid</param>
        /// <param name="badge">badge</param>
        /// <param name="facility">voice_credential</param>
        /// <returns></returns>
        [Route("{personId}/{badge?}/{facility?}")]
        [HttpGet]
        public async Task<IHttpActionResult> PersonnelDetail(string personId, int badge = -1, int facility = -1)
        {
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.Debug("PersonnelApiController: PersonnelDetail()---> PersonId: " + personId + " Badge: " + badge + " facility: " + facility);
                }

                // Route values choose the lookup. With only personId, both defaults stay -1 and
                // the full list is returned. Badge 5 alone gives PersonnelList(personId, 5). Badge
                // 5 with facility 2 gives SinglePersonnel. A negative badge falls through to the
                // full list whatever the facility.
                if (badge > -1 && facility == -1)
                {
                    var personnelList = await _perosnnelService.PersonnelList(personId, badge);

                    if (Log != null && Log.IsDebugEnabled)
                    {
                        Log.DebugFormat("PersonnelApiController: PersonnelDetail()---> result: {0}", personnelList);
                    }

                    return Ok(personnelList);
                }

                if (badge > -1 && facility > -1)
                {
                    var singlePerson = await _perosnnelService.SinglePersonnel(personId, badge, facility);

                    if (Log != null && Log.IsDebugEnabled)
                    {
                        Log.DebugFormat("PersonnelApiController: PersonnelDetail()---> result: {0}", singlePerson);
                    }

                    return Ok(singlePerson);
                }

                // personId plays no part on this path; the result is the same as the parameterless
                // Get.
                var result = await _perosnnelService.Get();

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("PersonnelApiController: PersonnelDetail() --->result: " + result);
                }

                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("GetAllPerson() Error: {0}", ex);
                }
                return InternalServerError();

            }
        }

        /// <summary>
        /// This method retrives list of badges for a person
        /// </summary>
        /// <param name="personId">person_guid</param>
        [Route("persons/{personId}")]
        [HttpGet]
        public async Task<IHttpActionResult> GetBadgeListByPersonId(string personId)
        {
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("PersonnelApiController: GetBadgeListByPersonId() -->" + personId);
                }
                // new Guid throws FormatException for a malformed id, and the catch turns that
                // into a 500, not a 400.
                var result = await _perosnnelService.GetBadgeListByPersonId(new Guid(personId));

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("PersonnelApiController: GetBadgeListByPersonId() --> " + personId);
                }
                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("GetBadgeListByPersonId() Error: {0}", ex);
                }
                return InternalServerError();

            }
        }

        /// <summary>
        /// This method will create badge using person id
        /// </summary>
        /// <param name="personId"></param>
        /// <param name="requestmodel"></param>
        /// <returns></returns>
        [Route("{personId}")]
        [HttpPost]
        public async Task<IHttpActionResult> PersonnelCreateByID(string personId, PersonnelRequest requestmodel)
        {

            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("PersonnelApiController: PersonnelCreateByID() started..");
                }



                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("PersonnelApiController: PersonnelCreateByID() completed..");
                }

                return Ok(new { personId = personId });
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("GetAllPerson() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }


        /// <summary>
        /// Check given Bagde & facility exists or not
        /// </summary>
        /// <param name="badge">badge</param>
        /// <param name="facility">voice_credential</param>
        /// <returns></returns>
        [Route("{badge}/{facility}")]
        [HttpGet]
        public async Task<bool> CheckIfBadgeExists(int badge = -1, int facility = -1)
        {
            // When the lookup throws, the error is logged and the caller receives a 500, so a
            // service error is distinguishable from a badge that does not exist.
            bool result = false;
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("PersonnelApiController: CheckIfBadgeExists --> Badge:" + badge + ", Facility:" + facility);
                }

                // The int route values are passed on, with facility narrowed to ushort. The bare
                // bool is returned as the response body, not wrapped in an action result.
                result = await _perosnnelService.BadgeExist(badge, (ushort)facility);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("CheckIfBadgeExists Error: {0}", ex);
                }
                throw new HttpResponseException(HttpStatusCode.InternalServerError);
            }
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("PersonnelApiController: CheckIfBadgeExists() --> Result:" + result);
            }
            return result;
        }


        /// <summary>
        /// Get the personnel's grid
        /// </summary>
        /// <param name="pageIndex">Not zeo based, should start with 1</param>
        /// <param name="sortBy">column name on which needs to sort</param>
        /// <param name="sortOrder">descending or ascending, if 0=ascending, 1=descending</param>
        /// <param name="filterOption">firstName/lastName/userType</param>
        /// <param name="filterText">value for given option</param>
        /// <returns></returns>
        [Route("page/{pageIndex:int}/{sortBy}/{sortOrder:int}/{filterOption?}/{filterText?}")]
        [HttpGet]
        public async Task<IHttpActionResult> Get(
            int pageIndex,
            string sortBy = "lastName",
            int sortOrder = 1,
            string filterOption = null,
            string filterText = null)
        {
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("PersonnelApiController: Get() ---> PageIndex: " + pageIndex + ", sortOrder:" + sortOrder
                        + ", filterOption:" + filterOption + "filterText: " + filterText);
                }

                // PageSize is fixed here. pageIndex, sortBy, sortOrder and the filter pair are
                // passed to the service unchanged, and the controller does no range or column-name
                // check of its own.
                var result = await _perosnnelService.GetPersonsByPage(PageSize, pageIndex, sortBy, sortOrder, filterOption, filterText);

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("PersonnelApiController: Get() completed..");
                }

                return Ok(result);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("Get() Error: {0}", ex);
                }
                return InternalServerError();
            }

        }

        /// <summary>
        /// Get the count of personnel
        /// </summary>
        /// <param name="filterOption">firstName/lastName/userType</param>
        /// <param name="filterText">value for given option</param>
        /// <returns></returns>
        [Route("count/{filterOption?}/{filterText?}")]
        [HttpGet]
        public async Task<IHttpActionResult> GetCount(
            string filterOption = null,
            string filterText = null)
        {
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("PersonnelApiController: GetCount()--> filterOption:" + filterOption + "filterText: " + filterText);
                }

                // The count comes from loading the whole filtered list and reading its Count, so
                // cost grows with the number of matching personnel. Omitted filter segments reach
                // the service as null.
                var result = await _perosnnelService.Get(filterOption, filterText);

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("PersonnelApiController: GetCount()--> Count: " + result.Count);
                }

                return Ok(result.Count);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("GetCount() Error: {0}", ex);
                }
                return InternalServerError();
            }
        }
    }
}
