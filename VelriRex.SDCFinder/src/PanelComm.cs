/*
 * Talks to a panel over a TCP socket using a framed, optionally AES-encrypted request/reply
 * exchange. Connect and EnsureSocketConnected open the socket and, when PanelAesType selects an
 * AES mode, send a fresh IV before any framed command. SendAndReceive records the command byte in
 * CurrentCommand, frames the payload with CreatePanelMessage, encrypts it, sends it, collects the
 * reply until it ends in a line feed, and passes it to HandleReceivedResponse, with up to five
 * attempts. GetPanelStatus does one status exchange, stores the parsed result in device and
 * disconnects. SendFirmware runs an init, packet and run sequence on a background task that uses
 * the same socket and buffer fields.
 */
using VelriRex.Utility.Common;
using Telratix.AES;
using System;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace VelriRex.SDCFinder
{
    public class PanelComm
    {
        private byte[] _buffer;
        private Socket _panelSocket = null;
        /// <summary>
        /// Scratch buffer reused by every CreatePanelMessage call; a frame is built here and then
        /// copied out, so its 2100 bytes bound the largest frame.
        /// </summary>
        private byte[] outData = new byte[2100];
        private int locOutDataLength;
        private int locPnlAddress;
        private int locCurrentAddress;
        /// <summary>
        /// Only the low 8 bits reach the wire, as two address characters built from the high and
        /// low nibbles.
        /// </summary>
        public int PanelAddr = 1;
        private DateTime dtHoliday = DateTime.Now;
        private DateTime dtStartTime = DateTime.Now;
        private DateTime dtEndTime = DateTime.Now;
        private DateTime shStartTime = DateTime.Now;
        private DateTime shEndTime = DateTime.Now;
        Format format = new Format();
        /// <summary>
        /// Must be set before connecting; "0 - NONE" or empty disables encryption, and SendIV
        /// matches the exact strings "1- 128 bit", "2-192 bit" and "3-256 bit", spacing included.
        /// </summary>
        public string PanelAesType;
        //
        public event DebugMessageCallbackEventHandler OnNotifyDebugMessage;
        public delegate void DebugMessageCallbackEventHandler(object sender, string e);
        //
        public event ProgressUpdateCallbackEventHandler OnProgressUpdate;
        /// <summary>
        /// Both events are raised on the calling thread, which for SendFirmware is a thread-pool
        /// thread, so handlers touching UI must marshal themselves.
        /// </summary>
        public delegate void ProgressUpdateCallbackEventHandler(object sender, string e);
        /// <summary>
        /// First byte of the payload last passed to SendAndReceive; HandleReceivedResponse uses it
        /// to choose how to treat the reply.
        /// </summary>
        public byte CurrentCommand;
        private int port;
        private string ip;
        private bool _downloadigFirmware = false;
        //
        private void NotifyDebugMessage(string message)
        {
            if (OnNotifyDebugMessage != null)
                OnNotifyDebugMessage(this, message);
        }
        //
        private void ProgressUpdate(string message)
        {
            if (OnProgressUpdate != null)
                OnProgressUpdate(this, message);
        }
        /// <summary>
        /// The address and port are kept so EnsureSocketConnected can reconnect later; on any
        /// exception the socket is torn down and false is returned rather than rethrowing.
        /// </summary>
        public bool Connect(string ip, short port)
        {
            try
            {
                this.port = port;
                this.ip = ip;
                //
                _panelSocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork,
                                                            System.Net.Sockets.SocketType.Stream,
                                                            System.Net.Sockets.ProtocolType.Tcp);
                _panelSocket.Connect(ip, port);
                if (_panelSocket.Connected)
                {
                    NotifyDebugMessage("Connected.");
                    // The IV goes out before any framed command, and SendIV replaces
                    // CryptoHelperObject, so each new connection starts with its own IV.
                    if (!String.IsNullOrEmpty(PanelAesType) && PanelAesType != "0 - NONE")
                        SendIV();
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                NotifyDebugMessage("Please ensure the Operation Mode is set to Legacy to view the panel status or download the panel firmware. " + ex.Message);
                // If there is error, do not let the socket idle
                try
                {
                    DisConnect();
                }
                catch (Exception exn)
                {
                    NotifyDebugMessage(exn.Message);
                }
                return false;
            }
        }

        private void ConnectCallback(IAsyncResult AR)
        {
            try
            {
                Array.Resize<byte>(ref _buffer, _panelSocket.ReceiveBufferSize);

                NotifyDebugMessage(string.Format("Connected. {0}", _panelSocket.RemoteEndPoint));
                _panelSocket.BeginReceive(_buffer, 0, _buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), null);
                _panelSocket.EndConnect(AR);
            }
            catch (Exception ex)
            {
                NotifyDebugMessage(ex.Message);
            }

        }
        /// <summary>
        /// Each teardown step has its own try so a failing Shutdown still lets Close and Dispose
        /// run; setting the field to null is what makes EnsureSocketConnected build a new socket.
        /// It returns true in every case.
        /// </summary>
        public bool DisConnect()
        {
            try
            {
                if (_panelSocket != null)
                {
                    try
                    { _panelSocket.Shutdown(SocketShutdown.Both); } catch { }
                    try
                    { _panelSocket.Close(); } catch { }
                    try
                    { _panelSocket.Dispose(); } catch { }
                    _panelSocket = null; 
                }
            }
            catch (SocketException ex)
            {
                Console.WriteLine("Socket error: " + ex.Message);
            }
            catch (ObjectDisposedException ex)
            {
                Console.WriteLine("Socket already disposed: " + ex.Message);
            }
            catch (Exception ex)
            {
                Console.WriteLine("General error: " + ex.Message);
            }
            return true;
        }

        private void ReceiveCallback(IAsyncResult AR)
        {
            try
            {
                int received = _panelSocket.EndReceive(AR);
                Array.Resize<byte>(ref _buffer, received);
                string data = Encoding.ASCII.GetString(_buffer);
                NotifyDebugMessage(data);
                Array.Resize<byte>(ref _buffer, _panelSocket.ReceiveBufferSize);
                _panelSocket.BeginReceive(_buffer, 0, _buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), null);
            }
            catch (Exception ex)
            {
                NotifyDebugMessage(ex.Message);
            }
        }

        /// <summary>
        /// Returns true at once, before anything is sent; the outcome is reported only through
        /// debug messages, ending with "done".
        /// </summary>
        public bool SendFirmware(String fwFile)
        {
            Task.Run(() =>
            {
                try
                {
                    _downloadigFirmware = true;
                    byte[] outBuff = new byte[4];
                    // With CaState 0 FormatFirmware yields the init request, of which only the
                    // first two bytes are sent.
                    PanelProtocol.CaState = 0;
                    outBuff = PanelProtocol.FormatFirmware(outBuff, fwFile);

                    byte[] tempBuff = new byte[2];
                    Buffer.BlockCopy(outBuff, 0, tempBuff, 0, 2);
                    NotifyDebugMessage("Firmware Download Started :");
                    var result = SendAndReceive(tempBuff, "SendFirmware");
                    if (!result)
                        throw new Exception("Firmware Download init failed.");
                    // Gives the panel five seconds after the init reply before the first data
                    // packet.
                    Thread.Sleep(5000);
                    // CaState 1 switches FormatFirmware to producing data packets, one per call,
                    // Count in total.
                    PanelProtocol.CaState = 1;
                    // Timing starts here, so the reported download time leaves out the init step
                    // and the pause.
                    DateTime st = DateTime.Now;
                    for (int i = 0; i < PanelProtocol.Count; i++)
                    {
                        outBuff = new byte[2100];
                        outBuff = PanelProtocol.FormatFirmware(outBuff, fwFile);
                        // A packet is Size plus two bytes. For example, if Size were 1024, 1026
                        // bytes would be framed into 1026*2+4+3 = 2059 bytes, within outData.
                        int tempLen = PanelProtocol.Size + 2;
                        tempBuff = new byte[tempLen];
                        Buffer.BlockCopy(outBuff, 0, tempBuff, 0, tempLen);
                        ProgressUpdate("Sending firmware Packet No: " + (i + 1).ToString() + "/" + PanelProtocol.Count.ToString());

                        // Data packets get a 5000 ms reply window instead of the 2000 ms default.
                        result = SendAndReceive(tempBuff, "SendFirmware", 5000);
                        if (!result)
                            throw new Exception("Firmware Download failed in the middle.");
                    }
                    outBuff = new byte[2];
                    // The leading 0x42 makes HandleReceivedResponse accept any
                    // line-feed-terminated reply to the run command.
                    outBuff[0] = 0x42;
                    outBuff[1] = 0x3;
                    NotifyDebugMessage("Download Completed, Run firmware Issued.");
                    result = SendAndReceive(outBuff, "SendFirmware");
                    if (!result)
                        throw new Exception("Run firmware failed.");

                    NotifyDebugMessage("Firmware Download Success !");
                    NotifyDebugMessage("Download time = " + (DateTime.Now - st).ToString());
                    NotifyDebugMessage("Waiting for the panel firmware to start...");
                    // Delays "done" so the panel has time to start its new firmware.
                    Thread.Sleep(5000);
                }
                catch (Exception ex)
                {
                    NotifyDebugMessage(ex.Message);
                }
                _downloadigFirmware = false;
                NotifyDebugMessage("done");
            });
            return true;
        }
        /// <summary>
        /// Makes up to five attempts. Each reconnects if needed, frames, encrypts, sends and reads.
        /// Only an accepted reply returns true. An exception in an attempt disconnects, so the next
        /// attempt reconnects and resends the IV. timeOut is a short, so it cannot exceed 32767 ms.
        /// </summary>
        private bool SendAndReceive(byte[] outBuff, string methodName = "", short timeOut = 2000)
        {
            try
            {
                // Set before sending so the reply handler knows which command the reply answers.
                this.CurrentCommand = outBuff[0];

                string str = BitConverter.ToString(outBuff);
                for (int i = 0; i < 5; i++)
                {
                    try
                    {

                        EnsureSocketConnected(methodName, i);
                        byte[] panelPacket = CreatePanelMessage(this.PanelAddr, outBuff, outBuff.Length, methodName);
                           if (methodName== "GetPanelStatus")
                            NotifyDebugMessage("Send >> " + BitConverter.ToString(panelPacket));
                        if (!string.IsNullOrEmpty(PanelAesType) && PanelAesType != "0 - NONE")
                        {
                            // The whole framed packet is encrypted, address and line feed
                            // included.
                            panelPacket = CryptoHelperObject.EncryptData(panelPacket);
                        }
                        _panelSocket.Send(panelPacket);
                        Thread.Sleep(10);

                        byte[] response = new byte[1024];
                        int bytesRead = 0;
                        bool receiveEnded = false;
                        byte[] accumulated = new byte[0];

                        var stopwatch = System.Diagnostics.Stopwatch.StartNew();
                        TimeSpan timeout = TimeSpan.FromMilliseconds(timeOut);
                        // **Loop until 0x0A is received or timeout occurs**
                        while (stopwatch.Elapsed < timeout)
                        {
                            response = new byte[1024]; // Allocate enough space for response
                            int receivedBytes = 0;
                            try
                            {
                                // Receive blocks for up to the 5 s ReceiveTimeout set in
                                // EnsureSocketConnected, so one call can outlast timeOut. When it
                                // times out, the catch below ends the loop with bytesRead still 0,
                                // and the attempt counts as a bad reply without a disconnect.
                                receivedBytes = _panelSocket.Receive(response);

                                if (receivedBytes <= 0)
                                {
                                    // A zero-byte read loops again at once; the stopwatch still
                                    // bounds the wait.
                                    continue;
                                }
                                var startingPanel = response.Take(receivedBytes).ToArray();

                                // Ensure we retain only the valid portion
                                if (!string.IsNullOrEmpty(PanelAesType) && PanelAesType != "0 - NONE")
                                {
                                    // Each chunk is decrypted on its own before it is appended, so
                                    // the line-feed test below sees plaintext.
                                    startingPanel = CryptoHelperObject.DecryptData(startingPanel);
                                }
                                if (methodName == "GetPanelStatus")
                                    NotifyDebugMessage("Receive << " + BitConverter.ToString(startingPanel));



                                // response then points at everything received so far. For example,
                                // chunks "p1" and "46\n" accumulate to five bytes ending in 0x0A,
                                // which ends the loop with bytesRead 5.
                                accumulated = accumulated.Concat(startingPanel).ToArray();
                                response = accumulated;
                            }
                            catch (Exception)
                            {
                                Thread.Sleep(100);
                                receiveEnded = true;
                                break;
                            }


                            // **Check for 0x0A (line feed) in received data**
                            if (response[response.Length - 1] == 0x0A)
                            {
                                bytesRead = response.Length;
                                stopwatch.Stop();
                                receiveEnded = true;
                                break; // Exit loop when 0x0A is received
                            }

                            Thread.Sleep(10); // Reduce CPU usage while waiting
                        }

                        // **If timeout occurred, raise exception**
                        if (!receiveEnded)
                            throw new TimeoutException("Timed out waiting for 0x0A (line feed).");


                        // bytesRead is set only when a line feed ended the loop.
                        if (bytesRead > 0)
                        {
                            var tol = this.HandleReceivedResponse(response);
                            if (tol)
                                return true;
                        }

                        NotifyDebugMessage($"{methodName}, attempt {i + 1}: Invalid or no response, retrying...");



                    }
                    catch (Exception ex)
                    {
                        NotifyDebugMessage($"Attempt {i + 1} failed: {ex.Message}");
                        this.DisConnect();
                        Thread.Sleep(100);
                    }
                }

                // Reached after all five attempts fail.
                NotifyDebugMessage(methodName + ", Failed: Please ensure the panel address is correct.");
            }
            catch (Exception ex)
            {
                NotifyDebugMessage("Fatal error: " + ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Created by SendIV; null means no IV has been sent from this object yet, which
        /// EnsureSocketConnected checks on an existing connection.
        /// </summary>
        private TelratixCryptoHelper CryptoHelperObject;

        /// <summary>
        /// A null or disconnected socket, as after DisConnect, is replaced by a new connection to
        /// the saved address, which always sends a new IV in AES mode. An open socket gets an IV
        /// only if none was sent before.
        /// </summary>
        private void EnsureSocketConnected(string methodName, int attempt)
        {
            if (_panelSocket == null || !_panelSocket.Connected)
            {
                _panelSocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork,
                                                          System.Net.Sockets.SocketType.Stream,
                                                          System.Net.Sockets.ProtocolType.Tcp);
                _panelSocket.Connect(this.ip, this.port);
                if (!_panelSocket.Connected)
                {
                    NotifyDebugMessage($"{methodName}, attempt {attempt + 1}: Socket connection failed, retrying...");
                    Thread.Sleep(100);
                    throw new SocketException();
                }
                else
                if (!String.IsNullOrEmpty(PanelAesType) && PanelAesType != "0 - NONE")
                    SendIV();
            }
            else
            {
                if (!String.IsNullOrEmpty(PanelAesType) && PanelAesType != "0 - NONE" && CryptoHelperObject == null)
                    SendIV();
            }
            // These bound each blocking Send and Receive in SendAndReceive, so a silent panel
            // raises an exception after 5 s instead of hanging.
            _panelSocket.SendTimeout = 5000;  // 5000 milliseconds = 5 seconds
            _panelSocket.ReceiveTimeout = 5000;  // 5000 milliseconds = 5 seconds

        }
        /// <summary>
        /// Maps PanelAesType to a key size and builds a new helper. Any other non-empty string
        /// leaves keySize at 0. The raw IV is sent unframed and unencrypted, up to three times,
        /// stopping at the first send that reports Success.
        /// </summary>
        private void SendIV()
        {
            int keySize = 0;
            if (!String.IsNullOrEmpty(PanelAesType) && PanelAesType == "1- 128 bit")
            {
                keySize = 128;
            }
            else if (!String.IsNullOrEmpty(PanelAesType) && PanelAesType == "2-192 bit")
            {
                keySize = 192;
            }
            else if (!String.IsNullOrEmpty(PanelAesType) && PanelAesType == "3-256 bit")
            {
                keySize = 256;
            }

            CryptoHelperObject = new TelratixCryptoHelper(keySize);
            CryptoHelperObject.Initialize();  // Generate new IV

            byte[] initialVector = CryptoHelperObject.Iv;
            if (initialVector != null)
            {
                int attempts = 3;
                for (int i = 0; i < attempts; i++)
                {
                    var error = SocketError.NotSocket;
                    // This overload reports socket errors through error instead of throwing, which
                    // is what the retry loop tests.
                    _panelSocket.Send(initialVector, 0, initialVector.Length, SocketFlags.None, out error);
                    if (error == SocketError.Success)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// terStr becomes the index of the first line feed plus one, so it is 0 when no line feed
        /// is present. For example, a line feed at index 9 gives 10. Only the firmware and status
        /// commands return true; other replies are logged and return false, which makes
        /// SendAndReceive retry.
        /// </summary>
        private bool HandleReceivedResponse(byte[] inBuff)
        {
            bool returnValue = false;

            int terStr = Array.IndexOf(inBuff, (byte)0x0A);
            terStr = terStr + 1;
            byte[] DataPurse = new byte[terStr];
            Buffer.BlockCopy(inBuff, 0, DataPurse, 0, terStr);

            if (terStr > 0)
            {
                if (this.CurrentCommand == 0x42)
                {
                    //firmware
                    returnValue = true;
                }
                else
                    if (this.CurrentCommand == 0x2)
                {
                    NotifyDebugMessage("Status Read ack received.");
                    // The whole received buffer is parsed, not just the part up to the line feed;
                    // device is replaced only on this path, so a failed read keeps the previous
                    // value.
                    this.device = ProtocolHelper.ProcessStatusMessage(inBuff, inBuff.Length);
                    returnValue = true;
                }
                else
                {
                    NotifyDebugMessage("This data is valid , but not processed." + BitConverter.ToString(inBuff));
                }

            }
            else
            {
                NotifyDebugMessage(" *********** Unknwon data received. ****************** " + BitConverter.ToString(inBuff));

            }
            return returnValue;
        }
        /// <summary>
        /// Each data byte becomes two characters, its high and low nibbles each ORed with 0x30,
        /// giving '0'-'9' for 0-9 and ':'-'?' for 10-15. Frame layout: two address characters (the
        /// first also ORed with 0x40), '4','6', the data characters, two checksum characters, then
        /// '\n'.
        /// </summary>
        private byte[] CreatePanelMessage(int panelAddr, byte[] data, int length, string mehoddName)
        {
            byte[] outBuff = null;
            locPnlAddress = panelAddr;
            locCurrentAddress = panelAddr;
            Int32 outLen;
            byte checkSum = 0x00;
            // outLen is both the count of bytes summed into the checksum and the index where the
            // checksum is written.
            outLen = length * 2 + 4; /// 2 bytes for validation check and 2 bytes for address,STX
            //Fill Address

            // addrespackage sent across to panel
            outData[0] = (byte)((0x30 | ((panelAddr >> 4) & 0x0f)) | 0x40); //address high byte
            //|low byte
            outData[1] = (byte)(0x30 | (panelAddr & 0x0f)); //address low byte

            //STX
            outData[2] = (byte)'4';
            outData[3] = (byte)'6';

            //Add other bytes
            int k = 4;
            for (int i = 0; i < length; i++)
            {
                // Stops writing data characters once the shared buffer is full.
                if (k < outData.Length)
                {
                    outData[k++] = (byte)((0x30) | (data[i] >> 4 & 0xf));
                    outData[k++] = (byte)((0x30) | (data[i] & 0xf));
                }
            }
            //Calculate the sum
            for (int idx = 0; idx < outLen; idx++)
            {
                if (idx < outData.Length)
                    checkSum += outData[idx];
            }

            //Fill up the checksum
            //checksum is positioned in last 2 bytes, after - address, data, length
            if (outLen < outData.Length)
            {
                outData[outLen] = (byte)(0x30 | ((checkSum >> 4) & 0x0f));
                outData[outLen + 1] = (byte)(0x30 | (checkSum & 0x0f));
                //Add ETX
                outData[outLen + 2] = (byte)'\n';
                outData[outLen + 3] = (byte)0;
            }
            // outLen+3 ends the copy at the line feed, so the trailing 0 is never sent; the
            // example above yields a 9-byte frame.
            locOutDataLength = outLen + 3;

            //Copy output to New buffer.
            try
            {
                outBuff = new byte[locOutDataLength];
                System.Buffer.BlockCopy(outData, 0, outBuff, 0, locOutDataLength);
            }
            catch (Exception ex)
            {
                // On failure only the stack trace is logged and null is returned.
                NotifyDebugMessage(ex.StackTrace);
            }

            return outBuff;
        }
        private void SendCallback(IAsyncResult AR)
        {
            try
            {
                _panelSocket.EndSend(AR);
            }
            catch (Exception ex)
            {
                NotifyDebugMessage(ex.Message);
            }
        }
        /// <summary>
        /// The reflected method name "GetPanelStatus" turns on the Send/Receive hex logging in
        /// SendAndReceive; the socket is closed afterwards whatever the outcome.
        /// </summary>
        public void GetPanelStatus()
        {
            byte[] inCmd = new byte[1];
            var outBuff = PanelProtocol.FormatGetStatus(inCmd);
            SendAndReceive(outBuff, MethodBase.GetCurrentMethod().Name);
            DisConnect();
        }
        /// <summary>
        /// Stays null until the first accepted status reply.
        /// </summary>
        public PanelDevice device;
    }
}
