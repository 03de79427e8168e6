namespace Telratix.Common.Zones
{
    /// <summary>The report time formats, as the report screens' time format option numbers them.</summary>
    public static class TimeZone
    {
        public static class TimeFormat
        {
            /// <summary>Shifted by this workstation's UTC offset.</summary>
            public const int ReportTime = 0;
            /// <summary>Shifted by each row's own (controller) UTC offset.</summary>
            public const int Local = 1;
            /// <summary>As stored.</summary>
            public const int Host = 2;
        }
    }
}
