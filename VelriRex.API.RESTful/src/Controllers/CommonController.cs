/*
 * Provides general endpoints under the Common prefix: the running assembly's file version, the api
 * object's last error text, log switching, language selection and the available languages. The
 * class has no Authorize attribute of its own, and only EnabledLogs carries one.
 */
using VelriRex.API.RESTful.Models.ResponseType;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;
using System.Reflection;
using System;
using System.Diagnostics;
using System.IO;

namespace VelriRex.API.RESTful.Controllers
{
    [RoutePrefix("Common")]
    public class CommonController : BaseRestApiController
    {	
		[Route("ApiVersion")]
		[HttpGet]
		[ResponseType(typeof(ApiVersionModel))]
		public IHttpActionResult ApiVersion()
		{
            // The version is read from the file version resource of this assembly's file on disk,
            // not from its assembly version. It is returned as a bare JSON string.
            Assembly asmbly = Assembly.GetExecutingAssembly();
            FileVersionInfo objFileVersionInfo = FileVersionInfo
                .GetVersionInfo(asmbly.Location);
            string strVersion = objFileVersionInfo.FileVersion;
            return Json(strVersion);
        }

        [Route("LastErrorStr")]
        [HttpGet]
        [ResponseType(typeof(LastErrorStrModel))]
        public IHttpActionResult LastErrorStr()
        {
            return Json(api.LastErrorStr);
        }

        [Route("EnabledLogs")]
        [HttpPost]
        [Authorize]
        [ResponseType(typeof(EnabledLogsModel))]
        public IHttpActionResult EnabledLogs(Boolean IsEnabledLog)
        {
            api.EnabledLogs(IsEnabledLog);
            // The outcome of the api call is not returned, and the reply is always the string
            // done.
            return Json("done");
        }

		[Route("SetLanguage")]
		[HttpGet]
		[ResponseType(typeof(IntResultZero))]
		public IHttpActionResult SetLanguage(int LanguageId)
		{
			return Json(api.SetLanguage(LanguageId));
		}

		[Route("GetAvailableLanguages")]
		[HttpGet]
		[ResponseType(typeof(List<AvailableLanguage>))]
		public IHttpActionResult GetAvailableLanguages(string LanguagesPath)
		{
			// The path is taken within the program's folder, where the language folders lie; one outside it lists none.
			string root = AppDomain.CurrentDomain.BaseDirectory;
			// A null LanguagesPath is combined as an empty string, so it resolves to the base
			// folder itself. GetFullPath collapses any .. segments before the prefix test.
			string path = Path.GetFullPath(Path.Combine(root, LanguagesPath ?? ""));
			// A separator is appended before StartsWith so that the base folder itself still
			// matches. When the test fails, null is passed to the api instead of the path.
			return Json(api.GetAvailableLanguages((path + Path.DirectorySeparatorChar).StartsWith(root, StringComparison.OrdinalIgnoreCase) ? path : null));
		}
	}
}
