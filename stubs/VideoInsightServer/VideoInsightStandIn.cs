// Stand-in for a Video Insight server's REST API on loopback, for the Video Insight video control (023).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace VideoInsightServer
{
    /// <summary>
    /// Stand-in for a Video Insight server's REST API, on loopback at the control's default
    /// port (9000): token login, the server and camera lists, PTZ calls, a live MJPEG stream and
    /// the system log (motion entries). A token stays valid until Expire is called.
    /// </summary>
    public sealed class VideoInsightStandIn : IDisposable
    {
        public const string User = "viewer", Password = "v1ew";
        readonly HttpListener listener = new HttpListener();
        readonly List<HttpListenerResponse> streams = new List<HttpListenerResponse>();
        public readonly List<string> Requests = new List<string>();
        /// <summary>Told of each request as it comes.</summary>
        public Action<string> OnRequest;
        public string Servers = "[]", Cameras = "[]";
        /// <summary>Events (lines as Log takes them) logged at the first request for the log.</summary>
        public string[] Events = new string[0];
        readonly List<Tuple<DateTime, int>> motions = new List<Tuple<DateTime, int>>();
        bool eventsLogged;
        string token;
        int tokens;

        public VideoInsightStandIn(int port = 9000)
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

        public void Expire() => token = null;

        void Answer(HttpListenerContext ctx)
        {
            var request = ctx.Request;
            lock (Requests) Requests.Add(request.HttpMethod + " " + request.Url.PathAndQuery);
            OnRequest?.Invoke(request.HttpMethod + " " + request.Url.PathAndQuery);
            string path = request.Url.AbsolutePath, given = request.QueryString["token"];
            if (path == "/api/v1/authenticate" && request.HttpMethod == "POST")
            {
                string body = new StreamReader(request.InputStream).ReadToEnd();
                bool valid = request.QueryString["name"] == User && body == "password=" + Password;
                if (valid) token = "token" + ++tokens;
                Reply(ctx, valid ? 200 : 401, valid ? "\"" + token + "\"" : "");
            }
            else if (path == "/api/v1/servers") Reply(ctx, 200, Servers);
            else if (path.StartsWith("/api/v1/logs/")) Reply(ctx, 200, Logs(path.Split('/')[4], long.Parse(request.QueryString["unixStartTime"]), long.Parse(request.QueryString["unixEndTime"])));
            else if (given == null || given != token) Reply(ctx, 401, "");
            else if (path == "/api/v1/cameras") Reply(ctx, 200, Cameras);
            else if (path.EndsWith("/mjpeg")) StreamPictures(ctx.Response);
            else Reply(ctx, path == "/api/v1/authenticate" || path.EndsWith("/ptz") ? 200 : 404, "");
        }

        /// <summary>"motion camera-id": a motion entry of that camera in the system log, now.</summary>
        public void Log(string line) => Log(line, DateTime.UtcNow);

        void Log(string line, DateTime time)
        {
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length != 2 || words[0] != "motion") throw new FormatException(line);
            int camera = int.Parse(words[1]);
            lock (motions) motions.Add(Tuple.Create(time, camera));
        }

        /// <summary>
        /// The log entries from unixStart to unixEnd (seconds, UTC), at the server's (this machine's) local time: motion
        /// entries are of type 3 and name their camera in the message.
        /// </summary>
        string Logs(string server, long unixStart, long unixEnd)
        {
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            lock (motions)
            {
                if (!eventsLogged)
                    foreach (string line in Events.Where(l => l.Trim().Length > 0)) Log(line, epoch.AddSeconds(unixEnd));
                eventsLogged = true;
                var entries = new List<string>();
                for (int i = 0; i < motions.Count; i++)
                {
                    long unix = (long)(motions[i].Item1 - epoch).TotalSeconds;
                    if (unix < unixStart || unix > unixEnd) continue;
                    entries.Add($"{{\"LogId\":{i + 1},\"ServerId\":{server},\"CameraId\":{motions[i].Item2},\"LogTime\":\"{motions[i].Item1.ToLocalTime():yyyy-MM-ddTHH:mm:ss.fff}\"," +
                        $"\"LogType\":3,\"Component\":\"Motion\",\"Message\":\"Motion detected on camera {motions[i].Item2}\"}}");
                }
                return "[" + string.Join(",", entries) + "]";
            }
        }

        static void Reply(HttpListenerContext ctx, int status, string json)
        {
            var bytes = Encoding.UTF8.GetBytes(json);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        /// <summary>A camera picture as a multipart stream of JPEG parts, left open like a live feed.</summary>
        void StreamPictures(HttpListenerResponse response)
        {
            var picture = new MemoryStream();
            using (var bitmap = new Bitmap(64, 48))
            {
                using (var g = Graphics.FromImage(bitmap)) g.Clear(Color.SteelBlue);
                bitmap.Save(picture, ImageFormat.Jpeg);
            }
            response.ContentType = "multipart/x-mixed-replace; boundary=frame";
            response.SendChunked = true;
            for (int i = 0; i < 2; i++)
            {
                var head = Encoding.ASCII.GetBytes($"--frame\r\nContent-Type: image/jpeg\r\nContent-Length: {picture.Length}\r\n\r\n");
                response.OutputStream.Write(head, 0, head.Length);
                response.OutputStream.Write(picture.ToArray(), 0, (int)picture.Length);
                response.OutputStream.Write(new byte[] { 13, 10 }, 0, 2);
            }
            response.OutputStream.Flush();
            lock (streams) streams.Add(response);
        }

        public void Dispose()
        {
            lock (streams) streams.ForEach(s => s.Abort());
            listener.Close();
        }
    }
}
