// Stand-in for a Video Insight server: the program around VideoInsightStandIn.
using System;
using System.IO;
using System.Threading;

namespace VideoInsightServer
{
    /// <summary>
    /// VideoInsightServer.exe [port [servers.json cameras.json [events.txt]]]: the server's REST API on 127.0.0.1
    /// (port 9000, the one the video control calls, by default), user "viewer", password "v1ew".
    /// The server and camera lists are the JSON documents of the given files. Each line of the events file, and each
    /// line typed on standard input, is an event of the server's log: "motion camera-id" (the file's at the first
    /// request for the log, a typed one at once). Each request is written on standard output.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 9000;
            if (args.Length > 0 && !int.TryParse(args[0], out port) || args.Length == 2 || args.Length > 4)
            {
                Console.Error.WriteLine("usage: VideoInsightServer.exe [port [servers.json cameras.json [events.txt]]]");
                return 2;
            }
            using (var server = new VideoInsightStandIn(port))
            {
                if (args.Length > 2)
                {
                    server.Servers = File.ReadAllText(args[1]);
                    server.Cameras = File.ReadAllText(args[2]);
                }
                if (args.Length > 3) server.Events = File.ReadAllLines(args[3]);
                server.OnRequest = request => Console.WriteLine("request " + request);
                Console.WriteLine("VideoInsightServer: listening on http://127.0.0.1:{0}/", port);
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0) continue;
                    try { server.Log(line); Console.WriteLine("logged " + line); }
                    catch (FormatException) { Console.Error.WriteLine("not understood: " + line); }
                }
                // No more input: go on serving until the process is ended.
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
