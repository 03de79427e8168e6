/*
 * Provides diagnostics for a service. Logger writes text and exception chains to the Windows
 * Application event log or to a text file. PerformanceMonitoring installs and updates Windows
 * performance counters in three groups. Utility reads an optional XML config beside the assembly
 * and offers XML serialization and a fixed-path disk log, and WebLogViewer serves the text files
 * under a Log folder over HTTP. Logger's static constructor copies Utility's debug flag and file
 * path, so Utility's config is read before the first log call. Each counter group's setup sets a
 * use flag only on success, and every update checks that flag and swallows failures, so counting
 * does nothing until setup succeeds or after shutdown.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace VelriRex.InfoLogger
{
    /// <summary>
    /// Keeps one EventLog bound to the Application log plus a file name, both shared by every
    /// caller; the three-argument LogToFile changes both, so later calls see the last source and
    /// file that were set.
    /// </summary>
    [CLSCompliant(true)]
    public static class Logger
    {

        /// <summary>
        /// Shared by the instance-level event writes; its Source is what ModuleName reads and
        /// writes, and it must be set before entries can be written through it.
        /// </summary>
        static EventLog fEventLog;
        /// <summary>
        /// Stays null until the three-argument LogToFile or the LogFileName setter assigns it; file
        /// writing returns without output while it is null or empty.
        /// </summary>
        static string fLogFileName = null;


        public static bool initialized = false;
        /// <summary>
        /// Non-empty only when Utility read debug=true and a non-empty filepath from its config;
        /// Log2File tests its length to choose between the file and the event log.
        /// </summary>
        public static string _tempDebugLogFile = "";
        public static bool _tempDebug = false;

        /// <summary>
        /// Runs before the first use of any Logger member. Reading Utility's static fields runs
        /// Utility's static constructor first, so the config file has already been parsed when
        /// _tempDebug is copied. The path is copied only when debug is on, so _tempDebugLogFile
        /// otherwise keeps its empty initial value.
        /// </summary>
        static Logger()
        {
            // Bound to the Application log with no Source yet, so ModuleName must be given before
            // entries written through this object can succeed.
            fEventLog = new EventLog("Application");

            initialized = false;
            if (!initialized)
            {
                _tempDebug = Utility._tmpDebug;
                if (_tempDebug) _tempDebugLogFile = Utility._tmpLogFile;
                initialized = true;
            }
        }

        /// <summary>
        /// Reads and writes the Source of the shared event log; the same value appears in brackets
        /// on each line written by the three-argument LogToFile.
        /// </summary>
        public static string ModuleName
        {
            get { return fEventLog.Source; }
            set { fEventLog.Source = value; }
        }


        public static string LogFileName
        {
            get { return fLogFileName; }
            set { fLogFileName = value; }
        }

        /// <summary>
        /// Joins the Message of the exception and of each inner exception, outermost first, one per
        /// line. For an exception "A" wrapping "B" wrapping "C" it returns A, B and C on three
        /// lines; null gives an empty string. Stack traces are left out.
        /// </summary>
        public static string GetFullExceptionMessage(Exception ex)
		{
            if (ex == null) 
                return string.Empty;
            else if (ex.InnerException == null)
                return ex.Message;
            else
                return ex.Message + Environment.NewLine + GetFullExceptionMessage(ex.InnerException);
        }

        public static void LogExceptionToFile(Exception ex)
        {
            // Goes through the one-argument LogToFile, so the message chain ends up in the event
            // log as an Error entry.
            LogToFile(GetFullExceptionMessage(ex));
        }

        public static void LogExceptionToEventLog(Exception ex, EventLogEntryType EventType)
        {
            LogToEventLog(GetFullExceptionMessage(ex), EventType);
        }

        /// <summary>
        /// Writes nothing to a file: the text becomes an Error entry in the event log. Log2File
        /// falls back to this when no debug file is configured.
        /// </summary>
        public static void LogToFile(string EventString)
        {
            LogToEventLog(EventString, EventLogEntryType.Error);
        }

        /// <summary>
        /// Same path as the one-argument LogToFile but with Information as the entry type.
        /// </summary>
        public static void LogInfo(string EventString)
        {
            LogToEventLog(EventString, EventLogEntryType.Information);
        }

		/// <summary>
		/// Sets the shared file name, and the shared Source when moduleName is non-empty, before
		/// anything is written. These changes persist for later calls even when this call writes
		/// nothing. Each successful call adds one line of the form [local time in general G
		/// format][Source] text.
		/// </summary>
		public static void LogToFile(string EventString, string logFilename, string moduleName)
		{
			LogFileName = logFilename;
			if (!string.IsNullOrEmpty(moduleName))
				ModuleName = moduleName;
			// A null or empty logFilename returns here, after having replaced any earlier file
			// name.
			if (string.IsNullOrEmpty(fLogFileName))
				return;
			// Both branches write the same line; an existing file is appended to and a missing one
			// is created. IO errors are not caught here and reach the caller, such as Log2File.
			if (System.IO.File.Exists(fLogFileName))
			{
				using (StreamWriter w = File.AppendText(fLogFileName)) 
				{
					w.WriteLine("[" + DateTime.Now.ToString("G") + "][" + ModuleName + "] " + EventString);
					w.Flush();
					w.Close();
				}
			}
			else
			{
				using (StreamWriter w = File.CreateText(fLogFileName)) 
				{
					w.WriteLine("[" + DateTime.Now.ToString("G") + "][" + ModuleName + "] " + EventString);
					w.Flush();
					w.Close();
				}
			}
		}


        //this is the catch all method for writing to the log - always use this
        public static void LogToEventLog(string EventString, EventLogEntryType EventType)
        {
            // Every failure is swallowed, including one caused by the Source in use or by the log
            // itself, so the entry is then silently dropped.
            try
            {
                fEventLog.WriteEntry(EventString, EventType);
            }
            catch
            {
            }
        }



        /// <summary>
        /// Like GetFullExceptionMessage, but the outermost exception contributes its message and
        /// stack trace on one line separated by a bar. Inner exceptions add only their messages,
        /// one per line. Null gives an empty string.
        /// </summary>
        public static string GetFullException(Exception ex)
        {
            if (ex == null)
                return string.Empty;
            else if (ex.InnerException == null)
                return string.Format("ex.Message: {0} | ex.StackTrace: {1}", ex.Message, ex.StackTrace);
            else
                return string.Format("ex.Message: {0} | ex.StackTrace: {1}", ex.Message, ex.StackTrace) + Environment.NewLine + GetFullExceptionMessage(ex.InnerException);
        }

        /// <summary>
        /// Chooses the destination from the debug file path read at startup. With a path, the line
        /// is appended to that file, and the empty module argument leaves the current Source alone.
        /// Without one, it becomes an Error entry in the event log. For example, debug="true" with
        /// filepath set to a folder F sends it to F\InfoLogger_log.txt.
        /// </summary>
        public static void Log2File(string EventString)
        {
            if (_tempDebugLogFile.Length > 0)
                LogToFile(EventString, _tempDebugLogFile, "");
            else
            {
                LogToFile(EventString);
            }
        }

        /// <summary>
        /// Same choice as the string overload, but the text comes from GetFullException so the
        /// outer stack trace is kept.
        /// </summary>
        public static void Log2File(Exception ex)
        {
            if (_tempDebugLogFile.Length > 0)
                LogToFile(GetFullException(ex), _tempDebugLogFile, "");
            else
            {
                LogToFile(GetFullException(ex));
            }
        }


        /// <summary>
        /// Uses the static EventLog.WriteEntry with the given source instead of the shared log, so
        /// ModuleName is left unchanged; failures are swallowed.
        /// </summary>
        public static void Log2Event(string source, Exception ex, EventLogEntryType et)
        {
            try
            {
                System.Diagnostics.EventLog.WriteEntry(source, GetFullException(ex), et);
            }
            catch
            {
            }
        }
    }



    /// <summary>
    /// Holds three independent counter groups: a single-instance ZENMEZO category, a
    /// single-instance messaging category, and a multi-instance device connection category with one
    /// instance per port name. Each group's use flag gates its update calls.
    /// </summary>
    public static class PerformanceMonitoring
    {
        /// <summary>
        /// Each flag becomes true only at the end of a successful setup and is cleared by a failed
        /// setup or by shutdown; update calls return early while it is false.
        /// </summary>
        static private bool _useZENMEZOPerformanceCounters = false;
        static private bool _useMessagingPerformanceCounters = false;
        static private bool _useConnectionPerformanceCounters = false;

        static private PerformanceCounter _zenmezoAlertsPerSecond;

        static private PerformanceCounter _messagingCurrentClients;
        static private PerformanceCounter _messagingInboundPerSecond;
        static private PerformanceCounter _messagingOutboundPerSecond;

        /// <summary>
        /// Keyed by port name, which is also the counter instance name. Entries are added by
        /// SetupConnectionPerformanceCounter and removed, with their counter closed, by
        /// ShutdownConnectionPerformanceCounter.
        /// </summary>
        static private Dictionary<string, PerformanceCounter> _connectionInBytesPerSecond = new Dictionary<string, PerformanceCounter>();
        static private Dictionary<string, PerformanceCounter> _connectionOutBytesPerSecond = new Dictionary<string, PerformanceCounter>();

        /// <summary>
        /// The counter is RateOfCountsPerSecond64, so each call adds one and monitoring tools show
        /// the rate between samples; all errors are ignored.
        /// </summary>
        public static void IncrementZENMEZOAlertsPerSecond()
        {
            try
            {
                if (!_useZENMEZOPerformanceCounters)
                    return;

                if (_zenmezoAlertsPerSecond != null)
                {
                    _zenmezoAlertsPerSecond.Increment();
                }
            }
            catch
            {
                return;
            }
        }
        /// <summary>
        /// Install and setup ZENMEZO Performance Counters. 
        /// 
        /// Have Win Service call this once on startup.
        /// </summary>
        public static void SetupZENMEZOPerformanceCounters()
        {
            // Repeat calls after a success return at once, so the counter is not recreated.
            if (_useZENMEZOPerformanceCounters) return;

            try
            {
                // Make sure we can create Performance info:
                PerformanceCounterPermission PerfPermissionCheck = new PerformanceCounterPermission(System.Security.Permissions.PermissionState.Unrestricted);
                // Demand throws a SecurityException when the caller lacks unrestricted counter
                // permission; the catch below then leaves this group disabled.
                PerfPermissionCheck.Demand();

                // This has to be done once when we create the ZENMEZO category:
                if (!PerformanceCounterCategory.Exists("CardAccess ZENMEZO"))
                {
                    // Define which Performance Counters we are going to provide:
                    CounterCreationDataCollection CounterDataCollection = new CounterCreationDataCollection();
                    CounterCreationData CounterData;

                    CounterData = new CounterCreationData();
                    CounterData.CounterName = "Alerts Per Second";
                    CounterData.CounterHelp = "The number of alerts generated per second on this machine";
                    // This type makes monitoring tools show increments per second rather than a
                    // running total.
                    CounterData.CounterType = PerformanceCounterType.RateOfCountsPerSecond64;
                    CounterDataCollection.Add(CounterData);

                    // Install the new Performance counter:
                    PerformanceCounterCategory.Create("CardAccess ZENMEZO", "Performance counters related to CardAccess ZENMEZO", PerformanceCounterCategoryType.SingleInstance, CounterDataCollection);
                }
                // Create a ZENMEZO-specific instance of each counter:
                _zenmezoAlertsPerSecond = new PerformanceCounter("CardAccess ZENMEZO", "Alerts Per Second", false);

                // Reached only once the category exists and the writable counter object was
                // created, so increments run only against a live counter.
                _useZENMEZOPerformanceCounters = true;
            }
            catch
            {
                _useZENMEZOPerformanceCounters = false;
            }
        }

        /// <summary>
        /// Tear down the performance counters.
        /// </summary>
        public static void ShutdownZENMEZOPerformanceCounters()
        {
            // Clearing the flag first stops later increments at their flag check; a later setup
            // call can rebuild the counter.
            _useZENMEZOPerformanceCounters = false;

            if (_zenmezoAlertsPerSecond != null)
            {
                _zenmezoAlertsPerSecond.Close();
                _zenmezoAlertsPerSecond = null;
            }
        }



        public static void IncrementMessagingInbound()
        {
            try
            {
                // Inbound and outbound messages are separate rate counters; both are gated by the
                // same messaging flag.
                if (!_useMessagingPerformanceCounters)
                    return;
                if (_messagingInboundPerSecond != null)
                    _messagingInboundPerSecond.Increment();
            }
            catch
            {
                return;
            }
        }

        public static void IncrementMessagingOutbound()
        {
            try
            {
                if (!_useMessagingPerformanceCounters)
                    return;
                if (_messagingOutboundPerSecond != null)
                    _messagingOutboundPerSecond.Increment();
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Sets an absolute value rather than adding to it, which fits the NumberOfItems32 type of
        /// this counter; passing 5 shows 5 until the next call.
        /// </summary>
        public static void SetMessagingClientCount(int clientCount)
        {
            try
            {
                if (!_useMessagingPerformanceCounters)
                    return;
                if (_messagingCurrentClients != null)
                    _messagingCurrentClients.RawValue = clientCount;
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Install and setup Performance Counters. 
        /// 
        /// Have Win Service call this once on startup.
        /// </summary>
        public static void SetupMessagingPerformanceCounters()
        {
            // Guarded the same way as the ZENMEZO setup: after one success, repeat calls do
            // nothing.
            if (_useMessagingPerformanceCounters) return;

            try
            {
                // Make sure we can create Performance info:
                PerformanceCounterPermission PerfPermissionCheck = new PerformanceCounterPermission(System.Security.Permissions.PermissionState.Unrestricted);
                PerfPermissionCheck.Demand();

                // This has to be done once when we create the Messaging category:
                if (!PerformanceCounterCategory.Exists("CardAccess Messaging"))
                {
                    // Define which Performance Counters we are going to provide:
                    CounterCreationDataCollection CounterDataCollection = new CounterCreationDataCollection();
                    CounterCreationData CounterData;

                    CounterData = new CounterCreationData();
                    CounterData.CounterName = "Inbound Messages per Second";
                    // Both message counters are per-second rates built from Increment calls.
                    CounterData.CounterType = PerformanceCounterType.RateOfCountsPerSecond64;
                    CounterDataCollection.Add(CounterData);

                    CounterData = new CounterCreationData();
                    CounterData.CounterName = "Outbound Messages per Second";
                    CounterData.CounterType = PerformanceCounterType.RateOfCountsPerSecond64;
                    CounterDataCollection.Add(CounterData);

                    CounterData = new CounterCreationData();
                    CounterData.CounterName = "Client Connection Count";
                    // A plain current value, written through RawValue by SetMessagingClientCount.
                    CounterData.CounterType = PerformanceCounterType.NumberOfItems32;
                    CounterDataCollection.Add(CounterData);

                    // Install the new Performance counter:
                    PerformanceCounterCategory.Create("CardAccess Messaging", "Performance counters related to CardAccess Messaging service.", PerformanceCounterCategoryType.SingleInstance, CounterDataCollection);
                }
                // Create a Messaging-specific instance of each counter:
                _messagingCurrentClients = new PerformanceCounter("CardAccess Messaging", "Client Connection Count", false);
                // Starts the client count at zero at setup, before any clients are reported.
                _messagingCurrentClients.RawValue = 0;

                _messagingInboundPerSecond = new PerformanceCounter("CardAccess Messaging", "Inbound Messages per Second", false);
                _messagingOutboundPerSecond = new PerformanceCounter("CardAccess Messaging", "Outbound Messages per Second", false);

                // Set only after all three counter objects exist, so no update runs against a
                // half-built group.
                _useMessagingPerformanceCounters = true;

            }
            catch
            {
                _useMessagingPerformanceCounters = false;
            }
        }

        /// <summary>
        /// Tear down the performance counters.
        /// </summary>
        public static void ShutdownMessagingPerformanceCounters()
        {
            // The flag is cleared before closing. The finally ensures the client counter is closed
            // and dropped even if resetting it to zero throws.
            _useMessagingPerformanceCounters = false;

            if (_messagingCurrentClients != null)
            {
                try
                {
                    _messagingCurrentClients.RawValue = 0;
                }
                finally
                {
                    _messagingCurrentClients.Close();
                    _messagingCurrentClients = null;
                }
            }

            if (_messagingInboundPerSecond != null)
            {
                _messagingInboundPerSecond.Close();
                _messagingInboundPerSecond = null;
            }

            if (_messagingOutboundPerSecond != null)
            {
                _messagingOutboundPerSecond.Close();
                _messagingOutboundPerSecond = null;
            }
        }



        /// <summary>
        /// A port with no entry from setup is ignored. A null port name throws inside ContainsKey
        /// and is swallowed.
        /// </summary>
        public static void IncrementConnectionInByte(string portName)
        {
            try
            {
                if (!_useConnectionPerformanceCounters)
                    return;

                if (_connectionInBytesPerSecond.ContainsKey(portName))
                    _connectionInBytesPerSecond[portName].Increment();
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Mirror of the inbound call for the outbound dictionary.
        /// </summary>
        public static void IncrementConnectionOutByte(string portName)
        {
            try
            {
                if (!_useConnectionPerformanceCounters)
                    return;

                if (_connectionOutBytesPerSecond.ContainsKey(portName))
                    _connectionOutBytesPerSecond[portName].Increment();
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Install and setup Per-Device Performance Counters. 
        /// </summary>
        public static void SetupConnectionPerformanceCounter(string portName)
        {
            // Installs the category on first use, then creates one writable instance of each byte
            // counter named after the port. A port already present keeps its existing counters, so
            // repeated calls for one port change nothing. An empty name, or a failed category
            // setup, returns with nothing added.
            try
            {
                if (string.IsNullOrEmpty(portName))
                    return;

                if (!_useConnectionPerformanceCounters)
                    SetupConnectionPerformanceCounters();

                // Checked again because the category setup can fail and leave the flag false.
                if (!_useConnectionPerformanceCounters)
                    return;

                if (!_connectionInBytesPerSecond.ContainsKey(portName))
                {
                    // The port name is the instance name within the MultiInstance category, so two
                    // ports are reported as two separate instances.
                    _connectionInBytesPerSecond[portName] = new PerformanceCounter("CardAccess Device Connection", "Inbound Bytes per Second", portName, false);
                }
                if (!_connectionOutBytesPerSecond.ContainsKey(portName))
                {
                    _connectionOutBytesPerSecond[portName] = new PerformanceCounter("CardAccess Device Connection", "Outbound Bytes per Second", portName, false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tear down per-device performance counters.
        /// </summary>
        public static void ShutdownConnectionPerformanceCounter(string portName)
        {
            // Closes and removes each direction's counter when present, and does nothing for a
            // port never set up. The category and the use flag stay, so other ports keep counting.
            try
            {
                if (_connectionInBytesPerSecond.ContainsKey(portName))
                {
                    PerformanceCounter counter = _connectionInBytesPerSecond[portName];
                    counter.Close();
                    _connectionInBytesPerSecond.Remove(portName);
                    counter = null;
                }
                if (_connectionOutBytesPerSecond.ContainsKey(portName))
                {
                    PerformanceCounter counter = _connectionOutBytesPerSecond[portName];
                    counter.Close();
                    _connectionOutBytesPerSecond.Remove(portName);
                    counter = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Install once the performance counters for device ports.
        /// </summary>
        public static void SetupConnectionPerformanceCounters()
        {
            // Unlike the other two groups, this creates no counter objects. It only installs the
            // category and sets the flag; per-port counters come from
            // SetupConnectionPerformanceCounter.
            try
            {
                if (_useConnectionPerformanceCounters)
                    return;

                try
                {
                    // Make sure we can create Performance info:
                    PerformanceCounterPermission PerfPermissionCheck = new PerformanceCounterPermission(System.Security.Permissions.PermissionState.Unrestricted);
                    // A missing permission throws here, and the inner catch leaves the group
                    // disabled.
                    PerfPermissionCheck.Demand();

                    // This has to be done once when we create the device port category:
                    if (!PerformanceCounterCategory.Exists("CardAccess Device Connection"))
                    {
                        // Define which Performance Counters we are going to provide:
                        CounterCreationDataCollection CounterDataCollection = new CounterCreationDataCollection();
                        CounterCreationData CounterData;

                        CounterData = new CounterCreationData();
                        CounterData.CounterName = "Inbound Bytes per Second";
                        CounterData.CounterType = PerformanceCounterType.RateOfCountsPerSecond64;
                        CounterDataCollection.Add(CounterData);

                        CounterData = new CounterCreationData();
                        CounterData.CounterName = "Outbound Bytes per Second";
                        CounterData.CounterType = PerformanceCounterType.RateOfCountsPerSecond64;
                        CounterDataCollection.Add(CounterData);

                        // Install the new Performance counter:
                        PerformanceCounterCategory.Create("CardAccess Device Connection", "Performance counters related to CardAccess Device Connections", PerformanceCounterCategoryType.MultiInstance, CounterDataCollection);
                    }
                    // Set whether the category was just created or already existed.
                    _useConnectionPerformanceCounters = true;

                }
                catch
                {
                    _useConnectionPerformanceCounters = false;
                }
            }
            catch
            {
            }
        }
    }
    
    

        
    /// <summary>
    /// Its static constructor reads the optional config once per process. Logger's static
    /// constructor then reads the resulting _tmpDebug and _tmpLogFile.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Full path of the config file. GetInfoLoggerConfigs reads from it, so the static
        /// constructor must set it first.
        /// </summary>
        private static string _configXml ="";
        public static string _tmpLogPath = "";
        public static string _tmpLogFile = "";
        public static bool _tmpDebug =false;
        /// <summary>
        /// Default target of WriteStringToDisk when no file name is passed.
        /// </summary>
        private static string _logFile = @"c:\temp\QuickDebugLog.txt";

        /// <summary>
        /// Builds the config path from the assembly folder and reads the logs element only when
        /// that file exists. The debug log file is named only when debug is true and a path was
        /// given. Any exception is written to the Application event log under the InfoLogger source
        /// and otherwise ignored, leaving the defaults.
        /// </summary>
        static Utility()
        {
            try
            {
                if (string.IsNullOrEmpty(_tmpLogPath))
                {
                    string l_sExePath = GetExePath();
                    if ((l_sExePath != null) && (l_sExePath != ""))
                    {
                        _configXml = l_sExePath + "\\InfoLoggerConfig.xml";
                        if (System.IO.File.Exists(_configXml))
                        {
                            GetInfoLoggerConfigs(ref _tmpLogPath, ref _tmpDebug);
                            if (_tmpDebug && _tmpLogPath.Length > 0)
                            {
                                // With filepath set to folder F this yields F\InfoLogger_log.txt.
                                _tmpLogFile = string.Format(@"{0}\{1}", _tmpLogPath, "InfoLogger_log.txt");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    EventLog lel = new EventLog("Application", ".", "InfoLogger");
                    lel.WriteEntry(ex.Message, EventLogEntryType.Error);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns the folder of the assembly that contains this code, which is not necessarily the
        /// process's entry executable.
        /// </summary>
        public static string GetExePath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }


        private static string GetApplicationPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
        }



        /// <summary>
        /// Expects an XML root whose child element named logs has filepath and debug attributes,
        /// such as a logs element with filepath="F" and debug="true". The two ref values are
        /// assigned together, only after both attributes are read and debug parses. Without a logs
        /// element, they keep the caller's values.
        /// </summary>
        public static void GetInfoLoggerConfigs(ref string logpath, ref bool debug)
         {
            try
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(_configXml);
                string xmlstring = sr.ReadToEnd();
                sr.Close();

                XmlDocument doc = new XmlDocument();
                // A null XmlResolver keeps LoadXml from fetching external DTDs or entities.
                doc.XmlResolver = null;
                doc.LoadXml(xmlstring);

                XmlElement root = doc.DocumentElement;
                string xpath = "logs";
                XmlNode logs = root.SelectSingleNode(xpath);
                if (logs != null)
                {
                    // A missing attribute, or a debug value other than true or false in any letter
                    // case, throws here; the catch only writes the message to the console.
                    string f = logs.Attributes.GetNamedItem("filepath").Value;
                    bool dd = bool.Parse(logs.Attributes.GetNamedItem("debug").Value);
                    logpath = f; debug = dd;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        static byte[] StringToUtf8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetBytes(pXmlString);
        }

        /// <summary>
        /// Serializes with XmlSerializer into an in-memory UTF-8 writer, rewinds the stream and
        /// reads it back as a string. Any exception, such as one for a type XmlSerializer cannot
        /// handle, gives an empty string instead.
        /// </summary>
        public static string SerializeObject<T>(T obj)
        {
            try
            {
                MemoryStream memoryStream = new MemoryStream();
                XmlSerializer xs = new XmlSerializer(typeof(T));
                XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);

                xs.Serialize(xmlTextWriter, obj);
                memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
                // Rewinding is needed because the writer leaves the position at the end, where
                // reading would return nothing.
                memoryStream.Seek(0, SeekOrigin.Begin);
                string xmlString = new StreamReader(memoryStream).ReadToEnd();

                return xmlString;
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Parses the UTF-8 bytes of the string directly from the memory stream; unlike
        /// SerializeObject, it lets parse and type errors reach the caller.
        /// </summary>
        public static T DeserializeObject<T>(string xml)
        {
            XmlSerializer xs = new XmlSerializer(typeof(T));
            MemoryStream memoryStream = new MemoryStream(StringToUtf8ByteArray(xml));
            XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
            return (T)xs.Deserialize(memoryStream);
        }

        //errorlogging
        public static void WriteExceptionToDisk(Exception ex)
        {
            // Reads ex.Message and ex.StackTrace outside any try, so ex must not be null; inner
            // exceptions are not included.
            string line = string.Format("ex.Message {0} | ex.StackTrace {1}", ex.Message, ex.StackTrace);
            WriteStringToDisk(line);
        }

        /// <summary>
        /// Appends one line and creates the file when it is missing; an empty or omitted filename
        /// selects the fixed default path. Any IO failure, such as a missing folder, is swallowed.
        /// </summary>
        public static void WriteStringToDisk(string line, string filename = "")
        {
            string file = string.IsNullOrEmpty(filename) ? _logFile : filename;

            try
            {
                using (StreamWriter sw = new StreamWriter(file, true))
                {
                    sw.WriteLine(line);
                }
            }
            catch
            {
            }
        }
 

    }
    /// <summary>
    ///  WebLogViewer :  
    ///  program : StartLogWebServer()  StopLogWebServer() 
    ///  uri : http://(first IPv4 address of the host):8888
    /// </summary>
    public class WebLogViewer
    {
        /// <summary>
        /// Read once per pass of the request loop on the server task and set by StopLogWebServer.
        /// </summary>
        bool _stop = false;
        /// <summary>
        /// Host and port used both in the listener prefix and in the links written into pages. At
        /// start, it is replaced by the host's first IPv4 address when DNS resolution succeeds.
        /// </summary>
        string ipport_str = "localhost:8888";
        /// <summary>
        /// Returns at once, because the listener runs on a Task. Each pass handles one request:
        /// GetContext blocks until a request arrives, the page is built and sent, and then the stop
        /// flag is tested.
        /// </summary>
        public void StartLogWebServer()
        {
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    System.Net.IPHostEntry host;
                    host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                    // If the host has no IPv4 address, FirstOrDefault gives null and
                    // Convert.ToString turns it into an empty string, leaving only the port. If
                    // DNS throws, the localhost default is kept.
                    ipport_str = Convert.ToString(host.AddressList.FirstOrDefault(address => address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)) +":8888";
                }
                catch { }

                HttpListener listener = new HttpListener();
                try
                {
                    // HttpListener prefixes must end with a slash.
                    listener.Prefixes.Add(string.Format("http://{0}/", ipport_str));
                    listener.Start();
                    while (!_stop)
                    {
                        var ctx = listener.GetContext();
                        // GetFileName keeps only the last segment of each query value, so
                        // selfile=Door.1 stays Door.1; a missing parameter gives null.
                        string selfilepath = Path.GetFileName(ctx.Request.QueryString.Get("selfile"));
                        string selfolderpath = Path.GetFileName(ctx.Request.QueryString.Get("selfolder"));
                        // A folder value made only of spaces and dots is treated as absent, so it
                        // cannot name the current or parent folder.
                        if (!string.IsNullOrEmpty(selfolderpath) && selfolderpath.Trim(' ', '.').Length == 0) selfolderpath = null;

                        var response = ctx.Response;
                        string responseString = string.Format("<html><body>Requested at {0}</body></html>", DateTime.Now);
                        // The Log folder is looked up beside the assembly that contains this code.
                        string rootfolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                        string defaulthtm = "";
                        string buttons = "";
                        string javas = "";
                        // A fresh template is built per request: @Time is filled now, and @buttons
                        // and @javas after the listing is built.
                        defaulthtm = BuildDefaultHtm().ToString();
                        defaulthtm = defaulthtm.Replace("@Time", DateTime.Now.ToString());

                        // With either parameter, the page lists the .txt files of Log\selfolder; a
                        // selfile with no selfolder lists Log itself. Otherwise it lists the
                        // subfolders of Log.
                        if (selfilepath != null || selfolderpath != null)
                        {
                            string filename = "";
                            string functionname = "";
                            foreach (var file in Directory.GetFiles(rootfolder + "\\Log\\" + selfolderpath, "*.txt"))
                            {
                                // Each file becomes a button and a script function named after it,
                                // with dots changed to underscores. Door.1.txt gives the button
                                // Door.1 and the function Door_1(), which navigates to
                                // ?selfolder=folder&selfile=Door.1.
                                filename = Path.GetFileName(file).Replace(".txt", "");
                                functionname = filename.Replace(".", "_") + "()";
                                buttons = buttons + "<input id=\"" + filename + "\" type=\"button\" value=\"" + filename + "\" onclick=\"return " + functionname + "\" /> <br />";
                                javas = javas + "function " + functionname + " { window.location.href = \"http://" + ipport_str + "?selfolder=" + selfolderpath + "&selfile=" + filename + "\"; }" + Environment.NewLine;
                            }
                        }
                        else
                        {
                            string foldername = "";
                            string functionname = "";
                            foreach (var folder in Directory.GetDirectories(rootfolder + "\\Log"))
                            {
                                // Folders whose names contain a space get no button.
                                if (!Path.GetFileName(folder).Contains(" "))
                                {
                                    // Strips the Log prefix to leave the folder name: Log\Site.A
                                    // gives Site.A, the function fnSite_A() and the link
                                    // ?selfolder=Site.A.
                                    foldername = folder.Replace(rootfolder + "\\Log\\", "");
                                    functionname = "fn" + foldername.Replace(".", "_") + "()";
                                    buttons = buttons + "<input id=\"" + foldername + "\" type=\"button\" value=\"" + foldername + "\" onclick=\"return " + functionname + "\" /> <br />";
                                    javas = javas + "function " + functionname + " { window.location.href = \"http://" + ipport_str + "?selfolder=" + foldername + "\"; }" + Environment.NewLine;
                                }
                            }
                        }

                        defaulthtm = defaulthtm.Replace("@buttons", buttons);
                        defaulthtm = defaulthtm.Replace("@javas", javas);

                        string logstring = "";
                        // The file is served only when selfile names an existing .txt under the
                        // chosen folder. The HTML page is then dropped, and the reply is a title
                        // line, a blank line and the raw log text.
                        if (selfilepath != null && File.Exists(rootfolder + "\\Log\\" + selfolderpath + "\\" + selfilepath + ".txt"))
                        {
                            using (StreamReader r = new StreamReader(rootfolder + "\\Log\\" + selfolderpath + "\\" + selfilepath + ".txt"))
                            {
                                logstring = r.ReadToEnd();
                            }
                            string title = string.Format("CardAccess 4K Log data for : {0}, Request at {1}", selfilepath, DateTime.Now);
                            defaulthtm = "";
                            defaulthtm = title + Environment.NewLine + Environment.NewLine + logstring;
                        }

                        // ContentLength64 must be set before the body is written; it is the UTF-8
                        // byte count, which can exceed the character count.
                        byte[] buffer = System.Text.Encoding.UTF8.GetBytes(defaulthtm);
                        response.ContentLength64 = buffer.Length;
                        System.IO.Stream output = response.OutputStream;
                        // Write failures are ignored and the output stream is always closed, so a
                        // failed send does not end the loop.
                        try
                        {
                            try
                            {
                                output.Write(buffer, 0, buffer.Length);
                            }
                            catch
                            {
                            }
                        }
                        finally
                        {
                            output.Close();
                        }
                    }
                    listener.Stop();
                }
                catch (Exception ex)
                {
                    // Any other exception ends the loop, including one from GetContext or from a
                    // missing Log folder. The message goes to the Application log under the
                    // WebLogViewer source, and the finally closes the listener.
                    EventLog.WriteEntry("WebLogViewer", ex.Message);
                }
                finally
                {
                    listener.Close();
                }
            });
        }

        /// <summary>
        /// Only sets the flag. The loop sees it after the next request has been answered, so the
        /// listener stays up until then.
        /// </summary>
        public void StopLogWebServer()
        {
            _stop = true;
        }

        private StringBuilder BuildDefaultHtm()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<html>");
            sb.Append("<head>");
            sb.Append("<title></title>");
            sb.Append("<script language=\"javascript\" type=\"text/javascript\">@javas</script>");
            sb.Append("<style type=\"text/css\">.style1 { height: 23px; }</style>");
            sb.Append("</head>");
            sb.Append("<body>");
            sb.Append("<table style=\"width:100%;\">");
            sb.Append("<tr><td align=\"center\" bgcolor=\"#C0FFFF\"> Contoso CardAccess 4K Log viewer : DateTime : @Time</td></tr>");
            sb.Append("<tr><td bgcolor=\"#FFE0C0\" class=\"style1\"> &nbsp;</td></tr>");
            sb.Append("<tr><td bgcolor=\"#C0FFC0\">@buttons</td></tr>");
            sb.Append("<tr><td bgcolor=\"#FFE0C0\">&nbsp;</td></tr>");
            sb.Append("</table>");
            sb.Append("</body>");
            sb.Append("</html>");
            return sb;
        }
    }
   
}
