/*
 * Accepts an authorized POST at the error route and writes the Message of the posted Log to the
 * server log at error level.
 */
#region Using ...
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using VelriRex.Logging;
using DorlaLia.Models;
using DorlaLia.Utility;
#endregion

namespace DorlaLia.Controllers
{
    [Authorize]
    [RoutePrefix("error")]
    public class ErrorController : BaseAPIController
    {
        private static readonly ILog Log = Logger.GetLogger("DorlaLia");

        [Route("")]
        [HttpPost()]
        public async Task<IHttpActionResult> LogError(Log log)
        {
            if (Log != null)
            {
                // Returns 200 once the message is written; only a missing logger yields 500.
                await Task.Run(() => { Log.Error("LogError Error: " + log.Message); });
                return Ok();
            }
            return InternalServerError();

        }
    }
}
