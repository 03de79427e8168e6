/*
 * Drives panels that are not polled continuously: the port stays quiet until a panel has a pending
 * request, then broadcasts a polling-on command to address 0 and sets _pollActive.
 * ServiceIdleState counts the panels visited without a request in locPanelCount and, once every
 * panel in PanelList has been passed, broadcasts polling off and clears _pollActive.
 * ServiceNonPolledPanel does work only while _pollActive is false; it reads one panel message,
 * acknowledges it and hands its data to the panel that answered, replies to unknown addresses,
 * handles timeouts, sends NACK on anything else and then returns the port to Idle. Every two-byte
 * command is written into the shared _wrkBuffer.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.Zenmezo.SolvetraPolling.DeviceConnection;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.InfoLogger;
using VelriRex.Logging;
using VelriRex.Messaging.Common;
using CardAccess.Settings;
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol
{
    public class caComNoPolling : caComPortBase
    {
        // Private Variables
        bool _pollActive = false;
        private byte[] _wrkBuffer = new byte[8];

        bool _keepAliveProcessed;
        /// <summary>
        /// Drains bytes already waiting on the connection so stale input is not parsed as the first
        /// response. TCP connections start in TimedComWait with the poll timer set to CommTimeout.
        /// </summary>
        public caComNoPolling(IDeviceConnection deviceConnection, bool binaryMode)
            : base()
        {
            this.locPanelConnection = deviceConnection;
            this.locBinaryMode = binaryMode;
            if (this.locPanelConnection != null)
            {
                while (this.locPanelConnection.BytesAvailable > 0)
                    this.locPanelConnection.ReadByte();
                if (this.locPanelConnection is TcpClientDeviceConnection)
                {
                    this.locPollState = PollState.TimedComWait;
                    StartPollTimer(CommTimeout);
                }
            }
        }

        public override void ServiceNonPolledPanel(PanelBase tgtPanel, bool keepAlive)
        {
            // service non polled panel's thast recently come online
            PanelBase tmpPnl;
            string tmpMsg = "";

            this.locTgtPanel = tgtPanel;

            // While polling is active this method does nothing, so unsolicited messages are read
            // only between poll cycles.
            if (!_pollActive)
            {
                switch (GetPanelMessage())
                {
                    case PanelResponse.Data:
                        tmpPnl = this.PanelFromAddr(RespondingPanel);
                        if (tmpPnl != null && tgtPanel.PanelAddress != tmpPnl.PanelAddress)
                        {
                            tmpMsg = string.Format("CurrentPanel differ RespondingPanel - ComPort :{0}; tgtPanel.PanelNumber {1}; tgtPanel.PanelAddress {2}; tgtPanel.NumberOfRequestsPending: {3}",
                                ComPort, tgtPanel.PanelNumber, tgtPanel.PanelAddress, tgtPanel.NumberOfRequestsPending);
                            NotifyDebugMessage(tmpMsg);
                        }
                        // No configured panel has the responding address. The port answers that
                        // address, goes Idle and sets _pollActive, so later calls here do nothing
                        // until ServiceIdleState clears it.
                        if (tmpPnl == null)
                        {
                            tgtPanel = this.PanelFromAddr(locTgtPanel.PanelAddress);
                            // Send Shutdown Message
                            this._wrkBuffer[0] = 3;
                            this._wrkBuffer[1] = 0;
                            this.SendMessage(RespondingPanel, this._wrkBuffer, 2, 100, RespondingPanel, "Tell bogus panel to shut");
                            this.PollState = PollState.Idle;
                            this._pollActive = true;
                            break;
                        }

                        // Later steps go to the panel that actually answered, not the one the
                        // caller passed in.
                        if (locTgtPanel.PanelAddress != tmpPnl.PanelAddress)
                            locTgtPanel = tmpPnl;

                        // Send ACK
                        this._wrkBuffer[0] = 5;
                        this._wrkBuffer[1] = 2;
                        this.SendMessage(((caPanel)tmpPnl).PanelAddress, this._wrkBuffer, 2, 100, tmpPnl.PanelNumber, "Send ACK to panel");

                        // Process Data
                        ((caPanel)tmpPnl).ProcessPanelData(this.PanelData);

                        locWaitTimerStarted = false;
                        break;
                    case PanelResponse.Done:
                    case PanelResponse.More:
                    case PanelResponse.None:
                        // Polling off is sent only on the first keepAlive call of a run, and the
                        // early return skips the Idle state set below. For keepAlive values true,
                        // true, false, true it is sent on the first and fourth calls, because a
                        // false call resets _keepAliveProcessed.
                        if (keepAlive && !_keepAliveProcessed)
                        {
                            // Send Polling OFF message
                            this._wrkBuffer[0] = 3;
                            this._wrkBuffer[1] = 1;
                            this.SendMessage(tgtPanel.PanelAddress, this._wrkBuffer, 2, 2000, tgtPanel.PanelNumber, "Send Polling OFF");
                            this._pollActive = false;
                            _keepAliveProcessed = keepAlive;
                            return;

                        }
                        _keepAliveProcessed = keepAlive;
                        break;
                    case PanelResponse.TimeOut:
                        // The index is passed by reference, and its result is not used here.
                        int pnlIdx = 0;
                        ((caPanel)tgtPanel).HandleResponseWait(ref pnlIdx);
                        if (((caPanel)tgtPanel).NotResponding)
                            locWaitTimerStarted = false;
                        break;
                    default: // Send NAK
                        this._wrkBuffer[0] = 5;
                        this._wrkBuffer[1] = 1;
                        this.SendMessage(((caPanel)tgtPanel).PanelAddress, this._wrkBuffer, 2, 100, tgtPanel.PanelNumber, "Send NACK");
                        break;
                }
                this.PollState = PollState.Idle;
            }
        }

        public override int ServiceIdleState(PanelBase tgtPanel)
        {
            this.locTgtPanel = tgtPanel;

            // A count equal to PanelList.Count means a full pass found no request. With three
            // panels, index 0 sets the count to 1, the next two calls raise it to 3, and the call
            // after that turns polling off.
            if (_pollActive && this.locPanelCount == PanelList.Count)
            {
                // Go back to the polling Loop

                // Send Poll Off message
                this._wrkBuffer[0] = 3;
                this._wrkBuffer[1] = 1;
                this.SendMessage(0, this._wrkBuffer, 2, 100, tgtPanel.PanelNumber, "Send Polling OFF");
                _pollActive = false;

                // Return to normal timeout time first comm is step in poll cycle
                this.PollState = PollState.TimedComWait;

                return 0;
            }
            if (((caPanel)locTgtPanel).RequestPending)
            {
                // Any pending request restarts the pass count.
                this.locPanelCount = 0;
                // The first request only turns polling on and returns. The request runs on a later
                // call, once _pollActive is true.
                if (!_pollActive)
                {
                    // Send Poll ON message
                    this._wrkBuffer[0] = 3;
                    this._wrkBuffer[1] = 0;
                    this.SendMessage(0, this._wrkBuffer, 2, 100, tgtPanel.PanelNumber, "Send Polling ON");
                    this.PollState = PollState.TimedComWait;
                    _pollActive = true;
                    return 0;
                }
                else
                    return ((caPanel)locTgtPanel).ExecuteRequest(((caPanel)locTgtPanel).LastResponse);
            }
            else if (_pollActive)
            {
                // Index 0 marks the start of a new pass, so counting restarts at 1.
                if (this.locPanelIndex == 0)
                    this.locPanelCount = 1;
                else
                    this.locPanelCount++;
            }

            return 0;
        }
    }
}
