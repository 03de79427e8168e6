/*
 * Holds process-wide archive settings in static fields for the configuration and events databases,
 * and writes messages to the Windows Application event log. The fields are plain public statics
 * with no locking, so every caller that sets or reads them shares one copy across the process.
 * WriteToEventLog registers its fixed event source on first use when it can, then writes one entry
 * and swallows every failure.
 */
using System.Diagnostics;


namespace VelriRex.ArchiveDataAccess
{
    public static class ArchiveSettings
    {
        public static string ConfigSourceServer;
        public static string ConfigSourceDatabase;
        public static string ConfigSourceUserName;
        public static string ConfigSourcePassword;
        public static string ConfigArchiveServer;
        public static string ConfigArchiveDatabase;
        public static bool FullSQLServerVersion;

        public static string EventsSourceServer;
        public static string EventsSourceDatabase;
        public static string EventsArchiveServer;
        public static string EventsArchiveDatabase;
        public static long LiveEventsDBSize;
        public static long LiveEventsRecordCount;
        public static long CurrentEventsInArchiveDatabase;
        public static long CurrentArchiveEventsDBSize;

        public static int LiveEventsToRetain;
        public static int DBFileSize;
        public static int FullDBFileSize;
        public static long EventsInArchiveDatabase;
        public static long EventsToArchive;
        public static bool NoArchiveDatabase;
        public static string EventsDateTime;


        public static void WriteToEventLog(string messagaSource, string eventMessage, int messageType)
        {
            string eventSource = "VelriRex.ArchiveService";
            // Prefixes the caller's name, so messagaSource "Purge" with eventMessage "done" is
            // logged as "Purge - done".
            eventMessage = messagaSource + " - " + eventMessage;

            bool exists = false;
            // SourceExists can throw when the process lacks rights to read the logs, and that case
            // counts as a missing source.
            try { exists = System.Diagnostics.EventLog.SourceExists(eventSource); } catch { }
            if (exists == false)
            {
                try
                {
                    // Registering a source usually needs administrative rights; if it fails,
                    // exists stays false and the entry is attempted without a source.
                    System.Diagnostics.EventLog.CreateEventSource(eventSource, "Application");
                    exists = true;
                }
                catch
                {
                    exists = false;
                }
            }
            try
            {
                using (System.Diagnostics.EventLog eventlog = new System.Diagnostics.EventLog())
                {
                // Without a Source, WriteEntry throws, and the outer catch drops the message.
                if (exists) eventlog.Source = eventSource;
                // Any messageType other than 0, 1 or 2 writes nothing.
                switch (messageType)
                {
                    case 0:     // error
                        // Each entry uses event id 10110 and category 4.
                        eventlog.WriteEntry(eventMessage,
                        EventLogEntryType.Error, 10110, 4);
                        break;
                    case 1:     // info
                        eventlog.WriteEntry(eventMessage,
                        EventLogEntryType.Information, 10110, 4);
                        break;
                    case 2:     // warning
                        eventlog.WriteEntry(eventMessage,
                        EventLogEntryType.Warning, 10110, 4);
                        break;
                }
                }
            }
            catch
            {
                // ignore any error - can't do anything at this level
            }
        }

     }
}
