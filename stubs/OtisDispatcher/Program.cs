// Stand-in for an Otis elevator dispatcher (a device): the program around StandInDispatcher.
using System;
using System.Threading;
using System.Xml;

namespace OtisDispatcher
{
    /// <summary>
    /// OtisDispatcher.exe [processor.exe.config]: the dispatcher, on the heartbeat group and ports of the Otis processor's
    /// settings file (its multicastGroupAddress, multicastHCSendPort, multicastHCRecvPort and unicastDECSendPort; without
    /// the file, the processor's own defaults). Each command is written on standard output with its floors and answer.
    /// A line "fail [n]" typed on standard input answers the next n commands (1 by default) as failed.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string group = "234.46.30.7";
            int heartbeatPort = 48307, answerPort = 47307, commandPort = 45308;
            if (args.Length > 0)
            {
                var config = new XmlDocument();
                config.Load(args[0]);
                Func<string, string, string> setting = (key, value) => (config.SelectSingleNode($"/configuration/appSettings/add[@key='{key}']/@value") as XmlAttribute)?.Value ?? value;
                group = setting("multicastGroupAddress", group);
                heartbeatPort = int.Parse(setting("multicastHCSendPort", heartbeatPort.ToString()));
                answerPort = int.Parse(setting("multicastHCRecvPort", answerPort.ToString()));
                commandPort = int.Parse(setting("unicastDECSendPort", commandPort.ToString()));
            }
            using (var dispatcher = new StandInDispatcher(group, heartbeatPort, answerPort, commandPort))
            {
                dispatcher.OnHeartbeat = from => Console.WriteLine("heartbeat from {0}: answered on {1}:{2}", from, group, answerPort);
                dispatcher.OnCommand = command => Console.WriteLine("{0} -> {1}", command, command.Executed ? "executed" : "failed");
                Console.WriteLine("OtisDispatcher: heartbeats on {0}:{1}, commands on port {2}", group, heartbeatPort, commandPort);
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    int count = 1;
                    if (words.Length > 0 && words[0] == "fail" && (words.Length == 1 || int.TryParse(words[1], out count)))
                    {
                        lock (dispatcher.Received) dispatcher.FailNext = count;
                        Console.WriteLine("the next {0} command(s) fail", count);
                    }
                    else if (words.Length > 0)
                        Console.Error.WriteLine("not understood: " + line);
                }
                // No more input: go on answering until the process is ended.
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
