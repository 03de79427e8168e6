using System;
using System.Globalization;

namespace VelriRex.DVR.Luxriot
{
    /// <summary>
    /// A span of archive time in Unix milliseconds (UTC), as the server's archive calls give and
    /// take it; HumanFrom and HumanTo set or read the ends as dates.
    /// </summary>
    public class Boundary
    {
        public long From { get; set; }
        public long To { get; set; }

        public DateTime HumanFrom
        {
            get { return PlaybackProcessor.UnixTime.DateTime_From_UnixTimestamp_Milliseconds(From); }
            set { From = PlaybackProcessor.UnixTime.UnixTimestamp_Milliseconds(value); }
        }

        public DateTime HumanTo
        {
            get { return PlaybackProcessor.UnixTime.DateTime_From_UnixTimestamp_Milliseconds(To); }
            set { To = PlaybackProcessor.UnixTime.UnixTimestamp_Milliseconds(value); }
        }

        public TimeSpan Duration => TimeSpan.FromMilliseconds(To - From);

        public bool IsInRange(long time) => time >= From && time <= To;

        public static string HumanTimestampText(long timestamp) => (timestamp / 1000.0).ToString("F3", CultureInfo.InvariantCulture);

        public static string HumanTimeText(DateTime time) => time.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);

        public override string ToString() => HumanTimeText(HumanFrom) + " - " + HumanTimeText(HumanTo);
    }

    /// <summary>
    /// Where and as whom the archive requests of a PlaybackProcessor are sent.
    /// </summary>
    public class HttpApiConfig
    {
        public string Host { get; set; }
        public ushort Port { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
    }
}
