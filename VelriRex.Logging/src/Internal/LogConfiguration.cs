/*
 * Points log4net at an XML configuration file and watches it, so edits are reloaded while the
 * process runs. The static constructor runs before the first Init call and tries the file named by
 * the "log4net" app setting; Init then configures from the path it is given, and the later
 * configuration applies. Both set the ProcessName global property, which layouts can reference,
 * and send failures to the event log.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using log4net;
using log4net.Config;
using Path = System.IO.Path;

namespace VelriRex.Logging.Internal
{
    internal static class LogConfiguration
    {
        static LogConfiguration()
        {
            try
            {
                string settingsPathFilename = ConfigurationManager.AppSettings["log4net"];
                if (string.IsNullOrEmpty(settingsPathFilename))
                {
                    Trace.TraceWarning("Could not find log4net Configuration file name in the AppSetting collection:  <add key=\"log4net\" value=\"[log4net.config]\"/>");
                    return;
                }

                // Name of the assembly holding this code; Init later overwrites it with the
                // operating-system process name.
                log4net.GlobalContext.Properties["ProcessName"] = Assembly.GetExecutingAssembly().GetName().Name;
                XmlConfigurator.ConfigureAndWatch(new System.IO.FileInfo(ConfigurationManager.AppSettings["log4net"]));
            }
            catch (Exception ex)
            {
                EventLogger.LogToEventLog(ex);
            }
        }

        public static void Init(string infraLoggingPath)
        {
            try
            {                
                string loggingSettingsPathFilename = infraLoggingPath;
                if (string.IsNullOrEmpty(loggingSettingsPathFilename))
                {
                    Trace.TraceWarning("Could not find log4net Configuration file name in the AppSetting collection:  <add key=\"log4net\" value=\"[config.log4net]\"/>");
                    return;
                }
                // Relative names missing from the current directory are resolved against the
                // application base directory, so "log4net.config" becomes
                // BaseDirectory\log4net.config; rooted paths pass through unchanged.
                if (!Path.IsPathRooted(loggingSettingsPathFilename) && !System.IO.File.Exists(loggingSettingsPathFilename))
                {
                    loggingSettingsPathFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, loggingSettingsPathFilename);
                }
                log4net.GlobalContext.Properties["ProcessName"] = Process.GetCurrentProcess().ProcessName;
                XmlConfigurator.ConfigureAndWatch(new System.IO.FileInfo(loggingSettingsPathFilename));
            }
            catch (Exception ex)
            {
                EventLogger.LogToEventLog(ex);
            }
        }

    }
   



}
