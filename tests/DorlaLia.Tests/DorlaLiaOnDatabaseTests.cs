using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Claims;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using DorlaLia.Models;
using DorlaLia.Utility;
using Microsoft.Owin.Hosting;
using Newtonsoft.Json;
using Owin;
using VelriRex.API.Tests;
using Xunit;

namespace DorlaLia.Tests
{
    /// <summary>
    /// The back end on its own pipeline (Startup), over the application server and the databases on the SQL Server stand-in.
    /// The licence refuses every login, so the jobs behind it run with the identity that /token grants, set on each request.
    /// </summary>
    [Collection("Api")]
    public class DorlaLiaOnDatabaseTests : IDisposable
    {
        private readonly IDisposable host;
        private readonly HttpClient client;

        public DorlaLiaOnDatabaseTests(ApiOnDatabase server)
        {
            var op = server.Operator;
            var user = new CurrentUserSerializable { OperatorId = op.OperatorId, RoleId = op.RoleId, LanguageId = op.LanguageId, AutoLogOffTime = op.AutoLogOffTime,
                AutoAckTime = op.AutoAckTime, DisableLogoff = op.DisableLogoff, IsAdmin = op.IsAdmin, EventCount = op.EventCount };
            var identity = new ClaimsIdentity("Bearer");
            identity.AddClaim(new Claim("operator", JsonConvert.SerializeObject(user)));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();
            host = WebApp.Start(url, app =>
            {
                app.Use((context, next) => { if (context.Request.Path.Value != "/token") context.Request.User = new ClaimsPrincipal(identity); return next(); });
                new Startup().Configuration(app);
            });
            client = new HttpClient { BaseAddress = new Uri(url), Timeout = TimeSpan.FromSeconds(60) };
            server.LoggedIn(Init.Ca4kAPITest);
        }

        public void Dispose()
        {
            client.Dispose();
            host.Dispose();
        }

        private static StringContent Json(string json) => new StringContent(json, Encoding.UTF8, "application/json");

        [Fact]
        public void TheAdministratorsTokenIsRefusedByTheLicenceCheck()
        {
            var token = client.PostAsync("token", new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "password", ["username"] = "admin", ["password"] = "admin" })).Result;
            Assert.Equal(HttpStatusCode.BadRequest, token.StatusCode);
            Assert.Contains("Don't have valid API License!", token.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void APersonCreatedWithHisBadgeIsListedAndUpdated()
        {
            Assert.Equal("\"\"", client.PostAsync("personnel", Json("{\"Facility\":6,\"Badge\":5001,\"FirstName\":\"Barbara\",\"LastName\":\"Liskov\",\"Operation\":0,\"Enable\":true,\"AGNo1\":1}")).Result
                .Content.ReadAsStringAsync().Result);
            Assert.Contains("\"FirstName\":\"Barbara\",\"MiddleName\":\"\",\"LastName\":\"Liskov\"", client.GetStringAsync("personnel").Result);

            var put = new HttpRequestMessage(HttpMethod.Put, "personnel") { Content = Json("{\"Facility\":6,\"Badge\":5001,\"LastName\":\"Liskov-Huberman\",\"Operation\":2,\"Enable\":false}") };
            Assert.Equal("\"\"", client.SendAsync(put).Result.Content.ReadAsStringAsync().Result);
            Assert.Contains("\"LastName\":\"Liskov-Huberman\"", client.GetStringAsync("personnel").Result);
        }

        [Fact]
        public void DoorsArePagedWithoutAStatusSegmentAndAnUnknownOperationIsRefused()
        {
            Assert.Equal(HttpStatusCode.OK, client.GetAsync("doors/page/0").Result.StatusCode);
            Assert.Equal(HttpStatusCode.InternalServerError, client.PostAsync("doors/1/1/operation", Json("{\"Status\":\"Lock\"}")).Result.StatusCode);
        }

        [Fact]
        public void AnEventPostedIsInTheEventsDatabase()
        {
            Assert.Equal("true", client.PostAsync("post-event", Json("{\"aCat\":1,\"aClass\":\"Door Forced\",\"aDescription\":\"Lab door\",\"aName\":\"Reader 9\",\"aPending\":true,\"aPriority\":20,\"PanelNo\":2,\"DeviceNo\":9,\"Badge\":5001,\"Facility\":6,\"Status\":3}"))
                .Result.Content.ReadAsStringAsync().Result);
            Assert.Contains(Init.Ca4kAPITest.GetPendingEvents().Select("Description = 'Lab door'"), r => Equals(r["Location"], "Reader 9"));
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
                var first = Init.Ca4kAPITest.APICurrentOperator;
                Held.Set();
                SpinWait.SpinUntil(() => Init.Ca4kAPITest.APICurrentOperator != first, 5000);
                RanUnder = Init.Ca4kAPITest.APICurrentOperator?.OperatorId;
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
                    var request = new HttpRequestMessage(HttpMethod.Get, "connectionstatus");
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
    }
}
