/*
 * A GET endpoint checks the shared API's connection string. It returns true when the string is
 * non-empty and otherwise throws, which Web API turns into an error response instead of false.
 */
using VelriRex.Logging;
using DorlaLia.Filters;
using System;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace DorlaLia.Controllers
{
    [RoutePrefix("connectionstatus")]
    [Authorize]
    public class ConnectionStatusController : BaseAPIController
    {
        private static ILog Log = Logger.GetLogger("DorlaLia");

        [Route("")]
        [HttpGet]
        public bool Get()
        {
            if ((Log != null) && Log.IsDebugEnabled)
            {
                Log.InfoFormat("ConnectionStatusController: Get() started..");
            }
            bool isConnected = !string.IsNullOrEmpty(this.api.ConnectStr);
            if ((Log != null) && Log.IsDebugEnabled)
            {
                Log.InfoFormat("ConnectionStatusController: Get() completed..");
            }
            if (isConnected)
            {
                return true;
            }
            else
            {
                // Callers never receive false; they learn of a missing connection only from the
                // error status.
                throw new Exception("MBL Connection Error");
            }
        }

    }
}
