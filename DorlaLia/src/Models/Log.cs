/*
 * LogInfo pairs log text with a debug flag, DebugInfo holds one enable flag, and Log holds a
 * message with its level string.
 */
using System;

namespace DorlaLia.Models
{
    public class LogInfo
    {
        public String logData { get; set; }
        public Boolean isDebugEnabled { get; set; }
    }

    public class DebugInfo
    {
        public Boolean isEnabled { get; set; }
    }

    public class Log
    {
        public String Message { get; set; }
        public String Level { get; set; }
    }
}
