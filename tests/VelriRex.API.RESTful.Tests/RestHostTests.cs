using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Microsoft.Owin.Hosting;
using Xunit;

namespace VelriRex.API.RESTful.Tests
{
    /// <summary>
    /// The REST service as it runs: its own self-host on a free loopback port, asked over HTTP.
    /// No application server is reached: a blank password is refused before any connection.
    /// </summary>
    public class RestHostTests : IDisposable
    {
        private readonly IDisposable host;
        private readonly HttpClient client;

        public RestHostTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string url = "http://127.0.0.1:" + port + "/";
            host = WebApp.Start<Startup>(url);
            client = new HttpClient { BaseAddress = new Uri(url), Timeout = TimeSpan.FromSeconds(30) };
        }

        public void Dispose()
        {
            client.Dispose();
            host.Dispose();
        }

        [Fact]
        public void LoginRefusesABlankPasswordAndNoTokenIsGranted()
        {
            var credentials = new FormUrlEncodedContent(new Dictionary<string, string> { ["Username"] = "admin", ["Password"] = "" });
            string login = client.PostAsync("Login", credentials).Result.Content.ReadAsStringAsync().Result;
            Assert.Equal("{\"result\":\"Failed! Login validation failed!\"}", login);
            // The password is taken from the body alone, never from the URL.
            Assert.Equal(HttpStatusCode.MethodNotAllowed, client.GetAsync("Login?Username=admin&Password=").Result.StatusCode);

            var token = client.PostAsync("token", new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "password", ["username"] = "admin", ["password"] = "" })).Result;
            Assert.Equal(HttpStatusCode.BadRequest, token.StatusCode);
            Assert.Contains("Login validation failed!", token.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void RoutesUnderAuthorizeNeedATokenOthersAnswerWithTheirWrappedResults()
        {
            Assert.Equal(HttpStatusCode.Unauthorized, client.GetAsync("Status/GetStatus?type=5").Result.StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, client.GetAsync("Panel/Panels").Result.StatusCode);

            // A value comes back as {"result":...}.
            string version = client.GetStringAsync("Common/ApiVersion").Result;
            Assert.StartsWith("{\"result\":\"", version);
        }

        [Fact]
        public void OnlyLanguageFoldersWithinTheProgramsFolderAreListed()
        {
            string name = Guid.NewGuid().ToString("N"), inside = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), outside = Path.Combine(Path.GetTempPath(), name);
            Directory.CreateDirectory(Path.Combine(inside, "de-DE"));
            Directory.CreateDirectory(Path.Combine(outside, "de-DE"));
            try
            {
                Assert.Contains("1031", client.GetStringAsync("Common/GetAvailableLanguages?LanguagesPath=" + name).Result);
                Assert.Equal("[]", client.GetStringAsync("Common/GetAvailableLanguages?LanguagesPath=" + Uri.EscapeDataString(outside)).Result);
            }
            finally
            {
                Directory.Delete(inside, true);
                Directory.Delete(outside, true);
            }
        }
    }
}
