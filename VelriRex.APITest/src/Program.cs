using System;
using System.Windows.Forms;

namespace VelriRex.APITest
{
    static class Program
    {
        /// <summary>
        /// Starts the API test window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FormMain());
        }
    }
}
