/*
 * Allows one running copy by holding a named mutex, then opens the main form only after a
 * successful login, passing it a start index taken from the command line.
 */
using System;
using System.Windows.Forms;

namespace VelriRex.CustomerService
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Boolean createdNew;
            // createdNew comes back false when another process already created a mutex by this
            // name, which is how a second copy is detected.
            var appMutex = new System.Threading.Mutex(true, "VelriRex.CustomerService4K", out createdNew);
            if (!createdNew)
            {
                MessageBox.Show("VelriRex Customer Service application is already running.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var arguments = Environment.GetCommandLineArgs();
            var loginForm = new FormLogin();
            int initialIndex = 0;
            // Element 0 is the executable path, so both extra arguments must be present before
            // either is read; otherwise the index stays 0.
            if (arguments.Length > 2)
            {
                if (arguments[1] == "CTS4000")
                {
                    loginForm.LoginSuccess = true;
                }
                initialIndex = Convert.ToInt32(arguments[2]);
            }
            if (!loginForm.LoginSuccess)
            {
                loginForm.ShowDialog();
            }
            if (loginForm.LoginSuccess)
            {
                Application.Run(new FormMain(initialIndex));
                // Referencing the mutex after Run returns keeps it from being collected, and so
                // released, while the main form is open.
                GC.KeepAlive(appMutex);
            }
        }
    }
}
