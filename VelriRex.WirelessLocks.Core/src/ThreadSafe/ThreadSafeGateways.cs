using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;

namespace VelriRex.WirelessLocks.Core.ThreadSafe
{
    /// <summary>
    /// The gateways of a workstation (cluster) or of a partition; adding and removing are
    /// serialised.
    /// </summary>
    public class ThreadSafeGateways : BindingList<ThreadSafeGateway>
    {
        public delegate void DelegateGatewayStatus(ThreadSafeGateway gateway);

        /// <summary>
        /// Raised for each gateway whose status a background update has read.
        /// </summary>
        public event DelegateGatewayStatus OnGatewayStatus;

        private readonly object _sync = new object();

        /// <summary>
        /// How many gateways a background update talks to at once.
        /// </summary>
        public int MaxConnectionPool { get; set; }

        public ThreadSafeGateways()
        {
        }

        public ThreadSafeGateways(int cluster)
        {
            Load(ClientData.GetWirelessComPorts(cluster));
        }

        public ThreadSafeGateways(Guid partitionId)
        {
            GetAllThreadSafeGatewaysWithParitition(partitionId);
        }

        public void GetAllThreadSafeGatewaysWithParitition(Guid partitionId)
        {
            Clear();
            Load(ClientData.GetWirelessGatewaysStatusWithPartition(partitionId.ToString()));
        }

        private void Load(DataSet ds)
        {
            if (MiscUtils.GotData(ds))
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                    Add(new ThreadSafeGateway(dr));
            }
        }

        protected override void InsertItem(int index, ThreadSafeGateway item)
        {
            lock (_sync)
                base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            lock (_sync)
                base.RemoveItem(index);
        }

        /// <summary>
        /// Reads the status of every gateway in the background, MaxConnectionPool at a time, with
        /// its locks when asked.
        /// </summary>
        public void BackgroudDoInitialStartupWithLockStatus(bool withLockStatus)
        {
            ThreadSafeGateway[] gateways = this.ToArray();
            Task.Factory.StartNew(() =>
            {
                SemaphoreSlim pool = new SemaphoreSlim(Math.Max(1, MaxConnectionPool));
                Task.WaitAll(gateways.Select(g => Task.Factory.StartNew(() =>
                {
                    pool.Wait();
                    try
                    {
                        g.RefreshGatewayStatus(withLockStatus);
                    }
                    finally
                    {
                        pool.Release();
                    }
                    DelegateGatewayStatus handler = OnGatewayStatus;
                    if (handler != null)
                        ContextManager.Execute(() => handler(g));
                })).ToArray());
            });
        }
    }
}
