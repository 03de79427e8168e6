using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Claims;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using Microsoft.Owin.Hosting;
using Newtonsoft.Json;
using Owin;
using VelriRex.API.RESTful.Controllers;
using VelriRex.API.RESTful.Models;
using VelriRex.API.Tests;
using Xunit;

namespace VelriRex.API.RESTful.Tests
{
    /// <summary>
    /// The REST service on its own pipeline (Startup), over the application server and the databases on the SQL Server
    /// stand-in. The licence refuses every login, so the jobs behind it run with the identity that /token grants: the
    /// operator claim, set on each request.
    /// </summary>
    [Collection("Api")]
    public class RestOnDatabaseTests : IDisposable
    {
        private readonly IDisposable host;
        private readonly HttpClient client;
        private readonly ClaimsIdentity identity = new ClaimsIdentity("Bearer");

        public RestOnDatabaseTests(ApiOnDatabase server)
        {
            var op = server.Operator;
            var user = new CurrentUserSerializable { OperatorId = op.OperatorId, RoleId = op.RoleId, LanguageId = op.LanguageId, AutoLogOffTime = op.AutoLogOffTime,
                AutoAckTime = op.AutoAckTime, DisableLogoff = op.DisableLogoff, IsAdmin = op.IsAdmin, EventCount = op.EventCount, AdminPartition = op.AdminPartition };
            identity.AddClaim(new Claim("operator", JsonConvert.SerializeObject(user)));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();
            host = WebApp.Start(url, app =>
            {
                app.Use((context, next) => { context.Request.User = new ClaimsPrincipal(identity); return next(); });
                new Startup().Configuration(app);
            });
            client = new HttpClient { BaseAddress = new Uri(url), Timeout = TimeSpan.FromSeconds(60) };
            server.LoggedIn(BaseRestApiController.GetApiInst);
        }

        public void Dispose()
        {
            client.Dispose();
            host.Dispose();
        }

        [Fact]
        public void TheAdministratorsLoginReachesTheLicenceCheck()
        {
            Assert.Equal("{\"result\":\"Failed! Don't have valid API License!\"}", client.PostAsync("Login", new StringContent("Username=admin&Password=admin", Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void ABadgeAddedWithItsPersonIsReadBack()
        {
            var body = new StringContent("{\"Facility\":5,\"Badge\":4720,\"FirstName\":\"Katherine\",\"LastName\":\"Johnson\",\"Enabled\":1,\"AGNos\":[1],\"BCategories\":[],\"PIN\":1234}",
                Encoding.UTF8, "application/json");
            Assert.Equal("0", client.PostAsync("Badges/AddBadge", body).Result.Content.ReadAsStringAsync().Result);

            Assert.Contains("\"Badge\":4720,\"Facility\":5,\"Pin\":1234", client.GetStringAsync("Personnel/Persons?FilterOption=LastName&FilterText=Johns").Result);
            string badge = client.GetStringAsync("Badges/BadgeInfo?Badge=4720&Facility=5").Result;
            Assert.Contains("\"FrstName\":\"Katherine\",\"LastName\":\"Johnson\"", badge);
            Assert.Contains("\"AG1\":\"1\"", badge);
        }

        [Fact]
        public void APostedEventIsAmongTheBadgesEvents()
        {
            var posted = client.PostAsync("Events/PostEvent?Cat=1&Class=Door%20Forced&Description=Lab%20door&Name=Reader%209&PanelNo=2&DeviceNo=9&Badge=4711&Facility=5&Status=3&Pending=true&Priority=20&RespReq=false",
                new StringContent("")).Result;
            Assert.Equal("{\"result\":true}", posted.Content.ReadAsStringAsync().Result);

            string from = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"), to = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
            Assert.Contains("\"Class\":\"Door Forced\",\"Description\":\"Lab door\",\"Location\":\"Reader 9\"",
                client.GetStringAsync("Events/BadgeEvents?StartDate=" + from + "&EndDate=" + to + "&Badge=4711&Facility=5").Result);
        }

        [Fact]
        public void ABadgeIsRenumbered()
        {
            var body = new StringContent("{\"Facility\":6,\"Badge\":5100,\"FirstName\":\"Mary\",\"LastName\":\"Jackson\",\"Enabled\":1,\"AGNos\":[1],\"BCategories\":[]}",
                Encoding.UTF8, "application/json");
            Assert.Equal("0", client.PostAsync("Badges/AddBadge", body).Result.Content.ReadAsStringAsync().Result);
            var renumber = new StringContent("{\"Facility\":6,\"Badge\":5100,\"NewBadge\":5200,\"NewFacility\":7,\"Enabled\":-1,\"Track\":-1,\"Escort\":-1,\"UseCount\":-1}",
                Encoding.UTF8, "application/json");
            Assert.Equal("0", client.PostAsync("Badges/UpdateBadge", renumber).Result.Content.ReadAsStringAsync().Result);

            Assert.Equal("[]", client.GetStringAsync("Badges/BadgeInfo?Badge=5100&Facility=6").Result);
            Assert.Contains("\"Facility\":7,\"Badge\":5200,\"FrstName\":\"Mary\",\"LastName\":\"Jackson\"", client.GetStringAsync("Badges/BadgeInfo?Badge=5200&Facility=7").Result);
        }

        [Fact]
        public void TheInlistIsFilteredByThePanelGivenInTheQuery()
        {
            string error = null;
            VelriRex.BL.ClientDataHandler.ClientData.ExecuteSqlQueryToEventDB("INSERT INTO InList (Name, Badge, Facility, PnlNo, RdrNo) VALUES ('Inside, Ida', 6101, 5, 41, 1), ('Inside, Otto', 6102, 5, 42, 1); SELECT 1", null, ref error);
            Assert.True(string.IsNullOrEmpty(error), error);

            string inlist = client.GetStringAsync("Inlist/InlistAllQueryFilter?PanelNo=41").Result;
            Assert.Contains("Inside, Ida", inlist);
            Assert.DoesNotContain("Inside, Otto", inlist);
        }

        [Fact]
        public void TheCategoryCountersGivenInTheQueryAreWritten()
        {
            Assert.Equal("{\"result\":0}", client.GetStringAsync("CategoryCounters/CategoryCounterOperation?pPanelNo=7&pOperation=0&aPICategoryCounters[0].CatNo=3&aPICategoryCounters[0].Description=Lab%20staff&aPICategoryCounters[0].HiWater=5").Result);
            Assert.Contains("Lab staff", client.GetStringAsync("CategoryCounters/GetCategoryCounterDetails?pPanelNo=7").Result);
        }

        /// <summary>Holds the first request's action until the API's operator changes (5 seconds at most), then notes the operator it runs under.</summary>
        private class HoldFirstRequest : System.Web.Http.Filters.ActionFilterAttribute
        {
            public readonly ManualResetEventSlim Held = new ManualResetEventSlim();
            public Guid? RanUnder;

            public override void OnActionExecuting(System.Web.Http.Controllers.HttpActionContext actionContext)
            {
                if (Held.IsSet)
                    return;
                var first = BaseRestApiController.GetApiInst.APICurrentOperator;
                Held.Set();
                SpinWait.SpinUntil(() => BaseRestApiController.GetApiInst.APICurrentOperator != first, 5000);
                RanUnder = BaseRestApiController.GetApiInst.APICurrentOperator?.OperatorId;
            }
        }

        [Fact]
        public void TwoCallersAtOnceEachRunUnderTheirOwnOperator()
        {
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            var hold = new HoldFirstRequest();
            var config = new HttpConfiguration();
            config.MapHttpAttributeRoutes();
            config.Filters.Add(hold);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();
            using (WebApp.Start(url, app =>
            {
                app.Use((context, next) =>
                {
                    var identity = new ClaimsIdentity("Bearer");
                    identity.AddClaim(new Claim("operator", JsonConvert.SerializeObject(new CurrentUserSerializable { OperatorId = Guid.Parse(context.Request.Headers["Operator"]) })));
                    context.Request.User = new ClaimsPrincipal(identity);
                    return next();
                });
                app.UseWebApi(config);
            }))
            using (var caller = new HttpClient { BaseAddress = new Uri(url) })
            {
                Func<Guid, Task<HttpResponseMessage>> ask = op =>
                {
                    var request = new HttpRequestMessage(HttpMethod.Get, "Common/ApiVersion");
                    request.Headers.Add("Operator", op.ToString());
                    return caller.SendAsync(request);
                };
                Task<HttpResponseMessage> one = ask(first);
                Assert.True(hold.Held.Wait(30000));
                Task<HttpResponseMessage> two = ask(second);
                Task.WaitAll(one, two);
            }
            Assert.Equal(first, hold.RanUnder);
        }

        /// <summary>Holds the first request's action until the token grant has ended (5 seconds at most).</summary>
        private class HoldForGrant : System.Web.Http.Filters.ActionFilterAttribute
        {
            public readonly ManualResetEventSlim Held = new ManualResetEventSlim();
            public Task Grant;

            public override void OnActionExecuting(System.Web.Http.Controllers.HttpActionContext actionContext)
            {
                Held.Set();
                SpinWait.SpinUntil(() => Grant != null && Grant.IsCompleted, 5000);
            }
        }

        [Fact]
        public void ATokenAskedForDuringARequestWaitsForIt()
        {
            var hold = new HoldForGrant();
            var config = new HttpConfiguration();
            config.MapHttpAttributeRoutes();
            config.Filters.Add(hold);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();
            using (WebApp.Start(url, app => { app.Use((context, next) => { context.Request.User = new ClaimsPrincipal(identity); return next(); }); app.UseWebApi(config); }))
            using (var caller = new HttpClient { BaseAddress = new Uri(url) })
            {
                Task<string> operators = caller.GetStringAsync("Operators/OperatorsList");
                Assert.True(hold.Held.Wait(30000));
                var grant = new Microsoft.Owin.Security.OAuth.OAuthGrantResourceOwnerCredentialsContext(new Microsoft.Owin.OwinContext(),
                    new Microsoft.Owin.Security.OAuth.OAuthAuthorizationServerOptions(), "client", "admin", "admin", new string[0]);
                hold.Grant = Task.Run(() => new OperatorAuthorizationServerProvider().GrantResourceOwnerCredentials(grant));
                // A grant that did not wait would leave the API not ready (its login fails) and the request would list no operator.
                Assert.NotEqual("[]", operators.Result);
                hold.Grant.Wait();
            }
        }
    }
}
