using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using VelriRex.WirelessLocks.LegacyMiddleLayer;

namespace VelriRex.WirelessLocks.Core
{
    /// <summary>
    /// The port the gateways send their lock events to (GatewayMonitorService.SOCKET_SERVER_PORT).
    /// A gateway opens a connection, sends its 16-byte IV in clear, then packets ciphered under it,
    /// each with its length in bytes 1-2 (low byte first). Each good packet is handed to
    /// GatewayMonitorService and answered with the events-received packet.
    /// </summary>
    public class SocketServer
    {
        private readonly int _port;
        private readonly int _maxConnections;
        private readonly int _bufferSize;
        private readonly int _backlog;
        private Socket _listener;
        private readonly List<ServerConnection> _connections = new List<ServerConnection>();

        public bool IsRunning { get; private set; }

        public SocketServer(int port, int maxConnections, int bufferSize, int backlog)
        {
            _port = port;
            _maxConnections = maxConnections;
            _bufferSize = bufferSize;
            _backlog = backlog;
        }

        public int Port
        {
            get { return _listener == null ? _port : ((IPEndPoint)_listener.LocalEndPoint).Port; }
        }

        public void Start()
        {
            _listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            _listener.Bind(new IPEndPoint(IPAddress.Any, _port));
            _listener.Listen(_backlog);
            IsRunning = true;
            SocketEvents.ProcessMessage(string.Format("Socket server listening on port {0}", Port));
            Accept(new SocketAsyncEventArgs());
        }

        public void Stop()
        {
            IsRunning = false;
            try { _listener.Close(); } catch { }
            lock (_connections)
            {
                foreach (ServerConnection c in _connections.ToArray())
                    c.Close();
            }
        }

        private void Accept(SocketAsyncEventArgs args)
        {
            if (!IsRunning)
                return;
            args.Completed -= Accepted;
            args.Completed += Accepted;
            args.AcceptSocket = null;
            try { _listener.InvokeAsyncMethod(_listener.AcceptAsync, Accepted, args); }
            catch (ObjectDisposedException) { }
        }

        private void Accepted(object sender, SocketAsyncEventArgs args)
        {
            if (args.SocketError == SocketError.Success && args.AcceptSocket != null)
            {
                lock (_connections)
                {
                    if (_connections.Count < _maxConnections)
                        _connections.Add(new ServerConnection(args.AcceptSocket, _bufferSize, Received, Disconnected));
                    else
                        args.AcceptSocket.Close();
                }
            }
            Accept(args);
        }

        private void Received(ServerConnection sender, DataEventArgs e)
        {
            byte[] pkt = new byte[e.Length];
            Array.Copy(e.Data, e.Offset, pkt, 0, e.Length);
            SocketEvents.ProcessMessage(string.Format("Packet from {0}: {1}", e.RemoteEndPoint, ProtocolHelper.BytesToSpacedHexStr(pkt)));
            if (!ProtocolHelper.IsPacketGood(pkt))
                return;
            sender.Send(ProtocolHelper.MakeEventsReceivedPacket());
            try
            {
                GatewayMonitorService.RaisePacketReceived(e.RemoteEndPoint.Address, pkt);
            }
            catch (Exception ex)
            {
                SocketEvents.ProcessMessage("Packet not processed: " + ex.Message);
            }
        }

        private void Disconnected(ServerConnection sender, SocketAsyncEventArgs e)
        {
            lock (_connections)
                _connections.Remove(sender);
        }
    }
}

namespace VelriRex.WirelessLocks.LegacyMiddleLayer
{
    using VelriRex.WirelessLocks.Core;
    using CryptoHelper = VelriRex.Utility.Common.CryptoHelper;

    /// <summary>
    /// One gateway connection of the SocketServer: takes the IV, deciphers what follows in stream
    /// order and hands on each whole packet; Send ciphers a reply with the same stream.
    /// </summary>
    public class ServerConnection
    {
        private readonly Socket _socket;
        private readonly SocketAsyncEventArgs _args = new SocketAsyncEventArgs();
        private readonly DataReceivedCallback _received;
        private readonly DisconnectedCallback _disconnected;
        private readonly List<byte> _pending = new List<byte>();
        private CryptoHelper _crypto;

        public IPEndPoint RemoteEndPoint { get; private set; }

        public ServerConnection(Socket socket, int bufferSize, DataReceivedCallback received, DisconnectedCallback disconnected)
        {
            _socket = socket;
            RemoteEndPoint = (IPEndPoint)socket.RemoteEndPoint;
            _received = received;
            _disconnected = disconnected;
            _args.SetBuffer(new byte[bufferSize], 0, bufferSize);
            _args.Completed += ReceiveCompleted;
            Receive();
        }

        private void Receive()
        {
            try { _socket.InvokeAsyncMethod(_socket.ReceiveAsync, ReceiveCompleted, _args); }
            catch (ObjectDisposedException) { }
        }

        private void ReceiveCompleted(object sender, SocketAsyncEventArgs e)
        {
            if (e.SocketError != SocketError.Success || e.BytesTransferred == 0)
            {
                Close();
                _disconnected(this, e);
                return;
            }
            byte[] data = new byte[e.BytesTransferred];
            Array.Copy(e.Buffer, e.Offset, data, 0, data.Length);
            _pending.AddRange(_crypto == null ? data : _crypto.DecryptData(data));
            if (_crypto == null && _pending.Count >= CryptoHelper.IV_Length)
            {
                _crypto = CryptoHelper.PopCryptoHelper(_pending.Take(CryptoHelper.IV_Length).ToArray());
                byte[] rest = _pending.Skip(CryptoHelper.IV_Length).ToArray();
                _pending.Clear();
                _pending.AddRange(_crypto.DecryptData(rest));
            }
            while (_crypto != null && _pending.Count >= 3)
            {
                // Event packets carry their length low byte first, as IsPacketGood reads it.
                int len = _pending[1] + (_pending[2] << 8);
                if (len < 5 || _pending.Count < len)
                    break;
                byte[] pkt = _pending.Take(len).ToArray();
                _pending.RemoveRange(0, len);
                _received(this, new DataEventArgs { RemoteEndPoint = RemoteEndPoint, Data = pkt, Offset = 0, Length = len });
            }
            Receive();
        }

        public void Send(byte[] pkt)
        {
            try { _socket.Send(_crypto.EncryptData(pkt)); }
            catch (Exception) { }
        }

        public void Close()
        {
            try { _socket.Close(); } catch { }
        }
    }
}
