using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using VelriRex.BelmeTro.CommonCodes;

namespace VelriRex.BelmeTro.Netlink
{
    /// <summary>
    /// Represents a Telratix NetLink connection.
    /// </summary>
    public class NetLinkConnection : XPortConnection
    {
        /// <summary>
        /// Represents a method that is called back when a connection message needs to be processed
        /// </summary>
        /// <param name="message">The message to process</param>
        public delegate void ConnectionMessages(object sender, string message);

        private const string REQUEST_STS = "Request Status";

        /// <summary>
        /// Stages of one SendCommand run, in order; SendCommand's finally block reads this to
        /// decide whether it still has to disconnect.
        /// </summary>
        protected enum CurrentStatus { Unknown = 0, Connected = 1, SecurityCheck = 2, AttentionMode = 3, AuthenMode = 4, SendCommand = 5, CommandsDone = 6, Disconnected = 7 }

        #region Private Data
        private VelriRex.BelmeTro.CommonCodes.AlarmCommonCodes _alarmCommonCodes = new AlarmCommonCodes();
        private Queue<ThaQueueCommand> _commandQueue = new Queue<ThaQueueCommand>();

        /// <summary>
        /// Each attempt builds its authentication key fresh from the attention reply and
        /// PCSecurityCode, so nothing here is read.
        /// </summary>
        protected byte[,] fAuthKeyBlock1, fAuthKeyBlock2,
                          fAuthKeyBlock3, fAuthKeyBlock4;

        /// <summary>
        /// Both flags are cleared in handleOnDisconnect, so every new connection starts a new
        /// packet series.
        /// </summary>
        protected bool fFirstPacketSent, fLastPacketSent;

        protected CurrentStatus _currentStatus = CurrentStatus.Unknown;


        #endregion //Private Data

        public TelratixAuthenticationStatus AuthStatus { get; protected set; }

        public bool PassThruPacketAvailable { get; protected set; }

        /// <summary>
        /// Gets or sets the current response packet.
        /// </summary>
        public byte[] PassThruResponsePacket { get; set; }

        /// <summary>
        /// Get or sets the panel's PC security code
        /// </summary>
        public byte[] PCSecurityCode { get; protected set; }

        /// <summary>
        /// Get or sets the panel's Master Keypad program code
        /// </summary>
        public byte[] MasterProgramCode { get; private set; }

        /// <summary>
        /// Gets or sets the area status
        /// </summary>
        public byte AreaStatus { get; set; }

        #region Private Data
        private bool executingCmd;

        /// <summary>
        /// Gets whether another command is currently executing.
        /// </summary>
        public bool ExecutingCmd
        {
            get { return executingCmd; }
        }

        #endregion Private Data

        #region Events

        private ConnectionMessages connectionMessagesHandler;
        /// <summary>
        /// Lock-free add and remove: the handler is read, combined, then swapped in only if no
        /// other thread replaced it meanwhile; otherwise the loop retries with the newer value.
        /// </summary>
        public event ConnectionMessages OnConnectionMessages
        {
            add
            {
                ConnectionMessages ccmsgs2, ccmsgs1 = connectionMessagesHandler;
                do
                {
                    ccmsgs2 = ccmsgs1;
                    ConnectionMessages ccmsgs3 = (ConnectionMessages)System.Delegate.Combine(ccmsgs2, value);
                    ccmsgs1 = System.Threading.Interlocked.CompareExchange(ref connectionMessagesHandler, ccmsgs3, ccmsgs2);
                } while (ccmsgs1 != ccmsgs2);
            }
            remove
            {
                ConnectionMessages ccmsgs2, ccmsgs1 = connectionMessagesHandler;
                do
                {
                    ccmsgs2 = ccmsgs1;
                    ConnectionMessages ccmsgs3 = (ConnectionMessages)System.Delegate.Remove(ccmsgs2, value);
                    ccmsgs1 = System.Threading.Interlocked.CompareExchange(ref connectionMessagesHandler, ccmsgs3, ccmsgs2);
                } while (ccmsgs1 != ccmsgs2);
            }
        }

        /// <summary>
        /// Fires the OnConnectionMessages event
        /// </summary>
        /// <param name="message">The message to process</param>
        private void PostConnectionMessages(string message)
        {
            // Runs on the thread that is executing the command, so a slow handler delays the
            // command sequence.
            if (connectionMessagesHandler != null)
                connectionMessagesHandler(this, message);
        }

        #endregion

        #region Public Methods

        public void SetMasterProgramCode(byte[] code)
        {
            // Exactly six digits are needed because SendSecurityCheck reads indices 0 to 5 without
            // checking.
            if (code == null || code.Length != 6)
                throw new ArgumentOutOfRangeException();

            MasterProgramCode = code;
        }

        public void SetPCSecurityCode(byte[] code)
        {
            // Shorter input is ignored and any earlier code is kept; only the first three bytes
            // are stored.
            if (code == null || code.Length < 3)
                return;

            PCSecurityCode = new byte[] { code[0], code[1], code[2] };
        }

        public int PassThruResponseSize { get; protected set; }

        #endregion


        #region Constructor & Destructor
        /// <summary>
        /// NetLinkConnection Constructor
        /// </summary>
        /// <param name="networkAddress">IP address of the NetLink device</param>
        /// <param name="port">Socket Port number of the NetLink device [Default: 2001]</param>
        /// <param name="useEncryption">True: Encrypt all communication packets; False: Do not encryte packets [Recommended: True]</param>
        public NetLinkConnection(string networkAddress, int port, bool useEncryption)
            : base(networkAddress, port, useEncryption)
        {
            AuthStatus = TelratixAuthenticationStatus.NotAuthenticated;
            PassThruPacketAvailable = false;
        }
        #endregion Constructor & Destructor

        #region Pass Thru Methods


        /// <summary>
        /// Send an unprocessed packet to the panel after processing it with DLCS151
        /// </summary>
        /// <param name="pkt">The packet to send</param>
        /// <param name="pktSize">The size of the packet</param>
        /// <param name="lastPacket">True - last packet in message, otherwise False</param>
        /// <returns>True - Successful; otherwise False</returns>
        public bool SendEncodedPacket(byte[] pkt, int pktSize, bool lastPacket)
        {
            // Any earlier pass-through response is treated as stale once a new packet goes out.
            PassThruPacketAvailable = false;
            //! first 16 bytes are from the NetLin material; encoded information starts at position 16
            byte[] passThruPkt = MakeGenericPassThruPacket(pktSize);

            var tmpCC = new AlarmCommonCodes();

            bool[] oneBitArray = AlarmCommonCodes.InitArrayBits();
            // Element 0 marks the first packet of the series and element 1 the last; the first
            // packet only counts as sent after this call.
            oneBitArray[0] = (!fFirstPacketSent);     //starting the series
            oneBitArray[1] = lastPacket;              //ending the series

            passThruPkt[3] = AlarmCommonCodes.EncodeBitToByte(oneBitArray);

            // Once set, this stays true until disconnect.
            fLastPacketSent = fLastPacketSent || lastPacket;

            //add the encoded message
            for (int cnt = 0; cnt < pktSize; cnt++)
                passThruPkt[cnt + 16] = pkt[cnt];

            fFirstPacketSent = true;

            return sendDataToPanel(passThruPkt);
        }

        /// <summary>
        /// Initialize a packet header
        /// </summary>
        /// <param name="pktSize">Original message size</param>
        /// <returns>A byte array of the packet prepended with a PassThru header</returns>
        private byte[] MakeGenericPassThruPacket(int pktSize)
        {
            // The header is 16 bytes. Example: a 6-byte command encodes to 8 bytes, giving 24
            // bytes in all, so bytes 1 and 2 are 0x00 and 0x18.
            int encapDataSize = pktSize + 16;
            byte[] encapData = new byte[encapDataSize];
            xFillChar(ref encapData, encapDataSize, 0);

            //! used to identify responses from the module with the same netlink system id
            encapData[00] = 0x87;

            //! total size of the packet including the first 3 bytes.
            encapData[01] = (byte)(encapDataSize >> 8);
            // Big-endian 16-bit length; sizes above 65535 would not fit.
            encapData[02] = (byte)(encapDataSize & 0x00FF);

            return encapData;
        }
        #endregion Pass Thru Methods

        #region NetLinkMethods

        private bool SetDeviceInAttentionMode(out byte[] returnData)
        {
            // Set before sending so that a failure still leaves the stage visible to SendCommand.
            _currentStatus = CurrentStatus.AttentionMode;
            // The attention reply carries the dynamic keys that SendDeviceAuthentication needs at
            // offsets 10 and 11.
            byte[] attnCommand = NLModDataHelper.GetCommandForAttention();

            // attempt to send data 
            if (sendDataToPanel(attnCommand) == false)
            {
                returnData = null;
                return false;
            }

            // lastly wait for receive response with timeout
            returnData = WaitForData(16);

            // check return code: good return should be a 0x17 back
            return returnData != null && returnData[0] == 23;
        }

        // uses response from attention command to send dynamic security key 
        private bool SendDeviceAuthentication(byte[] acknowledgeData, out byte[] returnData)
        {
            // acknowledgeData must be the successful attention reply; bytes 10 and 11 are read as
            // key1 and key2.
            _currentStatus = CurrentStatus.AuthenMode;

            // create authentication request command, and send
            byte[] authCommand = GetCommandForAuthentication(acknowledgeData[10], acknowledgeData[11]);
            sendDataToPanel(authCommand);

            // confirm authentication
            returnData = WaitForData(16);

            if (returnData == null) // some kind of system exception has occurred
                return false;

            // 24 (0x18) is the accepted reply; anything else counts as a failure.
            if (returnData[0] == 24)
            {
                // good authentication
                AuthStatus = TelratixAuthenticationStatus.AuthGood;
                return true;
            }

            // bad authentication
            try
            {
                // Bit 0x02 of byte 3 signals lock-down. A reply shorter than 4 bytes throws here
                // and is silently treated as a plain failure.
                if ((returnData[3] & 0x02) == 0x02)
                {
                    string sMsg = "Access denied!" + Environment.NewLine;
                    sMsg += "NL-Mod reports that it is in security lock down!" + Environment.NewLine;
                    sMsg += "After 3 unsuccessful attempts, with an incorrect PC Security Key, the NL-Mod will deny access for 100 minutes. ";
                    sMsg += "Please wait 100 minutes and re-try.";
                    DoStatusUpdate(sMsg);
                }
            }
            catch { } // suppress errors

            return false;
        }

        // creates an authenication string based on security id's and dynamic keys from device
        private byte[] GetCommandForAuthentication(byte key1, byte key2)
        {
            AuthFields authFields = new AuthFields();
            AuthKey authKey = new AuthKey() { byt0 = key1, byt1 = key2 };

            // The table is set up again on every call, before the key is derived from it.
            NLModDataHelper.SetAuthenticationTable();
            NLModDataHelper.GetAuthenticationKey(authKey, PCSecurityCode, ref authFields);

            return NLModDataHelper.GetCommandForAuthentication(authFields);
        }

        protected override void handleOnDisconnect()
        {
            base.handleOnDisconnect();
            fFirstPacketSent = false;
            fLastPacketSent = false;
        }

        #region Packet Encoding/Decoding methods

        /// <summary>
        /// Format: seed byte, XOR-scrambled body, then the checksum byte. Returns the body length,
        /// or -1 when the input is too short or the checksum does not match; outPkt is still filled
        /// in the mismatch case.
        /// </summary>
        protected int decodePacket(byte[] inPkt, out byte[] outPkt, int inSize)
        {
            outPkt = null;

            if (inSize <= 2)
            {
                return -1;
            }

            int outSize = inSize - 2;

            outPkt = new byte[outSize]; // length of inPkt;
            // start checksum out at 1; instead of 0; as 0; is considered; fixed; the carraige return for decoding; next
            int chkSum = 1;
            // The seed byte does two jobs: it is the key step and it goes into the checksum. With
            // seed 5, chkSum starts at 6 and the key starts at 0x3A, then grows by 5 per byte.
            byte b = inPkt[0];
            byte bt = b;
            chkSum = (chkSum + bt) & 0xFF;

            int keyByte = (bt + 0x35) & 0xFF;

            for (int cntr = 0; cntr < outSize; cntr++)
            {
                b = inPkt[cntr + 1];
                outPkt[cntr] = Convert.ToByte(b ^ keyByte);
                chkSum = (chkSum + outPkt[cntr]) & 0xFF;
                keyByte = (keyByte + bt) & 0xFF;
            }

            // Example, matching encodePacket: {05 1B 18} decodes to {21}. The checksum is
            // 6+0x21=0x27, the key becomes 0x3F, and 0x18^0x3F=0x27, so the packet passes.
            b = inPkt[inSize - 1];
            bt = (byte)(b ^ keyByte);

            //integrity check
            if (bt != chkSum)
                outSize = -1;

            return outSize;
        }

        protected byte[] decodePacket(byte[] inPkt)
        {
            if (inPkt == null || inPkt.Length == 0)
                return null;

            byte[] outPkt;
            int outSize = decodePacket(inPkt, out outPkt, inPkt.Length);

            // A null result covers a short input, a checksum mismatch and a 3-byte input whose
            // body would be empty.
            return (outSize > 0) ? outPkt : null;
        }

        /// <summary>
        /// The output is two bytes longer than the input: seed 5, the body XORed with a key that
        /// starts at 0x3A and grows by 5 per byte, then the checksum XORed with the next key.
        /// Example: {21} becomes {05 1B 18}.
        /// </summary>
        protected int encodePacket(byte[] inPkt, out byte[] outPkt, int inSize)
        {
            outPkt = null;

            if (inSize <= 0)
            {
                return -1;
            }

            int outSize = inSize + 2;
            outPkt = new byte[outSize];

            byte b, sum;
            byte bt = 5;
            outPkt[0] = bt;

            int keyByte = (bt + 0x35) & 0xFF;
            // The checksum includes the seed plus one, so decodePacket, which starts at 1 and adds
            // the seed, arrives at the same value.
            sum = Convert.ToByte((bt + 1) & 0xFF);

            for (int i = 0; i < inSize; i++)
            {
                b = inPkt[i];
                sum = Convert.ToByte((sum + b) & 0xFF);
                var x = Convert.ToByte(inPkt[i] ^ keyByte);
                outPkt[i + 1] = x;
                keyByte = (keyByte + bt) & 0xFF;
            }

            b = sum;
            // This doubled sum is never written, so only b goes out as the checksum.
            sum = Convert.ToByte((sum + b) & 0xFF);
            var c = Convert.ToByte(b ^ keyByte);
            outPkt[inSize + 1] = c;

            return outSize;
        }

        protected byte[] encodePacket(byte[] inPkt)
        {
            if (inPkt == null || inPkt.Length == 0)
            {
                return null;
            }

            byte[] outPkt;
            int outSize = this.encodePacket(inPkt, out outPkt, inPkt.Length);
            if (outSize > 0)
            {
                return outPkt;
            }
            else
            {
                return null;
            }
        }
        #endregion Packet Encoding/Decoding methods

        /// <summary>
        /// pktSize must be at least 16, the header length. The area status is byte 6 of the decoded
        /// body; it is left unchanged when decoding fails.
        /// </summary>
        protected void ProcessStatusResponse(byte[] pkt, int pktSize)
        {
            int dataSize = pktSize - 16;
            byte[] data = new byte[dataSize];
            Buffer.BlockCopy(pkt, 16, data, 0, dataSize);

            byte[] decoded = decodePacket(data);

            if (decoded != null)
                AreaStatus = decoded[6];
        }

        protected void Reset()
        {
            // send to park
            AuthStatus = TelratixAuthenticationStatus.NotAuthenticated;
            PassThruPacketAvailable = false;

            // Passes null as the argument.
            if (OnMarkPanelAsIdle != null)
                OnMarkPanelAsIdle(null);
        }

        /// <summary>
        /// MasterProgramCode must have been set first, or the indexing below throws. The reply is
        /// read by the caller, not here.
        /// </summary>
        protected bool SendSecurityCheck()
        {
            var pkt = new byte[12];

            InProcessing = false;
            _currentStatus = CurrentStatus.SecurityCheck;

            //!prepare the char string for the password
            pkt[0] = 0x1A; // security string to door
            pkt[1] = (byte)0x06;

            pkt[2] = 0;
            pkt[3] = 0;
            pkt[4] = 0;
            pkt[5] = 0;

            pkt[6] = PreProcessMasterCodeDigit(MasterProgramCode[0]);
            pkt[7] = PreProcessMasterCodeDigit(MasterProgramCode[1]);
            pkt[8] = PreProcessMasterCodeDigit(MasterProgramCode[2]);
            pkt[9] = PreProcessMasterCodeDigit(MasterProgramCode[3]);
            pkt[10] = PreProcessMasterCodeDigit(MasterProgramCode[4]);
            pkt[11] = PreProcessMasterCodeDigit(MasterProgramCode[5]);

            return SendPacket(pkt, 12, false);
        }

        private byte PreProcessMasterCodeDigit(byte code)
        {
            //!prepare the char string for the password
            //!replace 0 by an 'A'
            if (code == 0)
                return 10;

            return code;
        }

        /// <summary>
        /// The last packet of the series; it sets the last-packet flag in the header.
        /// </summary>
        protected void SendCommandsComplete()
        {
            byte[] pkt = new byte[6];

            InProcessing = false;

            _currentStatus = CurrentStatus.CommandsDone;

            pkt[00] = 0x21; // commands complete

            pkt[01] = 0;
            pkt[02] = 0;
            pkt[03] = 0;
            pkt[04] = 0;
            pkt[05] = 0;
            SendPacket(pkt, 6, true);
        }

        /// <summary>
        /// Takes an unprocessed packet, processes it with DLCS151 and send it to the panel
        /// </summary>
        /// <param name="pkt">The packet to send</param>
        /// <param name="pktSize">The size of the packet</param>
        /// <param name="lastPacket">True - last packet in message, otherwise False</param>
        /// <returns>True - Successful; False - Error sending command</returns>
        protected bool SendPacket(byte[] pkt, int pktSize, bool lastPacket)
        {
            byte[] encodedPkt = null;
            InProcessing = false;

            int encodedPktSize = encodePacket(pkt, out encodedPkt, pktSize);
            if (encodedPktSize <= 0)
                return false;

            return SendEncodedPacket(encodedPkt, encodedPktSize, lastPacket);
        }


        protected void SendGenericPanelCommand(byte cmd1, byte cmd2, byte cmd3, byte cmd4, string strDesc)
        {
            var pkt = new byte[6];

            pkt[0] = 0x19; // multi command to door

            // Only a status request sets the status-enabled opcode; it is matched on the exact
            // description text.
            if (strDesc == REQUEST_STS)
                pkt[0] = 0x39; // multi command to door with status enabled

            pkt[01] = 0;
            pkt[02] = cmd1;
            pkt[03] = cmd2;
            pkt[04] = cmd3;
            pkt[05] = cmd4;
            SendPacket(pkt, 6, false);
        }

        #region Command Handlers

        public bool armArea(int iAreaNum, int iUserNum)
        {
            // The user number must fit in a byte or Convert.ToByte throws OverflowException; the
            // same goes for the area mask.
            return ExecuteCommand( 1, Convert.ToByte(iUserNum), AlarmCommonCodes.makeAreaBitMask(iAreaNum), 0x80, "Arm Area");
        }

        public bool disarmArea(int iAreaNum, int iUserNum)
        {
            return ExecuteCommand( 3, Convert.ToByte(iUserNum), AlarmCommonCodes.makeAreaBitMask(iAreaNum), 0x80, "Disarm Area");
        }

        public bool armAreas(int bAreas, int iUserNum)
        {
            // bAreas is already a bitmask and must lie in 0..255.
            return ExecuteCommand( 1, Convert.ToByte(iUserNum), Convert.ToByte(bAreas), 0x80, "Arm Areas");
        }

        public bool disarmAreas(int bAreas, int iUserNum)
        {
            return ExecuteCommand( 3, Convert.ToByte(iUserNum), Convert.ToByte(bAreas), 0x80, "Disarm Area");
        }

        public bool ToggleBurgOutput()
        {
            return ExecuteCommand( 0, 0, 0, 0x82, "Burg Toggle");
        }

        public bool TurnAuxOutputOff()
        {
            return ExecuteCommand( 0, 3, 0, 0x80, "Aux Off");
        }

        public bool TurnAuxOutputOn()
        {
            return ExecuteCommand( 0, 3, 0, 0x81, "Aux On");
        }

        public bool TurnBurgOutputOff()
        {
            return ExecuteCommand( 0, 0, 0, 0x80, "Burg Off");
        }

        public bool TurnBurgOutputOn()
        {
            return ExecuteCommand( 0, 0, 0, 0x81, "Burg On");
        }

        public bool TurnFireOutputOff()
        {
            return ExecuteCommand( 0, 1, 0, 0x80, "Fire Off");
        }

        public bool TurnFireOutputOn()
        {
            return ExecuteCommand( 0, 1, 0, 0x81, "Fire On");
        }

        public bool TurnRelayOff(byte iRelayNum)
        {
            // The high bit marks the relay form; the relay number is ORed into the low bits.
            return ExecuteCommand( 0, Convert.ToByte(0x80 | iRelayNum), 0, 0x80, string.Format("Relay  {0} Off", Convert.ToString(iRelayNum)));
        }

        public bool TurnRelayOn(byte iRelayNum)
        {
            return ExecuteCommand( 0, Convert.ToByte(0x80 | iRelayNum), 0, 0x81, string.Format("Relay  {0} On", Convert.ToString(iRelayNum)));
        }

        public bool TurnResetOutputOff()
        {
            return ExecuteCommand(0, 2, 0, 0x80, "Reset Off");
        }

        public bool TurnResetOutputOn()
        {
            return ExecuteCommand( 0, 2, 0, 0x81, "Reset On");
        }

        public bool RequestStatus()
        {
            return ExecuteCommand(0, 0x08, 0, 0, REQUEST_STS);
        }

        /// <summary>
        /// Reports what ProcessCommands returns, and blocks until the retries are
        /// done.
        /// </summary>
        private bool ExecuteCommand(byte cmd1, byte cmd2, byte cmd3, byte cmd4, string strDesc)
        {
            return ProcessCommands( cmd1, cmd2, cmd3, cmd4, strDesc);
        }

        /// <summary>
        /// Process a request to send a command to the NLMod device.
        /// </summary>
        /// <param name="cmd1">Command Byte 1</param>
        /// <param name="cmd2">Command Byte 2</param>
        /// <param name="cmd3">Command Byte 3</param>
        /// <param name="cmd4">Command Byte 4</param>
        /// <param name="strDesc">User readable description</param>
        private bool ProcessCommands(byte cmd1, byte cmd2, byte cmd3, byte cmd4, string strDesc)
        {
            bool commandSent = false;
            executingCmd = true;

            // Up to 13 attempts with a 5-second pause after each failure, so about 65 seconds of
            // sleeping in the worst case. A status request gives up after its 4th failure.
            for (short i = 0; i <= 12; i++)
            {
                if (SendCommand(cmd1, cmd2, cmd3, cmd4, strDesc))
                {
                    commandSent = true;
                    break;
                }
                else
                {
                    if ((i >= 3) && (strDesc == REQUEST_STS))
                    {
                        break;
                    }
                    Thread.Sleep(5000);
                }
            }

            executingCmd = false;
            return commandSent;
        }

        /// <summary>
        /// The sequence is connect, attention, authentication, panel security check, the command,
        /// commands complete, then disconnect; each step runs only if the one before succeeded.
        /// Exceptions are swallowed and count as a failed attempt.
        /// </summary>
        private bool SendCommand(byte cmd1, byte cmd2, byte cmd3, byte cmd4, string strDesc)
        {
            string strMsg = string.Format(" ( {0} ) ", strDesc);

            try
            {
                PostConnectionMessages(" > Connecting to NL-Mod..." + strMsg);

                bool ret = connectToDevice();

                if (ret)
                {
                    _currentStatus = CurrentStatus.Connected;
                    byte[] returnData = null;

                    PostConnectionMessages(" > Sending Attention...");

                    ret = SetDeviceInAttentionMode(out returnData);

                    if (ret)
                    {
                        PostConnectionMessages(" > Sending Authentication...");
                        byte[] returnData2 = null;
                        ret = SendDeviceAuthentication(returnData, out returnData2);

                        if (ret)
                        {
                            PostConnectionMessages(" > Sending Panel Security Check...");
                            ret = SendSecurityCheck();

                            if (ret)
                            {
                                var tmp = WaitForData(16);

                                // panel security accepted
                                if (tmp != null && tmp[0].Equals((byte)0x1C))
                                {
                                    // send command
                                    PostConnectionMessages(" > Sending command..." + strMsg);
                                    _currentStatus = CurrentStatus.SendCommand;
                                    SendGenericPanelCommand(cmd1, cmd2, cmd3, cmd4, strDesc);

                                    tmp = WaitForData(16);

                                    // status back in 0x1c message
                                    if (tmp != null && tmp[0].Equals((byte)0x1C))
                                    {
                                        // the area state comes back with the first status message
                                        if (tmp.Length == 56)
                                            ProcessStatusResponse(tmp, tmp.Length);

                                        PostConnectionMessages(" > Sending CommandsComplete..." + strMsg);

                                        SendCommandsComplete();

                                        // wait for ack back
                                        tmp = WaitForData(16);

                                        // increment command success
                                        if (tmp != null && tmp[0].Equals((byte)0x1C))
                                        {
                                            PostConnectionMessages(" > Disconnect from NL-Mod." + strMsg);
                                            disconnectFromDevice();
                                            // Marking Disconnected keeps the finally block from
                                            // disconnecting a second time.
                                            _currentStatus = CurrentStatus.Disconnected;

                                           if (OnMarkPanelAsIdle != null)
                                                OnMarkPanelAsIdle(null);

                                            return true;
                                        }
                                    }
                                }

                            } // end if PC security check
                        }
                        else
                            AuthStatus = TelratixAuthenticationStatus.AuthBad;
                    } // end if attended			
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Every path except full success ends up here disconnected, including thrown
                // exceptions.
                if (_currentStatus != CurrentStatus.Disconnected)
                {
                    PostConnectionMessages(" > Disconnect from NL-Mod." + strMsg);
                    disconnectFromDevice();
                }
            }

            return false;
        }
        #endregion Command Handlers

        #endregion NetLinkMethods
    }
}
