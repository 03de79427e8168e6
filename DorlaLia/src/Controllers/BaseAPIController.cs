using VelriRex.API;
using VelriRex.KnownObjects;
using VelriRex.Logging;
using DorlaLia.Hubs;
using DorlaLia.Models;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.SignalR;
using Microsoft.Owin.Security;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Security.Claims;
using System.Web;
using System.Web.Http;

namespace DorlaLia.Controllers
{
    public class BaseAPIController : System.Web.Http.ApiController
    {
        private static VelriRex.Logging.ILog Log = Logger.GetLogger("DorlaLia");
        protected ca4Knet api;
        internal static readonly System.Threading.SemaphoreSlim requestLock = new System.Threading.SemaphoreSlim(1, 1);
        private CurrentUserSerializable _currentUser;

        public BaseAPIController()
        {
            this.api = DorlaLia.Utility.Init.Ca4kAPITest;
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

        protected virtual void SetCurrentOperatorProps()
        {
            // Only once the request is handed over (Initialize, under the request lock): the constructor runs while another
            // request may be using the API.
            if (this.api != null && ControllerContext.Request != null)
                this.api.APICurrentOperator = GetCurrentOperatorClass(this.CurrentUser);
        }

        protected CurrentUserSerializable CurrentUser
        {
            get
            {
                try
                {
                    if (this._currentUser == null)
                    {
                        var identity = User.Identity as ClaimsIdentity;
                        this._currentUser = JsonConvert.DeserializeObject<CurrentUserSerializable>(identity.FindFirst("operator").Value);
                    }
                }
                catch (Exception)
                {
                }
                return this._currentUser;
            }
        }
        protected CurrentOperatorClass GetCurrentOperatorClass(CurrentUserSerializable pCurrentUser)
        {
            CurrentOperatorClass currentOperatorClass = null;
            try
            {
                currentOperatorClass = new CurrentOperatorClass(pCurrentUser.OperatorId, pCurrentUser.RoleId, string.Empty, string.Empty, string.Empty, (Collection<string>)null, (Collection<string>)null, VelriRex.KnownObjects.ThreatLevel.Low, false, string.Empty, false, false, ClientAppDisplayType.Full, pCurrentUser.LanguageId, pCurrentUser.AutoLogOffTime, pCurrentUser.AutoAckTime, pCurrentUser.DisableLogoff, pCurrentUser.IsAdmin, pCurrentUser.EventCount, 0, DateTime.Now, false);
            }
            catch (Exception)
            {
            }
            return currentOperatorClass;
        }
    }
}
