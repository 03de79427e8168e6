using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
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
            // The file is named after the ProcessName property that VelriRex.Logging sets when it reads the log4net.config
            // beside its own assembly: the process's name (one log file per process).
            string text = File.ReadAllText(Path.Combine(Environment.CurrentDirectory, "logs", System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".log"));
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

        [Fact]
        public void LogViewerServesFilesAfterARequestForAMissingOne()
        {
            // The viewer serves the Log folder beside the assembly on the host's first IPv4 address, port 8888.
            string folder = Path.Combine(Path.GetDirectoryName(typeof(InfoLogger.WebLogViewer).Assembly.Location), "Log", "Door");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "today.txt"), "door 3 forced");
            string host = Dns.GetHostEntry(Dns.GetHostName()).AddressList.First(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToString();
            string url = "http://" + host + ":8888/?selfolder=Door&selfile=";
            var viewer = new InfoLogger.WebLogViewer();
            viewer.StartLogWebServer();
            using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) })
            {
                try
                {
                    HttpResponseMessage missing = null;
                    for (DateTime end = DateTime.Now.AddSeconds(20); missing == null; )
                    {
                        try { missing = client.GetAsync(url + "missing").Result; }
                        catch (AggregateException) when (DateTime.Now < end) { Thread.Yield(); }
                    }
                    Assert.Equal(HttpStatusCode.OK, missing.StatusCode);
                    Assert.Contains("today", missing.Content.ReadAsStringAsync().Result);
                    Assert.Contains("door 3 forced", client.GetStringAsync(url + "today").Result);
                }
                finally
                {
                    viewer.StopLogWebServer();
                    try { client.GetAsync(url).Wait(); } catch (AggregateException) { }
                }
            }
        }
    }
}
