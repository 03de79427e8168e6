/*
 * Runs an install and update helper in one of three modes chosen by the command line. With no
 * arguments it shows the service-pack form. ValidatePath checks the chosen folder and enables
 * btnInsall, and btnInsall_Click then stops the application's services (and IIS for the web
 * option), backs up and replaces files from an "update" folder beside the executable, syncs a
 * settings XML file and restarts the services. A "10|source|target" or "11|source|target" command
 * runs one service-pack pre or post step. Positional arguments run setup steps as external
 * processes, each awaited in turn. Every progress message goes through ShowMessage, which also
 * appends it to the install log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace caInstallHelper
{
    public partial class FormInstall : Form
    {
        /// <summary>
        /// Substituted for V# in the title, and compared as an exact string with the FileVersion of
        /// the file that ValidatePath finds; any difference blocks the install.
        /// </summary>
        private const string _version = "1.1.16.137";
        /// <summary>
        /// Replaces every SP# placeholder in the title and both radio-button captions when the form
        /// loads.
        /// </summary>
        private const string _spVersion = "3";

        /// <summary>
        /// One instance is created with the form and reused by every ShowMessage and HideMessage
        /// call.
        /// </summary>
        private FormStatus fs = new FormStatus();

        public FormInstall()
        {
           
            // Builds the controls with panelMain hidden and btnInsall disabled; the load handler
            // and ValidatePath decide later whether either changes.
            InitializeComponent();
        }

        /// <summary>
        /// Appends one timestamped, tab-separated line per call to a fixed log file on the C:
        /// drive. The file is opened and closed on each call, so earlier entries stay on disk even
        /// if a later step ends the process. Any I/O failure is swallowed, so logging can never
        /// interrupt an install step.
        /// </summary>
        private void WriteInstallLog(string message)
        {
            try
            {
                using (StreamWriter w = new StreamWriter(@"C:\ca4Kinstall.log", true))
                {
                    w.WriteLine($"{DateTime.Now}\t{message}");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Picks the run mode from the command line; only the positional-argument path, or
        /// arguments that match no mode, reach the restart prompt at the end.
        /// </summary>
        private void FormInstall_Load(object sender, EventArgs e)
        {
            try
            {
                lblTitle.Text = lblTitle.Text.Replace("V#", _version).Replace("SP#", _spVersion);
                rboCa4k.Text = rboCa4k.Text.Replace("SP#", _spVersion);
                rboCa4kweb.Text = rboCa4kweb.Text.Replace("SP#", _spVersion);
                // Element 0 of GetCommandLineArgs is the executable itself, so a length of 1 means
                // no arguments were given and the interactive form is used.
                if (Environment.GetCommandLineArgs().Length == 1)
                {
                    // On a failed check, Application.Exit only asks the message loop to close the
                    // forms; this method keeps running into the next call before that happens.
                    CheckAdminPreviledges();
                    IntPatchInstallByApp();
                    // Returning here skips the restart prompt and leaves the form open for the
                    // user.
                    return;
                }
                //check for local patch update by exe (without dependency).
                if (CheckPatchInstall())
                {
                    // A handled service-pack command closes the helper straight away, with no
                    // restart prompt.
                    Close();
                    return;
                }

                string[] argsv = Environment.GetCommandLineArgs();
                // Expected layout: [1] SQL install flag, [2] database type, [3] "target^source".
                // For example, the arguments 1 4 C:\App^D:\Setup give installSql "1", dbType "4",
                // targetDir C:\App and sourceDir D:\Setup.
                if (argsv.Length > 2)
                {
                    string installSql = argsv[1];
                    string dbType = argsv[2];
                    // Both folders travel in one argument, separated by '^'.
                    string[] targetDirAndSource = argsv[3].Split('^');
                    string targetDir = targetDirAndSource[0];
                    string soureDir = targetDirAndSource[1];

                    WriteInstallLog($" --- Starting install helper --- ");
                    WriteInstallLog($"1 - installSql : {installSql}");
                    WriteInstallLog($"2 - dbType : {dbType}");
                    WriteInstallLog($"3 - targetDir : {targetDir}");
                    WriteInstallLog($"4 - sourceDir : {soureDir}");

                    // Type "7" installs only the report runtime and closes, skipping the SQL steps
                    // and the restart prompt.
                    if (dbType == "7")//Crystal report
                    {
                        InstallCrystalReports(soureDir);
                        Close();
                        return;
                    }
                    // Flag "2" installs only the SQL management tools, confirms with a message box
                    // and closes without the restart prompt.
                    if (installSql == "2")
                    {
                        ShowMessage("Installing SQL Management Studio, please wait ....");
                        InstallSqlManagementStudio(soureDir);
                        MessageBox.Show("SQL Management Studio installation completed.", "CardAccess Installation", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        Close();
                        return;
                    }

                    // Becomes the database tool's second argument; it is "1" only when SQL Server
                    // was installed earlier in this same run.
                    string installedReturn = "0";
                    if (installSql == "1")
                    {
                        ShowMessage("Installing SQL Server 2017, please wait ....");
                        InstallSqlServer(soureDir);
                        installedReturn = "1";
                    }
                    // Type "9" skips the database tool entirely and goes on to the restart prompt.
                    if (dbType != "9")
                    {
                        // Type "4" changes only the status text; CreateDatabase is called the same
                        // way for every type except "9".
                        if (dbType == "4")
                            ShowMessage("Setting up client connection, please wait ....");
                        else
                            ShowMessage("Creating/Updating CardAccess database, please wait ....");
                        CreateDatabase(targetDir, dbType, installedReturn, soureDir);
                    }
                    // The restart prompt follows once the last status message is hidden.
                    HideMessage();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is shown once, and the form closes without
                // offering a restart.
                MessageBox.Show($"FormInstall : {ex.Message}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            // Reached after the command-line installs and when arguments were given but matched
            // no mode. shutdown -r -t 0 restarts at once.
            if (MessageBox.Show("Installation completed successfully. Computer requires restart. Do you want to restart now?", "CardAccess Installation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ProcessStartInfo startinfo = new ProcessStartInfo("shutdown.exe", "-r -t 0");
                Process.Start(startinfo);
            }
            Close();
        }

        /// <summary>
        /// Reads the raw command line, not the split arguments. It removes the exact assembly path,
        /// all quotes and forward slashes, trims the result, and expects "id|source|target". For
        /// example, "C:\x\helper.exe" /10|D:\src|C:\App becomes 10|D:\src|C:\App. It returns true
        /// only for ids 10 and 11 with exactly three parts; otherwise FormInstall_Load goes on to
        /// the positional-argument path.
        /// </summary>
        private bool CheckPatchInstall()
        {
            bool isPatch = false;
            string currentExePath = Assembly.GetExecutingAssembly().Location;
            string cleanPatchArgv = Environment.CommandLine.Replace(currentExePath, "")
                    .Replace("\"", "").Replace("/", "").Trim();
            if (cleanPatchArgv.Contains("|"))
            {
                // Only text beginning with 10 or 11 is treated as a service-pack command.
                if (cleanPatchArgv.StartsWith("10") || cleanPatchArgv.StartsWith("11"))
                {
                    WriteInstallLog($" --- Starting install helper for Service Pack install --- ");

                    string[] patchArgv = cleanPatchArgv.Split('|');
                    // A matching id with any other number of parts still returns false.
                    if (patchArgv.Length == 3)
                    {
                        string commandId = patchArgv[0];
                        string sourceDir = patchArgv[1];
                        string targetDir = patchArgv[2];

                        WriteInstallLog($"commandId = {commandId}");
                        WriteInstallLog($"sourceDir = {sourceDir}");
                        WriteInstallLog($"targetDir = {targetDir}");

                        // Pre-install step: stops the services, then clears the read-only bit on
                        // the files directly inside targetDir; GetFiles is not recursive, so
                        // subfolders keep their attributes.
                        if (commandId == "10")
                        {
                            // A delay of 2 keeps the message up for two seconds and then hides it.
                            ShowMessage("Shutting down all CardAccess4K services, please wait ....", 2);
                            CheckServiceRunning();
                            if (!string.IsNullOrEmpty(targetDir))
                            {
                                string[] files = Directory.GetFiles(targetDir);

                                ShowMessage("Setting file attributes, please wait ....", 2);
                                foreach (var targetFile in files)
                                {
                                    SetFileAttributes(targetFile);
                                }
                            }
                            // Counts as handled even when targetDir is empty and no attributes
                            // were changed.
                            isPatch = true;
                        }
                        else if (commandId == "11")
                        {
                            // Post-install step: copies each top-level file of sourceDir into
                            // targetDir through CopyFile, so every replaced file is first backed
                            // up into Old_Files.
                            ShowMessage("Copying post install files , please wait ....", 2);
                            if (!string.IsNullOrEmpty(sourceDir) && !string.IsNullOrEmpty(targetDir))
                            {
                                string[] files = Directory.GetFiles(sourceDir);
                                foreach (var app in files)
                                {
                                    string fileName = Path.GetFileName(app);
                                    // The setup executable and the package file are skipped; every
                                    // other top-level file is copied.
                                    if (fileName != "setup.exe" && fileName != "CA4KServicePk1.msi")
                                    {
                                        ShowMessage($"Copying {fileName} file ...");
                                        CopyFile(targetDir, sourceDir, fileName);
                                    }
                                }
                            }
                            isPatch = true;
                        }
                    }

                }
            }
            return isPatch;
        }

        private void CheckAdminPreviledges()
        {
            // Accepts the built-in Administrator role or membership in either of the two named
            // groups; any one of the three checks is enough.
            WindowsPrincipal pricipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            bool hasAdministrativeRight = pricipal.IsInRole(WindowsBuiltInRole.Administrator) ||
                pricipal.IsInRole("Administrators") ||
                pricipal.IsInRole("Administrator");
            if (!hasAdministrativeRight)
            {
                MessageBox.Show("You need Administrative rights to run updates.", Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Application.Exit closes all forms once the message loop runs again; it does not
                // throw, so the caller keeps running for now.
                Application.Exit();
            }
        }

        //execute by self updates
        private bool IntPatchInstallByApp()
        {
            // Switches the form to interactive mode: it fixes the caption, removes the minimize
            // and maximize boxes, shows panelMain and validates the default path in txtPath, which
            // sets whether btnInsall starts enabled.
            WriteInstallLog("Staring CA4K Service Pack install...........");
            Text = "CardAccess4K Installer";
            MinimizeBox = false;
            MaximizeBox = false;
            panelMain.Visible = true;
            ValidatePath(txtPath.Text);
            return true;
        }

        /// <summary>
        /// Points the viewer's resourceURI entry in web.config at a fixed relative path. An empty
        /// targetDir does nothing. When the entry is missing, the file is still loaded and saved
        /// again. A missing file or an XML error is shown in a message box and not rethrown, so the
        /// web install goes on.
        /// </summary>
        private static void ConfigResourceUriUpdate(string targetDir)
        {
            if (!string.IsNullOrEmpty(targetDir))
            {
                try
                {
                    string file = Path.Combine(targetDir, "web.config");

                    XmlDocument doc = new XmlDocument();
                    doc.Load(file);
                    // SelectNodes returns an empty list, not null, when nothing matches, so the
                    // null check on Item(0) is what detects a missing entry.
                    XmlNodeList nodeList = doc.SelectNodes("configuration/businessObjects/crystalReports/crystalReportViewer/add[@key = 'resourceURI']");
                    if (nodeList != null)
                    {
                        XmlNode node = nodeList.Item(0);
                        if (node != null)
                        {
                            foreach (XmlAttribute attribute in node.Attributes)
                            {
                                if (attribute.Name == "value")
                                {
                                    attribute.Value = "../../aspnet_client/system_web/4_0_30319/crystalreportviewers13";
                                }
                            }
                        }
                    }
                    doc.Save(file);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Copies the top-level files of sourceDir into targetDir combined with sourceSubDir; an
        /// empty sourceSubDir means the target root. For example, targetDir C:\App with
        /// sourceSubDir "bin" writes into C:\App\bin. A missing target subfolder is created as a
        /// side effect of CopyFile creating its Old_Files folder, because CreateDirectory builds
        /// every missing parent.
        /// </summary>
        private void CopyFiles(string targetDir, string sourceDir, string sourceSubDir)
        {
            targetDir = Path.Combine(targetDir, sourceSubDir);
            string[] files = Directory.GetFiles(sourceDir);
            foreach (var app in files)
            {
                string fileName = Path.GetFileName(app);
                CopyFile(targetDir, sourceDir, fileName);
            }
        }

        /// <summary>
        /// Replaces one file in targetDir after moving the existing copy into targetDir\Old_Files,
        /// where it replaces any earlier backup of the same name. Each preparation step has its own
        /// try, so a failed delete or move is reported and the copy is still tried. A failure of
        /// the final copy is shown and not rethrown, so callers go on to the next file.
        /// </summary>
        private void CopyFile(string targetDir, string sourceDir, string app)
        {
            try
            {
                string targetFile = Path.Combine(targetDir, app);
                string sourceFile = Path.Combine(sourceDir, app);

                // Each target folder gets its own Old_Files backup folder, so backups from
                // different subfolders do not collide.
                string oldPath = Path.Combine(targetDir, "Old_Files");
                string oldFile = Path.Combine(oldPath, app);

                if (!Directory.Exists(oldPath))
                {
                    Directory.CreateDirectory(oldPath);
                }

                if (File.Exists(targetFile))
                {
                    try
                    {
                        SetFileAttributes(targetFile);
                    }
                    catch (Exception ex)
                    {
                        ShowMessage("SetFileAttrib : " + ex.Message);
                    }

                    try
                    {
                        if (File.Exists(oldFile))
                        {
                            // The old backup is deleted first, because File.Move fails when the
                            // destination already exists.
                            File.Delete(oldFile);
                        }
                    }
                    catch (Exception ex)
                    {
                        ShowMessage("Delete old File : " + ex.Message);
                    }

                    try
                    {
                        File.Move(targetFile, oldFile);
                    }
                    catch (Exception ex)
                    {
                        ShowMessage("Move File : " + ex.Message);
                    }

                    try
                    {
                        // This delete only has work to do when the move failed and the original is
                        // still in place.
                        if (File.Exists(targetFile))
                        {
                            File.Delete(targetFile);
                        }
                    }
                    catch (Exception ex)
                    {
                        ShowMessage("Delete File: " + ex.Message);
                    }
                }
                lblValidPath.Text = $"Copying ... {sourceFile} to {targetFile}";
                ShowMessage(lblValidPath.Text);
                // Pumps the message queue so the label and the status display repaint while
                // copying on the UI thread.
                Application.DoEvents();

                // Overwrite is on, so the copy still replaces the target even if the move and
                // delete above failed.
                File.Copy(sourceFile, targetFile, true);
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
                MessageBox.Show($"CopyFile : {ex.Message}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears only the read-only bit and keeps every other attribute; for example
        /// ReadOnly|Archive becomes Archive. A file that is not read-only is left unchanged, and
        /// any error is shown and not rethrown.
        /// </summary>
        private void SetFileAttributes(string targetFile)
        {
            try
            {
                FileAttributes attribs = File.GetAttributes(targetFile);
                if ((attribs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(targetFile, attribs & ~FileAttributes.ReadOnly);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"SetFileAttributes : {ex.Message}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void CheckServiceRunning(bool starttype = false)
        {
            // Passing false stops the matching services and true starts them. The MBL service is
            // moved so that it is stopped last and started first. A failure on one service is
            // swallowed, so the loop goes on to the next.
            var services = ServiceController.GetServices().Where(svc =>
                                        svc.ServiceName.Contains("CardAccess_")).ToList();
            // to stop, move mbl at last
            if (!starttype)
            {
                // If no MBL service exists, Find returns null and null is appended; reading Status
                // on that entry then throws inside the loop's try, and the catch swallows it.
                var mbl = services.Find(p => p.ServiceName == "CardAccess_MBL");
                services.Remove(mbl);
                services.Add(mbl);
            }
            // to start, move mbl at first
            else
            {
                var mbl = services.Find(p => p.ServiceName == "CardAccess_MBL");
                services.Remove(mbl);
                services.Insert(0, mbl);
            }

            foreach (var s in services)
            {
                try
                {
                    switch (s.Status)
                    {
                        case ServiceControllerStatus.Running:
                            if (!starttype)
                            {
                                s.Stop();
                                ShowMessage("Stopping ... service " + s.ServiceName);

                                Application.DoEvents();
                                try
                                {
                                    // Waits at most one minute; a timeout is ignored here, and the
                                    // status check below decides whether a kill is needed.
                                    s.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 1, 0, 0));
                                }
                                catch (System.ServiceProcess.TimeoutException)
                                {
                                }
                                System.Threading.Thread.Sleep(1000);
                                ShowMessage(s.ServiceName + " service stopped successfully.");
                                Application.DoEvents();
                                if (s.Status != ServiceControllerStatus.Stopped)
                                {
                                    // Used only when the service still reports anything other than
                                    // Stopped after the wait.
                                    KillServiceIfNotStop(s.ServiceName);
                                }
                            }

                            break;
                        case ServiceControllerStatus.StopPending:
                            // A service already stuck in StopPending goes straight to the kill
                            // path, without calling Stop.
                            KillServiceIfNotStop(s.ServiceName);
                            break;
                        case ServiceControllerStatus.Stopped:
                            if (starttype)
                            {
                                s.Start();

                                ShowMessage("Starting ... service " + s.ServiceName);
                                Application.DoEvents();
                                // A start timeout here is not caught locally, so it ends in the
                                // outer catch and the success message for that service is skipped.
                                s.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 1, 0, 0));
                                System.Threading.Thread.Sleep(1000);
                                ShowMessage(s.ServiceName + " service started successfully.");
                                Application.DoEvents();
                            }
                            break;
                        // The continue-pending, pause-pending and paused states are left untouched
                        // in both directions.
                        case ServiceControllerStatus.ContinuePending:
                            break;
                        case ServiceControllerStatus.PausePending:
                            break;
                        case ServiceControllerStatus.Paused:
                            break;
                    }
                }
                catch (Exception)
                {
                    // if something isn't right, don't worry about this.
                }
            }
        }

        /// <summary>
        /// Writes an entry to the EventLog with the given event message and event type.
        /// </summary>
        /// <param name="message">A string that displays information message in the Event Viewer </param>
        /// <param name="eventSource">Source of the event recorded by an application, which is usually the name of the application itself.</param>
        /// <param name="eventType">Type of event to be logged.</param>
        public void WriteToEventLog(string message, string eventSource, EventLogEntryType eventType)
        {
            // Creating a new event source needs administrative rights; that failure or any other
            // is swallowed, so no entry is written and the caller is not told.
            try
            {
                // Create the source, if it does not already exist.
                if (!EventLog.SourceExists(eventSource))
                    EventLog.CreateEventSource(eventSource, "Application");

                // Create an EventLog instance and assign its source.
                EventLog myLog = new EventLog { Source = eventSource };

                // Write an informational entry to the event log.
                myLog.WriteEntry(message, eventType);
            }
            catch
            {
            }
        }

        //if thread remains in stop pending state for more than 10 sec.. then kill process to avoid update fail
        private void KillServiceIfNotStop(string serviceName)
        {
            Thread.Sleep(1000 * 10);
            // Maps each known service name to a process-name fragment; a service that is not in
            // the list returns without killing anything.
            string procname = string.Empty;
            if (serviceName == "CardAccess_DVR")
                procname = "CardAccess.DVR.VideoService";
            if (serviceName == "CardAccess_TelratixInt")
                procname = "CardAccess.BelmeTro.Server";
            if (serviceName == "CardAccess_Scripting")
                procname = "CardAccess.Scripting.Server";
            if (serviceName == "CardAccess_EventAction")
                procname = "CardAccess.EventActionProcessor";
            if (serviceName == "CardAccess_Datapump")
                procname = "CardAccess.DataPumpService";
            if (serviceName == "CardAccess_Archive")
                procname = "CardAccess.ArchiveService";
            if (serviceName == "CardAccess_Schedule")
                procname = "CardAccess.Scheduler";
            if (serviceName == "CardAccess_LocalMessage")
                procname = "caMessageDistributorService";
            if (serviceName == "CardAccess_MainMessage")
                procname = "CentralMessagingServer";
            if (serviceName == "CardAccess_ZENMEZO")
                procname = "CardAccess.Zenmezo.Service";
            if (serviceName == "CardAccess_WirelessLock")
                procname = "CardAccess.WirelessLocks.Service";
            if (serviceName == "CardAccess_MBL")
                procname = "CardAccess.MBL";

            if (string.IsNullOrEmpty(procname))
                return;

            // Contains matching kills every running process whose name includes the fragment, not
            // only an exact match.
            var processes = Process.GetProcesses().Where(p => p.ProcessName.Contains(procname));
            foreach (var process in processes)
            {
                process.Kill();
            }
        }

        private void ShowMessage(string msg, int delay = 0)
        {
            // Logs every message, hands the text to fs and shows it, then pumps events so the text
            // is drawn at once.
            WriteInstallLog(msg);
            fs.ShowMessage(msg);
            fs.Show();
            fs.BackColor = Color.DarkBlue;
            Application.DoEvents();
            // The delay is in seconds and blocks the UI thread; for example, a delay of 2 sleeps
            // 2000 ms and then hides the display.
            if (delay != 0)
            {
                System.Threading.Thread.Sleep(delay * 1000);
                HideMessage();
            }
        }

        private void HideMessage()
        {
            fs.Hide();
        }

        /// <summary>
        /// Runs the database tool from targetDir's Tools folder with the database type, the
        /// SQL-installed flag and the quoted source folder, and blocks until it exits. A launch
        /// failure, such as a missing tool, is shown with the path and not rethrown.
        /// </summary>
        private void CreateDatabase(string targetDir, string dbType, string sqlInstalled, string sourcedir)
        {
            string filePath = "";
            try
            {
                string argPath = Properties.Settings.Default.SqlInstallArg;

                Process process = new Process();
                filePath = Path.Combine(targetDir, "Tools\\caAutoCreateUpdateDB.exe");
                WriteInstallLog($"8 - CreateDatabase filepath : {filePath}");

                process.StartInfo.FileName = filePath;
                process.StartInfo.Verb = "runas";
                // A trailing backslash is doubled so it cannot escape the closing quote: D:\Setup\
                // is passed as "D:\Setup\\", which parses back to D:\Setup\.
                string quotedSource = sourcedir.EndsWith("\\") ? sourcedir + "\\" : sourcedir;
                process.StartInfo.Arguments = $"{dbType} {sqlInstalled} \"{quotedSource}\"";// dbType and whether Server is installed
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.Start();
                process.WaitForExit();
                int exitCode = process.ExitCode;
                process.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"CreateDatabase : Path :{filePath}\r\n{ex.Message}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InstallSqlManagementStudio(string sourceDir)
        {
            string filePath = "";
            try
            {
                Process process = new Process();

                // The ProgramFiles(x86) variable exists only on 64-bit Windows, so it selects the
                // x64 installer there and the x86 one otherwise.
                if (Environment.GetEnvironmentVariable("ProgramFiles(x86)") != null)
                {
                    filePath = Path.Combine(sourceDir, "ManagementStudio\\SQLManagementStudio_x64_ENU.exe");
                }
                else
                {
                    filePath = Path.Combine(sourceDir, "ManagementStudio\\SQLManagementStudio_x86_ENU.exe");
                }
                WriteInstallLog($"6 - InstallSqlManagementStudio filepath : {filePath}");

                process.StartInfo.FileName = filePath;
                process.StartInfo.Verb = "runas";
                process.StartInfo.Arguments = "";
                // The installer window is hidden, and the wait below blocks the form until it
                // exits.
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.Start();
                process.WaitForExit();
                int exitCode = process.ExitCode;
                process.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"InstallSqlManagementStudio :Path :{filePath}\r\n{ex.Message}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InstallSqlServer(string sourceDir)
        {
            string filePath = "";
            // A source starting with a backslash, such as \\server\share\Setup, is a UNC path; the
            // installer is then run from a local copy.
            bool isServerInstallPath = sourceDir.StartsWith(@"\");
            try
            {
                string argPath = Properties.Settings.Default.SqlInstallArg;
                Process process = new Process();
                // The local copy goes into the roaming application-data folder, under the
                // installer's own file name.
                string tempPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                if (Environment.GetEnvironmentVariable("ProgramFiles(x86)") != null)
                {
                    filePath = Path.Combine(sourceDir, "SQLExpress2017\\SQLEXPR_x64_ENU.exe");
                    if (isServerInstallPath)
                    {
                        tempPath = Path.Combine(tempPath, "SQLEXPR_x64_ENU.exe");
                    }
                }
                else
                {
                    filePath = Path.Combine(sourceDir, "SQLExpress2017\\SQLEXPR32_x86_ENU.exe");
                    if (isServerInstallPath)
                    {
                        tempPath = Path.Combine(tempPath, "SQLEXPR32_x86_ENU.exe");
                    }
                }

                //copy setup exe to local if setup path is server directory path (UNC path)
                if (isServerInstallPath)
                {
                    ShowMessage("Copying SQL Installation files to local drive, please wait ....");
                    // Copies the installer from the share, and filePath is then switched to the
                    // local copy, which is the one run and deleted below.
                    File.Copy(filePath, tempPath);
                    filePath = tempPath;
                }

                ShowMessage("Start Installing SQL Server 2017, please wait ....");
                WriteInstallLog($"7 - InstallSqlServer filepath : {filePath}");
                process.StartInfo.FileName = filePath;
                process.StartInfo.Verb = "runas";
                // The setup arguments come from the SqlInstallArg application setting, not from
                // the command line.
                process.StartInfo.Arguments = argPath;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.Start();
                process.WaitForExit();
                int exitCode = process.ExitCode;
                process.Close();

                //delete setup file from local path
                if (isServerInstallPath)
                {
                    ShowMessage("Deleting SQL Installation files from local drive, please wait ....");
                    // Only the local copy is deleted; a path that was not a UNC path is never
                    // touched.
                    File.Delete(filePath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"InstallSqlServer : Path :{filePath}\r\n{ex.Message}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InstallCrystalReports(string sourceDir)
        {
            string filePath = "";
            try
            {
                Process process = new Process();

                // Both branches choose the same 32-bit package, so the result does not depend on
                // the Windows bitness.
                if (Environment.GetEnvironmentVariable("ProgramFiles(x86)") != null)
                {
                    filePath = Path.Combine(sourceDir, "CrystalReports\\CRRuntime_32bit_13_0_2.msi");
                }
                else
                {
                    filePath = Path.Combine(sourceDir, "CrystalReports\\CRRuntime_32bit_13_0_2.msi");
                }
                WriteInstallLog($"5 - InstallCrystalReports filepath : {filePath}");

                process.StartInfo.FileName = "msiexec.exe";
                process.StartInfo.Verb = "runas";
                // The package path is quoted so that spaces in the source folder stay in one
                // msiexec argument.
                process.StartInfo.Arguments = $"/i \"{filePath}\"";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.Start();
                process.WaitForExit();
                int exitCode = process.ExitCode;
                process.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"InstallCrystalReports :Path :{filePath}\r\n{ex.Message}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnInsall_Click(object sender, EventArgs e)
        {
            // Disabling both controls keeps a second click from starting another run while this
            // handler blocks the UI thread.
            panelMain.Enabled = false;
            btnInsall.Enabled = false;
            ShowMessage("Shutting down all CardAccess4K services, please wait ....");
            CheckServiceRunning();
            // Gives the stopped services a fixed three seconds to release their files before any
            // copying starts.
            Thread.Sleep(3000);

            if (rboCa4kweb.Checked)
            {
                ShowMessage("Stopping IIS Server, please wait ....");
                StartStopIIS(true);
            }

            //current directory of exe
            string updateDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            //update files
            updateDir = Path.Combine(updateDir, "update");
            //installed dir path
            string targetDir = txtPath.Text;

            // Files are read from the "update" folder next to this executable and written into the
            // path in txtPath.
            ShowMessage("Copying update files, please wait ....");
            // The web option selects the web copy rules. Otherwise the desktop copy rules apply.
            if (rboCa4kweb.Checked)
            {
                // The web update copies the webupdate root, then each nested folder under its
                // relative path; for example, update\webupdate\bin is copied into target\bin.
                updateDir = Path.Combine(updateDir, "webupdate");
                //Copy root folder
                CopyFiles(targetDir, updateDir, "");
                //Copy Sub Folders 
                var folders = Directory.GetDirectories(updateDir, "*", SearchOption.AllDirectories);
                foreach (var directory in folders)
                {
                    // Removing the source prefix and the leading separator turns the full folder
                    // path into the subfolder name relative to the update root.
                    string subDir = directory.Replace(updateDir, "").TrimStart('\\');

                    CopyFiles(targetDir, directory, subDir);
                }
                // Runs after all web files are copied, so it edits the web.config that is now in
                // place.
                ConfigResourceUriUpdate(targetDir);
            }
            else
            {
                // The label holds "Database" only when ValidatePath last accepted a database-only
                // folder, so this branch depends on ValidatePath having run for the current path.
                if (!lblValidPath.Text.Contains("Database"))
                {
                    //Copy root folder
                    CopyFiles(targetDir, updateDir, "");
                    //Copy Sub Folders 
                    var folders = Directory.GetDirectories(updateDir, "*", SearchOption.AllDirectories).Where(m => !m.Contains("webupdate"));
                    // The webupdate subtree is filtered out, so desktop installs never receive web
                    // files.
                    foreach (var directory in folders)
                    {
                        string subDir = directory.Replace(updateDir, "").TrimStart('\\');

                        CopyFiles(targetDir, directory, subDir);
                    }
                }
                else
                {
                    // A database-only folder receives only update folders whose paths end in
                    // Tools.
                    var folders = Directory.GetDirectories(updateDir, "*", SearchOption.AllDirectories).Where(m => m.EndsWith("Tools"));
                    foreach (var directory in folders)
                    {
                        string subDir = directory.Replace(updateDir, "").TrimStart('\\');

                        CopyFiles(targetDir, directory, subDir);
                    }
                }
            }

            // Runs for both options, after the file copy and before the services restart.
            SynchronizeSettingsFile();

            if (rboCa4k.Checked)
            {
                ShowMessage("Updating database scripts, please wait ....", 1);
                Process updateScript = Process.Start(Path.Combine(targetDir, "Tools\\CardAccess.CustomerService.exe"), "CTS4000 11");
                // Waits at most ten seconds; after that the install goes on whether or not the
                // script tool has finished.
                updateScript.WaitForExit(10000);
            }
            else
            {
                ShowMessage("Staring IIS Server, please wait ....", 1);
                // The message box blocks until the user confirms, and IIS starts only after that.
                MessageBox.Show("Installation of CardAccess 4K Web Service pack 3 is completed. All Services will be restarted now.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                StartStopIIS(false);
            }

            string labelText = $"CardAccess4K path update completed.";
            lblValidPath.Text = labelText;
            ShowMessage(labelText);
            Thread.Sleep(1000);

            labelText = $"All CardAccess4K Services will be restarted now.";
            lblValidPath.Text = labelText;
            ShowMessage(labelText);
            Thread.Sleep(1000);

            // Starts every matching stopped service, MBL first, and closes the form without a
            // restart prompt.
            CheckServiceRunning(true);
            Close();
        }

        private void SynchronizeSettingsFile()
        {
            //Copy empty xml file at appdata/ComonAppData folder from CommonDocument/AppData/ComonAppData
            try
            {
                // The parent of the common documents folder is found by cutting at the last
                // separator; for example, C:\Users\Public\Documents gives C:\Users\Public.
                var commonData = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                int lastpos = commonData.LastIndexOf(Path.DirectorySeparatorChar);
                var rootPath = commonData.Substring(0, lastpos);

                String originalFile = System.IO.Path.Combine(rootPath, "AppData", "CardAccess", "CardAccess.xml");

                // The target is a subfolder of the common application-data folder; it is created
                // when missing.
                string targetDir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CardAccess");
                if (!Directory.Exists(targetDir))
                {
                    Directory.CreateDirectory(targetDir);
                }
                
                //Alaways synchronize settings files (copy always).
                string fileName = System.IO.Path.GetFileName(originalFile);
                string destFile = System.IO.Path.Combine(targetDir, fileName);
                // Always overwrites the destination. If the source file is missing, the exception
                // is swallowed and the existing destination and backup stay as they are.
                System.IO.File.Copy(originalFile,destFile,true);

                //For backup purpose backup file will be cretaed.
                if (System.IO.File.Exists(destFile))
                {
                    // ChangeExtension turns the .xml name into .bak next to it, overwriting the
                    // previous backup.
                    System.IO.File.Copy(destFile, Path.ChangeExtension(destFile, ".bak"), true);
                }
            }
            catch (Exception)
            {
            }
        }

        private void StartStopIIS(bool stop)
        {
            try
            {
                // Gives iisreset /stop or /start; the call blocks until iisreset exits, and a
                // failure is shown and not rethrown.
                string argument = stop ? " /stop" : " /start";
                ProcessStartInfo startinfo =
                    new ProcessStartInfo("iisreset.exe", argument);
                Process.Start(startinfo).WaitForExit();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"StartStopIIS : {ex.Message}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void rboCa4k_CheckedChanged(object sender, EventArgs e)
        {
            // Switching options resets the path to that option's default folder and validates it
            // again against the option that is now checked.
            txtPath.Text = @"C:\Program Files (x86)\CardAccess4K";
            ValidatePath(txtPath.Text);
        }

        private void rboCa4kweb_CheckedChanged(object sender, EventArgs e)
        {
            txtPath.Text = @"C:\Program Files (x86)\CardAccess4KWeb";
            ValidatePath(txtPath.Text);
        }

        private void cmdChange_Click(object sender, EventArgs e)
        {
            // The chosen folder reaches txtPath only through ValidatePath, which writes it on a
            // valid result or on an exception.
            FolderBrowserDialog ofd = new FolderBrowserDialog();
            // A cancelled dialog leaves the current path and its validation as they are.
            if (ofd.ShowDialog() == DialogResult.OK)
                ValidatePath(ofd.SelectedPath);
        }

        /// <summary>
        /// Sets btnInsall and the status label for one folder. The desktop option needs the main
        /// executable in the root, or else the database utility in Tools, which marks a
        /// database-only install. The web option needs the client data handler library in bin. The
        /// file that is found must then have exactly the expected version. Any exception, such as a
        /// missing Tools or bin folder, marks the path invalid.
        /// </summary>
        private void ValidatePath(string installedpath)
        {
            // Cleared first, so an empty path leaves a blank label and keeps the button's current
            // state.
            lblValidPath.Text = "";
            if (string.IsNullOrEmpty(installedpath))
                return;
            try
            {
                string installedExeFile = string.Empty;

                if (rboCa4k.Checked)
                {
                    // The match tests the full file path for the text, so any file whose path
                    // contains that name counts.
                    installedExeFile = Directory.GetFiles(installedpath).FirstOrDefault(p => p.Contains("CardAccess4K.exe"));
                    if (!string.IsNullOrEmpty(installedExeFile))
                    {
                        txtPath.Text = installedpath;
                        btnInsall.Enabled = true;
                        lblValidPath.ForeColor = Color.Green;
                        lblValidPath.Text = " * Valid CardAccess4K installed path.";
                    }
                    else
                    {
                        // A folder without a Tools subfolder makes GetFiles throw, and the catch
                        // below reports the path as invalid.
                        installedExeFile = Directory.GetFiles(Path.Combine(installedpath, "Tools")).FirstOrDefault(p => p.Contains("caDBUtils4K.exe"));
                        if (!string.IsNullOrEmpty(installedExeFile))
                        {
                            txtPath.Text = installedpath;
                            btnInsall.Enabled = true;
                            lblValidPath.ForeColor = Color.Green;
                            lblValidPath.Text = " * Valid CardAccess4K Database installed path.";
                        }
                        else
                        {
                            btnInsall.Enabled = false;
                            cmdChange.Select();
                            lblValidPath.Text = " * Invalid CardAccess4K installed path.";
                            lblValidPath.ForeColor = Color.Red;
                        }
                    }
                }
                else
                {
                    // Including "bin\" in the match ties it to a file directly inside the bin
                    // folder.
                    installedExeFile = Directory.GetFiles(Path.Combine(installedpath, "bin")).FirstOrDefault(p => p.Contains(@"bin\CardAccess.BL.ClientDataHandler.dll"));
                    if (!string.IsNullOrEmpty(installedExeFile))
                    {
                        txtPath.Text = installedpath;
                        cmdChange.Select();
                        btnInsall.Enabled = true;
                        lblValidPath.ForeColor = Color.Green;
                        lblValidPath.Text = " * Valid CardAccess4K Web installed path.";

                    }
                    else
                    {
                        btnInsall.Enabled = false;
                        lblValidPath.Text = " * Invalid CardAccess4K Web installed path.";
                        lblValidPath.ForeColor = Color.Red;
                    }
                }
                if (!string.IsNullOrEmpty(installedExeFile))
                {
                    FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(installedExeFile);
                    if (versionInfo.FileVersion == _version)
                    {
                        lblValidPath.Text += "  Version detected: " + versionInfo.FileVersion;
                    }
                    else
                    {
                        lblValidPath.ForeColor = Color.Red;
                        lblValidPath.Text = "Version Missed matched !!! detected: " + versionInfo.FileVersion;
                        btnInsall.Enabled = false;
                    }
                }
                WriteInstallLog(lblValidPath.Text);
            }
            catch (Exception)
            {
                // The rejected path is still written back, so the user sees which folder failed.
                txtPath.Text = installedpath;
                lblValidPath.Text = " * Invalid CardAccess4K installed path.";
                lblValidPath.ForeColor = Color.Red;
                btnInsall.Enabled = false;
            }
        }
    }
}
