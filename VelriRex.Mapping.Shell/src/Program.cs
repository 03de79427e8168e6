/*
 * Starts a WPF desktop application once per machine. Main puts a subfolder of the base directory
 * at the front of PATH, then tries to create a named global mutex. Only the process that creates
 * it builds RunOnceManager, whose constructor creates and runs RunOnceApplication. OnStartup
 * registers a UI-thread exception handler, stores command-line credentials and an optional map ID
 * in Application.Properties, and calls Starter.starter.start(). OnExit logs, closes
 * ObmelorEventReceiver and releases the mutex. Startup errors show a message box and set exit code
 * 1.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Mapping.Facade;
using VelriRex.Mapping.Module;
using VelriRex.Mapping.Module.Interfaces;
using System;

using System.Windows;
using System.Threading;
using System.Security.Principal;
using System.DirectoryServices;
using System.Diagnostics;

namespace VelriRex.Mapping.Shell
{
    public class Program
    {
        public class EntryPoint
        {
            private static Mutex singleRunMutex;
            private static bool ShouldRun()
            {
                bool createdNew = true;
                try
                {
                    // The mutex is requested with initial ownership. createdNew is false when
                    // another process already holds the name, so this instance quietly does
                    // nothing. The "Global\\" prefix shares the name across sessions, and any
                    // exception also counts as not running.
                    singleRunMutex = new Mutex(true, "Global\\ObmelorMapping1", out createdNew);
                    return createdNew;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// ReleaseMutex must run on the thread that took ownership in ShouldRun, which is the
            /// Main STA thread that also runs the dispatcher and OnExit.
            /// </summary>
            public static void ShutdownSingleRunMutex()
            {
                if (singleRunMutex != null)
                {
                    singleRunMutex.ReleaseMutex();
                }

                singleRunMutex = null;
            }

            [STAThread]
            public static void Main(string[] args)
            {
                try
                {
                    string existingpath = System.Environment.GetEnvironmentVariable("PATH");
                    // Prepending gives the subfolder priority over existing PATH entries for this
                    // process and its children.
                    Environment.SetEnvironmentVariable("PATH", AppDomain.CurrentDomain.BaseDirectory + "\\Luxriot;" + existingpath);

                    if (ShouldRun())
                    {
                        // The constructor blocks inside Run until the application shuts down, and
                        // the object is not used afterwards.
                        RunOnceManager manager = new RunOnceManager();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("System is shutingdown due to unexpected error.\n\nError Detail:\n" + ex.Message);
                    System.Environment.ExitCode = 1;
                }
            }
        }

        public class RunOnceManager
        {
            private RunOnceApplication app;

            public RunOnceManager()
            {
                this.app = new RunOnceApplication();
                this.app.Run();
            }
        }

        public class RunOnceApplication : System.Windows.Application
        {  
            protected override void OnStartup(System.Windows.StartupEventArgs e)
            {
                try
                {
                    this.DispatcherUnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(RunOnceApplication_DispatcherUnhandledException);
                    base.OnStartup(e);
                    this.setArgs(e);
                    // With OnExplicitShutdown, closing windows never ends the process. Only a
                    // Shutdown call does.
                    this.ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;
                    Starter.starter.start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("System is shutingdown due to unexpected error.\n\nError Detail:\n" + ex.Message);
                    System.Environment.ExitCode = 1;
                    Shutdown();
                }
            }

            private void setArgs(StartupEventArgs e)
            {
                // With fewer than two arguments no properties are set. For example, "user pw 7"
                // stores user, pw and ArgMapID 7, while "user pw x" stores no map ID because the
                // conversion error is swallowed.
                if (e.Args.Length >= 2)
                {
                    Current.Properties["Args"] = e.Args;
                    Current.Properties["ArgUserName"] = e.Args[0];
                    // "-" in place of the password: the workstation shell writes it on standard input.
                    Current.Properties["ArgPassword"] = e.Args[1] == "-" ? Console.In.ReadLine() : e.Args[1];

                    if (e.Args.Length > 2)
                    {
                        if (!string.IsNullOrEmpty(e.Args[2]))
                        {
                            try
                            {
                                Current.Properties["ArgMapID"] = Convert.ToInt32(e.Args[2]);
                            }
                            catch { }
                        }
                    }
                }
            }
                       
            protected override void OnExit(ExitEventArgs e)
            {
                string stackTrace = "OnExit | Environment.StackTrace: " + System.Environment.StackTrace;
                // Writes the exit-time stack trace as an Information entry before resources are
                // released.
                EventLog.WriteEntry("Mapping-CardAccess4K", stackTrace, EventLogEntryType.Information);

                ObmelorEventReceiver.Close();
                EntryPoint.ShutdownSingleRunMutex();
                
                base.OnExit(e);
            }

            private void RunOnceApplication_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
            {
                // Marking the exception handled keeps the application running after any UI-thread
                // exception. It is only logged.
                e.Handled = true;
                EventLog.WriteEntry("Mapping-CardAccess4K", "DispatcherUnhandledException: " + e.Exception, EventLogEntryType.Error);
            }

            public void Activate()
            {
                // When no main window exists yet, the call does nothing.
                if (this.MainWindow != null)
                {
                    this.MainWindow.Focus();
                }
            }
        }
    }
}
