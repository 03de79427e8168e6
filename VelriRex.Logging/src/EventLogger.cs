/*
 * Last-resort sink for failures of the logging setup itself: exception messages go to the Windows
 * Application event log as Error entries.
 */
using System;
using System.Diagnostics;

namespace VelriRex.Logging
{
    internal class EventLogger
    {
        private static EventLog fEventLog = new EventLog("Application");

        private static string GetFullExceptionMessage(Exception ex)
        {
            // Recurses down InnerException, one message per line: outer "A" wrapping "B" gives
            // "A", a newline, then "B"; a null exception gives an empty string.
            return ex == null ? string.Empty : (ex.InnerException == null ? ex.Message : ex.Message + Environment.NewLine + GetFullExceptionMessage(ex.InnerException));
        }

        public static void LogToEventLog(Exception ex)
        {
            try
            {
                fEventLog.Source = "LogManager";
                fEventLog.WriteEntry(GetFullExceptionMessage(ex), EventLogEntryType.Error);
            }
            catch { } //avoid circular exceptions
        }
    }
}
