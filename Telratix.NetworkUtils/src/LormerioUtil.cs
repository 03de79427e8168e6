/*
 * Provides static helpers for choosing a local IPv4 network interface, handing out local port
 * numbers, formatting packets as hex, deriving masks, and reading and writing fixed-width byte
 * strings. It also provides a class that pings a range of 65,536 addresses in the background.
 * ActiveInterface caches its interface's first IPv4 address, and SetupDefaultActiveInterface fills
 * it from GetAvailableInterfaces only when nothing is set. PingHelper runs its sweep on a
 * BackgroundWorker, borrowing Ping objects from a fixed-size stack and waiting on a
 * ManualResetEvent until a completion callback returns one. Results reach callers through events
 * carrying PingNotifyEventArgs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO;

namespace Telratix.NetworkUtils
{
    /// <summary>
    /// All members are static, so the chosen interface and the port counter are shared by the whole
    /// process.
    /// </summary>
    public class LormerioUtil
    {
        public const int GordianDeviceTransmitPort = 43282;        
        public const int GordianDeviceReceivePort = 43283;
        
        /// <summary>
        /// Starts at the same value as NEXT_PORT_START; it is only read and advanced inside
        /// GetNextPort while m_nextPortLock is held.
        /// </summary>
        private static int m_nextPort = 28672;
        private static object m_nextPortLock = new object();

        #region Network Interface Details

        private static NetworkInterface _activeInterface = null;

        /// <summary>
        /// The setter also recomputes ActiveInterfaceIPAddress, so assigning here is the only way
        /// to keep the two in step.
        /// </summary>
        public static NetworkInterface ActiveInterface
        {
            get { return _activeInterface; }
            set
            {
                // Reassigning the same instance is a no-op, so the cached address is not
                // recomputed.
                if (!ReferenceEquals(_activeInterface, value))
                {
                    _activeInterface = value;
                    // Reset first, so that a null interface, or one without an IPv4 unicast
                    // address, leaves IPAddress.Any rather than the previous interface's address.
                    _activeInterfaceIPAddress = IPAddress.Any;

                    if (_activeInterface != null)
                    {
                        var ipProps = _activeInterface.GetIPProperties();
                        if (ipProps != null && ipProps.UnicastAddresses.Count > 0)
                        {
                            foreach (var ip in ipProps.UnicastAddresses)
                            {
                                if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    _activeInterfaceIPAddress = ip.Address;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Written only by the ActiveInterface setter; it stays IPAddress.Any until an interface
        /// with an IPv4 address is assigned.
        /// </summary>
        private static IPAddress _activeInterfaceIPAddress = IPAddress.Any;

        public static IPAddress ActiveInterfaceIPAddress
        {
            get { return _activeInterfaceIPAddress; }
        }

        /// <summary>
        /// Keeps an existing choice. Otherwise it assigns the first listed interface having an IPv4
        /// address, through the setter, so the cached address updates as well. ActiveInterface
        /// stays null when no interface qualifies.
        /// </summary>
        public static void SetupDefaultActiveInterface()
        {
            if (ActiveInterface != null)
                return;

            var nics = LormerioUtil.GetAvailableInterfaces();
            if (nics != null && nics.Length > 0)
            {
                foreach (var nic in nics)
                {
                    foreach (var unicast in nic.GetIPProperties().UnicastAddresses)
                    {
                        if (unicast.Address.AddressFamily == AddressFamily.InterNetwork
                            && unicast.Address.GetAddressBytes().Length == 4)
                        {
                            ActiveInterface = nic;
                            return;
                        }
                    }
                }
            }
        }

        #endregion Network Interface Details


        /// <summary>
        /// Hands out ports round-robin from 28672 to 30464 inclusive, 1793 values. The current
        /// value is returned and the counter advanced, wrapping once it passes the end. Example:
        /// with m_nextPort at 30464 the call returns 30464 and resets the counter to 28672, which
        /// the next call returns.
        /// </summary>
        public static int GetNextPort()
        {
            int res = NEXT_PORT_START;
            lock (m_nextPortLock)
            {
                res = m_nextPort++;
                if (m_nextPort > NEXT_PORT_END)
                    m_nextPort = NEXT_PORT_START;
            }
            return res;
        }
        #region NetworkInterface Methods
        
        /// <summary>
        /// Returns the IP Address associated with the Network interface.
        /// </summary>
        /// <param name="netIntf">NetworkInterface instance from the systemList.</param>
        /// <returns></returns>
        public static string GetIPAddressFromNetInterface(System.Net.NetworkInformation.NetworkInterface netIntf)
        {
            // Returns the first IPv4 unicast address as text, or string.Empty, never null, when
            // the interface is missing or has no IPv4 address.
            if (netIntf == null || netIntf.GetIPProperties() == null)
                return string.Empty;

            foreach (IPAddressInformation ip in netIntf.GetIPProperties().UnicastAddresses)
            {
                if (ip.Address.AddressFamily == AddressFamily.InterNetwork &&
                    ip.Address.GetAddressBytes().Length == 4)
                    return ip.Address.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Keeps only interfaces that are up, are neither loopback nor tunnel, and have a unicast
        /// IPv4 address; the result can be empty but is never null.
        /// </summary>
        public static NetworkInterface[] GetAvailableInterfaces()
        {
            NetworkInterface[] availableInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            List<NetworkInterface> validInterfaces = new List<NetworkInterface>();
            foreach (NetworkInterface netIntf in availableInterfaces)
            {
                //skip Loopback
                if (netIntf.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                //skip  "teredo" interface;
                if (netIntf.NetworkInterfaceType == NetworkInterfaceType.Tunnel)
                {
                    continue;
                }
                //skip invalid IP address
                if (netIntf.GetIPProperties() == null)
                {
                    continue;
                }
                //skip interface without IP address bound to it.
                if (netIntf.GetIPProperties().UnicastAddresses.Count == 0)
                {
                    continue;
                }
                if (netIntf.OperationalStatus != OperationalStatus.Up)
                {
                    continue;
                }
                
                //find only addresses with valid IP address, mask other items.
                foreach (IPAddressInformation ip in netIntf.GetIPProperties().UnicastAddresses)
                {
                    if (ip.Address.AddressFamily == AddressFamily.InterNetwork &&
                        ip.Address.GetAddressBytes().Length == 4)
                    {
                        validInterfaces.Add(netIntf);
                    }
                } /* end for each unicastaddress */
            }  /* end for each available interface */
            return validInterfaces.ToArray();
        }
        #endregion

        /// <summary>
        /// Formats as uppercase hex and pads to two digits, e.g. 10 gives "A" then "0A"; a byte
        /// never needs more than two digits, so the loop runs at most once.
        /// </summary>
        public static string ByteToHexStr(byte b)
        {
            string s = string.Format("{0:X}", b);
            while (s.Length < 2)
                s = "0" + s;
            return s;
        }

        /// <summary>
        /// Uses the "&lt;EMPTY&gt;" marker for a null or empty packet.
        /// </summary>
        public static string PacketToString(byte[] pkt)
        {
            return PacketToString(pkt, true);
        }

        /// <summary>
        /// Joins bytes as two-digit hex separated by single spaces, e.g. {1, 171} gives "01 AB";
        /// null or empty input gives "&lt;EMPTY&gt;" or string.Empty depending on useEmptyText.
        /// </summary>
        public static string PacketToString(byte[] pkt, bool useEmptyText)
        {
            if (pkt == null || pkt.Length == 0)
            {
                if (useEmptyText)
                    return "<EMPTY>";
                else
                    return string.Empty;
            }

            StringBuilder str = new StringBuilder();

            for (int i = 0; i < pkt.Length; i++)
            {
                if (i > 0)
                    str.Append(" ");

                str.Append(ByteToHexStr(pkt[i]));
            }

            return str.ToString();
        }

        public static uint IPToUInt32(IPAddress ipAddr)
        {
            return BitConverter.ToUInt32(ipAddr.GetAddressBytes(), 0);
        }

        /// <summary>
        /// Matches case-insensitively against "&lt;first unicast address&gt;" + two spaces + the
        /// description, so the caller must pass that exact display text. The address part comes
        /// from UnicastAddresses[0], which need not be the IPv4 address that qualified the
        /// interface. A null or empty name returns null.
        /// </summary>
        public static NetworkInterface GetNetworkInterfaceByName(string intfName)
        {
            if (String.IsNullOrEmpty(intfName))
                return null;

            var availableInterfaces = GetAvailableInterfaces();
            foreach (var netIntf in availableInterfaces)
            {
                var intfStr = netIntf.GetIPProperties().UnicastAddresses[0].Address.ToString()
                    + "  "
                    + netIntf.Description;


                if (intfName.Equals(intfStr, StringComparison.InvariantCultureIgnoreCase))
                    return netIntf;
            }

            return null;
        }

        public static byte GetHostBits(IPAddress ipAddress, IPAddress subnet)
        {
            byte hostBits = 0;
            var bits = new System.Collections.BitArray(subnet.GetAddressBytes());
            for (int i = 0; i < bits.Count; i++)
            {
                //counting the inverted bits
                if (!bits[i])
                {
                    hostBits++;
                }
            }

            if (hostBits == 32)
            {
                hostBits = 0;
            }

            return hostBits;
        }

        public static IPAddress GetSubnetAddress(IPAddress ipAddress, int subnetBits)
        {
            long ipLong;
            if (subnetBits > 0 && subnetBits < 32)
            {
                ipLong = Convert.ToInt64(0xFFFFFFFF);
                for (int i = 0; i < subnetBits; i++)
                {
                    // Octet index (31 - i) / 8 is 3, the last octet held in bits 24 to 31 of the
                    // long, for i 0 to 7, then 2 for i 8 to 15; i % 8 picks the bit within it, so
                    // i = 0 gives bitPos 24 and i = 8 gives bitPos 16.
                    int iByte = (31 - i) / 8;
                    int iBit = i % 8;
                    int bitPos = 8 * iByte + iBit;
                    // The shift is done in int, so bitPos 31 widens to 0x7FFFFFFF and lower
                    // positions to sign-extended negatives; either way exactly one of the low 32
                    // bits of ipLong is cleared.
                    ipLong &= ~(1 << bitPos);
                }
            }
            else
            {
                //automatically derive subnet
                byte[] ipBytes = ipAddress.GetAddressBytes();
                if ((ipBytes[0] & 0xC0) == 0xC0) // 11x.x.x.x ip addresses
                {
                    ipLong = 0x00FFFFFF;
                }
                else if ((ipBytes[0] & 0x80) == 0x80) //10x.x.x.x ip addresses
                {
                    ipLong = 0x0000FFFF;
                }
                else //x.x.x.x ip addresses
                {
                    ipLong = 0x000000FF;
                }
            }

            // IPAddress(long) takes the first octet from the lowest byte, which is why 0x00FFFFFF
            // becomes 255.255.255.0.
            return new IPAddress(ipLong);
        }

		/// <summary>
		/// Reads a fixed-width field of exactly count bytes, each becoming the char with the same
		/// code, and throws EndOfStreamException if the stream ends first. It returns the text
		/// before the first NUL, so "AB\0x" gives "AB", and a count of 0 gives an empty string.
		/// </summary>
		public static string ReadString(Stream stream, int count)
        {
			char[] charBuffer = new char[count];

			int nullPos = -1;
			int i;
			// Bytes after the first NUL are still consumed, so the stream ends up just past the
			// whole field.
			for (i = 0; i < count; i++)
			{
				int b = stream.ReadByte();
				if (b == -1)
					throw new EndOfStreamException();
				charBuffer[i] = (char)b;
				if (charBuffer[i] == '\0' && nullPos == -1)
				{
					nullPos = i;
				}
			}

            // With no NUL in the field, all count characters form the string.
            if (i == count && nullPos == -1)
            {
                nullPos = count;
            }
            else if (nullPos == -1)
            {
                return null;
            }

            return new string(charBuffer, 0, nullPos);
        }

        /// <summary>
        /// Writes exactly count bytes: the string truncated to count characters, each cut to its
        /// low byte, then NUL padding, e.g. "AB" with count 4 gives 41 42 00 00. A string of count
        /// or more characters gets no NUL, which ReadString accepts as a full-width value. Null is
        /// written as all NULs.
        /// </summary>
        public static void WriteString(Stream stream, string str, int count)
        {
            if (str == null)
            {
                str = "";
            }

            int strLen = str.Length;
            int i;
            for (i = 0; i < strLen && i < count; i++)
            {
                stream.WriteByte((byte)str[i]);
            }
            for (; i < count; i++)
            {
                stream.WriteByte((byte)'\0');
            }
        }

        #region GetIpAddressForDevice

        /// <summary>
        /// Returns EmptyIPAddress rather than null when FindDevice returns null, so callers test
        /// the result with IsEmptyIPAddress.
        /// </summary>
        public static IPAddress GetIpAddressForDevice(string macAddress)
        {
            var deviceFinder = new LormerioDeviceFinder(false);
            BaseLormerioDevice desiredDevice = deviceFinder.FindDevice(macAddress);
            if (desiredDevice != null)
                return desiredDevice.ActualIpAddress;

            return EmptyIPAddress;
        }

        #endregion

        #region EmptyIPAddress

        public static readonly IPAddress EmptyIPAddress = new IPAddress(new byte[] { 0, 0, 0, 0 });

        /// <summary>
        /// Compares by value; addr itself must not be null, since Equals is called on it.
        /// </summary>
        public static bool IsEmptyIPAddress(IPAddress addr)
        {
            return addr.Equals(EmptyIPAddress);
        }

        public static readonly IPAddress ConfigBlankIPAddress = new IPAddress(0x00);

        #endregion

        /// <summary>
        /// Inclusive bounds of the GetNextPort cycle; NEXT_PORT_START matches m_nextPort's initial
        /// value, so the first cycle also starts here.
        /// </summary>
        private const int NEXT_PORT_START = 28672;
        private const int NEXT_PORT_END = 30464;
    }

    /// <summary>
    /// Sweeps prefix.0.0 through prefix.255.255 with pooled Ping objects, reporting progress once
    /// per address and each reply through GoodPingReply or BadPingReply.
    /// </summary>
    public class PingHelper
    {
        #region Public Members

        /// <summary>
        /// Raised through the worker's ProgressChanged, once per address attempted.
        /// </summary>
        public event EventHandler IncrementProgress;
        /// <summary>
        /// Raised when DoWork returns, whether the sweep finished or was cancelled.
        /// </summary>
        public event EventHandler PingDone;

        public event EventHandler<PingNotifyEventArgs> GoodPingReply;
        public event EventHandler<PingNotifyEventArgs> BadPingReply;
        #endregion This Member

        #region Private Members

        private string _networkPrefix;

        private BackgroundWorker _worker;

        /// <summary>
        /// Holds the idle Ping objects; locked by both DoWork and the completion handler, which run
        /// on different threads.
        /// </summary>
        private Stack<Ping> _pingStack = null;
        /// <summary>
        /// Set after each completed ping has returned its Ping to the stack; DoWork resets it at
        /// the start of each run.
        /// </summary>
        private System.Threading.ManualResetEvent _pingAvailable = null;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// stackCount fixes how many pings can be outstanding at once, because each address needs a
        /// free Ping from the stack. A negative count makes the Stack constructor throw. An empty
        /// or null prefix throws ArgumentNullException.
        /// </summary>
        public PingHelper(string netPrefix, int stackCount)
        {
            if (string.IsNullOrEmpty(netPrefix)) throw new ArgumentNullException();
            if (netPrefix.EndsWith(".") || netPrefix.Length > 7) throw new ArgumentOutOfRangeException();

            _networkPrefix = netPrefix;

            CreatePingStack(stackCount);

            _worker = new BackgroundWorker();
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;
            _worker.DoWork += new DoWorkEventHandler(_worker_DoWork);
            _worker.ProgressChanged += new ProgressChangedEventHandler(_worker_ProgressChanged);
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_worker_RunWorkerCompleted);

            _pingAvailable = new System.Threading.ManualResetEvent(initialState: true);
        }

        #endregion Constructor

        #region Private Methods

        /// <summary>
        /// Runs after DoWork returns, including after a cancel, since exceptions inside DoWork are
        /// swallowed.
        /// </summary>
        private void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (PingDone != null)
                PingDone(this, EventArgs.Empty);
        }
        
		/// <summary>
		/// The percentage is ignored; each ReportProgress(1) raises IncrementProgress once.
		/// </summary>
		private void _worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (IncrementProgress != null)
				IncrementProgress(this, EventArgs.Empty);
		}
        
        /// <summary>
        /// Sends one asynchronous ping per address, taking a Ping from the stack or waiting until a
        /// completion returns one. Pings already sent keep completing after this method returns, so
        /// reply events can follow PingDone.
        /// </summary>
        private void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            string ipTemplate = _networkPrefix + ".{0}.{1}";
            string candidateIp = string.Empty;


            BackgroundWorker thisWorker = sender as BackgroundWorker;
            if (thisWorker == null)
                return;

            //reset the pinger for the new iteration
            _pingAvailable.Reset();

            Ping pinger = null;

            try
            {
                for (int i = 0; i < 256; i++)
                {
                    for (int j = 0; j < 256; j++)
                    {
                        if (thisWorker.CancellationPending)
                            return;

                        try
                        {
                            // Pop on an empty Stack throws InvalidOperationException, which is
                            // caught and treated as no Ping being free.
                            lock (_pingStack) { pinger = _pingStack.Pop(); }
                        }
                        catch
                        {
                            pinger = null;
                        }

                        // wait for a pinger to become available
                        while (pinger == null)
                        {
                            _pingAvailable.WaitOne();
                            try
                            {
                                lock (_pingStack) { pinger = _pingStack.Pop(); }
                            }
                            catch
                            {
                                pinger = null;
                            }
                        }

                        try
                        {
                            candidateIp = string.Format(ipTemplate, i, j);

                            // A Ping allows only one outstanding SendAsync, hence the pool; the
                            // 500 ms timeout bounds each attempt, and the target string is passed
                            // as user state for BadPingReply.
                            pinger.SendAsync(candidateIp, 500, candidateIp);
                        }
                        catch
                        { //eat ex
                        }

                        // Reported even when SendAsync threw, so a full sweep always gives 65,536
                        // increments.
                        thisWorker.ReportProgress(1);
                    }
                } /* end for iteration */
            }
            catch
            {
                //eat ex
            }

        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Calls while a sweep is running are ignored, because RunWorkerAsync would throw on a busy
        /// worker.
        /// </summary>
        public void StartProcess()
        {
            if (_worker.IsBusy)
                return;
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Only requests a stop; DoWork checks it before each address, not while it waits for a
        /// free Ping.
        /// </summary>
        public void CancellProcess()
        {
            if (_worker.IsBusy && !_worker.CancellationPending)
                _worker.CancelAsync();
        }

        #endregion Public Methods

        #region Private Section
        /// <summary>
        /// Each Ping is given the shared completion handler before it enters the pool, so every
        /// completion returns it to the stack.
        /// </summary>
        private void CreatePingStack(int stackCount)
        {
            _pingStack = new Stack<Ping>(capacity: stackCount);
            for (int i = 0; i < stackCount; i++)
            {
                Ping pingObj = new Ping();
                pingObj.PingCompleted += new PingCompletedEventHandler(pingObj_PingCompleted);
                _pingStack.Push(pingObj);
            }
        }

        private void pingObj_PingCompleted(object sender, PingCompletedEventArgs e)
        {
            //get the pinger back
            var pinger = sender as Ping;
            if (pinger != null)
            {
                // Returns the Ping to the pool before raising events; Stack is not thread safe, so
                // access is locked as completions run concurrently with Pop in DoWork.
                lock (_pingStack) { _pingStack.Push(pinger); }
                // Wakes DoWork if it is waiting for a free Ping.
                _pingAvailable.Set();
            }

            // A completion without a Reply raises neither event.
            if (e != null && e.Reply != null)
            {
                if (e.Reply.Status == IPStatus.Success)
                {
                    var goodHandler = GoodPingReply;
                    if (goodHandler != null)
                        goodHandler(this, new PingNotifyEventArgs(e.Reply.Address.ToString()));
                }
                else
                {
                    // Uses the target string passed to SendAsync, since the reply's own address is
                    // not used for failures.
                    var userState = (string)e.UserState;
                    var badHandler = BadPingReply;
                    if (badHandler != null)
                        badHandler(this, new PingNotifyEventArgs(userState));
                }
            }
        }

#endregion
    }

    #region Public Class
    /// <summary>
    /// Carries the address text of a ping result.
    /// </summary>
    public class PingNotifyEventArgs : EventArgs
    {
        #region Public Member

        /// <summary>
        /// For good replies this is taken from Reply.Address; for bad ones it is the target string
        /// that was pinged.
        /// </summary>
        public string IPAddress { get; private set; }

        #endregion Public Member

        #region Constructor

        public PingNotifyEventArgs(string ipAddress)
        {
            IPAddress = ipAddress;
        }

        #endregion
    }
    #endregion
}
