using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace caInstallHelper
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            TerminateIfRunning();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormInstall());
        }

        static void TerminateIfRunning()
        {
            // A failing Kill, such as on an exited or protected process, is skipped and the
            // remaining kills still run.
            try
            {
                var self = Process.GetCurrentProcess();
                // Skips this process by Id; Contains also matches longer names.
                foreach (var proc in Process.GetProcesses().Where(p => p.Id != self.Id && p.ProcessName.Contains("caInstallHelper")))
                {
                    try { proc.Kill(); } catch (Exception) { }
                }
                foreach (var proc in Process.GetProcesses().Where(p => p.ProcessName.Contains("CardAccess.CustomerService")))
                {
                    try { proc.Kill(); } catch (Exception) { }
                }
            }
            catch (Exception) { }
        }


    }
}
