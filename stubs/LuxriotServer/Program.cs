// Stand-in for a Luxriot recording server: the program around LuxriotStandIn.
using System;
using System.IO;
using System.Threading;

namespace LuxriotServer
{
    /// <summary>
    /// LuxriotServer.exe [port [channels.json [events.txt]]]: the recorder's HTTP API on 127.0.0.1
    /// (port 8080, the one the video control calls, by default), user "operator", password "pa55".
    /// The channel list is the JSON document of the given file; each line of the events file is one
    /// event document, sent to each subscription. Each request is written on standard output.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 8080;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: LuxriotServer.exe [port [channels.json [events.txt]]]");
                return 2;
            }
            using (var server = new LuxriotStandIn(port))
            {
                if (args.Length > 1) server.Channels = File.ReadAllText(args[1]);
                if (args.Length > 2) server.Events = File.ReadAllLines(args[2]);
                server.OnRequest = url => Console.WriteLine("request " + url);
                Console.WriteLine("LuxriotServer: listening on http://127.0.0.1:{0}/", port);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
