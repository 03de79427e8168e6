using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Microsoft.Owin.Hosting;
using Xunit;

namespace DorlaLia.Tests
{
    /// <summary>
    /// The back end on its own self-host (free loopback port): a token needs an operator login,
    /// and every route needs a token.
    /// </summary>
    public class HostTests
    {
        [Fact]
        public void TokenNeedsALoginAndRoutesNeedAToken()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();
            using (WebApp.Start<Startup>(url))
            using (var client = new HttpClient { BaseAddress = new Uri(url), Timeout = TimeSpan.FromSeconds(30) })
            {
                var token = client.PostAsync("token", new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "password", ["username"] = "admin", ["password"] = "" })).Result;
                Assert.Equal(HttpStatusCode.BadRequest, token.StatusCode);
                Assert.Contains("Login validation failed!", token.Content.ReadAsStringAsync().Result);
                Assert.Equal(HttpStatusCode.Unauthorized, client.GetAsync("doors/status").Result.StatusCode);
                Assert.Equal(HttpStatusCode.Unauthorized, client.GetAsync("connectionstatus").Result.StatusCode);
            }
        }
    }
}
