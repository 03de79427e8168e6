/*
 * Wraps a log4net logger behind ILog, with log4net configured once from a log4net.config beside
 * this library before the first instance is built. Each constructor resolves a named log4net
 * logger into LogInstance. Any failure is sent to the event log and leaves LogInstance null, which
 * turns every logging call into a no-op. Loggers made by name also report their effective level to
 * LogManager so the levels in use can be listed later.
 */
using System;
using System.Diagnostics;
using log4net;
using log4net.Core;
using log4net.Repository.Hierarchy;


namespace VelriRex.Logging.Internal
{

    internal class Log : ILog
    {
        /// <summary>
        /// Set by the constructors here or in Log&lt;T&gt;; null when lookup failed, hence the
        /// guards in the logging methods.
        /// </summary>
        protected log4net.ILog LogInstance;

         
        /// <summary>
        /// Runs once, before any Log or Log&lt;T&gt; is first built. CodeBase is a file URI, so
        /// LocalPath turns it into a file-system path whose directory is searched for
        /// log4net.config.
        /// </summary>
        static Log()
        {
            try
            {
                string localpath = new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath;
                string logconfigpath = System.IO.Path.GetDirectoryName(localpath);
                LogConfiguration.Init(System.IO.Path.Combine(logconfigpath, "log4net.config"));
            }
            catch (Exception ex)
            {
                EventLogger.LogToEventLog(ex);
            }

        }


        /// <summary>
        /// Lets Log&lt;T&gt; skip the named lookup and set LogInstance itself; the static
        /// constructor still runs first.
        /// </summary>
        protected Log()
        {
        }

        public Log(string name)
        {
            try
            {
                LogInstance = log4net.LogManager.GetLogger(name);
                var logger = LogInstance.Logger as log4net.Repository.Hierarchy.Logger;
                if (logger != null)
                {
                    // EffectiveLevel is the level inherited through the logger hierarchy when none
                    // is set on this logger; it is recorded under the logger name, and a later
                    // entry for the same name replaces the earlier one.
                    string loglevel = (logger.EffectiveLevel.DisplayName) ?? "NA";
                    LogManager.LogTheLogLevel(logger.Name, loglevel);
                }

            }
            catch (Exception ex)
            {
                EventLogger.LogToEventLog(ex);
            }
        }

         

        /// <summary>
        /// Builds the name from the type and a suffix, e.g. typeof(LogManager) with
        /// "LogForAllLogLevels" gives "VelriRex.Logging.Internal.LogManager.LogForAllLogLevels";
        /// unlike the string constructor it records no level.
        /// </summary>
        internal Log(Type typename, string lognamepart)
        {
            try
            {
                string name = String.Format("{0}.{1}", typename.FullName, lognamepart);
                LogInstance = log4net.LogManager.GetLogger(name);

            }
            catch (Exception ex)
            {
                EventLogger.LogToEventLog(ex);
            }
        }

        public string Name
        {
            get { return LogInstance.Logger.Name; }
        }

        public bool IsDebugEnabled
        {
            get { return LogInstance.IsDebugEnabled; }
        }

        public bool IsErrorEnabled
        {
            get { return LogInstance.IsErrorEnabled; }
        }

        public bool IsFatalEnabled
        {
            get { return LogInstance.IsFatalEnabled; }
        }

        public bool IsInfoEnabled
        {
            get { return LogInstance.IsInfoEnabled; }
        }

        public bool IsWarnEnabled
        {
            get { return LogInstance.IsWarnEnabled; }
        }

        public void Debug(object message)
        {
            // Guards against a failed constructor; every logging method below follows the same
            // pattern.
            if (LogInstance != null)
                LogInstance.Debug(message);
        }

        public void DebugFormat(string format, params object[] args)
        {
            if (LogInstance != null)
                LogInstance.DebugFormat(format, args);
        }

        public void Error(object message)
        {
            if (LogInstance != null)
                LogInstance.Error(message);
        }

        public void Error(object message, Exception exception)
        {
            if (LogInstance != null)
                LogInstance.Error(message, exception);
        }

        public void ErrorFormat(string format, params object[] args)
        {
            if (LogInstance != null)
                LogInstance.ErrorFormat(format, args);
        }

        public void Fatal(object message)
        {
            if (LogInstance != null)
                LogInstance.Fatal(message);
        }

        public void Fatal(object message, Exception exception)
        {
            if (LogInstance != null)
                LogInstance.Fatal(message, exception);
        }

        public void FatalFormat(string format, params object[] args)
        {
            if (LogInstance != null)
                LogInstance.FatalFormat(format, args);
        }

        public void Info(object message)
        {
            if (LogInstance != null)
                LogInstance.Info(message);
        }

        public void InfoFormat(string format, params object[] args)
        {
            if (LogInstance != null)
                LogInstance.InfoFormat(format, args);
        }

        public void Warn(object message)
        {
            if (LogInstance != null)
                LogInstance.Warn(message);
        }

        public void WarnFormat(string format, params object[] args)
        {
            if (LogInstance != null)
                LogInstance.WarnFormat(format, args);
        }


    }
}
