/*
 * Connects to a panel over IPv4 TCP at IpAddress and Port. It starts an asynchronous connect and
 * blocks on the shared ioWait event until the callback signals it or Utils.ZenmezoConnectTimeout
 * runs out. On success the socket is wrapped in a NetworkStream that becomes DevStream, and an IV
 * is sent first when the connection is encrypted. IsConnected needs both the base flag and a
 * connected socket. Closing tries a graceful asynchronous disconnect bounded to one second, then
 * closes the socket and stream and drops both references.
 */
using System;
using System.Net.Sockets;
using VelriRex.Zenmezo.Miscellaneous;
using String = System.String;

namespace VelriRex.Zenmezo.SolvetraPolling.DeviceConnection
{
    public class TcpClientDeviceConnection : BaseDeviceConnection
    {
        // Stuff to serialize the connection...
        private int _port = 8001;

        /// <summary>
        /// Gets or Sets the Port on which the TunnelPanel can be reached in Passive Mode.
        /// </summary>
        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        private String _Address = "";

        /// <summary>
        /// Gets or Sets the ip Address on which the TunnelPanel can be reached for Passive Mode.
        /// </summary>
        public String IpAddress
        {
            get { return _Address; }
            set { _Address = value; }
        }

        /// <summary>
        /// PortName reports the IP address, since a TCP connection has no port name.
        /// </summary>
        public override String PortName
        {
            get
            {
                return _Address;
            }
        }

        private Socket _tcpSocket;

        public override bool IsDataAvailable
        {
            get { return (base.IsConnected && (_tcpSocket.Available > 0)); }
        }

        public override int BytesAvailable
        {
            get
            {
                if (_tcpSocket != null)
                    return _tcpSocket.Available;
                return 0;
            }
        }

        public override bool IsConnected
        {
            // Both conditions are needed, so a socket the peer has dropped shows as disconnected
            // even while the base flag is still set.
            get { return (base.IsConnected && ((_tcpSocket != null) && _tcpSocket.Connected)); }
            set { base.IsConnected = value; }
        }

        private void asyncConnect(IAsyncResult iar)
        {
            try
            {
                // ioWait is set only when this block finishes without throwing; if EndConnect
                // throws, the waiting OpenConnection runs until its timeout.
                if (((Socket)iar.AsyncState).Connected)
                {
                    ((Socket)iar.AsyncState).EndConnect(iar);
                }
                ioWait.Set();
            }
            catch (Exception ex)
            {
                Utils.ZenmezoErrorLogger("TCP Async Connect:  " + ex.Message);
            }
        }

        private void asyncDisconnect(IAsyncResult iar)
        {
            try
            {
                if (iar.AsyncState != null)
                {
                    var ds = (Socket)iar.AsyncState;
                    if (ds != null)
                    {
                        ds.EndDisconnect(iar);
                    }
                }
                // Releases the bounded wait in CloseConnection.
                ioWait.Set();
            }
            catch (Exception ex)
            {
                Utils.ZenmezoErrorLogger("TCP async Disconnect:  " + ex.Message);
            }
        }

        public TcpClientDeviceConnection() : base()
        {
        }

        public override bool OpenConnection(bool closeifconnected)
        {
            base.OpenConnection(closeifconnected);
            // Only a forced open tears down and rebuilds the socket. Without it the existing
            // _tcpSocket is reused, and if there is none, the null access below is caught and
            // false is returned.
            if (closeifconnected)
            {
                CloseConnection();

                _tcpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // SendTimeout 0 means sends never time out, and NoDelay turns off Nagle batching
                // so short command packets go out at once.
                _tcpSocket.SendTimeout = 0;
                _tcpSocket.ExclusiveAddressUse = true;
                _tcpSocket.NoDelay = true;
                // Linger enabled with a zero timeout makes Close reset the connection at once
                // rather than wait for unsent data.
                if(_tcpSocket.LingerState == null)
                {
                    _tcpSocket.LingerState = new LingerOption(true, 0);
                }
                else
                {
                    LingerOption linger = _tcpSocket.LingerState;
                    linger.Enabled = true;
                    linger.LingerTime = 0;
                    _tcpSocket.LingerState = linger;
                }
            }

            try
            {
                ioWait.Reset();
                _tcpSocket.BeginConnect(_Address, _port, asyncConnect, _tcpSocket);
                // Waits up to Utils.ZenmezoConnectTimeout; a timeout or failure leaves DevStream
                // unset, so IsConnected stays false.
                if((ioWait.WaitOne(Utils.ZenmezoConnectTimeout, false) && (_tcpSocket != null)) && _tcpSocket.Connected)
                {
                    // The stream owns the socket (ownsSocket true), so closing DevStream also
                    // closes the socket.
                    DevStream = new NetworkStream(_tcpSocket, true);
                }
                else
                {
                    Utils.ZenmezoInfoLogger(String.Format("OpenConnection -> ioWait.WaitOne else | IpAddress: {0} | _tcpSocket.Connected: {1}", IpAddress, _tcpSocket.Connected));
                }

                // The IV must be the first thing sent on a new encrypted stream, before any
                // packet.
                if ((DevStream != null) && Encrypted)
                    SendIV();
            }
            catch (Exception ex)
            {
                Utils.ZenmezoErrorLogger("TCP Open Connect:  " + ex.Message);
            }
            return IsConnected;
        }

        public override void CloseConnection()
        {
            base.CloseConnection();
            try
            {
                if (_tcpSocket != null)
                {
                    if (_tcpSocket.Connected)
                    {
                        ioWait.Reset();
                        // close ->  end receive -> async receive callback -> end disconnect and close connection.
                        try
                        {
                            // reuseSocket false: the socket is closed after the disconnect and not
                            // reused for a new connection.
                            _tcpSocket.BeginDisconnect(false, asyncDisconnect, _tcpSocket);
                        }
                        catch (Exception ex)
                        {
                            Utils.ZenmezoErrorLogger("TCP Close Connect:  " + ex.Message);
                        }
                        // Waits at most one second for asyncDisconnect, so an unresponsive peer
                        // cannot hold up the close.
                        ioWait.WaitOne(1000, false);
                    }
                    _tcpSocket.Close();
                }
                if (DevStream != null)
                {
                    DevStream.Close();
                }
            }
            finally
            {  // Remove references and be gone from here.
                // The references are cleared even if closing throws, so the next forced open
                // starts from a new socket.
                DevStream = null;
                _tcpSocket = null;
            }
        }
    }
}
