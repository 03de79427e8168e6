/*
 * Holds one queued command for a gateway, together with its lock, payload values, execution state,
 * timings and sort priority. The four constructors differ by source: two take a lock and copy its
 * Gateway, and the two that take WirelessChangeEventArgs also set Completed on the caller's args
 * at construction. CompareTo orders commands by the gateway's RF channel. Priority defaults to 99,
 * and queue code sorts ascending on it, so lower numbers run first.
 */
using VelriRex.WirelessLocks.Core.ThreadSafe;
using System;
using System.Linq;
using System.Threading;

namespace VelriRex.WirelessLocks.Common
{
    /// <summary>
    /// Model class - each object holds a command(lock,gateway pair and command and value(21,0,0)etc.) with its start time and end time
    /// </summary>
    public class CommandToProcess : IComparable<CommandToProcess>
    {
        public CommandToProcess(ThreadSafeGateway gateway, Object values = null, int priority = 99)
        {
            this.gateway = gateway;
            this.values = values;
            this.Priority = priority;
        }

        /// <summary>
        /// Setting Completed changes the caller's event args object, and a null wlargs throws here.
        /// </summary>
        public CommandToProcess(WirelessChangeEventArgs wlargs, ThreadSafeGateway gateway, int priority = 99)
        {
            this.gateway = gateway;
            ChangeEventArgs = wlargs;
            wlargs.Completed = true;
            this.Priority = priority;
        }

        /// <summary>
        /// The lock must be non-null because its Gateway is read. This overload leaves the args'
        /// Completed flag untouched.
        /// </summary>
        public CommandToProcess(WirelessCommunEventArgs wlcargs, ThreadSafeLock lck, Object values = null, int priority = 99)
        {
            ChangeCommunEventArgs = wlcargs;
            this.lck = lck;
            this.gateway = lck.Gateway;
            this.values = values;
            this.Priority = priority;
        }

        public CommandToProcess(WirelessChangeEventArgs wlargs, ThreadSafeLock lck, Object values = null, int priority = 99)
        {
            ChangeEventArgs = wlargs;
            this.lck = lck;
            this.gateway = lck.Gateway;
            this.values = values;
            wlargs.Completed = true;
            this.Priority = priority;
        }

        public WirelessChangeEventArgs ChangeEventArgs { get; private set; }
        public WirelessCommunEventArgs ChangeCommunEventArgs { get; private set; }
        public ThreadSafeLock lck { get; set; }
        public ThreadSafeGateway gateway { get; set; }
        public object values { get; set; } //values sent from the wireless locks

        public int threadIndex { get; set; }
        /// <summary>
        /// GatewayToProcessList drops commands at 2 and treats 0 as still pending when deciding
        /// whether a command can be deleted.
        /// </summary>
        public int Executed { get; set; } // 0-not executed, 1- Executing, 2-Completed

        public DateTime ExeStartTime { get; set; }
        public DateTime ExeEndTime { get; set; }

        /// <summary>
        /// MarkToSkip sets this to true on every command for a failed lock.
        /// </summary>
        public bool InThreadQueue { get; set; }
        public ManualResetEvent doneEvent { get; set; }

        public int Priority { get; set; }

        /// <summary>
        /// Trace: a null obj gives 1; obj and this both without a gateway give 0; only this without
        /// a gateway gives -1. Otherwise the channels are compared as shorts, so 12 against 20 is
        /// negative.
        /// </summary>
        public int CompareTo(CommandToProcess obj)
        {
            if (obj == null || obj.gateway == null)
            {
                return gateway == null && obj != null ? 0 : 1;
            }

            if (gateway != null)
            {
                return ((short)gateway.RFChannel).CompareTo((short)obj.gateway.RFChannel);
            }
            else
            {
                return -1;
            }
        }
    }
}
