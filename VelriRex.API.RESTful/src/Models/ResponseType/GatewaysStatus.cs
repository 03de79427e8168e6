/*
 * Reports one gateway's connection and radio settings with fixed values. The properties are
 * nullable and read-only, and the constructor explicitly sets the status-related ones to null.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class GatewaysStatus
    {


        public GatewaysStatus()
        {
            ComPort = 5;
            ZENMEZONo = 1;
            MACAddress = "00204ACEC7FB";
            IPAddress = "172.16.0.31";
            RFChannel = 51;
            RFGroup = 1;
            SyncWordUpper = 21;
            SyncWordLower = 235;
            Type = 10;
            // These null assignments equal the defaults, so no instance reports a status, version,
            // repeater or lock count.
            Status = null;
            Version = null;
            HasRepeaters = null;
            RepeaterCount = null;
            GroupNo = null;
            LockCount = null;
            LastUpdated = null;
        }
        public int? ComPort { get; }
        public int? ZENMEZONo { get; }
        public string MACAddress { get; }
        public string IPAddress { get; }
        /// <summary>
        /// RFChannel and the two sync words are short? while their neighbours are int?, so they
        /// cannot hold values outside the short range.
        /// </summary>
        public short? RFChannel { get; }
        public int? RFGroup { get; }
        public short? SyncWordUpper { get; }
        public short? SyncWordLower { get; }
        public int? Type { get; }
        public string Status { get; }
        public string Version { get; }
        public bool? HasRepeaters { get; }
        public int? RepeaterCount { get; }
        public int? GroupNo { get; }
        public int? LockCount { get; }
        public string LastUpdated { get; }
    }
}
