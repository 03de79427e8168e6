/*
 * Public entry point. The generic overload first finds log4net.config beside the entry assembly,
 * caching the path in a static field after the first hit, and returns null when the file or the
 * entry assembly is absent. The name overload skips that search.
 */
using System.IO;
using System.Reflection;

namespace VelriRex.Logging
{
    public class Logger
    {
        private static string _logConfigPath = string.Empty;
        public static ILog GetLogger<T>()
        {
            if (SetLogFilePath())
            {
                return Internal.LogManager.Get<T>(_logConfigPath);
            }
            return null;
        }
        public static ILog GetLogger(string name)
        {
            return Internal.LogManager.Get(name);
        }

        private static bool SetLogFilePath()
        {
            if (!string.IsNullOrWhiteSpace(_logConfigPath)) return true;
            // GetEntryAssembly returns null when the process was started from unmanaged code.
            if (Assembly.GetEntryAssembly() != null)
            {
                string path = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                string testpath = Path.Combine(path, "log4net.config");
                if (!File.Exists(testpath)) return false;
                _logConfigPath = testpath;
                return true;
            }
            return false;
        }
    }
}
