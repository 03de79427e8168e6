using System.Security.Claims;
using System.Web.Http;
using System.Web.Http.Controllers;

namespace DorlaLia.Filters
{
    /// <summary>
    /// Lets a request through only with a bearer token that carries the operator claim.
    /// </summary>
    public class ClaimsAuthorizeAttribute : AuthorizeAttribute
    {
        protected override bool IsAuthorized(HttpActionContext actionContext)
        {
            var identity = actionContext.RequestContext.Principal?.Identity as ClaimsIdentity;
            return base.IsAuthorized(actionContext) && identity != null && identity.FindFirst("operator") != null;
        }
    }
}
