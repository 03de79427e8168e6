/*
 * Describes one lock's panel, radio signal, version, status and battery readings with fixed,
 * read-only values.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class LocksStatus
    {
        public LocksStatus()
        {
            PnlRef = 2131;
            ComPort = 75;
            ZENMEZONo = 1;
            LockId = "D0343337";
            LockType = "CPDL6600";
            PanelName = "20 North Hall F-1";
            // TxRSSI and RxRSSI are plain ints, and this type enforces no range on them.
            TxRSSI = 28;
            RxRSSI = 16;
            Version = "3.36";
            Status = "Door Secure";
            // Battery and Version are strings, so they must be parsed before any numeric
            // comparison.
            Battery = "4.63";
            LastUpdated = "2017-09-29T11:16:50.563";
            RepeaterAddress = 231;
        }
        public int PnlRef { get; }
        public int ComPort { get; }
        public int ZENMEZONo { get; }
        /// <summary>
        /// The constructor never sets ReaderName, PnlNo or PanelType, so they stay null and 0 in
        /// every instance.
        /// </summary>
        public string ReaderName { get; }
        public int PnlNo { get; }
        public int PanelType { get; }
        public string LockId { get; }
        public string LockType { get; }
        public string PanelName { get; }
        public int TxRSSI { get; }
        public int RxRSSI { get; }
        public string Version { get; }
        public string Status { get; }
        public string Battery { get; }
        public string LastUpdated { get; }
        public int RepeaterAddress { get; }
    }
}
