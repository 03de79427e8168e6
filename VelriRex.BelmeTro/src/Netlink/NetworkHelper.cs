/*
 * Wraps one TcpClient connection: opening it with a timeout, sending raw bytes, polling for and
 * reading whatever bytes have arrived, and hard-closing it, with events raised on open and close.
 * OpenConnection hands an optionally bound client to Connect through boundClient, starts an
 * asynchronous connect, and waits on waitob until ConnectCallBack signals or the timeout passes.
 * The event, asynexception and pendingClient are shared between Connect and the callback under a
 * lock on waitob. The send and receive methods only work after a successful OpenConnection has set
 * NetworkClient.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ComponentModel;
using System.Threading;
using System.Linq;

namespace VelriRex.BelmeTro.Netlink
{
    public class NetworkHelper
    {
        /// <summary>
        /// Retry count for the BackgroundWorker overload of ReceiveData; each retry sleeps at least
        /// 1 ms, so 600 means a wait of roughly 600 ms or more.
        /// </summary>
        public const int ReceiveThreshold = 600;
        /// <summary>
        /// Shared by every instance; LocalEndPoint raises it on each read.
        /// </summary>
        public static int CurrentPort = 11081;

        private TcpClient _NetworkClient = null;

        /// <summary>
        /// Signalled by ConnectCallBack, and also used as the lock object that guards asynexception
        /// and pendingClient.
        /// </summary>
        private readonly ManualResetEvent waitob = new(false);
        public static IPEndPoint LocalEndPoint
        {
            get
            {
                var HostName = Dns.GetHostName();
                var Hostip = Dns.GetHostEntry(HostName);
                var addrip = Hostip.AddressList;
                // Uses the first address from the host's DNS entry and pre-increments the port, so
                // the first read gives port 11082, the next 11083.
                return new IPEndPoint(addrip[0], CurrentPort += 1);

            }
        }

        public TcpClient NetworkClient
        {
            get { return _NetworkClient; }
            set { _NetworkClient = value; }
        }

        public event EventHandler ConnectionOpened;

        public bool OpenConnection(IPEndPoint remoteEndPoint)
        {

            return OpenConnection(null, remoteEndPoint);

        }

        public bool OpenConnection(IPEndPoint localEndPoint, IPEndPoint remoteEndPoint)
        {
            // if there's a connection, close it firstly
            if (_NetworkClient != null)
            {
                if (_NetworkClient.Connected)
                {
                    _NetworkClient.Close();
                }
                _NetworkClient = null;
            }
            // create network connection, but don't connect yet.
            if (localEndPoint != null)
                boundClient = new TcpClient(localEndPoint);

            // Connect throws on failure or after 4000 ms, and those exceptions reach the caller,
            // so false is returned only when the returned client reports not connected.
            _NetworkClient = Connect(remoteEndPoint, 4000);

            if (_NetworkClient.Connected)
            {
                // notify caller
                if (ConnectionOpened != null)
                    ConnectionOpened(remoteEndPoint, EventArgs.Empty);
                return true;
            }
            return false;
        }
        Exception asynexception;
        /// <summary>
        /// Set by OpenConnection when a local endpoint is given, and taken and cleared by the next
        /// Connect, so the binding applies to one attempt only.
        /// </summary>
        private TcpClient boundClient;
        /// <summary>
        /// The client whose connect attempt Connect is currently waiting on.
        /// </summary>
        private TcpClient pendingClient;
        private void ConnectCallBack(IAsyncResult ar)
        {
            var ts = ar.AsyncState as TcpClient;
            Exception error = null;
            try
            {
                // A client closed by Connect after a timeout has no socket, so EndConnect is
                // skipped.
                if (ts.Client != null)
                    ts.EndConnect(ar);
            }
            catch (Exception e)
            {
                error = e;
            }
            finally
            {
                lock (waitob)
                {
                    // Callbacks from a client that is no longer pending are ignored, so they
                    // cannot signal or overwrite the current attempt's result.
                    if (ts == pendingClient)
                    {
                        asynexception = error;
                        waitob.Set();
                    }
                }
            }
        }

        public TcpClient Connect(IPEndPoint remoteEndPoint, int timeoutMSec)
        {
            var IP_Address = Convert.ToString(remoteEndPoint.Address);
            int Port_No = remoteEndPoint.Port;

            var ts = boundClient ?? new TcpClient();
            boundClient = null;

            // The reset and the new pendingClient are set before BeginConnect, so the callback
            // never sees the previous attempt's state.
            lock (waitob)
            {
                waitob.Reset();
                asynexception = null;
                pendingClient = ts;
            }

            ts.BeginConnect(IP_Address, Port_No, ConnectCallBack, ts);


            // The callback's result is read only after the signal, which the callback sets after
            // storing asynexception under the lock.
            if (waitob.WaitOne(timeoutMSec, false))
            {

                if (asynexception == null)
                {

                    return ts;
                }
                else
                {
                    ts.Close();
                    throw asynexception;
                }
            }
            else
            {
                ts.Close();

                throw new TimeoutException("Timeout");
            }

        }

        public event EventHandler ConnectionClosed;

        public void CloseConnection()
        {
            if (_NetworkClient == null)
                return;

            if (_NetworkClient.Connected)
            {
                // workaround around sockets.
                // We force it to hard close instead of soft close, which leaves a ghost connection on the server side until
                // connection time out (which can be for as long as 2 hours)
                _NetworkClient.Client.Close(0);
                // Detaching the socket before TcpClient.Close leaves that call no socket to shut
                // down again.
                _NetworkClient.Client = null;
                _NetworkClient.Close();
            }

            // Raised even when the client was not connected; the sender is the closed client
            // object.
            if (ConnectionClosed != null)
                ConnectionClosed(_NetworkClient, EventArgs.Empty);
            _NetworkClient = null;
        }

        public void SendData(byte[] data)
        {
            // Data is dropped without error when there is no connection, and the count returned by
            // Send is ignored.
            if (NetworkClient == null || !NetworkClient.Connected) return;

            _ = NetworkClient.Client.Send(data);
        }

        /// <summary>
        /// Polls the socket until data is available, then reads it and returns.
        /// 
        /// Use ReceiveThreshold to indicate the number of retries to attempt when receiving data.
        /// </summary>
        /// <param name="data"></param>
        public bool ReceiveData(out byte[] data, BackgroundWorker worker)
        {
            // Checks Available once per millisecond; with a threshold of 600 the loop sleeps 601
            // times before giving up, because the check comes after the sleep.
            data = null;
            try
            {
                if (NetworkClient == null) return false;
                if (!NetworkClient.Connected) return false;

                var iRetry = 0;

                while (true)
                {

                    data = new byte[NetworkClient.Client.Available];

                    if (NetworkClient.Client.Available > 0 && data.Length > 0)
                        break;

                    Thread.Sleep(1);

                    if (iRetry >= ReceiveThreshold)
                    {

                        worker?.ReportProgress(1, "Data Not received from Download process");

                        
                        return false;
                    }

                    
                    iRetry++;


                }

                // One Receive call reads the bytes counted as available, so one call may hold part
                // of a message or several messages.
                _ = NetworkClient.Client.Receive(data);

                return true;



            }
            catch (Exception)
            {

                // Any socket or worker exception becomes a false result, and data may then hold an
                // empty array rather than null.
                return false;
            }
        }

        /// <summary>
        /// Same polling as the overload above, but the caller gives the retry count and no progress
        /// is reported on timeout.
        /// </summary>
        public bool ReceiveData(out byte[] data, int receivethresold)
        {
            data = null;
            try
            {
                if (NetworkClient == null) return false;
                if (!NetworkClient.Connected) return false;

                var iRetry = 0;

                while (true)
                {

                    data = new byte[NetworkClient.Client.Available];

                    if (NetworkClient.Client.Available > 0 && data.Length > 0)
                        break;

                    Thread.Sleep(1);

                    if (iRetry >= receivethresold)
                    {
                        return false;
                    }

                    
                    iRetry++;


                }

                _ = NetworkClient.Client.Receive(data);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
