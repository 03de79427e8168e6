using System.ServiceProcess;

namespace VelriRex.DataPumpService
{
    static class Program
    {
        /// <summary>
        /// The main entry point of the service: ServiceBase.Run blocks until the service control
        /// manager (mono-service here) stops it.
        /// </summary>
        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new DataPump() });
        }
    }
}
