using System.Collections.Generic;
using System.Threading;
using VelriRex.Cbl;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol;

namespace VelriRex.Zenmezo.ConfigurationMgr
{
    /// <summary>
    /// One polling thread (ComTask) over its ports (ComPortList); caCommManager does the polling.
    /// </summary>
    public abstract class CommManager
    {
        public delegate void SetRemoteCmdCallbackEventHandler(object sender, CommandEventArgs e);

        /// <summary>
        /// Shared by all threads: the first to poll raises the start alert, the last stop on a
        /// forced shutdown the stop alert.
        /// </summary>
        protected static bool _startup = true;
        protected static bool _shutdown = true;

        private static int _threadCount;

        protected CommManager()
        {
            csbl = ComServerBusinessLayer.NonCallbackInstance;
            ComPortList = new List<IComPortInterface>();
            ComTask = new Thread(CommThreadExecute) { IsBackground = true, Name = "Polling " + Interlocked.Increment(ref _threadCount) };
        }

        protected ComServerBusinessLayer csbl;

        public Thread ComTask { get; private set; }

        public List<IComPortInterface> ComPortList { get; private set; }

        public static event SetRemoteCmdCallbackEventHandler OnRemoteCmd;

        /// <summary>
        /// Hands a command to the configuration manager (see PortCmd for the operations).
        /// </summary>
        public static void NotifyConfig(EditRec rec)
        {
            if (OnRemoteCmd != null)
                OnRemoteCmd(new object(), new CommandEventArgs(rec));
        }

        public void Start()
        {
            ComTask.Start();
        }

        public abstract void CommThreadExecute();

        public abstract void Terminate(bool forced);
    }
}
