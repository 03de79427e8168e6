using System.Web.Http;

using VelriRex.API;
using VelriRex.KnownObjects;
using VelriRex.API.RESTful.Helpers;
using VelriRex.API.RESTful.Models;
using Newtonsoft.Json;
using System;
using System.Data;
using VelriRex.API.RESTful.Services;

namespace VelriRex.API.RESTful.Controllers
{
    public class BaseRestApiController : ApiController
    {

        /// <summary>
        /// Gets the ca4 Knet API static instance.
        /// </summary>
        /// <value>The ca4 Knet API.</value>
        public static ca4Knet GetApiInst
        {
            get
            {
                InitApi();
                return api;
            }
        }

        protected static ca4Knet api;
        private static readonly object apiLock = new object();
        internal static readonly System.Threading.SemaphoreSlim requestLock = new System.Threading.SemaphoreSlim(1, 1);
        CurrentUserSerializable _currentUser = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseRestApiController"/> class.
        /// </summary>
        public BaseRestApiController()
        {
            InitApi();
            SetCurrentOperatorProps();
        }

        /// <summary>The caller's operator is known once the request is handed to the controller.</summary>
        protected override void Initialize(System.Web.Http.Controllers.HttpControllerContext controllerContext)
        {
            base.Initialize(controllerContext);
            SetCurrentOperatorProps();
        }

        /// <summary>
        /// The one API, and ClientData under it, hold one operator for the whole service, so requests run one at a time,
        /// each under its own caller's operator from Initialize to its answer.
        /// </summary>
        public override async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> ExecuteAsync(System.Web.Http.Controllers.HttpControllerContext controllerContext, System.Threading.CancellationToken cancellationToken)
        {
            await requestLock.WaitAsync(cancellationToken);
            try
            {
                return await base.ExecuteAsync(controllerContext, cancellationToken);
            }
            finally
            {
                requestLock.Release();
            }
        }

        private static void InitApi()
        {
            lock (apiLock)
            {
                if (api == null)
                {
                    var newApi = new ca4Knet();
                    newApi.OnEventReceived += AlertService.Api_OnEventReceived;
                    api = newApi;
                }
            }

        }

        /// <summary>
        /// Sets the default api operator using props from the requestheader
        /// </summary>
        protected virtual void SetCurrentOperatorProps()
        {
            // Only once the request is handed over (Initialize, under the request lock): the constructor runs while another
            // request may be using the API.
            if (api != null && ControllerContext.Request != null)
            {
                api.APICurrentOperator = GetCurrentOperatorClass(CurrentUser);
            }
        }

        protected CurrentUserSerializable CurrentUser
        {
            get
            {
                try
                {
                    if (_currentUser == null)
                    {
                        var curUserClaim = User.Identity as System.Security.Claims.ClaimsIdentity;
                        _currentUser = JsonConvert.DeserializeObject<CurrentUserSerializable>(curUserClaim.FindFirst("operator").Value);
                    }
                }
                catch (System.Exception)
                {

                }
                return _currentUser;
            }
        }

        /// <summary>
        /// Creates a new CurrentOperatorClass from the sepcified CurrentUserSerializable object
        /// </summary>
        /// <param name="pCurrentUser"></param>
        /// <returns></returns>
        protected CurrentOperatorClass GetCurrentOperatorClass(CurrentUserSerializable pCurrentUser)
        {
            CurrentOperatorClass cuo = null;
            try
            {
                cuo = new CurrentOperatorClass(pCurrentUser.OperatorId,
                                                   pCurrentUser.RoleId,
                                                   string.Empty,
                                                   string.Empty,
                                                   string.Empty,
                                                   null,
                                                   null,
                                                   ThreatLevel.Low,
                                                   false,
                                                   string.Empty,
                                                   false,
                                                   false,
                                                   ClientAppDisplayType.Window,
                                                   pCurrentUser.LanguageId,
                                                   pCurrentUser.AutoLogOffTime,
                                                   pCurrentUser.AutoAckTime,
                                                   pCurrentUser.DisableLogoff,
                                                   pCurrentUser.IsAdmin,
                                                   pCurrentUser.EventCount,
                                                   0,
                                                   DateTime.Now,
                                                   pCurrentUser.AdminPartition);
            }
            catch (System.Exception)
            {

            }
            return cuo;
        }


        /// <summary>
        /// Override the default JsonConvert to use our own object wrapper.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="content"></param>
        /// <returns></returns>
        [NonAction]
        public IHttpActionResult Json<T>(T content)
        {
            var type = typeof(T);
            object body;
            if (type.IsValueType == false && type != typeof(string))
            {
                //if data is an empty DataTable, send back an empty array.
                body=!((type.IsArray || type.IsAssignableFrom(typeof(DataTable))) && content == null) ? content : new System.Collections.ArrayList();
            }
            else
            {
                body = new ResultContent<T>(content);
            }
            return base.Json<object>(body);
        }

    }
}
