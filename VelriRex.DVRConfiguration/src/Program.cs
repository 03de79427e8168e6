/*
 * Allows only one running instance by way of a named system mutex. Main calls ShouldStartup first;
 * if the mutex already exists, it closes its own handle and exits, otherwise it sets up the data
 * layer and runs the configuration form.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace VelriRex.DVRConfiguration
{
    static class Program
    {
        #region "Constructors"
        #region "Declaration Section"
        /// <summary>
        /// Kept in a static field so the mutex stays referenced for as long as the form runs.
        /// </summary>
        static Mutex _singleInstanceMutex = null;
        #endregion "Declaration Section"
        #endregion "Constructors"
        #region "Custom Methods"
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (!ShouldStartup())
            {
                MarkShutdown();
                Application.Exit();
            }
            else
            {
                BL.ClientDataHandler.ClientData.AccessModule = System.Reflection.Assembly.GetExecutingAssembly();
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FormConfig());
            }
        }

        private static bool ShouldStartup()
        {
            bool tmpCreatedNewMutex = false;
            // createdNew is true only for the first process to create this name; later instances
            // get false.
            _singleInstanceMutex = new Mutex(true, "CardAccess DVR Config 4K", out tmpCreatedNewMutex);
            return tmpCreatedNewMutex;
        }

        private static void MarkShutdown()
        {
            if (_singleInstanceMutex != null)
            {
                // Closing just releases this process's handle; the first instance keeps its mutex.
                _singleInstanceMutex.Close();
                _singleInstanceMutex = null;
            }
        }
        #endregion "Custom Methods"
    }
}
