using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Telratix.NetworkUtils.Tests
{
    /// <summary>
    /// Stand-in for a network module on 127.0.0.1:30718, written from what the device classes
    /// send: UDP and TCP discovery (00 00 00 F6, answered with the init data, code F7), record
    /// reads (00 00 00 cmd, answered with the record after a header whose fourth byte is the reply
    /// code) and the write of record 0 (09 flag 00 FD data, acknowledged with FB).
    /// </summary>
    public sealed class LoopbackModule : IDisposable
    {
        public static readonly byte[] Mac = { 0x00, 0x20, 0x4A, 0x12, 0x34, 0x56 };
        public readonly Dictionary<byte, byte[]> Records = new Dictionary<byte, byte[]>();
        public int Queries;
        private readonly UdpClient _udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 30718));
        private readonly TcpListener _tcp = new TcpListener(IPAddress.Loopback, 30718);

        public LoopbackModule(string type, byte major, byte minor)
        {
            byte[] init = new byte[30];
            init[3] = 0xf7;
            init[6] = minor;
            init[7] = major;
            init[8] = (byte)type[0];
            init[9] = (byte)type[1];
            Mac.CopyTo(init, 24);
            Records[0xf6] = init;
            _tcp.Start();
            new Thread(ServeUdp) { IsBackground = true }.Start();
            new Thread(ServeTcp) { IsBackground = true }.Start();
        }

        private byte[] Reply(byte[] request, int length)
        {
            if (length > 4 && request[0] == 0x09 && request[3] == 0xfd)
            {
                byte[] record = new byte[length - 4];
                Array.Copy(request, 4, record, 0, record.Length);
                Records[0xf8] = record;
                return new byte[] { 0, 0, 0, 0xfb };
            }
            byte command = request[3];
            if (length != 4 || !Records.ContainsKey(command))
                return null;
            Interlocked.Increment(ref Queries);
            if (command == 0xf6)
                return Records[command];
            byte code = (byte)(command >= 0xf0 ? command + 1 : command - 0x10);
            byte[] reply = new byte[4 + Records[command].Length];
            reply[3] = code;
            Records[command].CopyTo(reply, 4);
            return reply;
        }

        private void ServeUdp()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] request = _udp.Receive(ref from);
                    byte[] reply = Reply(request, request.Length);
                    if (reply != null)
                        _udp.Send(reply, reply.Length, from);
                }
            }
            catch { }
        }

        private void ServeTcp()
        {
            try
            {
                while (true)
                {
                    using (Socket client = _tcp.AcceptSocket())
                    {
                        try
                        {
                            byte[] request = new byte[4096];
                            byte[] reply = Reply(request, client.Receive(request));
                            if (reply != null)
                                client.Send(reply);
                        }
                        catch (SocketException) { }
                    }
                }
            }
            catch { }
        }

        public void Dispose()
        {
            _udp.Close();
            _tcp.Stop();
        }
    }
}
