/*
 * Holds data for a gateway device and the locks attached to it, all as strings apart from COMNo.
 * The gateway owns its lock entries through a list that is created on first read.
 */
using System.Collections.Generic;

namespace VelriRex.Mapping.Module
{
    internal class GatewayLocksStatus
    {
        public string DeviceName { get; set; }

        public string Number { get; set; }

        public int COMNo { get; set; }

        public string DeviceID { get; set; }

        public string Type { get; set; }

        public string Version { get; set; }

        public string Status { get; set; }

        public string Signal { get; set; }

        public string Location { get; set; }

        /// <summary>
        /// This property is read-only and never null. The first get creates an empty list and later
        /// gets return that same list, so callers add locks to the returned list rather than
        /// assigning a new one.
        /// </summary>
        public List<Locks> Locks
        {
            get
            {
                if (_Locks == null)
                {
                    _Locks = new List<Locks>();
                    return _Locks;
                }
                return _Locks;
            }
        }

        private List<Locks> _Locks; 
    }

    internal class Locks
    {
        public string DeviceName { get; set; }

        public string Number { get; set; }

        public string DeviceID { get; set; }

        public string Type { get; set; }

        public string Version { get; set; }

        public string Status { get; set; }

        public string Signal { get; set; }

        public string Location { get; set; }
    }
}
