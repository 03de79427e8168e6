using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;

using VelriRex.API.RESTful.Models;
using VelriRex.API.RESTful.Models.ResponseType;
using VelriRex.KnownObjects.API;
using VelriRex.API.RESTful.Helpers;
using System.Threading.Tasks;
using System.Drawing;
using System.Web;
using System.IO;
using System.Drawing.Imaging;

namespace VelriRex.API.RESTful.Controllers
{
    [Authorize]
    [RoutePrefix("Badges")]
    public class BadgesController : BaseRestApiController
    {
        /// <summary>
        /// Get All Badges Holders
        /// </summary>
        /// <param name="PartitionId">Partition Id filter</param>
        /// <returns>List of <see cref="BadgeInfoModel"/></returns>
        [Route("AllBadgeHolders")]
        [HttpGet]
        [ResponseType(typeof(List<BadgeInfoModel>))]
        public IHttpActionResult GetAllBadgeHolders(string PartitionId)
        {
            return Json(api.GetAllBadgeHolders(PartitionId));
        }

        /// <summary>
        /// Get Badge information by filtering respective fields
        /// </summary>
        /// <returns>List of <see cref="BadgeInfoFilterModel"/></returns>

        [Route("BadgeAllInfo")]
        [HttpGet]
        [ResponseType(typeof(List<BadgeInfoFilterModel>))]
        public IHttpActionResult BadgeAllInfo([FromUri]BadgeFilter badgeFilter)
        {
            return Json(api.BadgeAllInfo(badgeFilter));
        }

        /// <summary>
        /// Get badge info
        /// </summary>
        /// <param name="Badge">Badge No.</param>
        /// <param name="Facility">Facility No.</param>
        /// <returns>List of <see cref="BadgeInfoModel"/></returns>
        [Route("BadgeInfo")]
        [HttpGet]
        [ResponseType(typeof(List<BadgeInfoModel>))]
        public IHttpActionResult GetBadgeInfo(long Badge, int  Facility)
        {
            return Json(api.GetBadgeInfo(Badge, Facility));
        }

        /// <summary>
        /// Get badge info by filtering respective fields
        /// </summary>
        /// <param name="SearchField">Search Field</param>
        /// <param name="SearchValue">Search Value</param>
        /// <returns>List of <see cref="BadgeInfoModel"/></returns>
        [Route("BadgeInfoByField")]
        [HttpGet]
        [ResponseType(typeof(List<BadgeInfoModel>))]
        public IHttpActionResult GetBadgeInfoByField(string SearchField, string SearchValue)
        {
            return Json(api.GetBadgeInfoByField(SearchField, SearchValue));
        }

        /// <summary>
        /// List of Organization Category
        /// </summary>
        /// <returns>List of <see cref="Lookup"/></returns>
        [Route("OrgCategory")]
        [HttpGet]
        [ResponseType(typeof(List<Lookup>))]
        public IHttpActionResult GetOrgCategory()
        {
            return Json(api.GetOrgCategory());
        }

        /// <summary>
        /// List of  Organization Association's
        /// </summary>
        /// <returns>List of <see cref="Lookup"/></returns>
        [Route("PersOrg")]
        [HttpGet]
        [ResponseType(typeof(List<Lookup>))]
        public IHttpActionResult GetPersOrg()
        {
            return Json(api.GetPersOrg());
        }


        /// <summary>
        /// List of badges by person name
        /// </summary>
        /// <returns>List of <see cref="Person"/></returns>
        [Route("AllBadgesByPersonName")]
        [HttpGet]
        [ResponseType(typeof(List<Person>))]
        public IHttpActionResult GetAllBadgesByPersonName(string FirstName, string LastName, string MiddleName="")
        {
           return Json(api.GetAllBadgesByPersonName(FirstName, LastName, MiddleName));
        }

        /// <summary>
        /// Badge Exists
        /// </summary>
        /// <param name="Badge">Badge No.</param>
        /// <param name="Facility">Facility No.</param>
        /// <param name="PIVI">0 for non-PIV Badge and 1 for PIV badge</param>
        /// <returns><see cref="BooleanResultTrue"/></returns>
        [Route("BadgeExists")]
        [HttpGet]
        [ResponseType(typeof(BooleanResultTrue))]
        public IHttpActionResult BadgeExists(long Badge, ushort Facility, string PIVI)
        {
            return Json(api.BadgeExists(Badge, Facility, PIVI));
        }

        /// <summary>
        /// Add Badge record
        /// </summary>
        /// <param name="bi">Badge info to be passed</param>
        /// <returns><see cref="IHttpActionResult"/> Badge ID else Bad request</returns>
        [Route("AddBadge")]
        [HttpPost]
        public IHttpActionResult AddBadge(BadgeInfo bi)
        {
            try
            {
                int bdgId = api.AddBadge(bi);
                return Ok(bdgId);
            }
            catch(Exception ex)
            {
                return BadRequest(ex.Message ?? "");
            }
        }

        /// <summary>
        /// Update badge information api
        /// </summary>
        /// <param name="ubi">Object containing the details of badge that would be updated</param>
        [Route("UpdateBadge")]
        [HttpPost]
        public IHttpActionResult UpdateBadge(UpdateBadgeInfo ubi)
        {
            try
            {
                int bdgId = api.UpdateBadge(ubi);
                return Ok(bdgId);
            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message ?? "");
            }
            
        }

        /// <summary>
        /// Badge Operation
        /// </summary>
        /// <param name="Facility">Facility No.</param>
        /// <param name="Badge">Badge No.</param>
        /// <param name="FirstName">First Name</param>
        /// <param name="LastName">Last Name</param>
        /// <param name="MI">Middle Name</param>
        /// <returns>List of <see cref="IntResultZero"/></returns>
        [Route("BadgeOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult BadgeOperation(ushort Facility, ulong Badge, string FirstName, string LastName, string MI, ushort AGNo1, ushort AGNo2, ushort AGNo3, ushort AGNo4, ushort AGNo5, ushort AGNo6, ushort AGNo7, ushort AGNo8, ushort AGNo9, ushort AGNo10, ushort AGNo11, ushort AGNo12, ushort AGNo13, ushort AGNo14, ushort AGNo15, ushort AGNo16, ushort Operation)
        {
            return Json(api.BadgeOperation(Facility, Badge, FirstName, LastName, MI, AGNo1, AGNo2, AGNo3, AGNo4, AGNo5, AGNo6, AGNo7, AGNo8, AGNo9, AGNo10, AGNo11, AGNo12, AGNo13, AGNo14, AGNo15, AGNo16, Operation));
        }

        /// <summary>
        /// Badge Operation AccessGroups Parameter
        /// </summary>
        /// <param name="Facility">Facility No.</param>
        /// <param name="Badge">Badge No.</param>
        /// <param name="FirstName">First Name</param>
        /// <param name="LastName">Last Name</param>
        /// <param name="MI">Middle Name</param>
        /// <param name="AGNos">Access Group No.</param>
        /// <returns>List of <see cref="IntResultZero"/></returns>
        [Route("BadgeOperation")]
        [HttpPost]
        [ResponseType(typeof(List<IntResultZero>))]
        public IHttpActionResult BadgeOperation(ushort Facility, ulong Badge, string FirstName, string LastName, string MI, [FromUri]ushort[] AGNos, ushort Operation, Guid? PersonId = null, int? PIN = -1)
        {
            if (PersonId == null && PIN == -1)
            {
                return Json(api.BadgeOperation(Facility, Badge, FirstName, LastName, MI, AGNos, Operation));
            }
            return Json(api.BadgeOperation(Facility, Badge, FirstName, LastName, MI, AGNos, Operation, PersonId ?? new Guid(), PIN));
        }
        /// <summary>
        /// /// Badge Operation AccessGroups Parameter
        /// </summary>
        [Route("BadgeOperation")]
        [HttpPost]
        [ResponseType(typeof(List<IntResultZero>))]
        public IHttpActionResult BadgeOperation(ushort Facility, ulong Badge, ushort NewFacility, ulong NewBadge, string FirstName, string LastName, string MI, [FromUri]ushort[] AGNos, ushort Operation, Guid? PersonId = null, int? PIN = -1)
        {
            return Json(api.BadgeOperation(Facility, Badge, NewFacility, NewBadge, FirstName, LastName, MI, AGNos, Operation, PersonId ?? new Guid(), PIN));
        }

        /// <summary>
        /// PIV badge operation
        /// </summary>
        /// <param name="Badge">Badge No.</param>
        /// <param name="FirstName">First Name</param>
        /// <param name="LastName">Last Name</param>
        /// <param name="MI">Middle Name</param>
        /// <param name="AgencyCode">Agency Code</param>
        /// <param name="OrgCategory">Organization Category</param>
        /// <param name="OrgAssoc">Organization Association</param>
        /// <param name="SiteNo">Site No.</param>
        /// <param name="PersPIVId">Person PIV Id</param>
        /// <param name="OrgId">Organization Id</param>
        /// <param name="AGNos">Access Group No.</param>
        /// <returns><see cref="IntResultZero"/></returns>
        [Route("PivBadgeOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult PivBadgeOperation(ulong Badge, string FirstName, string LastName, string MI, ushort AgencyCode, ushort OrgCategory, ushort OrgAssoc, ushort SiteNo, ushort Issue, ushort Series, ulong PersPIVId, ushort OrgId, [FromUri] ushort[] AGNos, ushort Operation, Guid? PersonId = null)
        {
            return Json(api.PivBadgeOperation(Badge, FirstName, LastName, MI, AgencyCode, OrgCategory, OrgAssoc, SiteNo, Issue, Series, PersPIVId, OrgId, AGNos, Operation, PersonId ?? new Guid()));
        }

        /// <summary>
        /// PIVI badge operation
        /// </summary>
        /// <param name="PivData">PIV Data</param>
        /// <param name="FirstName">First Name</param>
        /// <param name="LastName">Last Name</param>
        /// <param name="MI">Middle Name</param>
        /// <param name="AGNos">Access Group No.</param>
        /// <returns><see cref="IntResultZero"/></returns>
        [Route("PiviBadgeOperation")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult PiviBadgeOperation(string PivData, string FirstName, string LastName, string MI, [FromUri] ushort[] AGNos, ushort Operation)
        {
            return Json(api.PiviBadgeOperation(PivData, FirstName, LastName, MI, AGNos, Operation));
        }

        /// <summary>
        /// Update or Add Badge Image
        /// </summary>
        /// <returns> 0 if photo upload is success, else 1
        /// </returns>
        [Route("UpdateBadgePhoto")]
        [HttpPost]
        public IHttpActionResult UpdateBadgePhoto(ushort Facility, ulong Badge)
        { 
            Image GetPhotoImage()
            {
                var photoStream = HttpContext.Current.Request.Files["photoImage"]?.InputStream;
                if (photoStream != null)
                {
                    Image _image = Image.FromStream(photoStream);
                    return _image;
                }
                return null;

            }
            try
            {
                Image photoImage = GetPhotoImage();
                if (photoImage != null)
                {
                    using (photoImage)
                    {
                        return Content(HttpStatusCode.OK, api.UpdateBadgePhoto(Facility, Badge, photoImage));
                    }
                }
                return BadRequest();
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex.message: " + ex.Message + " | ex.stacktrace: " + ex.StackTrace);
                return BadRequest(ex.Message??"");
            }
        }

        [Route("UpdateBadgePhoto2")]
        [HttpPost]
        public async Task<IHttpActionResult> UpdateBadgePhoto2(ushort Facility, ulong Badge)
        {
            // Check if request contains multipart/form-data.
            try
            {
                if (!Request.Content.IsMimeMultipartContent())
                {
                    return StatusCode(System.Net.HttpStatusCode.UnsupportedMediaType);
                }

                var provider = new MultipartMemoryStreamProvider();
                await Request.Content.ReadAsMultipartAsync(provider);
                foreach (var content in provider.Contents)
                {
                    byte[] photoBytes = await content.ReadAsByteArrayAsync();
                    if (photoBytes.Length > 0)
                    {
                        using (var stream = new MemoryStream(photoBytes))
                        using (Image image = Image.FromStream(stream))
                        {
                            api.UpdateBadgePhoto(Facility, Badge, image);
                        }
                        break;
                    }
                }

                return Ok("Ok");
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex.message: " + ex.Message + " | ex.stacktrace: " + ex.StackTrace);
                return BadRequest(ex.Message ?? "");
            }
        }

        /// <summary>
        /// Badge Operation
        /// </summary>
        /// <param name="Facility">Facility No.</param>
        /// <param name="Badge">Badge No.</param>
        /// <param name="ActDate">Activation Date</param>
        /// <param name="DeactDate">DeActivation Date</param>
        /// <param name="Enable">Enabled or not</param>
        /// <param name="Pin">Pin No  0 to remove the pin from the the badge id</param>
        /// <param name="Track">if the bit is enabled, badge will get tracked</param>
        /// <param name="Escort">if the bit is enabled, badge will be used for escort purpose</param>
        /// <param name="UseCount">update how many times can we use the badge</param>
        /// <returns><see cref="IntResultZero"/></returns>
        [Route("UpdateBadgeParams")]
        [HttpPost]
        [ResponseType(typeof(IntResultZero))]
        public IHttpActionResult UpdateBadgeParams(ushort Facility, ulong Badge, DateTime ActDate, DateTime DeactDate, int Enable = -1, int Pin = -1, int Track = -1, int Escort = -1, int UseCount = -1)
        {
            return Json(api.UpdateBadgeParams(Facility, Badge, ActDate, DeactDate, Enable, Pin, Track, Escort, UseCount, 0));
        }

        /// <summary>
        /// Get BadgeHolder Image
        /// </summary>
        /// <returns><see cref="HttpResponseMessage"/></returns>
        [Route("BadgePhoto")]
        [HttpGet]
        public HttpResponseMessage GetBadgePhoto(ushort FacilityNo, ulong BadgeNo)
        {
            try
            {
                Image image = api.GetBadgePhoto(FacilityNo, BadgeNo);
                if (image == null)
                {
                    return new HttpResponseMessage(HttpStatusCode.NotFound);
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    image.Save(ms, ImageFormat.Png);
                    HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
                    result.Content = new ByteArrayContent(ms.ToArray());
                    result.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("image/png");
                    return result;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex.message: " + ex.Message + " | ex.stacktrace: " + ex.StackTrace);
                return new HttpResponseMessage(HttpStatusCode.NotFound);
            }
        }

        /// <summary>
        /// Get the badge info by caObjectId 
        /// </summary>
        /// <returns><see cref="BadgeInfoWithBadgeImage"/>.</returns>
        [Route("BadgeInfoBycaObjectId")]
        [HttpGet]
        [ResponseType(typeof(BadgeInfoWithBadgeImage))]
        public IHttpActionResult GetBadgeByCaobjectId(Guid caObjectId)
        {
            return Json(api.GetBadgeByCaobjectId(caObjectId));
        }

        /// <summary>
        /// Get Company Info
        /// </summary>
        /// <returns><see cref="Lookup"/>.</returns>
        [Route("CompanyInfo")]
        [HttpGet]
        [ResponseType(typeof(Lookup))]
        public IHttpActionResult GetCompanyInfo(int CompanyId)
        {
            return Json(api.GetCompanyInfo(CompanyId));
        }

        /// <summary>
        /// Get Department info
        /// </summary>
        /// <returns><see cref="Lookup"/>.</returns>
        [Route("DepartmentInfo")]
        [HttpGet]
        [ResponseType(typeof(Lookup))]
        public IHttpActionResult GetDepartmentInfo(int DepartmentId)
        {
            return Json(api.GetDepartmentInfo(DepartmentId));
        }

        /// <summary>
        /// Get location info
        /// </summary>
        /// <returns><see cref="Lookup"/>.</returns>
        [Route("LocationInfo")]
        [HttpGet]
        [ResponseType(typeof(Lookup))]
        public IHttpActionResult GetLocationInfo(int LocationId)
        {
            return Json(api.GetLocationInfo(LocationId));
        }




    }
}
