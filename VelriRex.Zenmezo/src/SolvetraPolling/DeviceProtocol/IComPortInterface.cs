/*
 * Describes one communication channel that serves a list of panels through an IDeviceConnection,
 * exposing the current and next panel, the poll state, packet and error counters, and methods that
 * send a message to a panel address and read back a PanelResponse outcome.
 */
using VelriRex.Zenmezo.SolvetraPolling.DeviceConnection;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.Zenmezo.TransactionModule;

namespace VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol
{
    public delegate bool RequestMethod(RequestParams param);
    public interface IComPortInterface
    {
        long PktCount { get; set; }
        IDeviceConnection DeviceConnection { get; }
        bool ReadyForCommunication { get; }
        bool SuspendProcessing { get; set; }
        PanelBase NextPanel { get; }
        PanelBase CurrentPanel { get; }
        int ComPort { get; set; }
        /// <summary>
        /// Holds one of Idle, RespWait, TimedComWait or TimedPanelWait from the PollState enum.
        /// </summary>
        PollState PollState { get; set; }
        int PanelCount { get; }
        bool NoPolling { get; set; }
        int ComErrorCount { get; set; }
        int CommType { get; set; }
        bool ComFailed { get; set; }
        bool DaisyChain { get; set; }
        AlertProcessor AlertProcessor { get; }
        PanelArrayCollection PanelList { get; }
        bool Assigned { get; set; }
        /// <summary>
        /// The poll delay and comm timeout are short values, unlike the int wait times in
        /// ZenmezoConsts.
        /// </summary>
        short CurrentPollDelay { get; set; }
        short CommTimeout { get; set; }
        void CloseConnection();
        void RemovePanel();
        PanelBase PanelFromAddr(int pnlAddr);
        /// <summary>
        /// Both readers return the PanelResponse enum, whose outcomes range from Done and Data to
        /// TimeOut, Error, Overflow and Corrupted.
        /// </summary>
        PanelResponse GetPanelMessage();
        PanelResponse GetPanelResponse();
        void SendMessage(int panelAddress, byte[] data, int length, int waitTime, int pnlNo, string functionName);
        void ResendLastMessage();
        void ServiceNonPolledPanel(PanelBase tgtPanel, bool keepAlive);
        int ServiceIdleState(PanelBase tgtPanel);
        void IncrementPktCount();
        void OpenConnection();
    }
}
