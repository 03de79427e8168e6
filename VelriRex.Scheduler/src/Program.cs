/*
 * Service entry point: builds the single Scheduler service and hands it to ServiceBase.Run, which
 * blocks while the service control manager starts and stops it.
 */
using System.ServiceProcess;

using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.Scheduler
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new Scheduler() 
			};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
