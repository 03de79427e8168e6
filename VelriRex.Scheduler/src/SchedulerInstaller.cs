using System.ServiceProcess;
using System.Configuration.Install;

namespace VelriRex.Scheduler
{
    /// <summary>
    /// The installer tool picks up this class because it is marked RunInstaller(true).
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public class SchedulerInstaller : Installer
    {
        private ServiceProcessInstaller serviceProcessInstaller;
        private ServiceInstaller serviceInstaller;
        private System.ComponentModel.IContainer components;
        private ServiceProcessInstaller serviceProcessInstaller1;

        public SchedulerInstaller()
        {
            serviceProcessInstaller = new ServiceProcessInstaller();
            serviceInstaller = new ServiceInstaller();

            //// Services will run under the system account
            serviceProcessInstaller.Account = ServiceAccount.LocalSystem;

            // LocalSystem needs no credentials, so the username and password stay null.
            serviceProcessInstaller.Username = null;
            serviceProcessInstaller.Password = null;

            //// Set up the information displayed by the service configuration UI.
            //// Note that the display name must be unique, but the Service Name can be anything

            serviceInstaller.Description = "CardAccess Scheduler Server for Schedule Changes.";
            serviceInstaller.DisplayName = "CardAccess Schedule Change Service";
            // This is the name the service control manager uses to start and stop the service.
            serviceInstaller.ServiceName = "CardAccess_Schedule";
            // The service starts at boot without user sign-in.
            serviceInstaller.StartType = ServiceStartMode.Automatic;

            Installers.Add(serviceProcessInstaller);
            Installers.Add(serviceInstaller);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
