using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.ServiceProcess;

namespace VelriRex.Messaging
{
    /// <summary>
    /// Local service and process control for the publisher: the start modes set from the settings
    /// file, and the start/stop commands 77000 (process) and 77001 (service) that reach this machine.
    /// </summary>
    internal static class ServiceManager
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Uses WMI because ServiceController cannot change the start mode ("Automatic", "Disabled"...).
        /// </summary>
        public static void SetServiceStartMode(string serviceName, string mode)
        {
            using (var service = new ManagementObject(string.Format("Win32_Service.Name=\"{0}\"", serviceName)))
            {
                service.InvokeMethod("ChangeStartMode", new object[] { mode });
            }
        }

        /// <summary>
        /// Enabling sets the service to Automatic and starts it; disabling stops it and sets it to Disabled.
        /// </summary>
        public static void ChangeServiceMode(string serviceName, bool enable)
        {
            if (enable)
            {
                SetServiceStartMode(serviceName, "Automatic");
                StartService(serviceName);
            }
            else
            {
                StopService(serviceName);
                SetServiceStartMode(serviceName, "Disabled");
            }
        }

        public static void StartService(string serviceName)
        {
            using (var service = new ServiceController(serviceName))
            {
                if (service.Status != ServiceControllerStatus.Stopped) return;
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, Wait);
            }
        }

        public static void StopService(string serviceName)
        {
            using (var service = new ServiceController(serviceName))
            {
                if (service.Status == ServiceControllerStatus.Stopped) return;
                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, Wait);
            }
        }

        public static void RestartService(string serviceName)
        {
            StopService(serviceName);
            StartService(serviceName);
        }

        public static void StartProcess(string name)
        {
            Process.Start(name);
        }

        /// <summary>
        /// Ends every running process of that name; a name given with ".exe" matches too.
        /// </summary>
        public static void KillProcess(string name)
        {
            foreach (Process process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(name)))
            {
                process.Kill();
            }
        }
    }
}
