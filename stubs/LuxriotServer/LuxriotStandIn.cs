// Stand-in for a Luxriot recording server's HTTP API on loopback, for the Luxriot video control (019).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace LuxriotServer
{
    /// <summary>
    /// Stand-in for a Luxriot recording server's HTTP API, on loopback at the port the control
    /// uses (8080). It asks for digest login, streams the channel list and subscribed events as
    /// chunked replies that stay open, and answers PTZ calls and the activation of the user
    /// buttons (resources of type 101) that its channel list holds.
    /// </summary>
    public sealed class LuxriotStandIn : IDisposable
    {
        public const string User = "operator", Password = "pa55";
        const string Realm = "StandIn", Nonce = "7c1e0b2a", Opaque = "0a1b2c";

        readonly HttpListener listener = new HttpListener();
        readonly List<HttpListenerResponse> streams = new List<HttpListenerResponse>();
        public readonly List<string> Requests = new List<string>();
        /// <summary>Told of each request as it comes.</summary>
        public Action<string> OnRequest;
        public string Channels = "{}";
        public string[] Events = new string[0];

        public LuxriotStandIn(int port = 8080)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    try { Answer(await listener.GetContextAsync()); }
                    catch (Exception) { }
                }
            });
        }

        /// <summary>The ids of the user buttons among the channel list's resources.</summary>
        public IEnumerable<int> UserButtons =>
            (JObject.Parse(Channels).SelectToken("added.resources") ?? new JArray()).Where(r => (int)r["type"] == 101).Select(r => (int)r["id"]);

        void Answer(HttpListenerContext ctx)
        {
            var response = ctx.Response;
            if (!Authorized(ctx.Request))
            {
                response.StatusCode = 401;
                response.AddHeader("WWW-Authenticate", $"Digest realm=\"{Realm}\", nonce=\"{Nonce}\", qop=\"auth\", opaque=\"{Opaque}\"");
                response.ContentLength64 = 0;
                response.Close();
                return;
            }
            lock (Requests) Requests.Add(ctx.Request.RawUrl);
            OnRequest?.Invoke(ctx.Request.RawUrl);
            string[] path = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
            if (path[0] == "channels") Stream(response, Channels);
            else if (path[0] == "events") Stream(response, Events);
            else
            {
                response.StatusCode = path[0] == "ptz" ? 200 : path[0] == "userButton" && UserButtons.Contains(int.Parse(path[1])) ? 204 : 404;
                response.ContentLength64 = 0;
                response.Close();
            }
        }

        /// <summary>Each JSON document goes out as one chunk; the reply is left open, as the server's are.</summary>
        void Stream(HttpListenerResponse response, params string[] documents)
        {
            response.SendChunked = true;
            response.ContentType = "application/json";
            foreach (var document in documents)
            {
                var bytes = Encoding.UTF8.GetBytes(document);
                response.OutputStream.Write(bytes, 0, bytes.Length);
                response.OutputStream.Flush();
            }
            lock (streams) streams.Add(response);
        }

        static bool Authorized(HttpListenerRequest request)
        {
            var header = request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Digest ")) return false;
            var a = Regex.Matches(header, "(\\w+)=\"?([^\",]*)\"?").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            string ha1 = Md5($"{User}:{Realm}:{Password}"), ha2 = Md5($"{request.HttpMethod}:{request.RawUrl}");
            return a["username"] == User && a["nonce"] == Nonce && a["uri"] == request.RawUrl
                && a["response"] == Md5($"{ha1}:{Nonce}:{a["nc"]}:{a["cnonce"]}:{a["qop"]}:{ha2}");
        }

        static string Md5(string text) =>
            string.Concat(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(text)).Select(b => b.ToString("x2")));

        public void Dispose()
        {
            lock (streams) streams.ForEach(s => s.Abort());
            listener.Close();
        }
    }
}
