using System;
using System.Data;
using System.IO.Ports;

namespace VelriRex.API
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Only DateTime columns change; other types, and a data set with no tables, pass through
        /// untouched.
        /// </summary>
        public static void RemoveTimezoneForDataSet(this DataSet ds)
        {
            foreach (DataTable dataTable in ds.Tables)
            {
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    if (dataColumn.DataType == typeof(DateTime))
                    {
                        // Unspecified keeps stored values as written, so serializing never shifts
                        // them by the server's time zone offset.
                        dataColumn.DateTimeMode = DataSetDateTime.Unspecified;
                    }
                }
            }
        }

        /// <summary>
        /// A lock id of the gateway's table as the hex text that ThreadSafeLock.LockId holds.
        /// </summary>
        public static string BytesToHexStr(this byte[] val)
        {
            return VelriRex.WirelessLocks.Core.ProtocolHelper.BytesToHexStr(val);
        }

        /// <summary>
        /// Marks the locks assigned, adds them to the gateway's locks and writes the gateway's table
        /// built from them. (Belongs to ThreadSafeGateway in 066, which has no such member yet; an
        /// instance member of that name there takes the place of this one.)
        /// </summary>
        public static VelriRex.WirelessLocks.Core.GatewayResponse AssignLocksToGateway(this VelriRex.WirelessLocks.Core.ThreadSafe.ThreadSafeGateway gateway, System.Collections.Generic.IEnumerable<VelriRex.WirelessLocks.Core.ThreadSafe.ThreadSafeLock> locks)
        {
            foreach (var l in locks)
            {
                l.LockAssigned = true;
                if (!gateway.Locks.Contains(l))
                    gateway.Locks.Add(l);
            }
            return gateway.SendConfigToGateway();
        }
    }
}
