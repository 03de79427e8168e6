/*
 * Central factory and level registry. It hands out Log and Log<T> instances and triggers one-time
 * log4net configuration on the first generic request. It also keeps a lock-guarded map from logger
 * name to effective level name, which constructors fill and which can be queried for DEBUG loggers
 * or dumped to a dedicated log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Path = System.IO.Path;

namespace VelriRex.Logging.Internal
{
    internal static class LogManager
    {
        private static readonly object LockAllloglevels = new object();
        /// <summary>
        /// Maps logger name to level display name, guarded by LockAllloglevels. It must stay
        /// declared above the Log field below, whose constructor writes here during static
        /// initialization.
        /// </summary>
        private static readonly Dictionary<string, string> Allloglevels = new Dictionary<string, string>();
        private static readonly Log Logforallloglevels = new Log(typeof(LogManager), "LogForAllLogLevels");

        public static IEnumerable<string> LogsAtDebugLevel
        {
            get
            {
                lock (LockAllloglevels)
                {
                    // Returns a copied list so callers can enumerate it after the lock is
                    // released; each item reads like "DEBUG|MyApp.Orders".
                    return !AnyLogsAtDebugLevel
                               ? Enumerable.Empty<string>()
                               : Allloglevels.Where(
                                     kvp => string.Compare(kvp.Value, "DEBUG", StringComparison.OrdinalIgnoreCase) == 0)
                                     .Select(kvp => string.Format("{0}|{1}", kvp.Value, kvp.Key))
                                     .ToList();
                }
            }
        }

        public static bool AnyLogsAtDebugLevel
        {
            get
            {
                lock (LockAllloglevels)
                {
                    return
                        Allloglevels.Any(
                            kvp => string.Compare(kvp.Value, "DEBUG", StringComparison.OrdinalIgnoreCase) == 0);
                }
            }
        }

        public static void LogTheLogLevel(String keylogname, String valueloglevel)
        {
            lock (LockAllloglevels)
            {
                Allloglevels[keylogname] = valueloglevel;

            }
        }

        public static void WriteAllLogLevelsToLog()
        {
            Logforallloglevels.Info("[LOGLEVEL LOGGING HEADER]");
            var levels = new List<String>();
            lock (LockAllloglevels)
            {
                // Snapshot under the lock, then write outside it, so log4net output doesn't hold
                // up threads that are registering loggers.
                levels = Allloglevels.Select(kvp => string.Format("{0}|{1}", kvp.Value, kvp.Key)).ToList();
            }
            foreach (string level in levels)
            {
                Logforallloglevels.Info(level);
            }
        }



        private static readonly Log<object> Log = new Log<object>();
        private static bool _isInitialized;


        public static ILog Get()
        {
            return Log;
        }

        public static ILog Get<T>(string fullpath)
        {
            if (!_isInitialized)
            {
                try
                {
                    // Set before Init, so a failing Init is not retried; later calls skip
                    // configuration even when given a different path.
                    _isInitialized = true;
                   
                    string borgloggingpath;
                    string localpath = new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath;
                    borgloggingpath = Path.GetDirectoryName(localpath);
                    LogConfiguration.Init(fullpath);
                }
                catch (Exception ex)
                {
                    EventLogger.LogToEventLog(ex);
                }
            }

            return new Log<T>();
        }

        /// <summary>
        /// Builds a new Log on each call, with no configuration step beyond Log's static
        /// constructor.
        /// </summary>
        public static ILog Get(string name)
        {
            return new Log(name);
        }
    }
}
