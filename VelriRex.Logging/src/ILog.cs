/*
 * Public logging contract that callers program against, mirroring log4net's level methods; the
 * Is*Enabled checks let a caller skip building a costly message, and the Format overloads defer
 * string formatting until the level is known to be on.
 */
using System;

namespace VelriRex.Logging
{
    public interface ILog
    {
        bool IsDebugEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsFatalEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarnEnabled { get; }
        void Debug(object message);
        void DebugFormat(string format, params object[] args);
        void Error(object message);
        void Error(object message, Exception exception);
        void ErrorFormat(string format, params object[] args);
        void Fatal(object message);
        void Fatal(object message, Exception exception);
        void FatalFormat(string format, params object[] args);
        void Info(object message);
        void InfoFormat(string format, params object[] args);
        void Warn(object message);
        void WarnFormat(string format, params object[] args);
    }

    /// <summary>
    /// Adds no members; Log&lt;T&gt; implements it with a log4net logger named after T.
    /// </summary>
    public interface ILog<T> : ILog
    {
    }
}
