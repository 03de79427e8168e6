using System;
using System.Windows.Forms;

namespace VelriRex.WLSocketServer
{
    static class Program
    {
        /// <summary>
        /// The socket server window; it starts in the tray and serves the gateways of this
        /// workstation.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
