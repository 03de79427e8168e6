using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using Microsoft.Owin.Hosting;
using Newtonsoft.Json;
using Owin;
using VelriRex.API.RESTful.Controllers;
using VelriRex.API.RESTful.Models;
using VelriRex.API.Tests;
using VelriRex.KnownObjects.API;
using Xunit;

namespace VelvoNor.Tests
{
    /// <summary>
    /// The REST client against the REST service over the application server and the databases on the SQL Server stand-in.
    /// The licence refuses its token, so the service runs with the identity that /token grants, set on each request.
    /// </summary>
    [Collection("Api")]
    public class CA4KAPIOnDatabaseTests
    {
        private readonly ApiOnDatabase server;

        public CA4KAPIOnDatabaseTests(ApiOnDatabase server) => this.server = server;

        [Fact]
        public void ABadgeIsReadThroughTheRestService()
        {
            var op = server.Operator;
            var identity = new ClaimsIdentity("Bearer");
            identity.AddClaim(new Claim("operator", JsonConvert.SerializeObject(new CurrentUserSerializable { OperatorId = op.OperatorId, RoleId = op.RoleId, IsAdmin = op.IsAdmin })));
            server.LoggedIn(BaseRestApiController.GetApiInst);
            Assert.Equal(0, BaseRestApiController.GetApiInst.AddBadge(new BadgeInfo { Facility = 3, Badge = 8801, FirstName = "Ada", LastName = "Lovelace", Enabled = 1,
                AGNos = new short[0], BCategories = new short[0] }));

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            using (WebApp.Start("http://127.0.0.1:" + port + "/", app =>
            {
                app.Use((context, next) => { context.Request.User = new ClaimsPrincipal(identity); return next(); });
                new VelriRex.API.RESTful.Startup().Configuration(app);
            }))
            {
                var client = new CA4KAPI("127.0.0.1", port, "admin", "admin");
                Assert.Contains("\"Facility\":3,\"Badge\":8801,\"FrstName\":\"Ada\",\"LastName\":\"Lovelace\"", client.GetBadgeInfo("127.0.0.1", port, 8801, 3));
            }
        }
    }
}
