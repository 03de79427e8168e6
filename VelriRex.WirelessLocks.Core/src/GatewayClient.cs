/*
 * Drives one gateway over TCP. Each public operation builds a command packet through
 * ProtocolHelper around the stored security code and appends its checksum; most then switch the
 * gateway's events off through the shared ThreadSafeGateway and hand the packet to SendData2.
 * SendData2 opens a fresh socket per call and sends the crypto helper's random number, then the
 * encrypted packet. It reads replies through GetNextGatewayResponse according to a SendDataWait
 * mode and closes the socket. State shared across calls is the repeater flag, which decides
 * whether Busy replies keep being polled, plus the discovery cancel and escape flags and the
 * last-transfer time; progress text flows through WriteOutPut to the log, the
 * OnCommunicationEventHandler event and SocketEvents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using VelriRex.Logging;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using Telratix.Common;
using Telratix.NetworkUtils;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using System.Text;
using System.Data;

namespace VelriRex.WirelessLocks.Core
{
    /// <summary>
    /// Whomever calls into a non-static member function of the following object is guaranteed to have locked the gateway object
    /// </summary>
    public class GatewayClient
    {
        #region Constants

        public const int REMOTE_PORT_UDP = 30718;

        /// <summary>
        /// Five-minute idle span used by IsAutoStatusRequestNeeded, measured from the last exchange
        /// that SendData2 recorded.
        /// </summary>
        private static readonly TimeSpan AUTO_STATUS_REQUEST_TIMESPAN = TimeSpan.FromMinutes(5);

        /// <summary>
        /// Six-byte code that the three-argument constructor stores and that WriteGatewayConfig
        /// falls back to once the gateway rejects the stored code; its length matches the six bytes
        /// compared in RequestGatewayAndLockStatus.
        /// </summary>
        public static readonly byte[] BLANK_SECURITY_CODE = new byte[6];

        /// <summary>
        /// Wait applied to each of the up to five reads for the second reply in the AckNack mode of
        /// SendData2.
        /// </summary>
        public static readonly TimeSpan ACKNACK_TIMEOUT = TimeSpan.FromSeconds(60);
        /// <summary>
        /// Wait for a single short reply: the first reply in the OneAck, Data and AckNack modes,
        /// and the None mode when reached through the one-argument SendData2.
        /// </summary>
        public static readonly TimeSpan ACK_TIMEOUT = TimeSpan.FromSeconds(30);
        /// <summary>
        /// Wait used by the Data-returning SendData2 overloads, by the gateway firmware send, and
        /// by Busy re-polls that follow a second reply.
        /// </summary>
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromSeconds(60);
        /// <summary>
        /// Two-minute wait used only by DiscoverLocks, passed as the timeout of its data reads.
        /// </summary>
        public static readonly TimeSpan DISCOVERY_TIMEOUT = TimeSpan.FromMinutes(2);

        /// <summary>
        /// Number of TCP connect attempts per SendData2 or CheckGatewayConnection call; with a
        /// five-second wait per attempt, an unreachable gateway costs about 25 seconds before
        /// NetworkFail.
        /// </summary>
        public const int MAX_RETRY_COUNT = 5;
        /// <summary>
        /// Static, so WriteLog calls from every GatewayClient instance queue on the same object.
        /// </summary>
        static object lockobj = new object();
        #endregion

        #region Properties

        /// <summary>
        /// Copied from the gateway at construction and used as the prefix of every log line this
        /// class writes.
        /// </summary>
        public string MACAddress { get; private set; }

        #endregion

        #region Private Members

        /// <summary>
        /// Endpoint that each SendData2 and CheckGatewayConnection call connects to; a new socket
        /// is opened for every call.
        /// </summary>
        private IPAddress _remoteIP;
        private int _remotePort;
        /// <summary>
        /// Copied into every command packet by the ProtocolHelper builders, and compared against
        /// bytes 3 to 8 of the status reply in RequestGatewayAndLockStatus.
        /// </summary>
        private byte[] _securityCode;
        /// <summary>
        /// Taken from the gateway at construction and overwritten by ReadGatewayAndLockConfig. When
        /// true, SendData2 keeps re-polling for as long as the gateway answers Busy; otherwise it
        /// re-reads only once.
        /// </summary>
        private bool hasRepeaters;
        /// <summary>
        /// Milliseconds that each connect attempt waits on the async connect handle.
        /// </summary>
        private const int ASYN_SOCKET_TIMEOUT = 5000;//5 secs
        protected ILog Log;

        /// <summary>
        /// Declaring the thread-safe version of the gateway object
        /// </summary>
        private ThreadSafeGateway gw;

        #endregion
        /// <summary>
        /// Handlers run synchronously on the calling thread for every WriteOutPut message, so a
        /// slow handler holds up the socket exchange that produced the message.
        /// </summary>
        public delegate void CommunicationStatusInfo(string info);
        public event CommunicationStatusInfo OnCommunicationEventHandler;

        #region Constructors

        /// <summary>
        /// Delegates with BLANK_SECURITY_CODE; _securityCode is never reassigned, so every packet
        /// this instance builds carries that code.
        /// </summary>
        public GatewayClient(ThreadSafeGateway gw, IPAddress remoteIp, int remotePort)
            : this(gw, remoteIp, remotePort, BLANK_SECURITY_CODE)
        {
        }

        #endregion

        #region private bool escpressed = false;
        private bool escpressed = false;
        private string EventLogSource = "VelriRex.WirelessLocks";
        /// <summary>
        /// Set once an escape command has gone out and cleared only by DiscoverLocks. While it is
        /// set, GetNextGatewayResponse reports a Busy reply as Ack.
        /// </summary>
        private bool EscapeSent = false;
        #endregion

        #region public bool CancelDiscovery = false;
        /// <summary>
        /// Polled by GetNextGatewayResponse while it waits for bytes. Setting it from another
        /// thread makes the next poll send the encrypted escape command once and clear the flag;
        /// receiving a reply over 2048 bytes also clears it.
        /// </summary>
        public bool CancelDiscovery = false;
        #endregion

        /// <summary>
        /// Captures the repeater flag and MAC address from the gateway as they are at this moment;
        /// only ReadGatewayAndLockConfig changes the flag later.
        /// </summary>
        public GatewayClient(ThreadSafeGateway gw, IPAddress remoteIp, int remotePort, byte[] securityCode)
        {
            Log = Logger.GetLogger<GatewayClient>();
            hasRepeaters = gw.HasRepeaters;
            _remoteIP = remoteIp;
            _remotePort = remotePort;
            _securityCode = securityCode;
            MACAddress = gw.MACAddress;
            this.gw = gw;
        }

        #region Private helper functions
        private ManualResetEvent _inDataTransfer = new ManualResetEvent(true);
        /// <summary>
        /// Starts at construction time, so with no exchange at all the idle check first reports
        /// true five minutes after the client was created.
        /// </summary>
        private DateTime _lastTransferTimestamp = DateTime.Now;
        private object semi = new object();
        private void MarkTransferTimestamp()
        {
            _lastTransferTimestamp = DateTime.Now;
        }

        /// <summary>
        /// True once more than five minutes have passed since the last recorded exchange; with an
        /// exchange at minute 0 it becomes true just after minute 5.
        /// </summary>
        private Boolean IsAutoStatusRequestNeeded()
        {
            return _lastTransferTimestamp + AUTO_STATUS_REQUEST_TIMESPAN < DateTime.Now;
        }

        /// <summary>
        /// Reads one framed reply from the connected socket, classifies it by its first byte, and
        /// fills pkt with the decrypted bytes. isAck only picks how many buffered bytes end the
        /// first wait: 5 for Ack, 16 otherwise. Disconnection, short reads and exceptions return
        /// Fail with pkt possibly null, so callers should read pkt only after a result other than
        /// Fail.
        /// </summary>
        private GatewayResponse GetNextGatewayResponse(Socket socket, VelriRex.Utility.Common.CryptoHelper crypto, TimeSpan timeout, out byte[] pkt, GatewayResponse isAck, bool reversePacketLen = false)
        {
            pkt = null;
            // A dropped connection or a missing crypto helper fails at once instead of waiting out
            // the timeout.
            if (socket == null || crypto == null || !socket.Connected)
            {
                WriteOutPut(string.Format("MAC: {0} - Receive failed. socket not connected.", MACAddress));
                return GatewayResponse.Fail;
            }

            try
            {
                // This deadline covers only the wait for enough bytes to begin; the body wait gets
                // a fresh deadline further down.
                DateTime _dEnd = DateTime.Now.Add(timeout);



                while (_dEnd >= DateTime.Now)
                {
                    // Checked on every poll, so a cancel set from another thread takes effect
                    // during the wait rather than after it.
                    if (CancelDiscovery)
                    {
                        // The escape command is encrypted with the same helper that encrypted the
                        // request on this socket, so it goes out in the same exchange.
                        byte[] _cancelPkt = ProtocolHelper.MakeDiscoveryEscapeCommand(_securityCode);

                        var c = VelriRex.Utility.Common.CryptoHelper.PopCryptoHelper();
                        byte[] cRnd = crypto.RandomNumber,
                            cPacket = crypto.EncryptData(_cancelPkt);
                        socket.Send(cPacket);
                        WriteOutPut(string.Format("MAC: {0} - Sending Data: Esc Command.", MACAddress));
                        // Cleared at once so the escape goes out only once per wait; EscapeSent
                        // then turns a later Busy reply into Ack.
                        CancelDiscovery = false;
                        EscapeSent = true;
                    }

                    // An Ack is short, so 5 buffered bytes end the wait, while other replies wait
                    // for 16. If the deadline passes first, the code falls through and tries
                    // whatever is buffered.
                    if ((isAck == GatewayResponse.Ack) && (socket.Available >= 5))
                    {
                        WriteOutPut(string.Format("MAC: {0} - Received . socket available data greater than 3 bytes for Ack.", MACAddress));
                        break;
                    }
                    else if (socket.Available >= 16)
                    {
                        WriteOutPut(string.Format("MAC: {0} - Received . socket available data greater than 15 bytes.", MACAddress));
                        break;
                    }

                    // Sleeps only while fewer than 3 bytes are buffered; with 3 or more but below
                    // the threshold, the loop polls without sleeping.
                    if (socket.Available < 3)
                        Thread.Sleep(20);
                }

                // The peer address is read after the wait and used only in log text.
                String peerIP = ((IPEndPoint)socket.RemoteEndPoint).Address.ToString();
                WriteOutPut(string.Format("MAC: {0} - Receiving data from Gateway : {1}", MACAddress, peerIP));

                // After the deadline, 3 buffered bytes are enough to attempt the header, so a
                // short reply is still parsed even if the threshold was never reached.
                if (socket.Available < 3)
                {
                    WriteOutPut(string.Format("MAC: {0} - Receive failed. socket available data less than 3 bytes.", MACAddress));
                    return GatewayResponse.Fail;
                }

                // Get the packet header
                byte[] headerbuffer = new byte[3];
                // Socket.Receive may return fewer bytes than requested; any short header read
                // fails the reply.
                if (socket.Receive(headerbuffer) < 3)
                {
                    WriteOutPut(string.Format("MAC: {0} - Receive failed. socket received data packet header length less than 3 bytes.", MACAddress));
                    return GatewayResponse.Fail;
                }

                // Header and body are decrypted separately, in arrival order, by the helper that
                // encrypted the request.
                headerbuffer = crypto.DecryptData(headerbuffer);

                int iLen;
                // Bytes 1 and 2 hold the total packet length, including the 3 header bytes.
                // Example: decrypted header bytes 0x19 0x00 0x20 give 32 normally, or 0x2000 =
                // 8192 when reversed.
                if (reversePacketLen)
                {
                    iLen = (headerbuffer[2] << 8) + headerbuffer[1];
                }
                else
                {
                    iLen = (headerbuffer[1] << 8) + headerbuffer[2];
                }

                // Lengths below 5 are rejected, matching the 5-byte minimum that ends the Ack
                // wait.
                if (iLen < 5)
                {
                    WriteOutPut(string.Format("MAC: {0} - Receive failed. data iLen less than 5 bytes.", MACAddress));
                    return GatewayResponse.Fail;
                }

                // The body gets its own full timeout, so a single reply can take up to about twice
                // the timeout in total.
                _dEnd = DateTime.Now.Add(timeout);

                // Get the body of the packet
                int waitingFor = iLen - 3;

                // With iLen 32, the body is 29 bytes, and the code waits for them in 100 ms polls.
                WriteOutPut(string.Format("MAC: {0} - Wating for {1} bytes ( iLen : {2} - 3 ) ... from {3}  to  {4}", MACAddress, waitingFor, iLen, DateTime.Now.ToLongTimeString(), _dEnd.ToLongTimeString()));
                while ((socket.Available < waitingFor) && (_dEnd >= DateTime.Now))
                    Thread.Sleep(100);

                // One last 100 ms grace period after the deadline before the body counts as short.
                if (socket.Available < waitingFor)
                {
                    Thread.Sleep(100);
                    if (socket.Available < waitingFor)
                    {
                        WriteOutPut(string.Format("MAC: {0} - Receive failed. socket available data less than waiting length.", MACAddress));
                        return GatewayResponse.Fail;
                    }
                }

                // The buffer is sized exactly to the body, so bytes of any following reply stay on
                // the socket for the next call.
                byte[] bodybuffer = new byte[waitingFor];
                if (socket.Receive(bodybuffer) < waitingFor)
                {
                    WriteOutPut(string.Format("MAC: {0} - Receive failed. socket received data less than waiting length.", MACAddress));
                    return GatewayResponse.Fail;
                }

                bodybuffer = crypto.DecryptData(bodybuffer);

                // Return the packet
                pkt = new byte[iLen];
                Array.Copy(headerbuffer, 0, pkt, 0, headerbuffer.Length);
                Array.Copy(bodybuffer, 0, pkt, 3, bodybuffer.Length);

                // Log the packet contents only if the packet length is <= 2048
                if (pkt.Length > 2048)
                {
                    // Large packets are logged without a hex dump. Receiving one also clears
                    // CancelDiscovery, so any pending cancel is dropped once such a reply arrives.
                    WriteOutPut(string.Format("MAC: {0} - \n\n   <<   Data received: {1}, Len: {2}\n", MACAddress, GetFunctionName(pkt), pkt.Length));
                    CancelDiscovery = false;
                }
                else
                {
                    WriteOutPut(string.Format("MAC: {0} - \n\n   <<   Data received : {1}, Len: {2}, Packet = {3}\n", MACAddress, GetFunctionName(pkt), pkt.Length, ProtocolHelper.BytesToSpacedHexStr(pkt)));
                }

                // return the response
                switch (pkt[0])
                {
                    // The first byte of the decrypted reply picks the result; these codes match
                    // the names that GetFunctionName gives them, and any other byte is treated as
                    // a data reply.
                    case 0x15: // ack                        
                        WriteOutPut(string.Format("MAC: {0} - Command executed by GatewayIP: {1} successfully.", MACAddress, peerIP));
                        return GatewayResponse.Ack;
                    case 0x16: // NAck            
                        WriteOutPut(string.Format("MAC: {0} - Command NOT executed by GatewayIP: {1}", MACAddress, peerIP));
                        return GatewayResponse.Nack;
                    case 0x1E: // Busy   
                        WriteOutPut(string.Format("MAC: {0} - Gateway is busy GatewayIP: {1}", MACAddress, peerIP));
                        // Once an escape has been sent, Busy is reported as Ack, so the Busy
                        // re-poll loops in SendData2 stop.
                        return EscapeSent ? GatewayResponse.Ack : GatewayResponse.Busy;
                    case 0x21: // Invalid Security Code   
                        WriteOutPut(string.Format("MAC: {0} - Gateway security code failed. GatewayIP: {1}", MACAddress, peerIP));
                        return GatewayResponse.SecurityCodeFail;
                    default: // Data
                        WriteOutPut(string.Format("MAC: {0} - Data received from GatewayIP: {1}", MACAddress, peerIP));
                        return GatewayResponse.Data;
                }
            }
            catch (Exception ex)
            {
                // Every exception, socket errors included, ends as Fail.
                if (Log != null)
                    Log.ErrorFormat("MAC: {0} - GetNextGatewayResponse() Error: {1}", MACAddress, ex);
                return GatewayResponse.Fail;
            }
        }

        /// <summary>
        /// Maps the first byte of an outgoing or incoming packet to a label for log lines. For 0x19
        /// packets longer than 18 bytes, it appends the sub-command at byte 18, which is the second
        /// payload byte because SendDataToLock copies its payload at offset 17. Unknown codes yield
        /// "Unknown"; an empty array throws on cmd[0].
        /// </summary>
        private string GetFunctionName(byte[] cmd)
        {
            //default
            string function = "Unknown";
            switch (cmd[0])
            {
                #region Gateway Commands

                case 0x13:
                    function = "GatewayConfig";
                    break;

                case 0x23:
                    function = "GatewayAndLockConfig";
                    break;
                #endregion

                #region Repeater Commands
                case 0x9C:
                    function = "RepeaterConfig";
                    break;
                case 0xA8:
                    function = "ResetRepeater";
                    break;
                case 0x9D:
                    function = "RepeaterRoutingTable";
                    break;
                #endregion

                #region Lock Commands
                case 0x26:
                    function = "SendApbDataToLock";
                    break;
                case 0x22:
                    function = "SendLockStayInReceive";
                    break;
                case 0x19:
                    function = "SendDataToLock";

                    // A shorter 0x19 packet has no sub-command byte and keeps the plain label.
                    if (cmd.Length > 18)
                    {
                        switch (cmd[18])
                        {
                            case 0x01:
                                function += " - Initialize Lock";
                                break;
                            case 0x0C:
                                function += " - Update Lock";
                                break;
                            case 0x0D:
                                function += " - Set Clock in Lock";
                                break;
                            case 0x03:
                                function += " - Delete Badge";
                                break;
                            case 0x02:
                                function += " - Download Badge";
                                break;
                            case 0x04:
                                function += " - Edit Badge";
                                break;
                            case 0x22:
                                function += " - All locks stay in Rx mode";
                                break;
                            case 0x12:
                                function += " - Category Counters 1-8";
                                break;
                            case 0x13:
                                function += " - Category Counters 9-16";
                                break;
                            case 0x14:
                                function += " - Category Counters Presets";
                                break;
                            case 0x09:
                                function += " - Delete Time Schedule";
                                break;
                            case 0x08:
                                function += " - Download Time Schedule";
                                break;
                            case 0x0B:
                                function += " - Delete Holiday";
                                break;
                            case 0x0A:
                                function += " - Download Holiday";
                                break;
                            case 0x07:
                                function += " - Delete Badge Format";
                                break;
                            case 0x06:
                                function += " - Download Badge Format";
                                break;
                            case 0x05:
                                function += " - Download Facility Numbers";
                                break;
                            case 0x62:
                                function += " - Download of badges start";
                                break;
                            case 0x63:
                                function += " - Download Complete";
                                break;
                            case 0x0F:
                                function += " - Door Control";
                                break;
                            case 0x11:
                                function += " - Lockdown";
                                break;
                            case 0x15:
                                function += " - Card APB Update";
                                break;
                            case 0x10:
                                function += " - Firmware Download";
                                break;
                            case 0x17:
                                function += " - Program Remote Release Device";
                                break;
                            case 0x19:
                                function += " - Arm/Disarm command";
                                break;
                            case 0x1A:
                                function += " - Retrieve all log data from lock";
                                break;
                            // These sub-codes are listed but add nothing to the label.
                            case 0x0E:
                            case 0x16:
                            case 0x18:
                            case 0x1B:
                            case 0x1C:
                            case 0x1D:
                            case 0x1E:
                            case 0x1F:
                            case 0x20:
                            case 0x21:
                                //non-defined lock commands
                                break;
                        }
                    }

                    break;
                case 0x20:
                    function = "SendLockFirmware";
                    break;
                case 0x1F:
                    function = "SendGatewayFirmware";
                    break;
                case 0x9A:
                    function = "SendRepeaterFirmware";
                    break;
                case 0x27:
                    function = "TurnOffOnEvents";
                    break;
                case 0x14:
                    function = "GatewayStatus";
                    break;
                case 0x24:
                    function = "UpdateGatewayIPAddressTable";
                    break;
                case 0x11:
                    function = "DiscoverLocks";
                    break;
                case 0x90:
                    function = "DiscoverRepeaters";
                    break;
                case 0x28:
                    function = "RunTestMode-Start";
                    break;
                case 0x29:
                    function = "RunTestMode-End";
                    break;
                case 0x1C:
                    function = "SendLocate";
                    break;
                case 0x1B:
                    function = "SetClock";
                    break;
                case 0x1D:
                    function = "ResetLock";
                    break;
                case 0x17:
                    function = "LockStatusUpdateRequest";
                    break;
                // These reply codes are also classified by GetNextGatewayResponse, so received
                // acks and errors are logged under these names.
                case 0x15:// 21 
                    function = "AckFromGateway";
                    break;
                case 0x1E:// 30 
                    function = "GatewayBusy";
                    break;
                case 0x16:// 22
                    function = "CommandNotExecuted";
                    break;
                case 0x21:// 33
                    function = "SecurityMismatch";
                    break;
                case 0xB0:
                    function = "SingleLockRefresh";
                    break;
                case 0xB1:// 177 SendLockFirmwareByType
                    function = "SendLockFirmwareByType";
                    break;
                case 0xB2:// 178 SendDataToLockGroup
                    function = "SendDataToLockGroup";
                    break;
                #endregion
            }
            return function;
        }

        /// <summary>
        /// None mode with ACK_TIMEOUT: one reply is read with the Ack threshold and any data is
        /// discarded.
        /// </summary>
        public GatewayResponse SendData2(byte[] pkt)
        {
            byte[] rslt;
            return SendData2(pkt, SendDataWait.None, ACK_TIMEOUT, out rslt);
        }

        /// <summary>
        /// Data mode with DEFAULT_TIMEOUT; rslt holds the last reply read, which is the data packet
        /// when the result is Data.
        /// </summary>
        public GatewayResponse SendData2(byte[] pkt, out byte[] rslt)
        {
            return SendData2(pkt, SendDataWait.Data, DEFAULT_TIMEOUT, out rslt);
        }

        /// <summary>
        /// Same waiting as the other overloads, but the reply bytes are dropped.
        /// </summary>
        public GatewayResponse SendData2(byte[] pkt, SendDataWait waitForData)
        {
            byte[] rslt;
            return SendData2(pkt, waitForData, DEFAULT_TIMEOUT, out rslt);
        }
        /// <summary>
        /// Aggregate the setting up of a socket, writing the clear-text packet, sending it and processing the first response
        /// </summary>
        public GatewayResponse SendData2(byte[] pkt, SendDataWait waitForData, TimeSpan timeout, out byte[] rslt)
        {
            // The timeout argument governs the reads for the command's main reply: the single
            // reply in None mode and each data read in Data mode; the other reads use fixed
            // timeouts. The result is NetworkFail when no connection is made or a send errors,
            // Fail on an unhandled error or when no reply came, and otherwise the classification
            // of the last reply read.
            try
            {
                // rslt is overwritten by each read, so after several reads it holds the last one.
                rslt = null;
                GatewayResponse resp = GatewayResponse.Fail;

                Socket socket = null;

                // A helper is taken for each call. Its random number is sent unencrypted before
                // the packet, and the same helper later decrypts the replies.
                VelriRex.Utility.Common.CryptoHelper crypto = VelriRex.Utility.Common.CryptoHelper.PopCryptoHelper();
                byte[] rnd = crypto.RandomNumber;

                byte[] cryptPkt = crypto.EncryptData(pkt);
                // The send loop and the logging assume the ciphertext is the same size as the
                // plain packet; a size change aborts before any connection is attempted.
                if (cryptPkt.Length != pkt.Length)
                {
                    WriteOutPut(string.Format("MAC: {0} - Unable to send Data,encrypted packet lenght does not match original packet length.", MACAddress));
                    return GatewayResponse.Fail;
                }

                WriteOutPut(string.Format("MAC: {0} - Connect request to {1} for {2}.", MACAddress, _remoteIP.ToString(), GetFunctionName(pkt)));
                int iRetry = 0;

                while (iRetry < MAX_RETRY_COUNT)
                {
                    try
                    {
                        // GError stays true until a connection is made, so a connect failure
                        // leaves it set for readers of SocketEvents.
                        SocketEvents.GError = true;
                        bool _blConnSuccess = false;

                        // Up to MAX_RETRY_COUNT attempts, each on a new socket with a five-second
                        // wait; a socket that fails to connect is closed before the next attempt.
                        for (int i = 0; i < MAX_RETRY_COUNT; i++)
                        {
                            WriteOutPut(string.Format("MAC: {0} - Connecting to {1} attempt {2}  Please wait...", MACAddress, _remoteIP.ToString(), i + 1));
                            try
                            {
                                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                                IAsyncResult r = socket.BeginConnect(_remoteIP, _remotePort, null, null);

                                // False means the connect did not finish within
                                // ASYN_SOCKET_TIMEOUT milliseconds; EndConnect surfaces any
                                // refusal as an exception.
                                _blConnSuccess = r.AsyncWaitHandle.WaitOne(ASYN_SOCKET_TIMEOUT);
                                if (_blConnSuccess)
                                {
                                    socket.EndConnect(r);
                                    if (socket.Connected)
                                        break;
                                }
                                else
                                {
                                    WriteOutPut(string.Format("MAC: {0} - SOCKET error 101 : can't connect to {1}.", MACAddress, _remoteIP.ToString()));
                                    CloseSocket(socket);
                                }
                            }
                            catch (Exception ex1)
                            {
                                WriteOutPut(string.Format("MAC: {0} - SOCKET error 102 : {1}", MACAddress, ex1.Message));

                                if (Log != null)
                                    Log.ErrorFormat("MAC: {0} - SendData2() Error 102: {1}", MACAddress, ex1);
                                CloseSocket(socket);
                                _blConnSuccess = false;
                            }
                        }
                        // A wait handle that signalled but whose EndConnect threw clears this
                        // flag, so timed-out and refused attempts are both caught here.
                        if (!_blConnSuccess)
                        {
                            WriteOutPut(string.Format("MAC: {0} - SOCKET connection failed to {1}.", MACAddress, _remoteIP.ToString()));
                            return GatewayResponse.NetworkFail;
                        }

                        SocketEvents.GError = false;

                        socket.Send(rnd);

                        int offset = 0;
                        // Large packets such as firmware images are written in 2048-byte pieces; a
                        // 5000-byte packet goes out as 2048, 2048 and 904.
                        const int BUFFER_SIZE = 2048;
                        int count = 0;
                        SocketError error = SocketError.Success;
                        // Packets over 2000 bytes are logged without their hex dump.
                        string _dA = pkt.Length > 2000 ? " ******* Too many bytes to display ...  *********** " : ProtocolHelper.BytesToSpacedHexStr(pkt);
                        WriteOutPut(string.Format("MAC: {0} - \n\n   - - - - - - >>   SendData2 = {1} : Len {2} : {3}\n", MACAddress, GetFunctionName(pkt), pkt.Length, _dA));

                        while (offset < cryptPkt.Length)
                        {
                            // The error from one Send is checked before the next piece is written;
                            // a failure closes the socket and returns NetworkFail.
                            if (error == SocketError.Success)
                            {
                                count = Math.Min(BUFFER_SIZE, cryptPkt.Length - offset);
                                socket.Send(cryptPkt, offset, count, SocketFlags.None, out error);
                                offset += count;
                            }
                            else
                            {
                                CloseSocket(socket);
                                WriteOutPut(string.Format("MAC: {0} - Send data failed to {1}", MACAddress, _remoteIP.ToString()));
                                return GatewayResponse.NetworkFail;
                            }
                        }

                        WriteOutPut(string.Format("MAC: {0} - Data Sent to {1} success", MACAddress, _remoteIP.ToString()));

                        switch (waitForData)
                        {
                            // None and OneAck both wait for one reply with the Ack threshold; None
                            // uses the caller's timeout, OneAck uses ACK_TIMEOUT.
                            case SendDataWait.None:
                            case SendDataWait.OneAck:
                                WriteOutPut(string.Format("MAC: {0} - Data: wait for Ack.", MACAddress));
                                resp = GetNextGatewayResponse(socket, crypto, waitForData == SendDataWait.None ? timeout : ACK_TIMEOUT, out rslt, GatewayResponse.Ack);
                                // A Busy reply is re-read after 100 ms. The loop continues only
                                // when the gateway has repeaters; otherwise a single extra read
                                // decides the result.
                                if (resp == GatewayResponse.Busy)
                                {
                                    do
                                    {
                                        Thread.Sleep(100);
                                        resp = GetNextGatewayResponse(socket, crypto, ACK_TIMEOUT, out rslt, GatewayResponse.Ack);
                                    } while (resp == GatewayResponse.Busy && hasRepeaters);
                                    WriteOutPut(string.Format("MAC: {0} - Received after Busy {1}", MACAddress, resp.ToString()));
                                }
                                WriteOutPut(string.Format("MAC: {0} - Received {1}", MACAddress, resp.ToString()));
                                break;
                            // Data mode skips Busy replies until something else arrives. If that
                            // is an Ack, it reads up to five more replies with the data threshold
                            // and stops at the first reply that is not an Ack.
                            case SendDataWait.Data:
                                WriteOutPut(string.Format("MAC: {0} - Data: wait for 1 Ack then Data.", MACAddress));
                                int cnt = 0;
                                // This wait has no count limit; it ends when a reply other than
                                // Busy arrives or when a timeout or error gives Fail.
                                do
                                {
                                    resp = GetNextGatewayResponse(socket, crypto, ACK_TIMEOUT, out rslt, GatewayResponse.Ack);
                                } while (resp == GatewayResponse.Busy);
                                if (resp == GatewayResponse.Ack)
                                {
                                    // cnt++ < 5 lets cnt values 0 to 4 pass, so at most five
                                    // further reads are made.
                                    while (resp == GatewayResponse.Ack && cnt++ < 5)
                                    {
                                        resp = GetNextGatewayResponse(socket, crypto, timeout, out rslt, GatewayResponse.Data);
                                    }
                                    // A result still Ack after these reads means no data packet
                                    // came; rslt then holds the last Ack packet.
                                    if (resp == GatewayResponse.Ack)
                                        WriteOutPut(string.Format("MAC: {0} - Ack received.", MACAddress));
                                    else if (resp == GatewayResponse.Busy)
                                    {
                                        // A Busy during the data wait is polled with the Ack
                                        // threshold and DEFAULT_TIMEOUT, again looping only when
                                        // there are repeaters.
                                        do
                                        {
                                            Thread.Sleep(100);
                                            resp = GetNextGatewayResponse(socket, crypto, DEFAULT_TIMEOUT, out rslt, GatewayResponse.Ack);
                                        } while (resp == GatewayResponse.Busy && hasRepeaters);
                                    }
                                }
                                else if (resp == GatewayResponse.Fail)
                                {
                                    WriteOutPut(string.Format("MAC: {0} - Received response {1} from {2}, even after waiting for {3} seconds.", MACAddress, resp.ToString(), _remoteIP.ToString(), ACK_TIMEOUT));
                                }
                                WriteOutPut(string.Format("MAC: {0} - Received response {1} from {2}", MACAddress, resp.ToString(), _remoteIP.ToString()));
                                break;
                            // AckNack mode expects an Ack, then a second reply that is Ack or
                            // Nack; any other first reply is returned unchanged.
                            case SendDataWait.AckNack:
                                WriteOutPut(string.Format("MAC: {0} - Wait for AckNack", MACAddress));
                                int cnt1 = 0;
                                resp = GetNextGatewayResponse(socket, crypto, ACK_TIMEOUT, out rslt, GatewayResponse.Ack);
                                switch (resp)
                                {
                                    case GatewayResponse.Ack:
                                        WriteOutPut(string.Format("MAC: {0} - Ack received. Waiting for 2nd Ack", MACAddress));
                                        // Resetting resp stops the loop condition from seeing the
                                        // first Ack. Up to five reads follow, each with
                                        // ACKNACK_TIMEOUT, so the second reply can take around
                                        // five minutes before any Busy polling.
                                        resp = GatewayResponse.Fail;
                                        while ((resp != GatewayResponse.Ack) && (resp != GatewayResponse.Nack) && cnt1++ < 5)
                                        {
                                            // get 2nd ack - do not use Nack as it checks the crypto which messes up the state of the encryption
                                            resp = GetNextGatewayResponse(socket, crypto, ACKNACK_TIMEOUT, out rslt, GatewayResponse.Ack);
                                            // Nack, a security failure or a timeout ends the wait
                                            // at once; Data replies are read past and count toward
                                            // the five reads.
                                            if ((resp == GatewayResponse.Nack) || (resp == GatewayResponse.SecurityCodeFail) || (resp == GatewayResponse.Fail))
                                                break;
                                            if (resp == GatewayResponse.Busy)
                                            {
                                                do
                                                {
                                                    Thread.Sleep(100);
                                                    resp = GetNextGatewayResponse(socket, crypto, DEFAULT_TIMEOUT, out rslt, GatewayResponse.Ack);
                                                } while (resp == GatewayResponse.Busy && hasRepeaters);
                                            }
                                        }
                                        switch (resp)
                                        {
                                            case GatewayResponse.Ack:
                                                WriteOutPut(string.Format("MAC: {0} - 2nd Ack received", MACAddress));
                                                break;
                                            case GatewayResponse.Nack:
                                                WriteOutPut(string.Format("MAC: {0} - Nack received", MACAddress));
                                                break;
                                            case GatewayResponse.Fail:
                                                WriteOutPut(string.Format("MAC: {0} - Timeout waiting for Ack", MACAddress));
                                                break;
                                            default:
                                                WriteOutPut(string.Format("MAC: {0} - Not sure what received", MACAddress));
                                                break;
                                        }
                                        break;
                                    case GatewayResponse.Nack:
                                    case GatewayResponse.Busy:
                                    case GatewayResponse.Fail:
                                    case GatewayResponse.Data:
                                    case GatewayResponse.SecurityCodeFail:
                                    case GatewayResponse.NetworkFail:
                                        break;
                                }
                                break;
                            default:
                                // Any other wait mode reads one reply with the Ack threshold and
                                // ACK_TIMEOUT.
                                resp = GetNextGatewayResponse(socket, crypto, ACK_TIMEOUT, out rslt, GatewayResponse.Ack);
                                break;
                        }
                        // Leaves the outer loop after one complete exchange.
                        break;
                    }
                    catch (Exception ex)
                    {
                        // An exception after connecting sets GError, reports through SocketEvents
                        // and ends the exchange with the last response read.
                        SocketEvents.GError = true;
                        string _dErrMsg = "Connection error to " + MACAddress;
                        _dErrMsg += System.Environment.NewLine + ex.Message;
                        SocketEvents.ProcessMessage(_dErrMsg);
                        if (Log != null)
                            Log.ErrorFormat("MAC: {0} - SendData2() Error 103: {1}", MACAddress, ex);
                        break;
                    }
                }

                // Recorded after every completed exchange, including Fail and Busy results; the
                // early NetworkFail returns above skip it.
                MarkTransferTimestamp();

                // Each call closes its socket, so no connection is kept between commands; a null
                // socket is ignored by CloseSocket.
                CloseSocket(socket);

                return resp;

            }
            catch (Exception ex2)
            {
                rslt = null;
                if (Log != null)
                    Log.ErrorFormat("MAC: {0} - SendData2() Error 104: {1}", MACAddress, ex2);

                return GatewayResponse.Fail;
            }
        }

        /// <summary>
        /// Errors while closing are only logged, so callers can close sockets in finally blocks and
        /// after failed connects without extra handling.
        /// </summary>
        private void CloseSocket(Socket sck)
        {
            try
            {
                WriteOutPut(string.Format("MAC: {0} - CloseSocket : Closing  socket ...", MACAddress));
                if (sck != null)
                {
                    // Shutdown comes before Close, and only on a connected socket, so a socket
                    // that never connected is still closed.
                    if (sck.Connected)
                        sck.Shutdown(SocketShutdown.Both);//must for some reason when closing app - else exception
                    sck.Close();
                    WriteOutPut(string.Format("MAC: {0} - CloseSocket : Closed", MACAddress));
                }
            }
            catch (Exception ex)
            {
                WriteOutPut(string.Format("MAC: {0} - CloseSocket Error : {1}", MACAddress, ex.Message));
            }
            finally
            {
                // Clears only this method's parameter; the caller's variable still refers to the
                // closed socket.
                sck = null;
            }
        }
        #endregion

        #region WriteGatewayConfig

        /// <summary>
        /// Writes the gateway configuration payload with command 0x13 and reads the data reply. A
        /// null config or payload returns Fail before events are turned off. A LockError status
        /// causes the same packet to be resent. A security-code rejection causes one resend built
        /// with BLANK_SECURITY_CODE that waits only for an Ack.
        /// </summary>
        public GatewayResponse WriteGatewayConfig(GatewayConfig config)
        {
            if (config == null)
                return GatewayResponse.Fail;

            // get the gateway config payload
            byte[] cfgData = config.GetGatewayConfigPayload();

            if (cfgData == null)
                return GatewayResponse.Fail;

            // turn off events
            gw.TurnOffEvents();

            // The length argument is the payload size plus 13, and the payload goes at offset 11;
            // a 100-byte payload gives a length argument of 113.
            byte[] pkt = ProtocolHelper.MakeGenericSecurityPacket(0x13, 13 + cfgData.Length, _securityCode);

            // copy in the data
            Array.Copy(cfgData, 0, pkt, 11, cfgData.Length);

            // append the checksum
            ProtocolHelper.AppendChecksum(ref pkt);

            // Two minutes, passed as the timeout of each data read in the Data wait.
            TimeSpan timeout = new TimeSpan(0, 0, 2, 0, 0);

            byte[] rslt;
            GatewayResponse resp = SendData2(pkt, SendDataWait.Data, timeout, out rslt);
            // NetworkFail falls through to the security-code check below and is returned as it is.
            if (resp == GatewayResponse.NetworkFail)
            {
            }
            else if ((resp == GatewayResponse.Data) && (rslt.Length >= 14))
            {
                // Byte 11 of the reply is read as a GatewayStatus once at least 14 bytes are
                // present.
                GatewayStatus gs = (GatewayStatus)rslt[11];

                #region fix for handling lock errors in locking process
                // A status whose name contains LockError sends the identical packet again. A
                // status of exactly LockError also passes the next test, so that packet goes out
                // twice more. gs is not re-read between the resends.
                if (gs.ToString().Contains("LockError"))
                {
                    // wait for another Ack. 
                    resp = SendData2(pkt, SendDataWait.Data, timeout, out rslt);
                }
                if (gs == GatewayStatus.LockError) //old lock firmwares, gateway returns "GatewayStatus.LockError" instead of "LockErrorStatus", fixing that here
                {
                    // wait for another Ack.  
                    resp = SendData2(pkt, SendDataWait.Data, timeout, out rslt);
                }
                #endregion
            }

            // security code failure?  just retry (may need handling of max retries)
            if (resp == GatewayResponse.SecurityCodeFail)
            {
                // try it once then throw up your hands if it does not work
                pkt = ProtocolHelper.MakeGenericSecurityPacket(0x13, (13 + cfgData.Length), BLANK_SECURITY_CODE);
                Array.Copy(cfgData, 0, pkt, 11, cfgData.Length);
                ProtocolHelper.AppendChecksum(ref pkt);
                // The fallback uses the None wait with ACK_TIMEOUT, so a plain Ack counts as its
                // success and no data is returned.
                resp = SendData2(pkt);
            }

            gw.TurnOnEvents();
            return resp;
        }

        #endregion
        
        #region WriteConfigTable
        /// <summary>
        /// Sends the same 0x13 configuration as WriteGatewayConfig, but first reconciles the lock
        /// repeater addresses in config, then decodes the status bits of a data reply. A null
        /// config or payload returns Fail before events are turned off.
        /// </summary>
        public GatewayResponse WriteConfigTable(GatewayConfig config)
        {
            GatewayResponse resp;
            if (config == null)
                return GatewayResponse.Fail;
            resp = GatewayResponse.Ack;
            // The value returned here is replaced by the send below; what carries forward is the
            // repeater addresses written into config, which change the payload built next.
            resp = CheckLockRepeaterLinks(config, resp);
            // get the gateway config payload
            byte[] cfgData = config.GetGatewayConfigPayload();

            if (cfgData == null)
                return GatewayResponse.Fail;

            // turn off events
            gw.TurnOffEvents();

            byte[] pkt = ProtocolHelper.MakeGenericSecurityPacket(0x13, 13 + cfgData.Length, _securityCode);

            // copy in the data
            Array.Copy(cfgData, 0, pkt, 11, cfgData.Length);

            // append the checksum
            ProtocolHelper.AppendChecksum(ref pkt);

            TimeSpan timeout = new TimeSpan(0, 0, 2, 0, 0);

            byte[] bRslt;
            resp = SendData2(pkt, SendDataWait.Data, timeout, out bRslt);
            switch (resp)
            {
                case GatewayResponse.Ack:
                    // bingo
                    break;
                case GatewayResponse.Nack:
                    // config failure - details not reported back.
                    break;
                case GatewayResponse.Busy:
                    // handled in SendData2().
                    break;
                case GatewayResponse.Fail:
                    // indicates no response from gateway
                    break;
                case GatewayResponse.Data:
                    // More than 14 bytes are required before the status bits at byte 11 are read.
                    if (bRslt.Length > 14)
                    {
                        // The keys and values of the returned list are compared as strings below,
                        // the key naming the bit position.
                        SortedList data = ProtocolHelper.ReadBits(bRslt[11]);
                        string sKey = string.Empty;
                        string sVal = string.Empty;
                        for (int i = 0; i < data.Count; i++)
                        {
                            sKey = data.GetKey(i).ToString();
                            sVal = data.GetByIndex(i).ToString();
                            //Bit B0 Meaning
                            //0=No Error, 1=Error
                            //If Bit B0 = no error then the gateway successfully reconfigured
                            //itself otherwise the gateway could not open a socket on that IP Address and is now in AP mode.
                            switch (sKey)
                            {
                                case "0":
                                    if (sVal == "1")
                                    {
                                        //Could not open new socket on reconfiguration...
                                    }
                                    break;
                                case "1":
                                //Bit B1 Meaning
                                //0=No Lock Error 1=Lock Error
                                //The gateway was able to reconfigure itself
                                //but one or more locks did not receive the configuration information. 
                                //The support tool will indicate this by noting a lock error for that
                                //lock on the Gateway Properties screen (bright red). 
                                //At this point the gateway should be connectable on the configured
                                //IP address, but cannot be guaranteed until 
                                //all data is transferred successfully to all configured locks.
                                case "2":
                                //Bit B2 Meaning
                                //0=Lock AP Mode Clear , 1=Lock AP Mode Set
                                //The gateway is in AP mode because it could not contact one or more locks programmed for the new configuration. 
                                //Previously the lock(s) responded to the gateway or the gateway could not communicate with the lock(s)
                                //successfully during the reconfigure process.
                                case "3":
                                //Bit B3 Meaning
                                //0=Gateway AP Mode Clear – 1=Gateway AP Mode Set
                                //The gateway cannot set a valid socket and is now in AP mode.
                                case "4":
                                //Bit B4 Meaning
                                //0=Created Socket Clear – 1=Socket Created
                                //The gateway was able to create the new socket,
                                //this bit has meaning only if AP mode is set.
                                //If a new socket was created then bit flags B1 and/or B2 above would have meaning.
                                //If a new socket could not be created then B3 would have meaning.
                                case "5":
                                //Bit B5 Meaning
                                //0=System Code 1 Lock Error Clear, 1=System Code 1 Lock Buffer Lockup
                                //One ore more locks assigned to system code 1 did not respond correctly to the configuration
                                //information and their data buffer is locked up.
                                //The gateway could not complete the configuration and the support tool should indicate
                                //which lock(s) in the same system code as this lock failed to configure.
                                //The unit that has the lockup will need to be powered cycled.
                                case "6":
                                break;
                                //Bit B6 Meaning
                                //0=System Code 2 Lock Error Clear, 1=System Code 2 Lock Buffer Lockup
                                //One ore more locks assigned to system code 2 did not respond correctly to the configuration
                                //information and their data buffer is locked up.
                                //The gateway could not complete the configuration and the support tool should indicate
                                //which lock(s) in the same system code as this lock failed to confugrure.
                                //The unit that has thelockup will need to be powered cycled.
                                case "7":
                                    // Keys 1 to 6 share the empty break above and key 0 has an
                                    // empty branch, so this value test is the only one that
                                    // changes the result.
                                    if (sVal == "80")
                                    {
                                        //Indicates that the remote port configured was out of range.
                                        resp = GatewayResponse.Nack;
                                    }
                                    break;
                            }
                        }
                    }
                    break;
                case GatewayResponse.SecurityCodeFail:
                    break;
                case GatewayResponse.NetworkFail:
                    break;
            }
            gw.TurnOnEvents();
            return resp;
        }
        /// <summary>
        /// For each assigned lock that config lists with repeater address 0, looks the lock up by
        /// hex id in client data and copies the stored LockExpAddress into config. Any nonzero
        /// copied address makes the result BadConfig; otherwise the incoming resp is returned.
        /// config must not be null, and a lock missing from client data keeps its value.
        /// </summary>
        public GatewayResponse CheckLockRepeaterLinks(GatewayConfig config, GatewayResponse resp)
        {
            GatewayResponse ret = resp;
            for (int i = 0; i < config.LockConfig.Length; i++)
            {
                if (config.LockConfig[i].LockAssigned != 0) //dealing with lock
                    if (config.LockConfig[i].RepeaterAddress == 0)//dealing with lock connected directly to the gateway
                    {
                        // Lock ids are matched as hex strings built from the LockId bytes.
                        string lockid = ProtocolHelper.BytesToHexStr(config.LockConfig[i].LockId);
                        DataSet dst = ClientData.GetLockFromLockId(lockid);
                        if (MiscUtils.GotData(dst))
                        {
                            if (dst.Tables[0].Rows.Count > 0)
                            {
                                DataRow dr = dst.Tables[0].Rows[0];
                                // Convert.ToByte throws for values outside 0 to 255, and that
                                // exception reaches the caller.
                                config.LockConfig[i].RepeaterAddress = Convert.ToByte(dr["LockExpAddress"]);//returns RF address of repeater where lock resides
                                if (config.LockConfig[i].RepeaterAddress != 0)
                                    ret = GatewayResponse.BadConfig;//Closest thing to be write response enum
                            }
                        }
                    }
            }

            return ret;
        }
        #endregion

        #region ReadGatewayAndLockConfig

        /// <summary>
        /// Reads the combined gateway and lock table with 0x23 and, when hasRepeaters is true,
        /// merges in the repeater table read with 0x9C. The flag is also stored on the instance,
        /// changing how later SendData2 calls treat Busy replies. config stays null unless a data
        /// reply over 1008 bytes arrives. Only the repeater path runs CheckLockRepeaterLinks, so
        /// BadConfig can come only from there.
        /// </summary>
        public GatewayResponse ReadGatewayAndLockConfig(out GatewayConfig config, bool hasRepeaters)
        {
            //hasRepeaters does not get set in GatewayClient constructor sicne the ThreadSafeGateway passed in haven't done validation 
            //in Gateway constructor yet, therefore, it will not have all the detailed config info at this point like number of locks configured, repeaters...
            //This is a temp fix to know the number of repeaters from gateway firmware version readback and pass the value here
            config = null;
            this.hasRepeaters = hasRepeaters;

            // turn off events
            gw.TurnOffEvents();

            byte[] pkt = ProtocolHelper.MakeGenericSecurityPacket(0x23, 13, _securityCode);

            ProtocolHelper.AppendChecksum(ref pkt);

            // fancy AKN/ACKNAK/ACKNACK stuff
            byte[] rslt;
            GatewayResponse resp = SendData2(pkt, SendDataWait.Data, DEFAULT_TIMEOUT, out rslt);
            // A Data reply of 1008 bytes or fewer still returns Data, with config left null.
            if ((resp == GatewayResponse.Data) && rslt.Length > 1008)
            {
                if (hasRepeaters)
                {
                    pkt = ProtocolHelper.MakeGenericSecurityPacket(0x9C, 13, _securityCode);
                    ProtocolHelper.AppendChecksum(ref pkt);
                    byte[] repeaterBuf;
                    if (SendData2(pkt, SendDataWait.Data, DEFAULT_TIMEOUT, out repeaterBuf) == GatewayResponse.Data && repeaterBuf.Length > 56)
                    {
                        // Combined buffer: 1024 table bytes from offset 12 of the first reply,
                        // then 84 repeater bytes from offset 12 of the second reply, 1108 bytes in
                        // all.
                        byte[] completeConfig = new byte[1024 + 84];

                        // Byte 25 of the first reply lands at index 13 of the combined buffer, so
                        // it is replaced by byte 11 of the repeater reply before the copy.
                        rslt[25] = repeaterBuf[11];
                        Array.Copy(rslt, 12, completeConfig, 0, 1024);
                        Array.Copy(repeaterBuf, 12, completeConfig, 1024, 84);
                        // Offset 0 here, against 12 on the non-repeater path, because the header
                        // bytes were already left out by the copy.
                        config = new GatewayConfig(completeConfig, 0, rslt[11]);
                        resp = CheckLockRepeaterLinks(config, resp);
                        // Events are turned on before this early return, as on the normal path.
                        gw.TurnOnEvents();
                        return resp;
                    }
                }
                // what is rslt[11]?  maxlocks?
                config = new GatewayConfig(rslt, 12, rslt[11]);
            }
            gw.TurnOnEvents();
            return resp;
        }

        #endregion

        #region ReadRepeaterConfigTable
        /// <summary>
        /// Requests gateway status first and discards the result, then reads the repeater table
        /// with 0x9C and parses seven 12-byte RepeaterConfig entries at offsets 12, 24 and so on up
        /// to 84. Any reply that is not Data with more than 84 bytes returns BadConfig with rConfig
        /// null, network failures included.
        /// </summary>
        public GatewayResponse ReadRepeaterConfigTable(out RepeaterConfig[] rConfig)
        {
            GatewayStatus gStat;
            byte[] fVersion;
            // The status request runs its own events-off and events-on cycle before this method
            // turns events off.
            RequestGatewayStatus(out gStat, out fVersion);

            // turn off events
            gw.TurnOffEvents();
            byte[] pkt = ProtocolHelper.MakeGenericSecurityPacket(0x9c, 13, _securityCode);

            ProtocolHelper.AppendChecksum(ref pkt);

            // fancy AKN/ACKNAK/ACKNACK stuff
            byte[] rslt = null;
            GatewayResponse resp = SendData2(pkt, SendDataWait.Data, DEFAULT_TIMEOUT, out rslt);
            if ((resp == GatewayResponse.Data) && rslt.Length > 84)
            {
                List<RepeaterConfig> newConfig = new List<RepeaterConfig>();
                int startPos = 12;
                for (int i = 0; i < 7; i++)
                {
                    newConfig.Add(new RepeaterConfig(rslt, startPos));
                    startPos += 12;
                }
                rConfig = newConfig.ToArray();
                gw.TurnOnEvents();
                return resp;
            }
            rConfig = null;
            gw.TurnOnEvents();
            return GatewayResponse.BadConfig;
        }

        /// <summary>
        /// Sends 0xA8 with a four-byte id at offset 9 and the low byte of rfAddress at offset 13,
        /// then waits for an Ack followed by Ack or Nack. id must hold at least four bytes.
        /// </summary>
        public GatewayResponse ResetRepeater(byte[] id, Int32 rfAddress)
        {
            // turn off events
            gw.TurnOffEvents();

            byte[] pkt = ProtocolHelper.MakeGenericSecurityPacket(0xA8, 16, _securityCode);

            //Lock's Id
            Array.Copy(id, 0, pkt, 9, 4);
            //Repeater's RF Address
            pkt[13] = (byte)rfAddress;

            ProtocolHelper.AppendChecksum(ref pkt);

            // fancy AKN/ACKNAK/ACKNACK stuff
            GatewayResponse resp = SendData2(pkt, SendDataWait.AckNack);
            gw.TurnOnEvents();

            return resp;
        }

        #endregion

        #region WriteRepeaterRoutingTable

        /// <summary>
        /// Sends the repeater payload from config with 0x9D and waits for a single Ack. A null
        /// config or payload returns Fail before events are turned off, and any exception is logged
        /// and returned as Fail.
        /// </summary>
        public GatewayResponse WriteRepeaterRoutingTable(GatewayConfig config)
        {
            try
            {
                if (config == null)
                    return GatewayResponse.Fail;

                // get the gateway config payload
                byte[] cfgData = config.GetRepeaterConfigPayload();

                if (cfgData == null)
                    return GatewayResponse.Fail;

                // turn off events
                gw.TurnOffEvents();

                byte[] pkt = ProtocolHelper.MakeGenericSecurityPacket(0x9D, 13 + cfgData.Length, _securityCode);

                // copy in the data
                Array.Copy(cfgData, 0, pkt, 11, cfgData.Length);

                // append the checksum
                ProtocolHelper.AppendChecksum(ref pkt);

                // fancy AKN/ACKNAK/ACKNACK stuff
                GatewayResponse resp = SendData2(pkt);

                gw.TurnOnEvents();

                return resp;
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("MAC: {0} - WriteRepeaterRoutingTable() Error: {1}", MACAddress, ex);
                return GatewayResponse.Fail;
            }
        }

        #endregion

        #region SendApbDataToLock / SendStayRx / PerformLocateLock / TurnOffOnEvents / SetClockOnLocks / 

        /// <summary>
        /// Sends APB data to the lock
        /// </summary>
        public GatewayResponse SendApbDataToLock(byte rfAddress, byte[] lockId, byte[] pkt)
        {
            // A null or empty payload fails before events are touched.
            if (pkt == null || pkt.Length == 0)
                return GatewayResponse.Fail;

            // turn off events
            gw.TurnOffEvents();

            // Byte 2 is set to the same 19-plus-payload value passed as the length, cut to a byte.
            // Bytes 12 to 15 take the lock id and the payload starts at 17; a 30-byte payload
            // gives 49.
            byte[] data = ProtocolHelper.MakeGenericSecurityPacket(0x26, 19 + pkt.Length, _securityCode);
            data[2] = (byte)(19 + pkt.Length);
            data[11] = 0; // Always APB Message 0 in this device at the moment
            Array.Copy(lockId, 0, data, 12, 4);
            Array.Copy(pkt, 0, data, 17, pkt.Length);

            ProtocolHelper.AppendChecksum(ref data);

            // fancy AKN/ACKNAK/ACKNACK stuff
            GatewayResponse resp = SendData2(data, SendDataWait.AckNack);

            gw.TurnOnEvents();

            return resp;
        }

        /// <summary>
        /// Sends all locks to Receive Data for set amount of time .... clears buffers 255
        /// </summary>
        public GatewayResponse SendStayRx(int time, int device)
        {
            // turn off events
            gw.TurnOffEvents();

            // Byte 11 carries the time and byte 12 the device selector, each cast to a byte, so
            // values over 255 wrap: 300 becomes 44.
            byte[] pkt = ProtocolHelper.MakeGenericSecurityPacket(0x22, 15, _securityCode);
            pkt[11] = (byte)time; //Number of seconds for lock to be in RX data mdoe

            pkt[12] = (byte)device; //0 = lock, 1 = repeater                  
            ProtocolHelper.AppendChecksum(ref pkt);

            // fancy AKN/ACKNAK/ACKNACK stuff
            GatewayResponse resp = SendData2(pkt, SendDataWait.AckNack);
            // Gateway will send an Ack then return it to the repeaters, then 
            //		Ack = Locks Stay RX Mode (button press will cause lock to Xmit)               
            // turn back on events
            gw.TurnOnEvents();
            return resp;
        }

        /// <summary>
        /// Tests reachability only: up to MAX_RETRY_COUNT connect attempts, each socket closed in
        /// finally, with no bytes sent. It returns Data when a connect succeeded and NetworkFail
        /// otherwise; it neither toggles events nor records a transfer time.
        /// </summary>
        public GatewayResponse CheckGatewayConnection()
        {
            GatewayResponse resp = GatewayResponse.NetworkFail;
            try
            {
                bool connected = false;
                for (int i = 0; i < MAX_RETRY_COUNT; i++)
                {
                    WriteOutPut(string.Format("MAC: {0} - Connecting to {1}    Please wait...", MACAddress, _remoteIP.ToString()));
                    Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    try
                    {
                        IAsyncResult r = socket.BeginConnect(_remoteIP, _remotePort, null, null);
                        connected = r.AsyncWaitHandle.WaitOne(ASYN_SOCKET_TIMEOUT);
                        if (connected)
                        {
                            socket.EndConnect(r);
                            // Data is reused here to mean that the connection succeeded.
                            resp = GatewayResponse.Data;
                            WriteOutPut(string.Format("MAC: {0} - Connection success to {1}", MACAddress, _remoteIP.ToString()));
                            break;
                        }
                        WriteOutPut(string.Format("MAC: {0} - SOCKET error 106 : connection failed to {1}.", MACAddress, _remoteIP.ToString()));
                    }
                    catch (Exception ex1)
                    {
                        WriteOutPut(string.Format("MAC: {0} - SOCKET error 107 : {1}", MACAddress, ex1.Message));
                    }
                    finally
                    {
                        CloseSocket(socket);
                    }
                }
                if (!connected)
                    return GatewayResponse.NetworkFail;
            }
            catch (Exception ex)
            {
                WriteOutPut(string.Format("MAC: {0} - SOCKET error 105 : connection check : {1}", MACAddress, ex.Message));
            }
            return resp;
        }

        //Perform the locates
        public GatewayResponse PerformLocateLock(byte rfChannel, byte[] lockId, byte time)
        {
            // turn off events
            gw.TurnOffEvents();
            // MakeLocateCommand builds the whole packet; SendData2 waits for one Ack within
            // ACK_TIMEOUT.
            byte[] pkt = ProtocolHelper.MakeLocateCommand(rfChannel, lockId, time, _securityCode);

            // fancy AKN/ACKNAK/ACKNACK stuff
            GatewayResponse resp = SendData2(pkt);

            gw.TurnOnEvents();

            return resp;
        }

        //Locating all locks is JUST locating a non-existing lock   
        public GatewayResponse PerformLocateAllLocks(byte rfChannel, byte time)
        {
            return PerformLocateLock(rfChannel, new byte[4], time);
        }

        //Turn events off or on at the gateway
        public GatewayResponse TurnOffOnEvents(Boolean Off)
        {
            // Sends 0x27 directly, without the gw.TurnOffEvents and TurnOnEvents wrapping the
            // other commands use.
            byte[] pkt = ProtocolHelper.MakeGenericSecurityPacket(0x27, 14, _securityCode);

            // if true, turns them off, otherwise on
            pkt[11] = Off == true ? (byte)0 : (byte)1;

            // append the checksum
            ProtocolHelper.AppendChecksum(ref pkt);

            GatewayResponse resp = SendData2(pkt);

            if (resp == GatewayResponse.Ack)
            {
            }
            else if (resp == GatewayResponse.Nack)
            {
            }

            return resp;
        }

        /// <summary>
        /// Sends the 0x14 status request with the Data wait. status and firmwareVersion keep their
        /// defaults, GatewayBusy and two zero bytes, unless a data reply of at least 14 bytes
        /// arrives; then byte 11 gives the status and bytes 12 and 13 the firmware version.
        /// </summary>
        public GatewayResponse RequestGatewayStatus(out GatewayStatus status, out byte[] firmwareVersion)
        {
            gw.TurnOffEvents();

            status = GatewayStatus.GatewayBusy;
            firmwareVersion = new byte[2];

            byte[] pkt = ProtocolHelper.MakeGenericSecurityPacket(0x14, 13, _securityCode);
            ProtocolHelper.AppendChecksum(ref pkt);

            byte[] rslt;
            GatewayResponse resp = SendData2(pkt, out rslt);
            switch (resp)
            {
                case GatewayResponse.Ack:
                    break;
                case GatewayResponse.Nack:
                    break;
                case GatewayResponse.Busy:
                    break;
                case GatewayResponse.Fail:
                    break;
                case GatewayResponse.Data:
                    if (rslt.Length >= 14)
                    {
                        status = (GatewayStatus)rslt[11];
                        firmwareVersion[0] = rslt[12];
                        firmwareVersion[1] = rslt[13];
                    }
                    break;
                case GatewayResponse.SecurityCodeFail:
                    break;
                case GatewayResponse.NetworkFail:
                    break;
            }

            gw.TurnOnEvents();

            return resp;
        }

        /// <summary>
        /// Same status exchange as RequestGatewayStatus, but only the response kind is returned, so
        /// callers learn whether the gateway answered without parsing the reply.
        /// </summary>
        public GatewayResponse SupervisoryGatewayCheck()
        {
            gw.TurnOffEvents();
            GatewayStatus status = GatewayStatus.GatewayBusy;
            byte[] firmwareVersion = new byte[2];

            byte[] pkt = ProtocolHelper.MakeGenericSecurityPacket(0x14, 13, _securityCode);
            ProtocolHelper.AppendChecksum(ref pkt);

            byte[] rslt;
            GatewayResponse resp = SendData2(pkt, out rslt);
            gw.TurnOnEvents();

            return resp;
        }
        /// <summary>
        /// Repeats the status request while the reply is Busy, without limit, or Fail, at most
        /// twice more, pausing one second between tries. A data reply sets status and firmware and
        /// flags a security-code mismatch. When doAll is true, it then reads the full configuration
        /// and rewrites it if the repeater links disagree.
        /// </summary>
        public GatewayResponse RequestGatewayAndLockStatus(out GatewayStatus status, out byte[] firmwareVersion, out GatewayConfig config, bool hasRepeaters, bool doAll = true)
        {
            gw.TurnOffEvents();
            status = GatewayStatus.GatewayBusy;
            firmwareVersion = new byte[2];

            byte[] pkt = ProtocolHelper.MakeGenericSecurityPacket(0x14, 13, _securityCode);
            ProtocolHelper.AppendChecksum(ref pkt);

            config = null;
            byte[] rslt;
            GatewayResponse resp = GatewayResponse.Fail;
            // cnt++ < 2 lets Fail repeat twice: sends 1 and 2 fail and retry, and a failing third
            // send ends the loop, three sends in all.
            int cnt = 0;
            do
            {
                // Each try runs SendData2 with the Data wait and DEFAULT_TIMEOUT, on a new
                // connection.
                resp = SendData2(pkt, out rslt);

                switch (resp)
                {
                    case GatewayResponse.Busy:
                    case GatewayResponse.Fail:
                        // One second between retries; Busy has no retry cap.
                        Thread.Sleep(1000);
                        break;
                    case GatewayResponse.Data:
                        if (rslt.Length >= 14)
                        {
                            status = (GatewayStatus)rslt[11];
                            firmwareVersion[0] = rslt[12];
                            firmwareVersion[1] = rslt[13];
                            // Firmware byte 12 equal to 5 switches on the local repeater flag used
                            // for the configuration read below; the caller's value is not changed.
                            if (firmwareVersion[0] == 5)
                                hasRepeaters = true;
                            for (int i = 0; i < 6; i++)
                            {
                                // Reply bytes 3 to 8 are compared with the six bytes of our code;
                                // any difference adds the mismatch flag to status.
                                if (_securityCode[i] != rslt[i + 3])
                                {
                                    status |= GatewayStatus.SecurityCodeMismatch;
                                    break;
                                }
                            }
                            if ((status & GatewayStatus.SecurityCodeMismatch) != 0)
                            {
                                // This break leaves only the switch; SecurityCodeFail is neither
                                // Busy nor Fail, so the loop ends and the configuration read is
                                // skipped.
                                resp = GatewayResponse.SecurityCodeFail;
                                break;
                            }
                        }

                        // Also runs when the data reply was shorter than 14 bytes, because only
                        // the status parsing is guarded by the length check.
                        if (doAll)
                        {
                            try
                            {
                                GatewayResponse cfgResp = ReadGatewayAndLockConfig(out config, hasRepeaters);
                                // BadConfig comes only from the repeater path of
                                // ReadGatewayAndLockConfig, which has already set config, so
                                // WriteConfigTable receives the corrected table.
                                if (cfgResp == GatewayResponse.BadConfig)
                                {
                                    cfgResp = WriteConfigTable(config);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Configuration errors are logged but do not change the status
                                // response returned.
                                Log?.ErrorFormat("RequestGatewayAndLockStatus() error: {0}", ex);
                            }
                        }
                        break;
                    case GatewayResponse.SecurityCodeFail:
                        break;
                    case GatewayResponse.NetworkFail:
                        break;
                }
            } while (resp == GatewayResponse.Busy || (resp == GatewayResponse.Fail && cnt++ < 2));

            if (resp == GatewayResponse.Fail)
            {
                Log?.ErrorFormat("RequestGatewayAndLockStatus() Network Failed:Unable to communicate with Gateway");
            }

            gw.TurnOnEvents();

            return resp;
        }

        /// <summary>
        /// Sends the host address and port as ASCII text, "C", the address, "/" and the port, with
        /// command 0x24. Each dot-separated part is padded to three digits, so a four-part address
        /// always takes 15 characters. With "C", "/" and a five-digit port, that makes exactly 22,
        /// the limit checked below.
        /// </summary>
        public GatewayResponse UpdateGatewayIPAddressTable(string addr, int port)
        {

            if (Log != null && Log.IsInfoEnabled)
                Log.InfoFormat("Gateway {0} , IPAddr {1}, Host {2} update", MACAddress, _remoteIP, addr);

            // pad the decimal points with leading 0's to insure they are 3 decimal numbers long 
            // we need this so that the gateway understands where the decimal points are located
            // shold never fail - if it does, configuration must have allowed more addresses to exist than 22 which would be > 999.999.999.999
            string sAddress = string.Concat(addr.Split(new char[] { '.' })
                                                .Select(x => x.PadLeft(3, '0') + ".")).TrimEnd('.');

            // get the string data from the array
            string data = string.Format("C{0}/{1}", sAddress, port);
            // Text that is too long returns Fail before events are turned off, so the event state
            // is left untouched.
            if (data.Length > 22)
                return GatewayResponse.Fail;

            // turn off events
            gw.TurnOffEvents();

            // ASCII uses one byte per character here, so buf.Length equals data.Length and stays
            // within 22.
            byte[] buf = Encoding.ASCII.GetBytes(data);
            byte[] pkt = ProtocolHelper.MakeGenericSecurityPacket(0x24, 13 + buf.Length, _securityCode);

            // copy in the data
            Array.Copy(buf, 0, pkt, 11, buf.Length);

            // append the checksum
            ProtocolHelper.AppendChecksum(ref pkt);

            // fancy AKN/ACKNAK/ACKNACK stuff
            GatewayResponse resp = SendData2(pkt);

            // The 15-second sleep holds the caller, and the gateway lock the caller holds, before
            // events come back on.
            if ((gw.IsGen3()) && (resp == GatewayResponse.Ack))
            {
                WriteOutPut(string.Format("MAC: {0} - Waiting 15 seconds for reboot ...", MACAddress));
                System.Threading.Thread.Sleep(15000);
            }

            gw.TurnOnEvents();

            return resp;
        }

        /// <summary>
        /// Asks the gateway to discover up to numLocks locks, given in byte 11, with 0x11 and a
        /// two-minute data wait during which CancelDiscovery can send an escape. Returns null
        /// unless a data reply of at least 12 bytes reports a nonzero count; otherwise it returns
        /// the distinct locks, an empty array when no complete entry follows.
        /// </summary>
        public DiscoveredNetworkLock[] DiscoverLocks(byte numLocks)
        {
            // turn off events

            gw.TurnOffEvents();

            byte[] pkt = ProtocolHelper.MakeGenericSecurityPacket(0x11, 14, _securityCode);
            byte[] rslt = null;
            pkt[11] = numLocks;

            // append the checksum
            ProtocolHelper.AppendChecksum(ref pkt);
            // Clears any escape left from an earlier exchange, so a Busy reply here is not taken
            // as Ack.
            EscapeSent = false;
            GatewayResponse resp = SendData2(pkt, SendDataWait.Data, DISCOVERY_TIMEOUT, out rslt);
            // Events resume as soon as the exchange ends, before the reply is parsed.
            gw.TurnOnEvents();

            // replys here with FirstWirelessLockAddress and optional 16-byte locks
            if (resp == GatewayResponse.Data && rslt.Length >= 12)
            {
                // Byte 11 holds the reported count, and entries are 16 bytes each from offset 12.
                // A count of 3 in a 44-byte reply yields entries at 12 and 28, then stops because
                // 44 + 16 exceeds 44.
                int foundLocks = rslt[11];
                if (foundLocks > 0)
                {
                    int offset = 12;
                    List<DiscoveredNetworkLock> locks = new List<DiscoveredNetworkLock>();

                    for (int i = 0; i < foundLocks; i++)
                    {
                        // stop when the reply holds no further complete 16-byte entry
                        if (offset + 16 > rslt.Length)
                            break;

                        // validate that we have not already added this lock id to the list
                        bool found = false;
                        // A duplicate is found by comparing bytes 1 to 4 of the entry with the
                        // LockId of each lock kept so far; a duplicate is skipped but still
                        // advances the offset.
                        for (int last = 0; !found && last < locks.Count; last++)
                        {
                            found = true;
                            for (int x = 0; x < 4; x++)
                            {
                                if (rslt[offset + 1 + x] != locks[last].LockId[x])
                                {
                                    found = false;
                                    break;
                                }
                            }
                        }

                        // add the lock if it does not exist in our list
                        if (found == false)
                            locks.Add(new DiscoveredNetworkLock(rslt, offset));

                        // 16 bytes per entry
                        offset += 16;
                    }

                    return locks.ToArray();
                }
            }

            return null;
        }

        /// <summary>
        /// Starts repeater discovery with 0x90 and waits for an Ack followed by Ack or Nack; no
        /// repeater data is returned.
        /// </summary>
        public GatewayResponse DiscoverRepeaters()
        {
            // turn off events
            gw.TurnOffEvents();

            byte[] pkt = ProtocolHelper.MakeGenericSecurityPacket(0x90, 13, _securityCode);

            // append the checksum
            ProtocolHelper.AppendChecksum(ref pkt);
            // fancy AKN/ACKNAK/ACKNACK stuff
            GatewayResponse resp = SendData2(pkt, SendDataWait.AckNack);

            gw.TurnOnEvents();

            return resp;
        }

        /// <summary>
        /// start selects 0x28 and otherwise 0x29. Byte 9 carries the device number cast to a byte,
        /// and byte 11 the test time. One Ack is awaited within ACK_TIMEOUT and the result is
        /// discarded.
        /// </summary>
        public void RunTestMode(int dev, Boolean start, byte testTime)
        {
            // turn off events
            gw.TurnOffEvents();

            byte func = start ? (byte)0x28 : (byte)0x29;
            byte[] pkt = ProtocolHelper.MakeGenericSecurityPacket(func, 14, _securityCode);
            pkt[9] = (byte)dev;
            pkt[11] = testTime;
            ProtocolHelper.AppendChecksum(ref pkt);

            // fancy AKN/ACKNAK/ACKNACK stuff
            SendData2(pkt, SendDataWait.OneAck);

            gw.TurnOnEvents();
        }

        public GatewayResponse SetClockOnLocks(DateTime pDtGWLocalTime)
        {
            // turn off events
            gw.TurnOffEvents();

            // The set-clock packet is built from the given time by MakeSetClockCommand; the None
            // wait reads a single reply within ACK_TIMEOUT.
            byte[] pkt = ProtocolHelper.MakeSetClockCommand(0, _securityCode, pDtGWLocalTime);

            // fancy AKN/ACKNAK/ACKNACK stuff
            GatewayResponse resp = SendData2(pkt);

            // turn back on events
            gw.TurnOnEvents();

            return resp;
        }

        public GatewayResponse SendLockStatusRefresh()
        {
            // turn off events
            gw.TurnOffEvents();

            // The status-update request is built by ProtocolHelper and confirmed in AckNack mode,
            // allowing for the second reply.
            byte[] pkt = ProtocolHelper.MakeLockStatusUpdateRequest(_securityCode);

            // fancy AKN/ACKNAK/ACKNACK stuff
            GatewayResponse resp = SendData2(pkt, SendDataWait.AckNack);

            gw.TurnOnEvents();

            return resp;
        }

        public GatewayResponse SendSingleLockStatusRefresh(byte rfChannel, byte[] lockId)
        {
            gw.TurnOffEvents();

            // Same exchange as SendLockStatusRefresh, but aimed at one lock by channel and id.
            byte[] pkt = ProtocolHelper.MakeSingleLockStatusUpdateRequest(rfChannel, lockId, _securityCode);

            GatewayResponse resp = SendData2(pkt, SendDataWait.AckNack);

            gw.TurnOnEvents();

            return resp;
        }

        /// <summary>
        /// Send command to remove the lock by resetting all values.
        /// </summary>
        /// <param name="rfChannel">Channel to talk on</param>
        /// <param name="lockId">Lock serial id</param>
        public bool RemoveLock(byte rfChannel, byte[] lockId)
        {
            // Returns true only on Ack; Nack, any other response, or an exception gives false.
            Log?.Info("enter GatewayClient->RemoveLock");
            var retVal = false;
            try
            {
                gw.TurnOffEvents();

                byte[] pkt = ProtocolHelper.MakeResetLockCommand(rfChannel, lockId, _securityCode);

                // fancy AKN/ACKNAK/ACKNACK stuff
                GatewayResponse resp = SendData2(pkt, SendDataWait.AckNack);

                // package the result for usage
                if (resp == GatewayResponse.Ack)
                {
                    retVal = true;
                }
                else if (resp == GatewayResponse.Nack)
                {
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                Log?.ErrorFormat("RemoveLock() Error: {0}", ex);
            }

            // Outside the try, so events are turned on again even after an exception.
            gw.TurnOnEvents();
            return retVal;
        }

        public GatewayResponse SendGen3GwConfigSetupToGW(GatewayNetworkSetupModel gnsm)
        {
            // turn off events
            gw.TurnOffEvents();

            // MakeGen3SetupCmd builds the whole packet; the None wait returns after one reply
            // within ACK_TIMEOUT.
            byte[] pkt = ProtocolHelper.MakeGen3SetupCmd(gnsm, _securityCode);

            // fancy AKN/ACKNAK/ACKNACK stuff
            GatewayResponse resp = SendData2(pkt);

            gw.TurnOnEvents();
            return resp;
        }


        /// <summary>
        /// Wraps a lock payload in 0x19: byte 11 the RF address, bytes 12 to 15 the lock id, and
        /// the payload from 17, with a length of 19 plus the payload. Waits for an Ack followed by
        /// Ack or Nack. The second payload byte lands at 18, the byte GetFunctionName reads for the
        /// log label.
        /// </summary>
        public GatewayResponse SendDataToLock(byte rfAddress, byte[] lockId, byte[] pkt)
        {
            if (pkt == null || pkt.Length == 0)
                return GatewayResponse.Fail;

            // turn off events
            gw.TurnOffEvents();

            byte[] data = ProtocolHelper.MakeGenericSecurityPacket(0x19, 19 + pkt.Length, _securityCode);
            data[11] = rfAddress;
            Array.Copy(lockId, 0, data, 12, 4);
            Array.Copy(pkt, 0, data, 17, pkt.Length);

            ProtocolHelper.AppendChecksum(ref data);

            // fancy AKN/ACKNAK/ACKNACK stuff
            GatewayResponse resp = SendData2(data, SendDataWait.AckNack);

            gw.TurnOnEvents();

            return resp;
        }

        /// <summary>
        /// Appends one timestamped line per call to a fixed text file, holding the static lock so
        /// writes from several clients do not interleave.
        /// </summary>
        private void WriteLog(byte[] lockId, byte[] pkt)
        {
            lock (lockobj)
            {
                string str = BitConverter.ToString(lockId);
                using (StreamWriter writer = new StreamWriter("C:\\WL_data.txt", true))
                {
                    writer.WriteLine(string.Format("{0} : MAC: {1} : LOCK : {2}, Len : {3}, DATA : {4}", 
                        DateTime.Now.ToString("MM-dd-yyyy hh:mm:ss.fff"), MACAddress, BitConverter.ToString(lockId), pkt.Length, BitConverter.ToString(pkt)));
                }
            }
        }

        /// <summary>
        /// Splits each packet into 56-byte chunks of 54 payload bytes, an 0xFF end marker and a
        /// one-byte sum, joins the chunks in one buffer pre-filled with 0xFF, and sends it through
        /// the single-buffer SendDataToLock. A null or empty list returns Fail.
        /// </summary>
        public GatewayResponse SendDataToLock(byte rfAddress, byte[] lockId, IList<byte[]> packets)
        {
            if (packets == null || packets.Count <= 0)
                return GatewayResponse.Fail;

            // prep the packets
            int cnt = 0;
            for (int i = 0; i < packets.Count; i++)
            {
                // Chunk counts round up, with a minimum of one: 54 bytes give 1, 100 give 2, and
                // an empty packet still reserves one chunk of 0xFF.
                int iLen = packets[i].Length;
                // each 56-byte chunk carries 54 bytes of payload
                cnt += Math.Max(1, (iLen + 53) / 54);
            }

            // Packets of 100 and 20 bytes need 3 chunks, a 168-byte buffer.
            byte[] data = new byte[cnt * 56];

            // Pre-filling with 0xFF leaves the unused payload bytes of a short final chunk as
            // 0xFF.
            for (int i = 0; i < data.Length; i++)
                data[i] = 0xff;

            int offset = 0x00;
            int end = 0x00;

            for (int i = 0; i < packets.Count; i++)
            {
                int iLen = packets[i].Length;
                int iOff = 0;

                while (iLen > 0)
                {
                    // A final partial chunk copies only the remaining bytes; the rest of the chunk
                    // keeps its 0xFF fill.
                    if (iLen < 54)
                    {
                        Array.Copy(packets[i], iOff, data, offset, iLen);
                    }
                    else
                    {
                        Array.Copy(packets[i], iOff, data, offset, 54);
                    }

                    // The marker and sum always sit at positions 54 and 55 of the chunk, whether
                    // or not the chunk is full.
                    end = offset + 54;
                    if ((i + 1) == packets.Count)
                        end = offset + 54;

                    // gateway locks on to 0xff 0xcs as the end-of-line marker
                    data[end++] = 0xff; //End of packet indicator
                    // The sum covers the 54 payload bytes and the marker, offset through offset +
                    // 54, and wraps modulo 256 because it is a byte.
                    byte cs = 0x00;
                    for (int last = offset; last < end; last++)
                    {
                        cs += data[last];
                    }
                    data[end] = cs;

                    // offset populates based up on chunks of 56
                    offset += 56;

                    // iLen reduces based on number of bytes processed
                    iLen -= 54;

                    // iOff increases by number of bytes processed
                    iOff += 54;
                }
            }

            // finally call the real sendData
            return SendDataToLock(rfAddress, lockId, data);
        }

        /// <summary>
        /// Sends a payload to a lock group with 0xB2: the group number at byte 11 and the payload
        /// from 17, with a length of 19 plus the payload. Bytes 12 to 16 stay as the packet builder
        /// set them.
        /// </summary>
        public GatewayResponse SendGroupDataToLock(byte lockGroupNo, byte[] pkt)
        {
            if (pkt == null || pkt.Length == 0)
                return GatewayResponse.Fail;

            // turn off events
            gw.TurnOffEvents();

            byte[] data = ProtocolHelper.MakeGenericSecurityPacket(0xB2, 19 + pkt.Length, _securityCode);
            data[11] = lockGroupNo;
            Array.Copy(pkt, 0, data, 17, pkt.Length);

            ProtocolHelper.AppendChecksum(ref data);

            // fancy AKN/ACKNAK/ACKNACK stuff
            GatewayResponse resp = SendData2(data, SendDataWait.AckNack);

            gw.TurnOnEvents();

            return resp;
        }
        /// <summary>
        /// Send firmware upgrade to the lock
        /// </summary>
        public GatewayResponse SendLockFirmware(byte rfAddress, byte[] lockId, byte[] firmwarePkt)
        {
            // Firmware goes at offset 16, with a length of 18 plus the image, one byte earlier
            // than the payload in SendDataToLock; byte 11 takes the RF address and bytes 12 to 15
            // the lock id.
            if (firmwarePkt == null || firmwarePkt.Length == 0)
                return GatewayResponse.Fail;

            // turn off events
            gw.TurnOffEvents();

            byte[] data = ProtocolHelper.MakeGenericSecurityPacket(0x20, 18 + firmwarePkt.Length, _securityCode);
            data[11] = rfAddress;
            Array.Copy(lockId, 0, data, 12, 4);
            Array.Copy(firmwarePkt, 0, data, 16, firmwarePkt.Length);

            ProtocolHelper.AppendChecksum(ref data);

            WriteOutPut(string.Format("MAC: {0} - Sending Lock firmware. to Lock {1}", MACAddress, BitConverter.ToString(lockId)));
            // fancy AKN/ACKNAK/ACKNACK stuff
            // changed to AckNack
            GatewayResponse resp = SendData2(data, SendDataWait.AckNack);

            // turn back on events
            gw.TurnOnEvents();

            return resp;
        }
        /// <summary>
        /// Send firmware upgrade to the lock by lock type
        /// </summary>
        public GatewayResponse SendLockFirmwareByType(byte[] firmwarePkt, byte lockType)
        {
            // Same layout as SendLockFirmware, with the lock type in byte 11 and no lock id.
            if (firmwarePkt == null || firmwarePkt.Length == 0)
                return GatewayResponse.Fail;

            // turn off events
            gw.TurnOffEvents();

            byte[] data = ProtocolHelper.MakeGenericSecurityPacket(0xB1, 18 + firmwarePkt.Length, _securityCode);
            data[11] = lockType;
            Array.Copy(firmwarePkt, 0, data, 16, firmwarePkt.Length);

            ProtocolHelper.AppendChecksum(ref data);

            WriteOutPut(string.Format("MAC: {0} - Sending Lock firmware. to LockType {1}", MACAddress, lockType));
            // fancy AKN/ACKNAK/ACKNACK stuff
            // changed to AckNack
            GatewayResponse resp = SendData2(data, SendDataWait.AckNack);

            // turn back on events
            gw.TurnOnEvents();

            return resp;
        }
        /// <summary>
        /// Send firmware upgrade to the gateway
        /// </summary>
        public GatewayResponse SendGatewayFirmware(byte[] firmwarePkt)
        {
            // The image goes at offset 11 with 0x1F; the None wait reads its single reply with the
            // Ack threshold and DEFAULT_TIMEOUT.
            if (firmwarePkt == null || firmwarePkt.Length == 0)
                return GatewayResponse.Fail;

            // turn off events
            gw.TurnOffEvents();

            byte[] data = ProtocolHelper.MakeGenericSecurityPacket(0x1F, 13 + firmwarePkt.Length, _securityCode);
            Array.Copy(firmwarePkt, 0, data, 11, firmwarePkt.Length);

            ProtocolHelper.AppendChecksum(ref data);

            WriteOutPut(string.Format("MAC: {0} - Sending Gateway firmware", MACAddress));
            // fancy AKN/ACKNAK/ACKNACK stuff; the Ack comes only after the download and reboot
            GatewayResponse resp = SendData2(data, SendDataWait.None, DEFAULT_TIMEOUT, out byte[] rslt);

            // turn back on events
            gw.TurnOnEvents();

            return resp;
        }
        /// <summary>
        /// Send firmware upgrade to the repeater
        /// </summary>
        public GatewayResponse SendRepeaterFirmware(byte[] firmwarePkt)
        {
            // Repeater firmware goes at offset 11 with 0x9A and is confirmed in AckNack mode.
            if (firmwarePkt == null || firmwarePkt.Length == 0)
                return GatewayResponse.Fail;

            // turn off events
            gw.TurnOffEvents();

            byte[] data = ProtocolHelper.MakeGenericSecurityPacket(0x9A, 13 + firmwarePkt.Length, _securityCode);
            Array.Copy(firmwarePkt, 0, data, 11, firmwarePkt.Length);

            ProtocolHelper.AppendChecksum(ref data);
            WriteOutPut(string.Format("MAC: {0} - Sending Expander firmware", MACAddress));

            GatewayResponse resp = SendData2(data, SendDataWait.AckNack);

            // turn back on events
            gw.TurnOnEvents();

            return resp;
        }

        /// <summary>
        /// Indefinitely configures all locks (servicing wireless rekey and updates) 
        /// Sets all configured locks in Rx data mode for time seconds specified
        /// Used for servicing steel keyed locks only
        /// </summary>
        public GatewayResponse SendLockStayInReceive(byte timeInSeconds)
        {
            // turn off events
            gw.TurnOffEvents();

            // One byte shorter than the SendStayRx packet, carrying only the time in byte 11 and
            // no device byte; a single Ack is awaited.
            byte[] data = ProtocolHelper.MakeGenericSecurityPacket(0x22, 14, _securityCode);
            data[11] = timeInSeconds;
            ProtocolHelper.AppendChecksum(ref data);

            // fancy AKN/ACKNAK/ACKNACK stuff
            GatewayResponse resp = SendData2(data);
            // Gateway will send back an Ack - full duplex operation

            // turn back on events
            gw.TurnOnEvents();

            return resp;
        }

        #endregion
        /// <summary>
        /// Each message goes to four places in order: the debug log when enabled, Debug output with
        /// a timestamp, the OnCommunicationEventHandler subscribers, and
        /// SocketEvents.ProcessMessage. All run synchronously, so an exception from a listener
        /// reaches the socket code that logged the message.
        /// </summary>
        public void WriteOutPut(string data)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat(data);

            Debug.WriteLine(data + " : " + DateTime.Now.ToString());

            UpdateCommunicationHandler(data);
            VelriRex.WirelessLocks.Core.ThreadSafe.SocketEvents.ProcessMessage(data);
        }

        private void UpdateCommunicationHandler(string info)
        {
            // Invoked only when at least one handler is subscribed.
            if (OnCommunicationEventHandler != null)
            {
                OnCommunicationEventHandler(info);
            }
        }
    }
}
