/*
 * Runs UDP links to an elevator controller: a multicast socket that sends a heartbeat every
 * second, a multicast listener that watches for the reply, per-send unicast sockets that carry
 * mode and floor-permission commands, and a unicast listener for the per-command acknowledgements.
 * Connect must come first, because it opens the multicast socket the heartbeat timer sends on; the
 * unicast listener starts on the first Send call that names an elevator address. State changes and
 * replies reach callers through OnSocketEvent, with id 1 for connected, 2 for disconnected, 3 for
 * ack and 4 for nack, and text goes out through OnMessage.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Net.Sockets;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using System.Configuration;
using System.Reflection;
using VelriRex.Logging;

namespace VelriRex.EventActionProcessor.Otis
{
    class ClientUdpSocketConnect
    {
        # region Events & Delegates
        public delegate void MessageEvent(object sender, string msg);
        public event MessageEvent OnMessage;

        /// <summary>
        /// Raised on timer and receive-loop threads, not on the caller's thread; pktId keeps its
        /// default of -1 except for ack and nack, where it carries the id read from the reply.
        /// </summary>
        public delegate void SocketEvent(object sender, int id, string msg, int pktId = -1);
        public event SocketEvent OnSocketEvent;
        #endregion Events & Delegates

        #region Fields
        /// <summary>
        /// Static, so every instance draws ids from one sequence; Connect reseeds it, and the Send
        /// methods advance it only inside the formatter calls under _pktIdLock.
        /// </summary>
        static int _pktId = 0;
        static readonly object _pktIdLock = new object();

        /// <summary>
        /// These defaults stay in effect for any setting the constructor does not manage to read.
        /// </summary>
        byte _icdVersion = 0x02;
        string _multicastGroupAddress = "234.46.30.7";
        int _multicastHCSendPort = 48307;
        int _multicastHCRecvPort = 47307;
        int _unicastDECSendPort = 45308;
        byte _mode = 0x02;
        #endregion Fields

        #region Class members
        public bool HideHeartBeatMsg = true;
        #endregion Class members

        #region Private Variables
        private ILog _log;

        private IPAddress _elevIpAddr;
        private IPAddress _localIpAddr;

        private System.Timers.Timer tmrHeartbeat;
        private bool connected;
        private string _connectedServerRemoteEp = String.Empty;
        static Configuration appConfig;
        #endregion Private Variables

        #region Multicast UDP Variables

        private IPAddress mcastAddress;
        private Socket mcastUdpSocket;
        private MulticastOption mcastOption;
        private Socket mcastUdpRecvSocket;
        /// <summary>
        /// Set before each heartbeat send and cleared by the multicast receive loop when a reply
        /// arrives, so the timer tick can tell whether a reply came during its wait.
        /// </summary>
        private bool _waitingForHeartBeat;
        private int _heartBeatDelayCount;

        #endregion

        #region Unicast UDP variables
        private Socket ucastUdpRecvSocket;

        #endregion

        public ClientUdpSocketConnect(IPAddress localIpAddr)
        {
            _log = Logger.GetLogger<ClientUdpSocketConnect>();
            _localIpAddr = localIpAddr;

            try
            {
                // Settings come from the executing assembly's own .config file and are read in
                // order, so if one key is missing its indexer gives null and .Value throws; the
                // settings before it keep their config values and the rest keep the field
                // defaults.
                string fileName = Assembly.GetExecutingAssembly().Location;
                appConfig = ConfigurationManager.OpenExeConfiguration(fileName);

                _icdVersion = System.Convert.ToByte(appConfig.AppSettings.Settings["ICDVersion"].Value);
                _mode = System.Convert.ToByte(appConfig.AppSettings.Settings["Mode"].Value);

                _multicastGroupAddress = appConfig.AppSettings.Settings["multicastGroupAddress"].Value;
                _multicastHCSendPort = System.Convert.ToInt32(appConfig.AppSettings.Settings["multicastHCSendPort"].Value);
                _multicastHCRecvPort = System.Convert.ToInt32(appConfig.AppSettings.Settings["multicastHCRecvPort"].Value);
                _unicastDECSendPort = System.Convert.ToInt32(appConfig.AppSettings.Settings["unicastDECSendPort"].Value);
            }
            catch (Exception ex)
            {
                // A failure here is logged as well as reported through OnMessage, since at
                // construction nothing can be subscribed yet.
                OnMessageLocal(ex.Message);
                if (_log != null) _log.ErrorFormat("ClientUdpSocketConnect() Error: {0}", ex);
            }
        }
        #region Public Methods

        public bool Connect()
        {
            OnMessageLocal("Please wait ...");
            try
            {
                // Seeded from the current millisecond, so the starting id is one of only 1000
                // possible sequences; each later command adds one to it.
                Random rnd = new Random(DateTime.Now.Millisecond);
                _pktId = rnd.Next();

                // StartMulticast logs its own errors and rethrows them into the catch below.
                StartMulticast();

                OnMessageLocal("Current multicast group is: " + mcastOption.Group);
                OnMessageLocal("Current multicast local address is: " + mcastOption.LocalAddress);
                // Ticks every 1000 ms; each tick turns the timer off while it runs and back on at
                // the end, so ticks never overlap even though each one includes an 800 ms wait.
                tmrHeartbeat = new System.Timers.Timer(1000);
                tmrHeartbeat.Elapsed += new System.Timers.ElapsedEventHandler(tmrHeartbeat_Elapsed);
                tmrHeartbeat.Start();

                // The broadcast loop runs on a pool thread and blocks in ReceiveFrom until a
                // packet arrives or the socket is closed.
                Task.Factory.StartNew(() => ReceiveBroadcastMessages());
                return true;
            }
            catch (Exception ex)
            {
                if (_log != null) _log.ErrorFormat("Connect() Error: {0}", ex);
                connected = false;
                OnMessageLocal("Connect : " + ex.Message);
            }
            return false;
        }

        
        /// <summary>
        /// The timer is dropped and disposed; a tick that is already running re-enables only the
        /// current timer in its finally block, so it does not revive this one.
        /// </summary>
        public bool Disconnect()
        {
            try
            {
                System.Timers.Timer tmr = tmrHeartbeat;
                if (tmr != null)
                {
                    tmrHeartbeat = null;
                    tmr.Enabled = false;
                    tmr.Dispose();
                }
                // Closing the sockets makes the blocking ReceiveFrom calls in both receive loops
                // throw, which is the only way those loops end; the multicast loop's catch then
                // raises one more disconnected event.
                if (mcastUdpSocket != null)
                {
                    mcastUdpSocket.Close();
                    mcastUdpSocket.Dispose();
                    mcastUdpSocket = null;
                }
                if (mcastUdpRecvSocket != null)
                {
                    mcastUdpRecvSocket.Close();
                    mcastUdpRecvSocket.Dispose();
                    mcastUdpRecvSocket = null;
                }
                if (ucastUdpRecvSocket != null)
                {
                    ucastUdpRecvSocket.Close();
                    ucastUdpRecvSocket.Dispose();
                    ucastUdpRecvSocket = null;
                }
                _elevIpAddr = null;
                OnMessageLocal("Disconnected.");
                return true;
            }
            catch (Exception ex)
            {
                if (_log != null) _log.ErrorFormat("Disconnect() Error: {0}", ex);
                OnMessageLocal("Disconnect : " + ex.Message);
                return false;
            }
            finally
            {
                // Runs whether or not a close threw, so the flag is always cleared.
                connected = false;
            }
        }

        /// <summary>
        /// Compares addresses by their string form, so a new IPAddress object for the same address
        /// is not taken as a change; on a real change the old unicast listener is closed, which
        /// ends its loop, and a new listener task is started that binds the same port again.
        /// </summary>
        void SetElevator(IPAddress elevIpAddr)
        {
            if (_elevIpAddr == null || _elevIpAddr.ToString() != elevIpAddr.ToString())
            {
                _elevIpAddr = elevIpAddr;
                if (_elevIpAddr != null && ucastUdpRecvSocket !=null)
                {
                    ucastUdpRecvSocket.Close();
                    ucastUdpRecvSocket.Dispose();
                    ucastUdpRecvSocket = null;
                }
                Task.Factory.StartNew(() => ReceiveDataFromDES());
            }
        }

        /// <summary>
        /// Returns the id carried in the sent packet, or -1 when formatting or sending fails, so
        /// the caller can match it against the pktId of a later ack or nack event.
        /// </summary>
        public int SendOperationMode(Int16[] floorsData, IPAddress elevIp)
        {
            int pktId = -1;
            try
            {
                SetElevator(elevIp);

                byte[] allowedFloors = OtisCmdFormatter.FormatAllowedFloors(floorsData);

                byte[] outpkt;
                int sentId;
                // The lock covers both the increment and the read, so two threads never send or
                // return the same id.
                lock (_pktIdLock)
                {
                    outpkt = OtisCmdFormatter.FormatModeMessage(ref _pktId, _mode, allowedFloors);
                    sentId = _pktId;
                }

                if (SendDataToDES(outpkt, "mode"))
                {
                    // Returns the id captured with the packet, so a command sent concurrently from
                    // another thread does not change the id returned here.
                    pktId = sentId;
                }
            }
            catch (Exception ex)
            {
                if (_log != null) _log.ErrorFormat("SendOperationMode() Error: {0}", ex);
                OnMessageLocal("SendOperationMode : " + ex.Message);
            }

            return pktId;
        }


        /// <summary>
        /// Works like SendOperationMode but adds the card number and the validity byte, passed
        /// through unchanged, to the packet.
        /// </summary>
        public int SendAllowedFloors(long cardNumber, byte isCardValid, Int16[] floorsData, IPAddress elevIp)
        {
            int pktId = -1;
            try
            {

                SetElevator(elevIp);

                byte[] allowedFloors = OtisCmdFormatter.FormatAllowedFloors(floorsData);

                //Form Authorized Floor Message to DES
                byte[] outpkt;
                int sentId;
                lock (_pktIdLock)
                {
                    outpkt = OtisCmdFormatter.FormatAuthorizedFloorMessage(ref _pktId, cardNumber, isCardValid, _mode, allowedFloors);
                    sentId = _pktId;
                }

                if (SendDataToDES(outpkt, "Floors"))
                {
                    pktId = sentId;
                }
            }
            catch (Exception ex)
            {
                OnMessageLocal("SendAllowedFloors : " + ex.Message);
                if (_log != null) _log.ErrorFormat("SendAllowedFloors() Error: {0}", ex);
            }
            return pktId;
        }

        #endregion Public Methods

        #region mcast
        /// <summary>
        /// Joins the group on the configured local interface and connects the send socket to the
        /// group and the HC send port, so later Send calls need no address; a TTL of 5 lets
        /// heartbeats pass through up to five routers.
        /// </summary>
        private void StartMulticast()
        {
            try
            {
                mcastAddress = IPAddress.Parse(_multicastGroupAddress);

                mcastUdpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                mcastOption = new MulticastOption(mcastAddress, _localIpAddr);

                mcastUdpSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, mcastOption);

                mcastUdpSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 5);

                EndPoint ep = new IPEndPoint(mcastAddress, _multicastHCSendPort);

                mcastUdpSocket.Connect(ep);
            }
            catch (Exception ex)
            {
            	OnMessageLocal("StartMulticast : " + ex.Message);
                if (_log != null) _log.ErrorFormat("StartMulticast() Error: {0}", ex);
                throw;
            } //Socket Exception.
        }

        /// <summary>
        /// After sending, the tick waits 800 ms and counts itself as missed if no reply cleared
        /// _waitingForHeartBeat; the sixth miss in a row raises the disconnected event and restarts
        /// the count, so a lost link is reported after about six seconds. Any error, such as
        /// sending on a closed socket, is swallowed.
        /// </summary>
        void tmrHeartbeat_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                ((System.Timers.Timer)sender).Enabled = false;

                _waitingForHeartBeat = true;

                byte[] outpkt = OtisCmdFormatter.FormatHeartBeatMessage(_icdVersion);
                mcastUdpSocket.Send(outpkt, outpkt.Length, SocketFlags.None);
                if (!HideHeartBeatMsg)
                {
                    OnMessageLocal(" >> Send : Heart beat, " + BitConverter.ToString(outpkt) + "  Length : " + outpkt.Length);
                }
                Thread.Sleep(800);
                if (_waitingForHeartBeat)
                {
                    _heartBeatDelayCount++;
                    if (_heartBeatDelayCount > 5)
                    {
                        SetDisconnected();
                        _heartBeatDelayCount = 0;
                    }
                }
                else
                {
                    _heartBeatDelayCount = 0;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Timers.Timer tmr = tmrHeartbeat;
                // Re-enables the timer only when this tick came from the current one; after
                // Disconnect tmrHeartbeat is null, so the timer stays off.
                if (tmr != null && tmr == sender)
                    tmr.Enabled = true;
            }
        }

        private void ReceiveBroadcastMessages()
        {
            bool exitFlag = false;

            // Copying just nRecvd bytes into dataRecvd keeps leftover bytes from an earlier,
            // longer packet out of the check below.
            Byte[] recvBytes = new Byte[1026 + 38];
            EndPoint recvEP = new IPEndPoint(IPAddress.Any, _multicastHCRecvPort);
            // The receive socket is kept across calls and made only when missing; it binds every
            // interface on the HC receive port and joins the group on any interface, apart from
            // the send socket.
            if (mcastUdpRecvSocket == null)
            {
                mcastUdpRecvSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                mcastUdpRecvSocket.Bind(recvEP);
                IPAddress ipAddress = IPAddress.Parse(_multicastGroupAddress);
                mcastUdpRecvSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(ipAddress, IPAddress.Any));
            }
            // Used only in the log text; ReceiveFrom puts the real sender into recvEP.
            IPEndPoint remEP = new IPEndPoint(mcastAddress, _multicastHCSendPort);

            OnMessageLocal("ReceiveBroadcastMessages started ...");
            try
            {
                while (!exitFlag)
                {
                    if (!HideHeartBeatMsg)
                    {
                        OnMessageLocal("Waiting for multicast packets.......");
                    }

                    int nRecvd = mcastUdpRecvSocket.ReceiveFrom(recvBytes, ref recvEP);
                    byte[] dataRecvd = new byte[nRecvd];
                    Buffer.BlockCopy(recvBytes, 0, dataRecvd, 0, nRecvd);
                    if (!HideHeartBeatMsg)
                    {
                        OnMessageLocal(string.Format("Received broadcast from {0} : EndPoint : {1}  Data : {2} ",
                            remEP.ToString(), recvEP.ToString(), BitConverter.ToString(dataRecvd)));
                    }
                    // Only a packet starting with these four bytes counts as a heartbeat reply;
                    // any other packet on this port raises the disconnected event until the next
                    // reply reconnects.
                    if (dataRecvd.Length >= 4 && dataRecvd[0] == 0x01 && dataRecvd[1] == 0x00 && dataRecvd[2] == 0x01 && dataRecvd[3] == 0x03)
                    {//Heart beat from DES.
                        _waitingForHeartBeat = false;
                        SetConnected(recvEP.ToString());
                    }
                    else
                    {
                        SetDisconnected();
                    }
                }
            }
            catch (Exception ex)
            {
                SetDisconnected();
                OnMessageLocal("ReceiveBroadcastMessages : " + ex.Message);
                if (_log != null) _log.ErrorFormat("ReceiveBroadcastMessages() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Fires the connected event on every heartbeat reply, not only on a change, so subscribers
        /// get id 1 about once a second while the link is up.
        /// </summary>
        void SetConnected(string epIpaddress)
        {
            connected = true;
            _connectedServerRemoteEp = epIpaddress;
            if (OnSocketEvent != null)
                OnSocketEvent(this, 1, _connectedServerRemoteEp);
        }

        /// <summary>
        /// Reports the last connected endpoint, which is empty if no reply has ever arrived.
        /// </summary>
        void SetDisconnected()
        {
            connected = false;
            if (OnSocketEvent != null)
                OnSocketEvent(this, 2, _connectedServerRemoteEp);
        }



        #endregion mcast

        #region ucast
        /// <summary>
        /// A new socket is made for each packet and closed in finally; SetElevator must have set
        /// _elevIpAddr first. True means only that SendTo did not throw; delivery is confirmed
        /// later by an ack or nack event.
        /// </summary>
        bool SendDataToDES(byte[] outpkt, string desc)
        {
            bool bRet = false;
            Socket ucastUdpSendSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

            IPEndPoint remEP = new IPEndPoint(_elevIpAddr, _unicastDECSendPort);
            try
            {
                ucastUdpSendSocket.SendTo(outpkt, remEP);

                OnMessageLocal(" >> Send :" + desc + " To : " + _elevIpAddr.ToString() + " , " + BitConverter.ToString(outpkt) + "  Length : " + outpkt.Length);
                bRet = true;
            }
            catch (Exception ex)
            {
                OnMessageLocal("SendDataToDES : " + ex.Message);
                if (_log != null) _log.ErrorFormat("SendDataToDES() Error: {0}", ex);
            }
            finally
            {
                ucastUdpSendSocket.Close();
            }
            return bRet;
        }

        private void ReceiveDataFromDES()
        {
            bool exitFlag = false;

            Byte[] recvBytes = new Byte[1064];

            ucastUdpRecvSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // Binds port 46308 on every interface; since ReceiveFrom replaces recvEP with each
            // packet's sender, packets from any source on that port are taken, while events still
            // report _elevIpAddr.
            ucastUdpRecvSocket.Bind(new IPEndPoint(IPAddress.Any, 46308));
            try
            {
                EndPoint recvEP = new IPEndPoint(_elevIpAddr, 45308);

                while (!exitFlag)
                {
                    OnMessageLocal("Waiting for unicast packets from DES .......");

                    int nRecvd = ucastUdpRecvSocket.ReceiveFrom(recvBytes, ref recvEP);
                    // Byte 4 holds the ack flag, so shorter datagrams carry no usable reply and
                    // are skipped.
                    if (nRecvd < 5)
                    {
                        continue;
                    }
                    byte[] dataRecvd = new byte[nRecvd];
                    Buffer.BlockCopy(recvBytes, 0, dataRecvd, 0, nRecvd);
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(recvBytes);
                    }
                    byte[] rseq = new byte[4];
                    Buffer.BlockCopy(dataRecvd, 0, rseq, 0, 4);

                    // Reads the id with BitConverter in the machine's byte order, the same order
                    // the formatter used to write it, so it equals the value the Send method
                    // returned.
                    int _chkId = BitConverter.ToInt32(rseq, 0);                    

                    // Only 0x01 counts as an ack; every other value is reported as a nack.
                    if (dataRecvd[4] == 0x01)
                    {
                        OnMessageLocal(string.Format(" << Command ID {0} process ack received.", BitConverter.ToString(rseq)));
                        if (OnSocketEvent != null)
                            OnSocketEvent(this, 3, _elevIpAddr.ToString(), _chkId); //Send ack rcv
                    }
                    else
                    {
                        OnMessageLocal(string.Format(" << Command ID {0} process nack received.", BitConverter.ToString(rseq)));
                        if (OnSocketEvent != null)
                            OnSocketEvent(this, 4, _elevIpAddr.ToString(), _chkId);//Send nack rcv
                    }
                }
            }
            catch (Exception ex)
            {
                OnMessageLocal("ReceiveDataFromDES : " + ex.Message);
                if (_log != null) _log.ErrorFormat("ReceiveDataFromDES() Error: {0}", ex);
            }
        }
        #endregion ucast

        #region HelperMethods
        /// <summary>
        /// Messages are dropped when nobody subscribes; the local time prefix is added only when
        /// someone does.
        /// </summary>
        void OnMessageLocal(string message)
        {
            if (OnMessage != null)
            {
                message = DateTime.Now.ToString() + " : " + message;
                OnMessage(this, message);
            }
        }
        #endregion HelperMethods
    }
}
