// Stand-in for a wireless-lock gateway (a device): the program around GatewayStandIn.
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;

namespace WirelessLockGateway
{
    /// <summary>
    /// WirelessLockGateway.exe port [security-code [discovery-address]]: a gateway on 127.0.0.1:port
    /// whose security code is the gateway password the host keeps (six characters; zeros if none);
    /// with a discovery address it also answers the module search on UDP 30718 there. Each line
    /// typed on its standard input adds a lock to its table, or sends a lock's event to the host's
    /// socket server (on this machine, at its port; code and badge in decimal):
    ///   lock address id type                   e.g. "lock 1 1234ABCD 164" (id in hex)
    ///   event host-port id code badge facility e.g. "event 10050 1234ABCD 1 4711 12"
    /// Each command the host sends is written on standard output as hex bytes.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: WirelessLockGateway.exe port [security-code [discovery-address]]");
                return 2;
            }
            var gateway = new GatewayStandIn(args.Length > 2 ? IPAddress.Parse(args[2]) : null, port);
            if (args.Length > 1)
                gateway.SecurityCode = args[1].Select(c => (byte)c).ToArray();
            gateway.OnRequest = request => Console.WriteLine("command " + string.Join(" ", request.Select(b => b.ToString("X2"))));
            Console.WriteLine("WirelessLockGateway: listening on 127.0.0.1:{0}", gateway.Port);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                try
                {
                    if (words.Length == 6 && words[0] == "event")
                    {
                        byte[] answer = GatewayStandIn.SendEvent(int.Parse(words[1]), uint.Parse(words[2], NumberStyles.HexNumber), byte.Parse(words[3]),
                            int.Parse(words[4]), byte.Parse(words[5]), DateTime.Now);
                        Console.WriteLine("event sent, answer " + string.Join(" ", answer.Select(b => b.ToString("X2"))));
                        continue;
                    }
                    if (words.Length != 4 || words[0] != "lock") throw new FormatException();
                    lock (gateway.Locks)
                        gateway.Locks.Add(GatewayStandIn.LockRecord(byte.Parse(words[1]), uint.Parse(words[2], NumberStyles.HexNumber), byte.Parse(words[3]), 0, 0x90, 1));
                    Console.WriteLine("lock {0} added", words[1]);
                }
                catch (FormatException)
                {
                    Console.Error.WriteLine("not understood: " + line);
                }
            }
            // No more input: go on answering until the process is ended.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
