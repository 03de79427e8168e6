using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace caUtility
{
    /// <summary>
    /// Finds servers on the local network: broadcasts the discovery text on the server kind's UDP
    /// port and collects the addresses that answer within the wait.
    /// </summary>
    public class AutoDiscovery
    {
        private readonly string message;
        private readonly int port;

        public AutoDiscovery(string message, int port)
        {
            this.message = message;
            this.port = port;
        }

        public int WaitMilliseconds { get; set; } = 2000;

        public IPAddress[] FindServers()
        {
            var found = new List<IPAddress>();
            using (var udp = new UdpClient())
            {
                udp.EnableBroadcast = true;
                udp.Client.ReceiveTimeout = WaitMilliseconds;
                byte[] data = Encoding.ASCII.GetBytes(message);
                udp.Send(data, data.Length, new IPEndPoint(IPAddress.Broadcast, port));
                DateTime end = DateTime.Now.AddMilliseconds(WaitMilliseconds);
                while (DateTime.Now < end)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    try
                    {
                        udp.Receive(ref from);
                    }
                    catch (SocketException)
                    {
                        break;
                    }
                    if (!found.Contains(from.Address))
                        found.Add(from.Address);
                }
            }
            return found.ToArray();
        }
    }
}
