/*
 * Starts the DVR video service window after pointing the process PATH at a vendor bin folder
 * beside the executable.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace VelriRex.DVR.VideoProc
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            var directoryInfo = new DirectoryInfo(Application.ExecutablePath).Parent;
            // This replaces PATH for this process rather than appending to it, and it is set
            // before the form is created, so anything loaded later searches there.
            Environment.SetEnvironmentVariable("PATH", (directoryInfo != null ? directoryInfo.FullName : null) + @"\PelcoVX\bin");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new DVRServiceForm());
        }
    }
}
