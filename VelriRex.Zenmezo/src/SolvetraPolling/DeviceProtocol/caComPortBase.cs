/*
 * Drives one polled communication port that exchanges framed command and response packets with a
 * list of panels over an IDeviceConnection. SendMessage resets receive state through InitXmit,
 * frames and writes the packet in CreatePanelMessage, using the ASCII nibble layout or the binary
 * layout chosen by locBinaryMode, and then arms a one-shot response timer. Callers then poll
 * GetPanelResponse or GetPanelMessage. These pull bytes through locPanelConnection_DataAvailable
 * until a newline ends the frame, verify its checksum, decode address, response, command and
 * status, and map CheckPanelResponse's code to a PanelResponse. The receive fields are shared by
 * these methods under the static LockCtrl, which every instance shares. Debug traces go to the
 * database log and to the static OnNotifyDebugMessage event, filtered by the static LogComPort,
 * LogPanelNumber and LogPollingData settings.
 */
using System;
using System.Linq;
using System.Text;
using VelriRex.Cbl;
using VelriRex.KnownObjects;
using System.Timers;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.Zenmezo.TransactionModule;
using VelriRex.Zenmezo.SolvetraPolling.DeviceConnection;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;

namespace VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol
{
    public abstract class caComPortBase : IComPortInterface
    {
        #region private fields
        private AlertProcessor locAlertProcessor = new AlertProcessor();
        /// <summary>
        /// Holds the last framed outgoing packet, which ResendLastMessage writes again unchanged,
        /// so it must keep its contents until the next SendMessage. A payload of n bytes needs 2n+8
        /// bytes here in ASCII mode (header, characters, checksum, newline, trailing zero) and n+5
        /// bytes in binary mode.
        /// </summary>
        private byte[] outData = new byte[2100];
        /// <summary>
        /// Raw characters of the frame being received, appended at offset locTotalRecv.
        /// locPanelConnection_DataAvailable refuses any chunk that would bring the total to 255 or
        /// more, so a frame always fits in these 256 bytes.
        /// </summary>
        private byte[] locRawBuff = new byte[0x100];
        /// <summary>
        /// Scratch buffer for a single Read call, which never asks for more than 128 bytes.
        /// </summary>
        private byte[] locInBytes = new byte[0x100];
        /// <summary>
        /// Decoded frame bytes. In ASCII mode each character pair becomes one byte; in binary mode
        /// it holds raw bytes 0 and 1 followed by the bytes after the length field. Positions 0 to
        /// 4 are read back as marker, panel address, response type, echoed command and status.
        /// </summary>
        private ResponseBuff locComBuff = new ResponseBuff(0xff);
        /// <summary>
        /// Set when a complete frame has been assembled. InitXmit clears it before each
        /// transmission, and CheckPanelResponse clears it once it evaluates a response-type-2 frame
        /// whose code is 1, 3 or 5. Write it through EotReceived so the event fires.
        /// </summary>
        private bool locEotReceived;

        /// <summary>
        /// True only when the last completed frame's checksum worked out to zero and its first
        /// decoded byte was 0x46. CheckPanelResponse returns 3 whenever it is false.
        /// </summary>
        private Boolean locChkSum;
        private Boolean locHasApb;
        private Boolean locSuspendProc;
        /// <summary>
        /// Command byte of the packet in flight, which is compared against the command echoed in
        /// the response. InitXmit clears it unless resending, and GetPanelMessage clears it when it
        /// evaluates a frame.
        /// </summary>
        private byte locCurrentCommand;
        /// <summary>
        /// Count of characters received so far for the current frame. It is reset to zero by
        /// InitXmit and after each completed frame, so chunks are never added twice.
        /// </summary>
        private int locTotalRecv;
        private bool _eof;       
        
        private int locComErrorCount;
        private bool locComFailed;

        /// <summary>
        /// LockCtrl is static, so it serializes response evaluation and receive-state resets across
        /// every port instance, not just this one.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources")]
        private static object LockCtrl = new Object();
        private PanelArrayCollection locPanelCollection = new PanelArrayCollection();
        /// <summary>
        /// Set whenever the poll timer is started or restarted, and cleared by CheckPanelResponse
        /// for response type 2. While it stays set, GetPanelResponse reports More rather than
        /// TimeOut after the timer stops.
        /// </summary>
        protected bool locWaitTimerStarted;
        /// <summary>
        /// Becomes RespWait when a packet expecting a reply is written. Returns to Idle when a
        /// frame is evaluated or a write fails.
        /// </summary>
        protected Miscellaneous.PollState locPollState;
        /// <summary>
        /// Number of outData bytes written for the last packet; in ASCII mode this excludes the
        /// trailing zero.
        /// </summary>
        private int locOutDataLength;

        /// <summary>
        /// locResponse and locStatus are bytes 2 and 4 of the last decoded frame, and
        /// CheckPanelResponse builds its result code from them.
        /// </summary>
        private int locResponse;
        private byte locStatus;
        private int locComPort;
        private bool locNoPolling;
        private short _commTimeout = 2000;
        /// <summary>
        /// Raw received length, kept equal to locTotalRecv while a frame arrives. It is not reset
        /// when the frame completes, so traces can still render the last frame; InitXmit resets it.
        /// </summary>
        private int locRawLength;
        private int locCommType;
        /// <summary>
        /// Guards _pktCount updates. The lock is static, so all instances share it even though each
        /// keeps its own count.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1802")]
        private static Object pktLock = new Object();

        /// <summary>
        /// SendMessage sets this in debug mode, and it is cleared once a response or a timeout with
        /// partial data has been traced. Each sent packet therefore produces at most one response
        /// trace from GetPanelResponse.
        /// </summary>
        private Boolean isDebug;
        #endregion private fields
        #region protected fields
        protected IDeviceConnection locPanelConnection;
        protected bool locBinaryMode;
        /// <summary>
        /// locPanelIndex is the cursor into locPanelCollection shared by CurrentPanel, NextPanel,
        /// the indexer, RemovePanel and PanelFromAddr; several of these getters move it.
        /// </summary>
        protected int locPanelCount;
        protected int locPanelIndex;
        public PanelBase locTgtPanel;
        #endregion protected fields
        #region internal fields
        /// <summary>
        /// Command byte echoed in the last response (byte 3 of locComBuff). CheckPanelResponse
        /// accepts it when it equals locCurrentCommand or is 0x1F.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1707:IdentifiersShouldNotContainUnderscores")]
        internal int locCmd;
        /// <summary>
        /// One-shot timer created lazily by StartPollTimer. Its Enabled flag is the response-wait
        /// state that WaitTimerRunning reads.
        /// </summary>
        private Timer locPollTimer;
        /// <summary>
        /// CreatePanelMessage stores the target address here, and each completed response
        /// overwrites it with its byte 1. After a reply it therefore holds the responding panel's
        /// address.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1707:IdentifiersShouldNotContainUnderscores")]
        internal int locPnlAddress;
        #endregion internal fields

        #region public fields
        private ComServerBusinessLayer csbl;
        /// <summary>
        /// Static trace filter shared by all ports. A non-zero LogComPort restricts traces to that
        /// port; otherwise a non-zero LogPanelNumber restricts them to that panel; when both are
        /// zero, every port is traced.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public static int LogPanelNumber = 0;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public static int LogComPort = 0;
        #endregion public fields

        #region public events
        /// <summary>
        /// Static event, so one handler receives debug text from every port; the sender argument
        /// tells the ports apart.
        /// </summary>
        public static event DebugMessageCallbackEventHandler OnNotifyDebugMessage;
        /// <summary>
        /// When false, traces of command 0x1E packets and of responses whose text contains
        /// "&gt;054" are suppressed. GetPanelResponse's response trace and SendCorruptMsgToGUI's
        /// notification are also skipped entirely.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public static bool LogPollingData = false;
        private short _currentPollDelay;
        private short _prePollDelay;
        private QueryParamList paramLst;
        /// <summary>
        /// Derived ports must supply these two operations; the code here does not call them itself.
        /// </summary>
        public abstract void ServiceNonPolledPanel(PanelBase tgtPanel, Boolean keepAlive);
        public abstract int ServiceIdleState(PanelBase tgtPanel);
        /// <summary>
        /// Completed-frame counter. IncrementPktCount keeps it between 1 and 65001 once counting
        /// starts.
        /// </summary>
        private long _pktCount;
        /// <summary>
        /// Raised with null sender and arguments each time EotReceived changes from false to true,
        /// that is, once per completed frame.
        /// </summary>
        public event EventHandler<EventArgs> OnEOTRecieved;
        #endregion
        #region Private function
        /// <summary>
        /// A value is stored only when it differs, and the event fires only on a false-to-true
        /// transition; setting true twice raises it once.
        /// </summary>
        public bool EotReceived
        {
            get
            {
                return locEotReceived;
            }
            set
            {
                if (locEotReceived != value)
                {
                    locEotReceived = value;
                    if ((locEotReceived == true) && (OnEOTRecieved != null))
                        OnEOTRecieved(null, null);
                }
            }
        }
        /// <summary>
        /// Called once per completed frame, and the wrap check runs before the increment. For
        /// example, 65000 becomes 65001; the next call sees 65001 above the limit, resets to 0 and
        /// increments to 1.
        /// </summary>
        public void IncrementPktCount()
        {
            lock (pktLock)
            {
                if (_pktCount > 65000)
                {
                    _pktCount = 0;
                }
                _pktCount++;
            }
        }

        public long PktCount
        {
            get { return _pktCount; }
            // Assigning replaces the count under pktLock; later increments continue from the
            // assigned value and wrap the same way.
            set
            {
                lock (pktLock)
                {
                    _pktCount = value;
                }
            }
        }
        private Boolean _assigned;

        public ComServerBusinessLayer csblLog
        {
            set { csbl = value; }
        }
        public PanelArrayCollection PanelList
        {
            get { return locPanelCollection; }
        }

        /// <summary>
        /// last panel command
        /// </summary>
        public int TheCommand
        {
            get { return locCurrentCommand; }
        }
        /// <summary>
        /// disables or enables polling
        /// </summary>
        public Boolean NoPolling
        {
            get { return locNoPolling; }
            set { locNoPolling = value; }
        }
        /// <summary>
        /// indicates whether NBUS has been assigned to the port
        /// </summary>
        public Boolean Assigned
        {
            get { return _assigned; }
            set { _assigned = value; }
        }
        /// <summary>
        /// the amount of time to wait between polls
        /// </summary>
        public short CurrentPollDelay
        {
            get { return _currentPollDelay; }
            set { _currentPollDelay = value; }
        }
        /// <summary>
        /// the amount of time to wait between characters on the port
        /// </summary>
        public short CommTimeout
        {
            get { return _commTimeout; }
            set { _commTimeout = value; }
        }

        /// <summary>
        /// the amount of time to wait between polls
        /// </summary>
        public short PrePollDelay
        {
            get { return _prePollDelay; }
            set { _prePollDelay = value; }
        }
        /// <summary>
        /// TCP or Serial Port
        /// </summary>
        public int CommType
        {
            get { return locCommType; }
            set { locCommType = value; }
        }
        bool _langCultureInit = false;
        #endregion
        #region public functions

        /// <summary>
        /// The first read applies the culture from the stored global setting and flushes the
        /// language cache before returning the processor. Later reads return it directly.
        /// </summary>
        public AlertProcessor AlertProcessor 
        { 
            get 
            {
                if (!_langCultureInit)
                {
                    SetLanguageCulture();
                }

                return locAlertProcessor; 
            }
        }

        /// <summary>
        /// return a panel based on the index
        /// </summary>
        public PanelBase CurrentPanel
        {
            // An out-of-range cursor, for example after RemovePanel took the last entry or
            // PanelFromAddr found nothing, is reset to 0 when the list has entries. Reading this
            // property can therefore move the cursor. With an empty list it returns null and
            // leaves the cursor alone.
            get
            {
                if ((locPanelIndex < locPanelCollection.Count) && (locPanelIndex > -1))
                    return locPanelCollection[locPanelIndex];
                else
                {
                    if (locPanelCollection.Count > 0)
                    {
                        locPanelIndex = 0;
                        return locPanelCollection[0];
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// determines whether to suspend the processing thread.
        /// </summary>
        public Boolean SuspendProcessing
        {
            get { return locSuspendProc; }
            set { locSuspendProc = value; }
        }

        /// <summary>
        /// return a panel with the specified index
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public PanelBase this[int Index]
        {
            // Reading a valid index also moves the shared cursor to it, so CurrentPanel and
            // NextPanel continue from there. An out-of-range index returns null and leaves the
            // cursor unchanged.
            get
            {
                if ((Index < locPanelCollection.Count) && (Index > -1))
                {
                    locPanelIndex = Index;
                    return locPanelCollection[Index];
                }
                return null;
            }
        }
        /// <summary>
        /// returns the number of panels in the panel list
        /// </summary>
        public int PanelCount
        {
            get { return this.PanelList.Count; }
        }
        /// <summary>
        /// the number of the last responding panel
        /// </summary>
        public int RespondingPanel
        {
            get { return locPnlAddress; }
        }
        /// <summary>
        /// communications error counter
        /// </summary>
        public int ComErrorCount
        {
            get { return locComErrorCount; }
            set { locComErrorCount = value; }
        }
        /// <summary>
        /// communications failed flag
        /// </summary>
        public bool ComFailed
        {
            get { return locComFailed; }
            set { locComFailed = value; }
        }

        public Boolean DaisyChain { get; set; }

        /// <summary>
        /// closes the local connection
        /// </summary>
        public void CloseConnection()
        {
            locPanelConnection.CloseConnection();
        }
        /// <summary>
        /// flags whether any panels in the network have APBs assigned
        /// </summary>
        public Boolean HasApb
        {
            get { return locHasApb; }
            set { locHasApb = value; }
        }
        /// <summary>
        /// the index of the currently selected panel
        /// </summary>
        public int PanelIndex
        {
            get { return locPanelIndex; }
        }
        /// <summary>
        /// remove the current panel from the list
        /// </summary>
        public void RemovePanel()
        {
            // The cursor is left unchanged, so it now points at the panel that followed the
            // removed one, or past the end. In the second case CurrentPanel resets it to 0 and
            // NextPanel wraps it to 0.
            if (locPanelIndex < locPanelCollection.Count)
                locPanelCollection.RemoveAt(locPanelIndex);
        }
        /// <summary>
        /// used to set or read the network's communications state
        /// </summary>
        public PollState PollState
        {
            get { return locPollState; }
            set { locPollState = value; }
        }
        /// <summary>
        /// transactions structure.
        /// </summary>
        public XactRec PanelData
        {
            get { return (XactRec)this.locComBuff; }
        }
        /// <summary>
        /// returns the next panel in the list
        /// </summary>
        public PanelBase NextPanel
        {
            get
            {
                // Advances the cursor, then wraps: with three panels and the cursor at 2 it moves
                // to 0, and from a value at or past the end it also lands on 0. With an empty list
                // the cursor is untouched and null is returned.
                if (locPanelCollection.Count > 0)
                {
                    locPanelIndex++;
                    if (locPanelIndex >= locPanelCollection.Count)
                        locPanelIndex = 0;
                    return locPanelCollection[locPanelIndex];
                }
                return null;
            }
        }
        /// <summary>
        /// checks the local connection to see if there are any responses from the selected panel
        /// </summary>
        /// <returns></returns>
        public PanelResponse GetPanelMessage()
        {
            // GetPanelResponse runs first; it reads data and may already evaluate a completed
            // frame. The frame is evaluated again here only if EotReceived is still set
            // afterwards, meaning CheckPanelResponse left it flagged. Here code 8 maps to Data,
            // and any code without a case keeps GetPanelResponse's result.
            const int _none = 8;
            const int _done = 1;
            const int _data = 5;
            const int _error = 3;
            
            PanelResponse response = 0;

            response = GetPanelResponse();

            lock (LockCtrl)
            {
                if (EotReceived)
                {
                    locCurrentCommand = 0;
                    switch (CheckPanelResponse())
                    {
                        case _done:
                            // done response is used for Xac 01 responces where there's no 
                            // information available from the panel
                            response = PanelResponse.Done;
                            break;
                        case _data:
                            response = PanelResponse.Data;
                            break;
                        case _none:
                            response = PanelResponse.Data;
                            break;
                        case _error:
                            response = PanelResponse.Error;
                            break;
                        case 6:
                            response = PanelResponse.Overflow;
                            break;
                    }
                    // Evaluating a frame ends the wait, so the poll state returns to Idle whatever
                    // the code was.
                    locPollState = PollState.Idle;
                    if (Miscellaneous.SystemSettings.DebugMode == true)
                    {
                        // Clearing isDebug stops GetPanelResponse from tracing this frame again.
                        // In binary mode the raw bytes are appended as two-digit hex with no
                        // separators.
                        isDebug = false;
                        if (paramLst != null)
                        {
                            string tmpDescription = Convert.ToString(locComPort) + "-" +
                                               Convert.ToString(locPnlAddress);
                            if (!locBinaryMode)
                            {
                                tmpDescription += ParseResponse();

                            }
                            else
                            {
                                for (var i = 0; i < locRawLength; i++)
                                {
                                    tmpDescription += locRawBuff[i].ToString("X2");
                                }

                            }
                            paramLst.Item("@Description").ParamValue = tmpDescription;
                            csbl.InsertIntoLog(ref paramLst);
                            NotifyDebugMessage("GetPanelMessage : " + tmpDescription);
                        }
                    }

                }

            }

            return response;
        }
        /// <summary>
        /// Reads the data available on the local connection and evaluates the response of the selected panel
        /// </summary>
        /// <returns>PanelResponse</returns>
        public PanelResponse GetPanelResponse()
        {
            const int _none = 8;
            const int _done = 1;
            const int _data = 5;
            const int _error = 3;

            PanelResponse response = PanelResponse.More;


            // Reading and frame assembly happen here, before LockCtrl is taken. nb is the raw
            // length, 0 when nothing is waiting, 128 after a flush, or 255 when a chunk would
            // overflow the buffer.
            int nb = locPanelConnection_DataAvailable();

            lock (LockCtrl)
            {
                // _eof records whether a frame was complete on entering the lock.
                // CheckPanelResponse may clear EotReceived before the address check below.
                _eof = EotReceived;
                if (EotReceived)
                {
                    switch (CheckPanelResponse())
                    {
                        case _done:
                            // done response is used for Xac 01 responses where there's no 
                            // information available from the panel
                            response = PanelResponse.Done;
                            break;
                        case _data:
                            response = PanelResponse.Done;
                            break;
                        case _none:
                            response = PanelResponse.Data;
                            break;
                        case _error:
                            response = PanelResponse.Error;
                            break;
                        case 6:
                            response = PanelResponse.Overflow;
                            break;
                    }
                    // On an encrypted connection, a failed checksum overrides whatever code
                    // CheckPanelResponse returned and is reported as Corrupted. On a plain
                    // connection it stays Error (code 3).
                    if (locChkSum == false && locPanelConnection.Encrypted == true)
                    {
                        SendCorruptMsgToGUI();
                        response = PanelResponse.Corrupted;
                    }
                    locPollState = PollState.Idle;
                }
                else if (!(WaitTimerRunning) && !EotReceived)
                {
                    // Reached only after the timer has stopped without a complete frame. Address 0
                    // gives None, and an encrypted connection whose read returned 255 gives
                    // Corrupted. Otherwise the result is More while locWaitTimerStarted is still
                    // set, and TimeOut once it has been cleared.
                    if (locPnlAddress == 0)
                        response = PanelResponse.None;
                    else if ((locPanelConnection.Encrypted == true) && (nb == 0xFF))
                    {
                        SendCorruptMsgToGUI();
                        response = PanelResponse.Corrupted;
                    }
                    else
                    {
                        response = locWaitTimerStarted ? PanelResponse.More : PanelResponse.TimeOut;
                    }
                }

                // A final result attributed to a panel other than the target is written to the
                // info log. Timeouts are skipped unless a frame had arrived on entry.
                if (locPnlAddress != locTgtPanel.PanelAddress && response != PanelResponse.More && response !=  PanelResponse.None)
                {
                    if(response != PanelResponse.TimeOut || _eof == true)
                    {
                        string panelResponse =
                        string.Format("CheckPanelResponse() -locPnlAddress {0} != locTgtPanel.PanelAddress {1}; locTgtPanel.PanelNumber: {2}, rslt: {3}",
                        this.locPnlAddress, locTgtPanel.PanelAddress, locTgtPanel.PanelNumber, response);
                        Miscellaneous.Utils.ZenmezoInfoLogger(panelResponse);

                        if (Miscellaneous.SystemSettings.DebugMode == true)
                        {
                            NotifyDebugMessage(panelResponse);
                        }
                    }
                }

                // A frame that CheckPanelResponse cleared is not traced here, because EotReceived
                // is read after that call. A timeout is traced only when some raw characters
                // arrived.
                if (Miscellaneous.SystemSettings.DebugMode == true && isDebug == true)
                {
                    if (EotReceived || (response == PanelResponse.TimeOut && locRawLength > 0))
                    {
                        String tmpTimetamp = DateTime.Now.ToString("MM/dd HH:mm:ss.fff");

                        isDebug = false;
                        if (paramLst != null)
                        {
                            string tmpDescription = Convert.ToString(locComPort) + "-" +
                                               Convert.ToString(locTgtPanel.PanelNumber) +
                                               " ";
                            if (!locBinaryMode)
                            {
                                tmpDescription += ParseResponse();

                            }
                            else
                            {

                                for (int i = 0; i < locRawLength; i++)
                                {
                                    tmpDescription += locRawBuff[i].ToString("X2");
                                }
                            }
                            paramLst.Item("@Description").ParamValue = tmpDescription;

                            // Unlike the send trace, this database write and notification require
                            // LogPollingData and a LogPanelNumber match. Reading CurrentPanel may
                            // reset the cursor as a side effect.
                            if (LogPollingData && LogPanelNumber == CurrentPanel.PanelNumber)
                            {
                                csbl.InsertIntoLog(ref paramLst);
                                string sMsg = string.Format("{0} | GetPanelResponse : {1} | locCmd: {2}",
                                         tmpTimetamp, tmpDescription, locCmd);
                                NotifyDebugMessage(sMsg);
                            }
                        }
                    }

                }

            }
            return response;
        }
        /// <summary>
        /// Renders the last received frame for traces according to DebugStrFormat: 0 as ASCII text,
        /// 1 as dash-separated hex of the raw characters, 2 as hex of the decoded bytes. Any other
        /// value yields only the thread-id suffix.
        /// </summary>
        private string ParseResponse()
        {
            string sParsedResponse = "";
            switch (Miscellaneous.SystemSettings.DebugStrFormat)
            {
                case 0:
                    sParsedResponse = System.Text.Encoding.ASCII.GetString(locRawBuff, 0, locRawLength);
                    break;
                case 1:
                    sParsedResponse = BitConverter.ToString(locRawBuff, 0, locRawLength);
                    break;
                case 2:
                    // In ASCII mode each decoded byte came from two raw characters, so half the
                    // raw length is shown. For example, 13 raw characters including the newline
                    // give 6 decoded bytes.
                    sParsedResponse = BitConverter.ToString(locComBuff.Data, 0, locRawLength / 2);
                    break;
            }
            sParsedResponse = sParsedResponse + string.Format(" ManagedThreadId: {0}", System.Threading.Thread.CurrentThread.ManagedThreadId);

            return sParsedResponse;
        }

        /// <summary>
        /// Formats 0 and 1 always render the framed outData and ignore the arguments. Only format 2
        /// shows the unframed payload passed in, falling back to outData when data is null, which
        /// is what ResendLastMessage passes.
        /// </summary>
        private string ParseSendMessage(byte[] data, int length)
        {
            string descriptionString = "";
            switch (Miscellaneous.SystemSettings.DebugStrFormat)
            {
                case 0:
                    descriptionString = System.Text.Encoding.ASCII.GetString(outData, 0, locOutDataLength);
                    break;
                case 1:
                    descriptionString = BitConverter.ToString(outData, 0, locOutDataLength);
                    break;
                case 2:
                    descriptionString = "";
                    if (data != null)
                    {
                        descriptionString = BitConverter.ToString(data, 0, length);

                    }
                    else
                    {
                        descriptionString = BitConverter.ToString(outData, 0, locOutDataLength);

                    }
                    break;
            }
            descriptionString = descriptionString + string.Format(" ManagedThreadId: {0}", System.Threading.Thread.CurrentThread.ManagedThreadId);

            return descriptionString;
        }
        /// <summary>
        /// The database write happens whenever the parameter list exists. The event notification
        /// additionally needs LogPollingData and a match between LogPanelNumber and the current
        /// panel.
        /// </summary>
        private void SendCorruptMsgToGUI()
        {
            string panelResponseString = Convert.ToString(locComPort) + "-" +
                                               Convert.ToString(locTgtPanel.PanelNumber) +
                                               " ";
            panelResponseString += ParseResponse();
            
            if (paramLst != null)
            {
                paramLst.Item("@Description").ParamValue = panelResponseString;
                csbl.InsertIntoLog(ref paramLst);
            }

            if (LogPollingData && LogPanelNumber == CurrentPanel.PanelNumber)
            {
                
                NotifyDebugMessage(string.Format("{0} : GetPanelResponse-SendCorruptMsgToGUI : {1}",
                    DateTime.Now.ToString("MM/dd HH:mm:ss.fff"), panelResponseString));
            }
        }
        /// <summary>
        /// returns a panel based on the address parameter.
        /// </summary>
        /// <param name="pnlAddr">the address to look for in locPanelCollection</param>
        /// <returns></returns>
        public PanelBase PanelFromAddr(int pnlAddr)
        {
            // The cursor ends on the matching panel's position, or equals the list count when
            // nothing matches, which CurrentPanel later resets to 0. Each entry is cast to
            // caPanel, so an entry of another PanelBase type throws InvalidCastException.
            PanelBase panel = null;

            locPanelIndex = 0;
            foreach (PanelBase p in locPanelCollection)
            {
                if (((caPanel)p).PanelAddress == pnlAddr)
                {
                    panel = p;
                    break;
                }
                locPanelIndex++;
            }
            return panel;
        }
        /// <summary>
        /// opens the local connection
        /// </summary>
        public void OpenConnection()
        {
            // Opens only when not already connected. ReadyForCommunication additionally needs at
            // least one panel in the list.
            if (!DeviceConnection.IsConnected)
            {
                DeviceConnection.OpenConnection();
            }
        }
        /// <summary>
        /// determines whether network is ready for communications
        /// </summary>
        public Boolean ReadyForCommunication
        {
            get
            {
                return DeviceConnection.IsConnected && PanelList.Count > 0;
            }
        }
        /// <summary>
        /// Initializes transmission to the selected panel
        /// </summary>
        /// <param name="resend"></param>
        public void InitXmit(Boolean resend)
        {
            //Data to be sent or received is flushed at this Object.

            if (locPanelConnection != null)
            {
                // Opens the connection on demand. Throws InvalidOperationException with localized
                // text if it cannot be opened, or if no connection is assigned at all.
                if (!locPanelConnection.IsConnected)
                {
                    if (!locPanelConnection.OpenConnection())
                        throw new InvalidOperationException(LanguageLoader.GetText("Zenmezo_NotOpen"));
                }
                // Receive state is reset under LockCtrl, the same lock GetPanelResponse and
                // GetPanelMessage hold while evaluating a frame.
                lock (LockCtrl)
                {
                    // A resend keeps locCurrentCommand, so the command echoed in the reply still
                    // matches the one originally sent.
                    if (!resend)
                        locCurrentCommand = 0;
                    EotReceived = false;
                    locChkSum = false;
                    locTotalRecv = 0;//Set the Recieved Bytes to 0 to prevent the length values being sumed more than once.
                    locRawLength = 0;
                }
            }
            else
                throw (new InvalidOperationException(LanguageLoader.GetText("Zenmezo_NotAssigned")));
        }

        /// <summary>
        /// resends the last sent messages when a failure has occurred in communications
        /// </summary>
        public void ResendLastMessage()
        {
            // tmpTimetamp carries the trace text to the info log. Outside debug mode, or before
            // paramLst exists, an empty string is logged.
            string tmpTimetamp = "";

            if (Miscellaneous.SystemSettings.DebugMode == true)
            {
                if (paramLst != null)
                {
                    string tmpDescription = string.Format("{0}-{1}-{2} ",
                        locComPort, locTgtPanel.PanelNumber,
                        locTgtPanel.PanelAddress);
                    if (!locBinaryMode)
                    {
                        tmpDescription += ParseSendMessage(null, 0);
                    }
                    else
                    {
                        for (var i = 0; i < locOutDataLength; i++)
                        {
                            tmpDescription += outData[i].ToString("X2");
                        }
                    }
                    if(CheckLogSendMessage(true))
                    {
                        paramLst.Item("@Description").ParamValue = tmpDescription;
                        csbl.InsertIntoLog(ref paramLst);
                        NotifyDebugMessage(string.Format("{0} : {1} \t: {2}", DateTime.Now.ToString("MM/dd HH:mm:ss.fff"), "ResendLastMessage", tmpDescription));
                    }
                    tmpTimetamp = "ResendLastMessage, " + tmpDescription;

                }
            }
            Miscellaneous.Utils.ZenmezoInfoLogger(tmpTimetamp);
            // outData is written again without reframing, so the same address, payload and
            // checksum go out. InitXmit(true) clears the receive state but keeps the command to
            // match.
            InitXmit(true);
            try
            {
                // A write failure is logged and leaves the port Idle without arming the timer.
                locPanelConnection.Write(outData, 0, locOutDataLength);
            }
            catch (Exception ex)
            {
                LogErrorMessage(Convert.ToString(locComPort) + " " + ex.Message);
                locPollState = PollState.Idle;
                return;
            }
            locPollState = PollState.RespWait;
            // Restarts the timer with its last interval. If StartPollTimer has never run, there is
            // no timer to restart.
            RestartPollTimer();
        }

        /// <summary>
        /// sends a message to the selected panel
        /// </summary>
        /// <param name="panelAddress">the panel's address</param>
        /// <param name="data">the data to send</param>
        /// <param name="length">the length of the data</param>
        /// <param name="waitTime">how long to wait for a response</param>
        public void SendMessage(int panelAddress, byte[] data, int length, int waitTime, int pnlNo, string functionName)
        {
            // The command byte is read before the length check, so data must hold at least one
            // element even when length is 0.
            int cmd = data[0];
            if (length < 1) return;
            InitXmit(false);
            // A 0x1F command is recorded as 0x1E. CheckPanelResponse also accepts a 0x1F echo, so
            // a reply echoing either value matches.
            if (data[0] == 0x1f)
                locCurrentCommand = 0x1e;
            else
                locCurrentCommand = data[0];
            // If the write fails, the packet is not traced and no timer is started; the port goes
            // Idle.
            if (!CreatePanelMessage(panelAddress, data, length))
            {
                locPollState = PollState.Idle;
                return;
            }
            if (Miscellaneous.SystemSettings.DebugMode == true)
            {
                // Marks this packet for one response trace in GetPanelResponse.
                isDebug = true;   
                string tmpTimetamp = DateTime.Now.ToString("MM/dd HH:mm:ss.fff");

                string tmpDescription = string.Format("{0}-{1}-{2} ",
                    locComPort, locTgtPanel.PanelNumber,
                    locTgtPanel.PanelAddress);
                if (!locBinaryMode)
                {
                    tmpDescription += ParseSendMessage(data, length);

                }
                else
                {
                    for (var i = 0; i < locOutDataLength; i++)
                    {
                        tmpDescription += outData[i].ToString("X2");
                    }
                }
                // paramLst is created here on first use; the other logging paths skip the database
                // while it is null.
                if (paramLst == null)
                {

                    paramLst = new QueryParamList();
                    paramLst.AddParam("@Description", System.Data.DbType.String, tmpDescription);
                }
                else
                {
                    paramLst.Item("@Description").ParamValue = tmpDescription;
                }
                // Packets whose first byte is 0x1E are traced only when LogPollingData is set;
                // others only need the port or panel filter to match. cmd is the original first
                // byte, so a 0x1F packet passes this test.
                if(CheckLogSendMessage(cmd != 0x1E))
                {
                    csbl.InsertIntoLog(ref paramLst);
                    if (String.IsNullOrEmpty(functionName)) functionName = "Senddata";
                    String sMsg;
                    // Function names containing this phrase get a trace that also shows pnlNo.
                    if (functionName.Contains("bogus panel to shut"))
                    {
                        sMsg = string.Format(" Hush bogus panel - {0} : {1} \t: {2}  Len : {3}  | locCurrentCommand: {4} | bogusPanel: {5}",
                                tmpTimetamp, functionName, tmpDescription, locOutDataLength, locCurrentCommand, pnlNo);
                    }
                    else
                    {
                        sMsg = string.Format("{0} : {1} \t: {2}  Len : {3}  | locCurrentCommand: {4}",
                                tmpTimetamp, functionName, tmpDescription, locOutDataLength, locCurrentCommand);
                    }
                    NotifyDebugMessage(sMsg);
                }
            }
            // For command 0x05 the port neither enters RespWait nor arms the timer, and the poll
            // state is left as it was.
            if (locCurrentCommand != 0x5)
            {
                locPollState = PollState.RespWait;
                // These two broadcast senders wait only 10 ms. Every other sender waits
                // CommTimeout, which is 2000 ms unless changed.
                if (functionName == "SendApbBroadcast" || functionName == "BroadcastClock")
                    StartPollTimer(10);
                else
                    StartPollTimer(CommTimeout);
            }
            
        }

        /// <summary>
        /// stops the poll timer on this port
        /// </summary>
        private void StopPollTimer()
        {
            if (locPollTimer != null) locPollTimer.Enabled = false;
        }


        /// <summary>
        /// start the timer on this port
        /// </summary>
        /// <param name="time">the length of time in ms that Windows will fire an event</param>
        protected void StartPollTimer(int time)
        {
            // Created once with AutoReset false, so each start fires Elapsed a single time.
            // OnTimerEvent then disables it, which is how WaitTimerRunning reports expiry.
            if (locPollTimer == null)
            {
                locPollTimer = new Timer();
                locPollTimer.Elapsed += new ElapsedEventHandler(OnTimerEvent);
                locPollTimer.AutoReset = false;
            }
            // Disabling before setting the interval restarts the countdown from zero even if a
            // previous wait was still running.
            locPollTimer.Enabled = false;
            locPollTimer.Interval = time;
            locPollTimer.Start();
            locWaitTimerStarted = true;
        }
        /// <summary>
        /// event fired when the poll timer for this port expires.
        /// </summary>
        /// <param name="source">Event Source</param>
        /// <param name="e">Event parameters</param>
        private void OnTimerEvent(Object source, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread. It only clears Enabled, and GetPanelResponse
            // notices this on its next poll.
            locPollTimer.Enabled = false;
        }
        /// <summary>
        /// restart the poll timer for this port.
        /// </summary>
        public void RestartPollTimer()
        {
            // Toggling Enabled off and on starts a fresh countdown with the interval last set by
            // StartPollTimer.
            if (locPollTimer != null)
            {
                locPollTimer.Enabled = false;
                locPollTimer.Interval = locPollTimer.Interval;
                locPollTimer.Enabled = true;
                locWaitTimerStarted = true;
            }
        }
        /// <summary>
        /// the state of the timer
        /// </summary>
        public Boolean WaitTimerRunning
        {
            // False before the first StartPollTimer, and again after expiry or after a completed
            // frame stopped the timer.
            get
            {
                if (locPollTimer == null)
                    return false;
                return locPollTimer.Enabled;
            }
        }
        public bool WaitTimerStarted
        {
            set { locWaitTimerStarted = value; }
        }
        #endregion
        #region private functions
        private void SetLanguageCulture()
        {
            // Reads the culture value from ClientData, flushes LanguageLoader's cache and applies
            // the culture. The flag stops AlertProcessor from repeating this.
            int cultureValue = ClientData.GetRegGlobalCultureValue();
            LanguageLoader.FlushCache();
            LanguageHelper.SetCultureInfoByCulture(cultureValue);
            _langCultureInit = true;
        }


        /// <summary>
        ///  checks the state of the received message.
        /// </summary>
        /// <returns>the state of the message</returns>
        private byte CheckPanelResponse()
        {
            // Returns 3 when the checksum failed, and 8 when the frame is valid but is not a
            // response-type-2 reply to the current command. Otherwise it returns the status byte,
            // with 5 reported as 1. For example, status 6 is returned as 6, which callers map to
            // Overflow; a status they do not list leaves their default.
            const byte SUCCESSFUL_MESSAGE = 0x01;
            const byte ERROR_MESSAGE = 0x03;
            const byte TIMEOUT_MESSAGE = 0x05;
            const byte NO_MESSAGE = 0x08;
            byte rslt = NO_MESSAGE;

            // locChkSum is also false when no frame has completed since InitXmit cleared it, so
            // that case yields 3 as well.
            if (locChkSum == false)
                rslt = 3;
            else
            {

                if (locResponse == 2)
                {
                    // A reply is accepted when it echoes the command in flight, or whenever it
                    // echoes 0x1F.
                    if ((locCmd == locCurrentCommand) || (locCmd == 0x1F))
                    {
                        rslt = locStatus;
                        //if sent data not acknowledged return an error rather than timeout
                        if (rslt == 5)
                        {
                            if ((locCurrentCommand == 0x1E) || (locCurrentCommand == 0x1F))
                                rslt = 1;
                        }
                    }
                }
                
            }

            // For response type 2 with code 1, 3 or 5, EotReceived is cleared here, consuming the
            // frame; other codes leave it set for another evaluation. locWaitTimerStarted is
            // cleared for every response-type-2 frame, so a later timer stop reads as TimeOut.
            if (locResponse == 2)
            {
                switch (rslt)
                {
                    case SUCCESSFUL_MESSAGE:
                        rslt = SUCCESSFUL_MESSAGE;
                        EotReceived = false;
                        break;
                    case ERROR_MESSAGE:
                        rslt = ERROR_MESSAGE;
                        EotReceived = false;
                        break;
                    case TIMEOUT_MESSAGE:
                        rslt = SUCCESSFUL_MESSAGE;
                        EotReceived = false;
                        break;
                }
                
                locWaitTimerStarted = false;
            }
            if (Miscellaneous.SystemSettings.DebugMode == true)
            {
                string tmpDescription = string.Format("{0}-{1}-{2} ", locComPort, locTgtPanel.PanelNumber, locPnlAddress);

                string str_tmp = System.Text.Encoding.ASCII.GetString(locRawBuff, 0, locRawLength);
                if (!locBinaryMode)
                {
                    tmpDescription += ParseResponse();
                }
                else
                {

                    for (var i = 0; i < locRawLength; i++)
                    {
                        tmpDescription += locRawBuff[i].ToString("X2");
                    }
                }
                // Responses whose ASCII text contains ">054" are traced only when LogPollingData
                // is set.
                bool noSolvetraState = !str_tmp.Contains(">054");
                if (CheckLogResponse(noSolvetraState))
                {
                    string sMsg = string.Format("{0} | Response: {1} | locRawLength: {2} | locResponse: {3} |locCmd: {4}", DateTime.Now.ToString("MM/dd HH:mm:ss.fff"), tmpDescription, locRawLength, locResponse, locCmd);
                    NotifyDebugMessage(sMsg);
                }

            }
            
            return rslt;
        }
        /// <summary>
        /// Returns true when the trace filter matches. A non-zero LogComPort decides alone;
        /// otherwise a non-zero LogPanelNumber decides; otherwise every port matches. In each case
        /// LogPollingData or the caller's flag must also be true. Any exception, such as a
        /// NullReferenceException when CurrentPanel is null for an empty list, is logged and yields
        /// false.
        /// </summary>
        private Boolean CheckLogSendMessage(Boolean noGetXac30)
        {
            Boolean flag = false;
            try
            {
                if (LogComPort != 0)
                {
                    if (LogComPort == ComPort && (LogPollingData | noGetXac30))
                    {
                        flag = true;
                    }
                }
                else if (LogPanelNumber != 0)
                {
                    if (LogPanelNumber == CurrentPanel.PanelNumber && (LogPollingData | noGetXac30))
                    {
                        flag = true;
                    }
                }
                else if (LogPanelNumber == 0 && LogComPort == 0 && (LogPollingData | noGetXac30))
                {
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                string sMsg = "ex.Message: " + ex.Message;
                LogErrorMessage(sMsg);
            }
            return flag;
        }
        /// <summary>
        /// Applies the same filter as CheckLogSendMessage, here to received frames.
        /// </summary>
        private Boolean CheckLogResponse(Boolean noGetXac30)
        {
            Boolean flag = false;
            try
            {
                if (LogComPort != 0)
                {
                    if (LogComPort == ComPort && (LogPollingData | noGetXac30))
                    {
                        flag = true;
                    }
                }
                else if (LogPanelNumber != 0)
                {
                    if (LogPanelNumber == CurrentPanel.PanelNumber && (LogPollingData | noGetXac30))
                    {
                        flag = true;
                    }
                }
                else if (LogPanelNumber == 0 && LogComPort == 0 && (LogPollingData | noGetXac30))
                {
                    flag = true;
                }
            }
            catch (Exception ex)
            {

                string sMsg = "ex.Message: " + ex.Message;
                LogErrorMessage(sMsg);
            }
            return flag;
        }


        /// <summary>
        /// read a selected number of bytes from the local connection
        /// </summary>
        /// <returns>the number of bytes read</returns>
        protected int locPanelConnection_DataAvailable()
        {
            // Returns locRawLength, the raw characters of the current or last frame, on the normal
            // path. Returns 0 when nothing is waiting, 128 after an oversized burst is discarded,
            // and 255 when the new bytes would overflow locRawBuff. Only the final return path can
            // complete a frame and set the header fields.
            bool eotFound = false;
            int nb = locPanelConnection.BytesAvailable;
            //Make 128 the max number of bytes to be read when

            if ((nb > 128))
            {
                // More than 128 waiting bytes are drained in 128-byte reads and discarded, leaving
                // the partial frame and the timer as they were.
                while (locPanelConnection.BytesAvailable > 0)
                {
                    locPanelConnection.Read(locInBytes, 0, 128);
                }

                return 128;
            }
            // With nothing waiting, the receive state is left untouched.
            if (nb == 0) { return 0; }

            //Read data only if the network is communicating.
            nb = locPanelConnection.Read(locInBytes, 0, nb);

            //This section is only entered when there is data 
            //in the network buffer.
            if (nb > 0)
            {
                // The chunk is dropped, and nothing appended, when it would take the total to 255
                // or more; for example, 200 bytes already held plus 60 new.
                if ((nb + locTotalRecv) >= 0xFF) { return 255; }
                //Append the bytes read to the total recieved bytes.
                for (int i = 0; i < nb; i++)
                {
                    locRawBuff[i + locTotalRecv] = locInBytes[i];
                    // In ASCII mode only the chunk's last byte decides: eotFound ends true only if
                    // that byte is a newline (10).
                    if (locBinaryMode == false)
                        eotFound = locInBytes[i] == 10;
                }

                locTotalRecv += nb;
                locRawLength = locTotalRecv;

                // Binary frames carry their length in byte 2, and the newline is expected at index
                // length+2. For example, with byte 2 equal to 3 the frame is six bytes and ends at
                // index 5.
                if (locBinaryMode == true && locTotalRecv > 3)
                {
                    int msgLength = locRawBuff[2];
                    eotFound = ((locTotalRecv > msgLength + 2) && (msgLength + 2 < locRawBuff.Length) && (locRawBuff[msgLength + 2] == '\n'));


                }
            }

            if (true == eotFound)
            {
                // A complete frame stops the response timer before decoding, so WaitTimerRunning
                // turns false.
                StopPollTimer();

                byte locCheckSum;
                // The binary check starts from the checksum byte at index length+1 and subtracts
                // bytes 0 through length, giving zero when the checksum equals their total mod
                // 256. Raw bytes 0 and 1 are copied to decoded positions 0 and 1. Raw bytes from
                // index 3 through the checksum land at positions 2 onward, so the length byte is
                // dropped.
                if (locBinaryMode == true)
                {
                    locComBuff.SetData(0, locRawBuff[0]);
                    locComBuff.SetData(1, locRawBuff[1]);
                    int count = locRawBuff[2] + 2;
                    locCheckSum = locRawBuff[locRawBuff[2] + 1];
                    int index = 0;
                    while (count-- > 0)
                    {
                        if (count > 0)
                            locCheckSum -= locRawBuff[index];
                        if (count > 2)
                            locComBuff.SetData((index + 2), locRawBuff[index + 3]);
                        index++;
                    }
                }
                else
                {
                    // In ASCII mode two characters make one byte, so the count is halved. An odd
                    // count such as 13 (12 hex characters plus the newline) gives 6 bytes.
                    locTotalRecv = locTotalRecv >> 1;
                    locCheckSum = 0;
                    for (int j = 0, retvalue = 0; ((retvalue < locTotalRecv) && (locRawBuff[j] != 0x0a)); j += 2, retvalue++)
                    {
                        // Every pair but the last adds its raw character codes to the sum,
                        // matching how CreatePanelMessage summed the encoded characters. The last
                        // pair is the checksum: it is decoded and subtracted, leaving zero for an
                        // intact frame.
                        if (retvalue < locTotalRecv - 1)
                            locCheckSum += (byte)(locRawBuff[j] + locRawBuff[j + 1]);
                        else
                            locCheckSum -= (byte)((locRawBuff[j] << 4) + (locRawBuff[j + 1] & 0x0F));

                        // Decoding keeps the low nibble of the second character, and the byte cast
                        // drops the upper bits of the shifted first. For example, "4","6" (0x34,
                        // 0x36) gives 0x340 | 0x06, which casts to 0x46.
                        locComBuff.SetData(retvalue, (byte)(((locRawBuff[j] << 4) | (locRawBuff[j + 1] & 0x0F))));

                    }

                }
                //this is 0x46 0x00, the CM Checksum and AA EOT
                locChkSum = ((locCheckSum == 0) && (locComBuff.GetData(0) == 0x46));
                // The header fields follow the 0x46 marker: byte 1 is the address, byte 2 the
                // response type, byte 3 the echoed command and byte 4 the status.
                locPnlAddress = locComBuff.GetData(1);
                locResponse = locComBuff.GetData(2);
                locCmd = locComBuff.GetData(3);
                locStatus = locComBuff.GetData(4);
                // Setting the property raises OnEOTRecieved. locTotalRecv restarts at 0 for the
                // next frame, while locRawLength keeps this frame's length.
                EotReceived = true;
                locTotalRecv = 0;
                IncrementPktCount();
            }
            return locRawLength;
        }
        /// <summary>
        /// Create a correct format packet.
        /// AS	2EH	SP	D1	D2	D3 - - - Dn	Cs (1)	Cs (2) ETX
        /// </summary>
        /// <param name="panelAddr">target panel address</param>
        /// <param name="data">data to send to panel.</param>
        /// <param name="length">length of data packet</param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults", MessageId = "System.IO.Ports.SerialPort.Write(System.Byte[],System.Int32,System.Int32)")]
        private Boolean CreatePanelMessage(int panelAddr, byte[] data, int length)
        {
            Boolean rslt = true;
            // locPnlAddress is written first, so it holds the target until a reply overwrites it.
            locPnlAddress = panelAddr;
            int tCount;
            byte cs = 0;

            if (!locBinaryMode)
            {
                // The ASCII frame is the address as two characters, the 0x46 marker as "46", then
                // each payload byte as two characters of 0x30 ORed with a nibble. A two-character
                // checksum of all preceding characters, a newline and an unsent zero follow.
                // Example: address 0x12 with payload 0x1E gives 71 32 34 36 31 3E, whose sum mod
                // 256 is 0x7C, so 37 3C 0A follow and nine bytes are written.
                tCount = (length * 2) + 4;
                // The first address character ORs in 0x40 as well as 0x30, so it runs from 0x70 to
                // 0x7F. Only the low eight bits of panelAddr are encoded.
                outData[0] = (byte)(0x40 | ((panelAddr >> 4) & 0x0F) | 0x30);
                outData[1] = (byte)(0x30 | (panelAddr & 0x0F));
                outData[2] = 0x34;
                outData[3] = 0x36;
                
                int index = 4;
                for (int i = 0; i < length; i++)
                {
                    if (index < outData.Length)
                    {
                        outData[index++] = (byte)(0x30 | ((data[i] >> 4) & 0x0F));
                        outData[index++] = (byte)(0x30 | (data[i] & 0x0F));
                    }
                }

                for (int i = 0; i < tCount; i++)
                {
                    if (i < outData.Length)
                    {
                        cs += outData[i];
                    }
                }
                if (tCount < outData.Length)
                {
                    outData[tCount] = (byte)(0x30 | ((cs >> 4) & 0x0F));
                    outData[tCount + 1] = (byte)(0x30 | (cs & 0x0F));
                    outData[tCount + 2] = 0x0A; // '\n';

                    outData[tCount + 3] = 0x0;
                }
                locOutDataLength = tCount + 3;
            }
            else
            {
                // The binary frame is the address, 0x46, a length byte equal to payload length
                // plus 2, the payload, one checksum byte summing everything before it, and a
                // newline. Example: address 0x05 with payload 0x1E gives 05 46 03 1E 6C 0A, six
                // bytes.
                tCount = length + 2;
                outData[0] = (byte)panelAddr;
                outData[1] = 0x46;
                outData[2] = (byte)tCount;

                for (int i = 0; i < length; i++)
                {
                    outData[i + 3] = data[i];
                }
                for (int i = 0; i <= tCount; i++)
                {
                    cs += outData[i];
                }
                outData[tCount + 1] = cs;
                outData[tCount + 2] = 0x0A; // '\n'
                locOutDataLength = tCount + 3;
            }

            // The result tells SendMessage whether to continue. A failed write is logged with the
            // port number and yields false.
            try
            {
                locPanelConnection.Write(outData, 0, locOutDataLength);
            }
            catch (Exception ex)
            {
                LogErrorMessage(Convert.ToString(locComPort) + " " + ex.Message);

                rslt = false;
            }
            return rslt;
        }
        #endregion
        #region delegates
        public delegate void DebugMessageCallbackEventHandler(Object sender, String e);
        /// <summary>
        /// Raises the static OnNotifyDebugMessage with this port as sender, and does nothing when
        /// there are no subscribers.
        /// </summary>
        public void NotifyDebugMessage(String message)
        {
            if (null != OnNotifyDebugMessage)
                OnNotifyDebugMessage(this, message);
        }

        /// <summary>
        /// Forwards to the shared error logger; it is used for write failures and for exceptions in
        /// the trace filters.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
        public void LogErrorMessage(string msg)
        {
            Miscellaneous.Utils.ZenmezoErrorLogger(msg);
        }

        #endregion

        public int ComPort
        {
            get { return locComPort; }
            set { locComPort = value; }
        }

        public IDeviceConnection DeviceConnection
        {
            get { return locPanelConnection; }
        }


    }
}
