using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using VelriRex.Utility.Common;

namespace VelriRex.SDCFinder.Tests
{
    /// <summary>
    /// Stand-in for a panel or gateway on 127.0.0.1, written from what PanelComm and GatewayComm
    /// send: the 16-byte IV in clear, then data ciphered with CryptoHelper under that IV. It
    /// answers one connection with what the test's handler makes of the decrypted request; given
    /// a handle, it waits on it before each reply after the first.
    /// </summary>
    public sealed class LoopbackPeer : IDisposable
    {
        public readonly TcpListener Listener;
        public byte[] Request;
        public readonly Task Served;

        public LoopbackPeer(int port, string key, Func<byte[], byte[][]> answer, WaitHandle between = null)
        {
            Listener = new TcpListener(IPAddress.Loopback, port);
            Listener.Start();
            Served = Task.Run(() =>
            {
                using (Socket client = Listener.AcceptSocket())
                {
                    client.ReceiveTimeout = 10000;
                    byte[] iv = Read(client, CryptoHelper.IV_Length);
                    CryptoHelper crypto = CryptoHelper.PopCryptoHelper(iv);
                    crypto.CypherKey = key;
                    byte[] buffer = new byte[2048];
                    Request = crypto.DecryptData(buffer.Take(client.Receive(buffer)).ToArray());
                    byte[][] replies = answer(Request);
                    for (int i = 0; i < replies.Length; i++)
                    {
                        if (i > 0 && between != null)
                            between.WaitOne(10000);
                        client.Send(crypto.EncryptData(replies[i]));
                    }
                    client.Receive(buffer);
                }
            });
        }

        public int Port
        {
            get { return ((IPEndPoint)Listener.LocalEndpoint).Port; }
        }

        private static byte[] Read(Socket client, int count)
        {
            byte[] data = new byte[count];
            for (int read = 0; read < count; )
                read += client.Receive(data, read, count - read, SocketFlags.None);
            return data;
        }

        public void Dispose()
        {
            Listener.Stop();
        }
    }
}
