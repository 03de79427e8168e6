/*
 * Stops and restarts a socket server that can run either as a standalone process or as a Windows
 * service. The process methods find it by exact process name, kill the first match and wait up to
 * two seconds, and RestartSocketServerApp then launches the executable again by a relative file
 * name. The service methods read the start mode through WMI and start or stop the service with
 * ServiceController. Failures are caught inside each method; some are written to the event log,
 * others are swallowed, and the bool methods report them as false.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Security;
using System.Security.Permissions;
using System.ServiceProcess;
using System.Windows.Forms;

namespace VelriRex.WirelessLocks.Core
{
    public class RestartManager
    {
        public void RestartSocketServerApp()
        {
            Process process = new Process();
            try
            {
                Process[] processes = Process.GetProcesses();
                foreach (Process p in processes)
                {
                    // ProcessName carries no .exe suffix. The break means only the first matching
                    // process is killed.
                    if (p.ProcessName == "VelriRex.WLSocketServer")
                    { 
                        p.Kill();
                        // Returns after two seconds even if the process has not exited yet.
                        p.WaitForExit(2000);
                        // Handles the Windows Forms messages that queued up during the wait.
                        Application.DoEvents();
                        break;
                    }
                }

                // The launch runs even when no old process was found. Any failure here, a missing
                // executable included, is swallowed, so the caller gets no result.
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.FileName = "VelriRex.WLSocketServer.exe";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                process.Start();
            }
            catch (Exception)
            { }
        }

        private enum StartupState
        {
            Unknown,
            Disabled,
            Enabled,
            Refused,
            Error
        }

        /// <summary>
        /// Returns Unknown when no service of that name exists, and Disabled or Enabled from its
        /// StartMode otherwise; any mode other than Disabled, such as Manual, counts as Enabled. A
        /// failed permission demand gives Refused, and any other exception gives Error.
        /// </summary>
        private StartupState GetServiceState()
        {
            StartupState state = StartupState.Unknown;

            try
            {
                PermissionSet permissions = new PermissionSet(PermissionState.Unrestricted);
                // Demand throws SecurityException when a caller lacks full trust, and that
                // exception maps to Refused.
                permissions.Demand();

                string query = "SELECT * FROM Win32_Service WHERE Name='VelriRex_WirelessLock'";
                using (ManagementObjectSearcher objOSDetails = new ManagementObjectSearcher(query))
                using (ManagementObjectCollection osDetailsCollection = objOSDetails.Get())
                {
                    foreach (ManagementObject mngeObj in osDetailsCollection)
                    {
                        if (mngeObj["StartMode"].ToString() == "Disabled")
                            state = StartupState.Disabled;
                        else
                            state = StartupState.Enabled;
                    }
                }
                return state;
            }
            catch (SecurityException)
            {
                return StartupState.Refused;
            }
            catch (Exception)
            {
                return StartupState.Error;
            }
        }

        public bool RestartSocketServer()
        {
            StartupState state;
            ServiceController wlService;

            try
            {
                state = GetServiceState();
                // Only an Enabled start mode leads to a start attempt; every other state returns
                // false.
                if (state == StartupState.Enabled)
                {
                    wlService = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == "VelriRex_WirelessLock");
                    if (wlService != null)
                    {
                        // Start throws when the service is already running, which is logged below
                        // and returns false. It does not wait for Running, so true means only that
                        // the start request was sent.
                        wlService.Start();
                        return true;
                    }
                }
            }
            catch (Exception exception)
            {
                EventLog.WriteEntry("VelriRex WirelessLocks Service", exception.Message, EventLogEntryType.Warning);
            }
            return false;
        }

        public void StopSocketServerApp()
        {
            Process process = new Process();
            try
            {
                Process[] processes = Process.GetProcesses();
                foreach (Process p in processes)
                {
                    // Also matches the .vsHost-suffixed name, which RestartSocketServerApp does
                    // not; only the first match is killed.
                    if (p.ProcessName == "VelriRex.WLSocketServer" || p.ProcessName == "VelriRex.WLSocketServer.vsHost")
                    {
                        p.Kill();
                        p.WaitForExit(2000);
                        Application.DoEvents();
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                EventLog.WriteEntry("VelriRex WirelessLocks Service", exception.Message, EventLogEntryType.Warning);
            }
        }

        public bool StopSocketServer()
        {
            ServiceController wlService;
            try
            {
                wlService = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == "VelriRex_WirelessLock");
                if (wlService != null)
                {
                    // Only a Running service is stopped. Any other status, pending states and
                    // Stopped included, returns false with nothing done.
                    if (wlService.Status == ServiceControllerStatus.Running)
                    {
                        wlService.Stop();
                        // With no timeout this blocks until the service reports Stopped, so true
                        // means the stop has completed.
                        wlService.WaitForStatus(ServiceControllerStatus.Stopped);
                        return true;
                    }
                }
            }
            catch (Exception exception)
            {
                EventLog.WriteEntry("VelriRex WirelessLocks Service", exception.Message, EventLogEntryType.Warning);
            }
            return false;
        }

    }
}
