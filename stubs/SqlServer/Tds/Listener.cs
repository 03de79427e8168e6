// Part of the SQL Server stand-in (see ../Contract.cs): the TCP listener; each client connection gets its own thread.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SqlServer.Engine;

namespace SqlServer.Tds
{
    internal static class Listener
    {
        /// <summary>Listens on 127.0.0.1 at the port and serves connections until the process ends.</summary>
        public static void Run(Server server, int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}", port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(new Connection(client, server).Run) { IsBackground = true }.Start();
            }
        }
    }
}
