/*
 * Registers the Windows service for installation: the constructor builds one service installer and
 * one process installer, sets the service to start automatically under the LocalSystem account
 * with fixed names and description, and adds both to Installers.
 */
namespace VelriRex.Zenmezo.Service
{
    using System.ComponentModel;
    using System.Configuration.Install;
    using System.ServiceProcess;

    /// <summary>
    /// RunInstaller(true) lets installation tools such as InstallUtil find and run this installer
    /// class.
    /// </summary>
    [RunInstaller(true)]
    public class ZenmezoInstaller : Installer
    {
        private ServiceInstaller zenmezoServiceInstaller;
        private ServiceProcessInstaller processInstaller;
        private IContainer components;

        public ZenmezoInstaller()
        {
            InitializeComponent();

            //installer for the service process
            processInstaller = new ServiceProcessInstaller();
            zenmezoServiceInstaller = new ServiceInstaller();

            //service will run under system account
            processInstaller.Account = ServiceAccount.LocalSystem;

            //service will start automatically
            zenmezoServiceInstaller.StartType = ServiceStartMode.Automatic;

            // This is the service name recorded in the Service Control Manager, which the display
            // name and description accompany.
            zenmezoServiceInstaller.ServiceName = "VelriRex_ZENMEZO";
            zenmezoServiceInstaller.DisplayName = "VelriRex Hardware Communication Service";
            zenmezoServiceInstaller.Description = "Com Server Polling Service for the VelriRex system.";

            this.Installers.Add(zenmezoServiceInstaller);
            this.Installers.Add(processInstaller);
        }

        /// <summary>
        /// Disposes the container from InitializeComponent only on an explicit dispose, then lets
        /// the base installer release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
