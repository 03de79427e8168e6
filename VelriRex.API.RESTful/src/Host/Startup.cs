using System;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web.Http;
using Microsoft.Owin;
using Microsoft.Owin.Security.DataProtection;
using Microsoft.Owin.Security.OAuth;
using Newtonsoft.Json;
using Owin;
using VelriRex.API.RESTful.Controllers;
using VelriRex.API.RESTful.Models;

namespace VelriRex.API.RESTful
{
    /// <summary>
    /// The service's pipeline: bearer tokens from /token (an operator login), the attribute
    /// routes of the controllers, and the alert hub at /signalr.
    /// </summary>
    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            app.SetDataProtectionProvider(new AesDataProtectionProvider());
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
            // Request bodies bind by property name, as the actions' Json results write them (BadgeInfo is [Serializable]).
            config.Formatters.JsonFormatter.SerializerSettings.ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver();
            app.UseWebApi(config);
            app.MapSignalR();
        }
    }

    /// <summary>
    /// Grants a token to an operator whom the API logs in; the token carries the operator claim
    /// that the controllers read.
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
            ca4Knet api = BaseRestApiController.GetApiInst;
            // LogIn sets the one API's operator (and a failed one makes it not ready): it waits for the request in hand, as
            // the next request waits for it.
            BaseRestApiController.requestLock.Wait();
            try
            {
                if (!api.LogIn(context.UserName, context.Password))
                {
                    context.SetError("invalid_grant", api.LastErrorStr);
                    return Task.FromResult(0);
                }
                var op = api.APICurrentOperator;
                var user = new CurrentUserSerializable { OperatorId = op.OperatorId, RoleId = op.RoleId, LanguageId = op.LanguageId, AutoLogOffTime = op.AutoLogOffTime,
                    AutoAckTime = op.AutoAckTime, DisableLogoff = op.DisableLogoff, IsAdmin = op.IsAdmin, EventCount = op.EventCount, AdminPartition = op.AdminPartition };
                ClaimsIdentity identity = new ClaimsIdentity(context.Options.AuthenticationType);
                identity.AddClaim(new Claim(ClaimTypes.Name, context.UserName));
                identity.AddClaim(new Claim("operator", JsonConvert.SerializeObject(user)));
                context.Validated(identity);
                return Task.FromResult(0);
            }
            finally
            {
                BaseRestApiController.requestLock.Release();
            }
        }
    }
}

namespace VelriRex.API.RESTful
{
    /// <summary>
    /// Protects the bearer tokens with AES under a key made when the service starts (Mono has no
    /// Windows data protection); tokens stay valid while the service runs.
    /// </summary>
    public class AesDataProtectionProvider : IDataProtectionProvider, IDataProtector
    {
        private readonly byte[] key = new byte[32];

        public AesDataProtectionProvider()
        {
            using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
                rng.GetBytes(key);
        }

        public IDataProtector Create(params string[] purposes)
        {
            return this;
        }

        public byte[] Protect(byte[] userData)
        {
            using (var aes = System.Security.Cryptography.Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                byte[] body = aes.CreateEncryptor().TransformFinalBlock(userData, 0, userData.Length);
                byte[] result = new byte[aes.IV.Length + body.Length];
                aes.IV.CopyTo(result, 0);
                body.CopyTo(result, aes.IV.Length);
                return result;
            }
        }

        public byte[] Unprotect(byte[] protectedData)
        {
            using (var aes = System.Security.Cryptography.Aes.Create())
            {
                aes.Key = key;
                aes.IV = protectedData.Take(16).ToArray();
                return aes.CreateDecryptor().TransformFinalBlock(protectedData, 16, protectedData.Length - 16);
            }
        }
    }
}
