/*
 * Carries an object type key, a time zone number and its display text as event data; only the
 * constructor sets them, through private setters.
 */
using System;

namespace VelriRex.KnownObjects
{
    /// <summary>
    ///  時區條狀圖
    /// </summary>
    public class ShowScheduleUsageEventArgs : EventArgs
    {
        public ShowScheduleUsageEventArgs(string objectTypeKey, int timeZone, string timeZoneText) {
            ObjectTypeKey = objectTypeKey;
            TimeZone = timeZone;
            TimeZoneText = timeZoneText;
        }

        public string ObjectTypeKey { get; private set; }
        public int TimeZone { get; private set; }
        public string TimeZoneText { get; private set; }
    }
}
