using System;
using System.Windows.Forms;
using System.Threading;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using System.Diagnostics;

namespace VelriRex.Zenmezo.Gui {

	/// <summary>
	/// Main program
	/// </summary>
	static class Program {

		private static Mutex m_Mutex;

		[STAThread]
		static void Main() {
			try {
				string strAppTitle = "VelriRex Zenmezo Gui";

				// Refuse to start when a process named VelriRex.Zenmezo.Service exists, compared
				// without regard to case.
				if(IsRunningAsService()) {
                    MessageBox.Show(strAppTitle + " is already running as service.",
                       strAppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
				}
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

				bool blnAppIsUnique;
				// The named mutex is owned on creation and held in a static field, so it stays
				// alive while the form runs and a second start is refused.
				m_Mutex = new Mutex(true, Application.ProductName + "ZENMEZO", out blnAppIsUnique);
				if(blnAppIsUnique) {
                    Application.Run(new MainForm());
                } else {
					MessageBox.Show(strAppTitle + " is already running.",
						strAppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			} catch(Exception ex) {
				// Writing the event log can itself fail, so the original error is shown in a
				// message box instead to keep Main from throwing.
				try {
					EventLog.WriteEntry(Environment.UserName, ex.Message);
				} catch {
					MessageBox.Show(ex.Message);
				}
			}
		}

		private static bool IsRunningAsService() {
			string strProcessName = "VelriRex.Zenmezo.Service";
			Process[] processList = Process.GetProcesses();

			foreach(Process processItem in processList) {
				if(processItem.ProcessName.ToUpper() == strProcessName.ToUpper()) {
					return true;
				}
			}

			return false;
		}

		static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
			// ExceptionObject need not be an Exception, in which case the cast yields null.
			MessageBox.Show((e.ExceptionObject as Exception).Message);
		}
	}
}
