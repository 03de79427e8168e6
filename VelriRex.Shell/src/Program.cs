using System;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.Shell
{
    /// <summary>
    /// Start of the workstation client: login through ShellController, then the main window with
    /// the plug-ins of the operator.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ClientData.ClientAppType = ClientAppType.WorkstationApplication;
            // The business layer serves only the programs that hand in their own assembly.
            ClientData.AccessModule = System.Reflection.Assembly.GetExecutingAssembly();

            if (!ShellController.HandleLogin())
                return;

            ShellController.LaunchSplash();
            ShellForm shell = new ShellForm();
            ShellController.ConfigureShell(shell);
            ShellController.LoadOperatorSettings();
            ShellController.CloseSplash();
            Application.Run(shell);
        }

        /// <summary>
        /// A plug-in asks that an operator be logged off; the shell logs off if that is its operator.
        /// </summary>
        internal static void ForceOperatorLogoff(string operatorName)
        {
            ShellController.HandleOperatorShutdownBroadcast(operatorName);
        }
    }
}
