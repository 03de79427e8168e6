/*
 * Two authorized GET endpoints read from the shared API held by the base class and return a whole
 * DataTable. Each returns an empty string when there is no signed-in user or the table is null or
 * has no rows.
 */
using VelriRex.KnownObjects;
using DorlaLia.Filters;
using DorlaLia.Hubs;
using DorlaLia.Utility;
using System;
using System.Data;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Cors;

namespace DorlaLia.Controllers
{
    public class ApiController : BaseAPIController
    {
        [ClaimsAuthorize]
        [HttpGet]
        public IHttpActionResult LockDowns()
        {
            if (this.CurrentUser != null)
            {
                QueryParamList parameter1 = new QueryParamList();
                parameter1.AddParam("OperatorID", DbType.Guid, (object)this.api.APICurrentOperator?.OperatorId);
                string filter = string.Empty;
                DataTable dataTable = this.api.GetLockdownAreas();
                // Rows[0].Table is the table itself, so every row is returned, not only the first.
                if (dataTable != null && dataTable.Rows.Count > 0)
                    return this.Ok(dataTable.Rows[0].Table);
            }

            return Ok(string.Empty);
        }

        [Authorize]
        [Route("doorsupdate")]
        [HttpGet]
        public IHttpActionResult Doorupdate()
        {
            if (this.CurrentUser != null)
            {
                // Runs a door operation with fixed arguments, then reads the status of access
                // reader devices for the answer.
                int retVal = this.api.DoorOperation(1, 1, 0, 2, false);
                DataTable dataTable = this.api.GetDeviceStatus(VelriRex.API.DevCat.AccessReader);
                if (dataTable != null && dataTable.Rows.Count > 0)
                    return this.Ok(dataTable.Rows[0].Table);
            }

            return Ok(string.Empty);
        }    
    }
}
