/*
 * Polls each panel in turn. ServiceIdleState first moves one cached APB request into the request
 * queue if the panel is responding. It then runs a pending request if there is one, and otherwise
 * sends a one-byte 0x1E poll with a 2000 timeout. ServiceNonPolledPanel does nothing here.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.Zenmezo.SolvetraPolling.DeviceConnection;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.InfoLogger;
using VelriRex.Logging;
using VelriRex.Messaging.Common;
using CardAccess.Settings;
using System.IO.Ports;

namespace VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol
{
    public class caComPolling : caComPortBase
    {
        private byte[] _wrkBuffer = new byte[8];

        public caComPolling(IDeviceConnection deviceConnection, bool binaryMode)
            : base()
        {
            this.locPanelConnection = deviceConnection;
            this.locBinaryMode = binaryMode;
            // Only TCP connections start the poll timer at construction.
            if ((this.locPanelConnection != null) && (deviceConnection is TcpClientDeviceConnection))
            {
               this.locPollState = PollState.TimedComWait;
               StartPollTimer(CommTimeout);
            }
        }

        public override void ServiceNonPolledPanel(PanelBase tgtPanel, bool keepAlive)
        {
            
        }

        public override int ServiceIdleState(PanelBase tgtPanel)
        {
            this.locTgtPanel = tgtPanel;

            if (!((caPanel)this.locTgtPanel).NotResponding && ((caPanel)this.locTgtPanel).ApbQueue.Count > 0)
            {
                ((caPanel)this.locTgtPanel).InsertCachedApbRequest();
            }

            if (((caPanel)this.locTgtPanel).RequestPending)
            {
                this.locPanelCount = 0;
                return ((caPanel)this.locTgtPanel).ExecuteRequest(((caPanel)this.locTgtPanel).LastResponse);
            }
            // Reached only when no request is pending, so the panel gets a plain poll.
            this._wrkBuffer[0] = 0x1E;
            this.SendMessage(((caPanel)this.locTgtPanel).PanelAddress, this._wrkBuffer, 1, 2000, tgtPanel.PanelNumber, string.Empty);
            // Counting restarts at 1 on panel index 0 and grows by one for each polled panel.
            if (this.locPanelIndex == 0)
                this.locPanelCount = 1;
            else
                this.locPanelCount++;
            return 0;
        }
    }
}
