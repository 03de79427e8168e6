// Stand-in for a Video Insight server: the program around VideoInsightStandIn.
using System;
using System.IO;
using System.Threading;

namespace VideoInsightServer
{
    /// <summary>
    /// VideoInsightServer.exe [port [servers.json cameras.json]]: the server's REST API on 127.0.0.1
    /// (port 9000, the one the video control calls, by default), user "viewer", password "v1ew".
    /// The server and camera lists are the JSON documents of the given files. Each request is
    /// written on standard output.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 9000;
            if (args.Length > 0 && !int.TryParse(args[0], out port) || args.Length == 2)
            {
                Console.Error.WriteLine("usage: VideoInsightServer.exe [port [servers.json cameras.json]]");
                return 2;
            }
            using (var server = new VideoInsightStandIn(port))
            {
                if (args.Length > 2)
                {
                    server.Servers = File.ReadAllText(args[1]);
                    server.Cameras = File.ReadAllText(args[2]);
                }
                server.OnRequest = request => Console.WriteLine("request " + request);
                Console.WriteLine("VideoInsightServer: listening on http://127.0.0.1:{0}/", port);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
