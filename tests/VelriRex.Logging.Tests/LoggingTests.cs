using System;
using System.IO;
using Xunit;

namespace VelriRex.Logging.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void LogLineReachesTheFileThatLog4netConfigNames()
        {
            // The "log4net" app setting names the shipped log4net.config, as the services' configs do.
            ILog log = Logger.GetLogger("VelriRex.Logging.Tests");
            string marker = "line " + Guid.NewGuid();
            log.Info(marker);
            log.Debug("below the configured level " + marker);

            log4net.LogManager.Shutdown();
            // The file is named after the ProcessName property that VelriRex.Logging sets.
            string text = File.ReadAllText(Path.Combine(Environment.CurrentDirectory, "logs", "VelriRex.Logging.log"));
            Assert.Contains("INFO  VelriRex.Logging.Tests - " + marker, text);
            Assert.DoesNotContain("below the configured level " + marker, text);
        }

        [Fact]
        public void InfoLoggerWritesTheModuleAndTextToTheNamedFile()
        {
            string file = Path.GetTempFileName();
            File.Delete(file);
            InfoLogger.Logger.LogToFile("first", file, "ModuleA");
            InfoLogger.Logger.LogToFile("second", file, "ModuleB");
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("][ModuleA] first", lines[0]);
            Assert.EndsWith("][ModuleB] second", lines[1]);
        }
    }
}
