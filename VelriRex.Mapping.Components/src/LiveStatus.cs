/*
 * Polls current device status on a timer and broadcasts it through static events to every
 * subscriber, such as map icons. A single private instance is created by updateStatus when it is
 * given a frequency in seconds and torn down when it is given null. Each timer tick starts a
 * background fetch through SystemFacade, renames the first table to "Status" and raises
 * statusChanged, while failures stop the timer and raise OnErrorOccured.
 */
using System;

using System.Data;
using System.ComponentModel;
using System.Windows.Threading;

using VelriRex.Mapping.Facade;

namespace VelriRex.Mapping.Components
{
    public class LiveStatus : IDisposable
    {
        SystemFacade SF;
        DispatcherTimer DT;
        /// <summary>
        /// The one shared instance, which is null while polling is off.
        /// </summary>
        static LiveStatus LS;

        BackgroundWorker BW;

        public static event EventHandler<StatusUpdateEventArgs> statusChanged;
        public static event EventHandler<ErrorEventArgs> OnErrorOccured;

        private LiveStatus()
        {
            SF = new SystemFacade();


            BW = new BackgroundWorker();
            BW.DoWork += new DoWorkEventHandler(BW_DoWork);

        }

        public static void updateStatus(double? frequency)
        {
            if (frequency==null)
            {
                // Null with no running instance does nothing; otherwise subscribers get an
                // UpdateStatus of false before the timer stops.
                if (LS != null)
                {
                    if (statusChanged != null)
                    {
                        statusChanged(LS, new StatusUpdateEventArgs(false));
                    }
                    LS.Dispose();
                    LS = null;
                }
                return;
            }
            if (LS == null)
            {
                LS = new LiveStatus();
            }
            // Calling again with a new frequency reuses the instance and restarts its timer, so 5
            // followed by 2 leaves one timer ticking every 2 seconds.
            LS.startUpdate(frequency);
        }

        private void startUpdate(double? frequency)
        {
            if (DT != null)
            {
                // The previous timer is stopped so that only one timer drives the polling.
                DT.Stop();
            }
            DT = new DispatcherTimer();
            DT.Interval = TimeSpan.FromSeconds(frequency.Value);
            DT.Tick += new EventHandler(DT_Tick);
            DT.Start();
        }

        private void DT_Tick(object sender, EventArgs e)
        {
            // A tick that arrives while a fetch is still running is skipped rather than queued.
            if (!BW.IsBusy)
            {
                BW.RunWorkerAsync();
            }
        }

        private void BW_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                ds = SF.getCurrentStatus();
                if (ds == null || ds.Tables.Count == 0)
                {
                    return;
                }

                // Subscribers select rows from a table named "Status", so the first table is
                // renamed whatever name the facade gave it.
                ds.Tables[0].TableName = "Status";
                StatusUpdateEventArgs s = new StatusUpdateEventArgs(true, ds);
                if (statusChanged != null)
                {
                    statusChanged(this, s);
                }
            }
            catch (Exception ex)
            {
                // After an error, polling stays stopped until updateStatus is called again with a
                // frequency.
                DT.Stop();
                if (OnErrorOccured != null)
                {
                    ErrorEventArgs error = new ErrorEventArgs();
                    error.Error = ex;
                    OnErrorOccured(this, error);
                }
            }
        }

        public void Dispose()
        {
            DT.Stop();
        }
    }

    public class ErrorEventArgs : EventArgs
    {
        Exception error;
        public Exception Error
        {
            get
            {
                return error;
            }
            set
            {
                error = value;
            }
        }

        string errorTitle;
        public string ErrorTitle
        {
            get
            {
                return errorTitle;
            }
            set
            {
                errorTitle = value;
            }
        }
    }

    public class StatusUpdateEventArgs : EventArgs
    {
        DataSet status;
        public DataSet Status
        {
            get
            {
                return status;
            }
        }

        bool updateStatus;
        public bool UpdateStatus
        {
            get
            {
                return updateStatus;
            }
        }

        /// <summary>
        /// Leaves Status null; this form is used for the stop notification, where subscribers must
        /// not read the table.
        /// </summary>
        public StatusUpdateEventArgs(bool updateStatus)
        {
            this.updateStatus = updateStatus;
            this.status = null;
        }

        public StatusUpdateEventArgs(bool updateStatus, DataSet status)
            : this(updateStatus)
        {
            this.status = status;
        }
    }
}
