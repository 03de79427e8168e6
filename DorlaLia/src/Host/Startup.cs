using System;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Web.Http;
using DorlaLia.Models;
using DorlaLia.Utility;
using Microsoft.Owin;
using Microsoft.Owin.Security.DataProtection;
using Microsoft.Owin.Security.OAuth;
using Newtonsoft.Json;
using Owin;

namespace DorlaLia
{
    /// <summary>
    /// The back end's pipeline: bearer tokens from /token (an operator login through the API),
    /// the controllers' routes, and the live events hub at /signalr.
    /// </summary>
    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            app.SetDataProtectionProvider(new AesDataProtector());
            app.UseOAuthAuthorizationServer(new OAuthAuthorizationServerOptions
            {
                AllowInsecureHttp = true,
                TokenEndpointPath = new PathString("/token"),
                AccessTokenExpireTimeSpan = TimeSpan.FromDays(1),
                Provider = new OperatorAuthorizationServerProvider()
            });
            app.UseOAuthBearerAuthentication(new OAuthBearerAuthenticationOptions());
            HttpConfiguration config = new HttpConfiguration();
            config.MapHttpAttributeRoutes();
            // Request bodies bind by property name, as the JSON results write them (PostEvent is [Serializable]).
            config.Formatters.JsonFormatter.SerializerSettings.ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver();
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{id}", new { id = RouteParameter.Optional });
            app.UseWebApi(config);
            app.MapSignalR();
            Init.StartAlerts();
        }
    }

    /// <summary>
    /// Grants a token to an operator whom the API logs in; it carries the operator claim.
    /// </summary>
    public class OperatorAuthorizationServerProvider : OAuthAuthorizationServerProvider
    {
        public override Task ValidateClientAuthentication(OAuthValidateClientAuthenticationContext context)
        {
            context.Validated();
            return Task.FromResult(0);
        }

        public override Task GrantResourceOwnerCredentials(OAuthGrantResourceOwnerCredentialsContext context)
        {
            var api = Init.Ca4kAPITest;
            // LogIn sets the one API's operator (and a failed one makes it not ready): it waits for the request in hand, as
            // the next request waits for it.
            Controllers.BaseAPIController.requestLock.Wait();
            try
            {
                if (!api.LogIn(context.UserName, context.Password))
                {
                    context.SetError("invalid_grant", api.LastErrorStr);
                    return Task.FromResult(0);
                }
                var op = api.APICurrentOperator;
                var user = new CurrentUserSerializable { OperatorId = op.OperatorId, RoleId = op.RoleId, LanguageId = op.LanguageId, AutoLogOffTime = op.AutoLogOffTime,
                    AutoAckTime = op.AutoAckTime, DisableLogoff = op.DisableLogoff, IsAdmin = op.IsAdmin, EventCount = op.EventCount };
                ClaimsIdentity identity = new ClaimsIdentity(context.Options.AuthenticationType);
                identity.AddClaim(new Claim(ClaimTypes.Name, context.UserName));
                identity.AddClaim(new Claim("operator", JsonConvert.SerializeObject(user)));
                context.Validated(identity);
                return Task.FromResult(0);
            }
            finally
            {
                Controllers.BaseAPIController.requestLock.Release();
            }
        }
    }

    /// <summary>
    /// Protects the tokens with AES under a key made at start (Mono has no Windows data protection).
    /// </summary>
    public class AesDataProtector : IDataProtectionProvider, IDataProtector
    {
        private readonly byte[] key = Enumerable.Range(0, 32).Select(i => (byte)0).ToArray();

        public AesDataProtector()
        {
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(key);
        }

        public IDataProtector Create(params string[] purposes) { return this; }

        public byte[] Protect(byte[] userData)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                return aes.IV.Concat(aes.CreateEncryptor().TransformFinalBlock(userData, 0, userData.Length)).ToArray();
            }
        }

        public byte[] Unprotect(byte[] protectedData)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = protectedData.Take(16).ToArray();
                return aes.CreateDecryptor().TransformFinalBlock(protectedData, 16, protectedData.Length - 16);
            }
        }
    }
}
