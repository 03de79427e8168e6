using System;
using System.ServiceProcess;

namespace VelriRex.DataPumpService
{
    /// <summary>
    /// Starts a local service (the SQL Server instance of this machine) that is stopped.
    /// </summary>
    static class ServiceManager
    {
        public static void StartServiceIfNotRunning(string serviceName)
        {
            using (ServiceController service = new ServiceController(serviceName))
            {
                if (service.Status == ServiceControllerStatus.Stopped)
                {
                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                }
            }
        }
    }
}
