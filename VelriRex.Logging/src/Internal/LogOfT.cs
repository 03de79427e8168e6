/*
 * Typed logger: the log4net logger is looked up by T, so its name is T's full type name, and its
 * effective level is recorded with LogManager as for named loggers; failures go to the event log.
 */
using System;
using log4net;
using log4net.Core;
using log4net.Repository.Hierarchy;

namespace VelriRex.Logging.Internal
{
    internal class Log<T> : Log, ILog<T>
    {
        public Log()
        {
            try
            {
                LogInstance = log4net.LogManager.GetLogger(typeof(T));
                var logger = LogInstance.Logger as log4net.Repository.Hierarchy.Logger;
                if (logger != null)
                {
                    string loglevel = (logger.EffectiveLevel.DisplayName) ?? "NA";
                    LogManager.LogTheLogLevel(logger.Name, loglevel);
                }

            }
            catch (Exception ex)
            {
                EventLogger.LogToEventLog(ex);
            }
            
        }
    }
}
