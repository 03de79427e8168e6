/*
 * Plain data holders for lock records, with a BindingList of LockConfigData so data-bound controls
 * are told when entries are added or removed; the classes only hold values and do no parsing or
 * checks.
 */
using System.ComponentModel;

namespace VelriRex.WirelessLocks.Gui
{
    public class LockConfigDataList : BindingList<LockConfigData>
    {
        public LockConfigDataList() : base()
        {

        }
    }

    /// <summary>
    /// No property raises change notification, so editing a field of an item already in the list
    /// raises no item-changed event on its own.
    /// </summary>
    public class LockConfigData
    {
        public string LockAddress { get; set; }
        public string LockId { get; set; }
        public byte RawRSSI { get; set; }
        public byte LockType { get; set; }
        /// <summary>
        /// Set separately from LockType, and this class does nothing to keep the two in step.
        /// </summary>
        public string LockTypeString { get; set; }
        public byte LockStatus { get; set; }
        public string FirmwareVersion { get; set; }        
        public int RxSignal { get; set; }
        public int TxSignal { get; set; }
        public byte FirmwareMajor { get; set; }
        public byte FirmwareMinor { get; set; }
        public byte RawReceivedRSSI { get; set; }
        public byte LockAssigned { get; set; }
        public string LockAssignedString { get; set; }
    }

    public class FailedLock
    {
        public string LockId { get; set; }

        public string FirmwareDownloadStatus { get; set; }

        public int Indicator { get; set; }
    }

}
