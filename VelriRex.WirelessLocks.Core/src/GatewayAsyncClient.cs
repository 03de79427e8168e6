/*
 * Sends one packet to a TCP endpoint and collects the reply, turning the socket's Begin/End calls
 * into a blocking sequence. StartClient resets three ManualResetEvents, starts each step and waits
 * on that step's event. The callbacks set the event on success and also after an exception, so a
 * failed step releases the wait instead of hanging it. Send writes a random number from a pooled
 * CryptoHelper before the encrypted packet. Receive then gathers 256-byte chunks until the peer
 * closes its side and stores the result in datareceived. The events and datareceived belong to the
 * instance, so concurrent calls on one instance would share the same signals.
 */
using Telratix.NetworkUtils;
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Threading;

namespace VelriRex.WirelessLocks.Core
{
    public class GatewayAsyncClient
    {
        /// <summary>
        /// Each event pairs one Begin call with its callback; it is reset before the step starts
        /// and set by the callback whatever the outcome.
        /// </summary>
        private ManualResetEvent connectDone = new ManualResetEvent(false);
        private ManualResetEvent sendDone = new ManualResetEvent(false);
        private ManualResetEvent receiveDone = new ManualResetEvent(false);
        /// <summary>
        /// Set only when a reply had at least one byte, so an empty or failed reply leaves the
        /// previous value in place.
        /// </summary>
        private byte[] datareceived;


        /// <summary>
        /// The probe socket is closed at once and any exception is swallowed; the instance keeps
        /// nothing from it.
        /// </summary>
        public GatewayAsyncClient()
        {
            try
            {
                Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                client.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Blocks until ConnectCallback fires. It also returns when the connection failed, so
        /// returning alone does not mean the socket is connected. A malformed address string makes
        /// IPAddress.Parse throw before anything starts.
        /// </summary>
        public void Connect(Socket client, string ipaddress, int remotePort)
        {
            IPAddress ipAddress = System.Net.IPAddress.Parse(ipaddress);
            IPEndPoint remoteEP = new IPEndPoint(ipAddress, remotePort);

            connectDone.Reset();
            client.BeginConnect(remoteEP,
                            new AsyncCallback(ConnectCallback), client);
            connectDone.WaitOne();
        }

        public void StartClient(string ipaddress, byte[] pkt, int remotePort)
        {
            Socket client = null;
            try
            {
                // Clearing all three events first stops signals left from an earlier exchange from
                // letting the waits below pass early.
                connectDone.Reset();
                sendDone.Reset();
                receiveDone.Reset();

                // Connect to a remote device.
                IPAddress ipAddress = System.Net.IPAddress.Parse(ipaddress);
                IPEndPoint remoteEP = new IPEndPoint(ipAddress, remotePort);
                client = new Socket(AddressFamily.InterNetwork,
                    SocketType.Stream, ProtocolType.Tcp);
                client.BeginConnect(remoteEP,
                    new AsyncCallback(ConnectCallback), client);
                // Also released on a failed connect; the Send that follows then throws on the
                // unconnected socket, and that exception reaches the catch below.
                connectDone.WaitOne();

                // Send packet to the remote device.
                Send(client, pkt);
                sendDone.WaitOne();

                // Receive the response from the remote device.
                Receive(client);
                // Returns once the peer finishes sending, marked by a zero-byte read, or when
                // receiving fails.
                receiveDone.WaitOne();

                // Release the socket.
                client.Shutdown(SocketShutdown.Both);
                client.Close();

            }
            catch (Exception e)
            {
                // Logs the error, closes the socket and rethrows, so the caller still sees the
                // original exception.
                DisplayOutput(e.ToString());
                if (client != null)
                {
                    client.Close();
                }
                throw;
            }
        }

        /// <summary>
        /// EndConnect raises any connection error. The catch still sets connectDone, so the thread
        /// waiting in StartClient or Connect is released.
        /// </summary>
        private  void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                Socket client = (Socket)ar.AsyncState;
                client.EndConnect(ar);
                DisplayOutput(String.Format("Connected to: {0}", client.RemoteEndPoint.ToString()));
                connectDone.Set();
            }
            catch (Exception e)
            {
                DisplayOutput("ConnectCallBack: " + e.ToString());
                connectDone.Set();
            }

        }

        private  void Send(Socket client, byte[] pkt)
        {
            VelriRex.Utility.Common.CryptoHelper helper = VelriRex.Utility.Common.CryptoHelper.PopCryptoHelper();

            // The random bytes go out first through a blocking Send, so on the stream they come
            // before the encrypted packet that BeginSend queues next.
            byte[] r = helper.RandomNumber;

            byte[] tmp = helper.EncryptData(pkt);
            client.Send(r);
            client.BeginSend(tmp, 0, tmp.Length, SocketFlags.None,
                             new AsyncCallback(SendCallBack), client);
        }

        private  void SendCallBack(IAsyncResult ar)
        {
            try
            {
                Socket client = (Socket)ar.AsyncState;

                // The byte count is only logged; sendDone is set whatever its value.
                int bytesSent = client.EndSend(ar);

                DisplayOutput(String.Format("Sent {0} bytes to server.", bytesSent));
                sendDone.Set();

            }
            catch (Exception e)
            {
                DisplayOutput("SendCallback : " + e.ToString());
                sendDone.Set();
            }
        }

        /// <summary>
        /// Each receive gets its own StateObject. If BeginReceive throws, receiveDone is set here,
        /// because no callback will run.
        /// </summary>
        private  void Receive(Socket client)
        {
            try
            {
                // Create the state object.
                StateObject state = new StateObject();
                state.workSocket = client;

                // Begin receiving the data from the remote device.
                client.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
                    new AsyncCallback(ReceiveCallBack), state);
            }
            catch (Exception e)
            {
                DisplayOutput(e.ToString());
                receiveDone.Set();
            }
        }

        private  void ReceiveCallBack(IAsyncResult ar)
        {
            try
            {
                // Retrieve the state object and the client socket from the asynchronous state object.
                StateObject state = (StateObject)ar.AsyncState;
                Socket client = state.workSocket;

                // Read data from the remote device.
                int bytesRead = client.EndReceive(ar);

                // A positive count stores the chunk and starts another read; zero means the remote
                // side closed its sending half. For example, a 600-byte reply might arrive as 256,
                // 256 and 88 bytes, then a 0, which ends the loop with 600 bytes collected.
                if (bytesRead > 0)
                {

                    // The chunk is kept twice: as ASCII text in sb and as raw bytes in data. Only
                    // data is copied out.
                    state.sb.Append(Encoding.ASCII.GetString(state.buffer, 0, bytesRead));
                    state.data.Write(state.buffer, 0, bytesRead);

                    // Get the rest of the data.
                    client.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
                        new AsyncCallback(ReceiveCallBack), state);
                }
                else
                {
                    if (state.data.Length > 0)
                    {
                        datareceived = state.data.ToArray();
                    }

                    receiveDone.Set();
                }
            }
            catch (Exception e)
            {
                // An error sets receiveDone without storing the bytes gathered so far.
                DisplayOutput(e.ToString());
                receiveDone.Set();
            }

        }

        private  void DisplayOutput(string msg)
        {
            // Debug.WriteLine is compiled only when DEBUG is defined, so release builds produce no
            // output here.
            Debug.WriteLine(msg);
        }

    }

    /// <summary>
    /// Holds the state for one receive loop: the socket, a reusable 256-byte read buffer and the
    /// growing reply.
    /// </summary>
    public class StateObject
    {
        // Size of receive buffer.  
        public const int BufferSize = 256;
        public Socket workSocket = null;
        public byte[] buffer = new byte[BufferSize];
        public StringBuilder sb = new StringBuilder();
        public System.IO.MemoryStream data = new System.IO.MemoryStream();
    }
}
