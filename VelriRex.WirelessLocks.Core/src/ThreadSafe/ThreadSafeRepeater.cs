namespace VelriRex.WirelessLocks.Core.ThreadSafe
{
    /// <summary>
    /// A repeater (expander) of a gateway, as the gateway's repeater table lists it.
    /// </summary>
    public class ThreadSafeRepeater
    {
        public byte rfAddress { get; set; }
        public string srfAddress { get { return rfAddress.ToString(); } }
        public string sRFAddress { get { return srfAddress; } }
        public string Description { get { return "Expander " + rfAddress; } }
        public string FirmwareVersion { get { return string.Format("{0}.{1}", FirmwareMajor, FirmwareMinor); } }
        public string sRouteIn { get { return RouteIn.ToString(); } }
        public string sRouteOut { get { return RouteOut.ToString(); } }
        public string sStatus { get { return (Status & 1) != 0 ? "RF Comm Err." : "OK"; } }

        /// <summary>
        /// The signal in percent and its level: below 25 "Very Low", below 50 "Low".
        /// </summary>
        public string sRSSI
        {
            get
            {
                byte pct = ProtocolHelper.calculateRSSI(RSSI);
                return string.Format("{0}% ( {1} )", pct, pct < 25 ? "Very Low" : pct < 50 ? "Low" : "Good");
            }
        }
        public string RepeaterId { get; set; }
        public byte RouteIn { get; set; }
        public byte RouteOut { get; set; }
        public byte State { get; set; }
        public byte RSSI { get; set; }
        public byte Status { get; set; }
        public byte FirmwareMajor { get; set; }
        public byte FirmwareMinor { get; set; }
        public bool NoResponseRecorded { get; set; }

        public ThreadSafeRepeater(RepeaterConfig config)
        {
            rfAddress = config.rfAddress;
            RepeaterId = config.Id;
            RouteIn = config.RouteIn;
            RouteOut = config.RouteOut;
            State = config.State;
            RSSI = config.RSSI;
            Status = config.Status;
            FirmwareMajor = config.FirmwareMajor;
            FirmwareMinor = config.FirmwareMinor;
        }
    }
}
