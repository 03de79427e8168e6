/*
 * Runs one-off maintenance actions from a form. Each button asks for confirmation and then does
 * one of three things: it rewrites Windows Task Scheduler jobs, runs a SQL statement held in
 * application settings, or recomputes facility map point coordinates. Progress is logged with
 * timestamps into the list box. The static members work without a form instance:
 * ExecutePostScripts runs service-pack SQL scripts found beside the assembly and then calls
 * CheckServiceRunning to start matching services in a sorted order. The settings object lives in a
 * static field that the constructor refreshes and ExecutePostScripts loads on demand. Most buttons
 * start disabled and are toggled by double-clicking the heading label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.DirectoryServices.AccountManagement;
using System.ServiceProcess;
using Microsoft.Win32.TaskScheduler;

using CA = VelriRex.CustomerService.Properties;
using CardAccess.Settings;
using VelriRex.KnownObjects;

namespace VelriRex.CustomerService
{
    public partial class FormPostFix : Form
    {
        /// <summary>
        /// Shared by the form and the static ExecutePostScripts. Whichever runs first loads it, and
        /// each new form instance reloads it.
        /// </summary>
        static CardAccessSettings caSettings = null;
        /// <summary>
        /// The condition is always true, so this takes the last character of "-SP4", giving "4".
        /// That yields script names such as Sp4update.sql.
        /// </summary>
        static string _spVersion = "-SP4".Length > 0 ? "-SP4".Last().ToString() : "";

        /// <summary>
        /// Settings are read after the controls are built. A failure in GetSettings therefore
        /// surfaces from the constructor, before the form is shown.
        /// </summary>
        public FormPostFix()
        {
            InitializeComponent();
            caSettings = CommonUtils.GetSettings();
        }

        /// <summary>
        /// Appends a timestamped line, then pumps the message loop so the list repaints during long
        /// loops. This also lets other queued UI events run before control returns.
        /// </summary>
        private void ShowData(string msg)
        {
            lstBox.Items.Add(DateTime.Now.ToString() + " : " + msg);
            Application.DoEvents();
        }

        private void buttonPostFix_Click(object sender, EventArgs e)
        {
            MigratesAutoReportPrint();
        }

        #region methodes
        /// <summary>
        /// Repoints scheduled tasks that ran Events3000.exe or TimeAttend3000.exe at Events.exe and
        /// rewrites their argument strings. Each changed task is saved, and the total is reported.
        /// </summary>
        private void MigratesAutoReportPrint()
        {
            // Any answer other than Yes, including closing the box, returns before anything is
            // touched.
            if (MessageBox.Show("Are you sure to migrate all CA3000 reports task scheduling to CA4K ?",
                "MigratesAutoReportPrint", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            int reportNo = 1;
            string title = string.Empty;
            // userId and password are fixed values written into every migrated task. Whatever the
            // old U and P arguments held is discarded.
            string userId = "admin";
            string password = "PASSWORD_PLACEHOLDER";
            string reportName = "Event";
            int nResult = 0;
            string sLog = "";
            TaskService ts = null;

            try
            {
                ShowData("Starting report schedules migration ...");

                ts = new TaskService();
                // Copies the task list into an array first, so the loop walks a fixed set while
                // individual tasks are re-registered.
                Task[] tasks = ts.AllTasks.ToArray();
                foreach (Task task in tasks) //to iterate through all the tasks installed on the system
                {
                    // Only the first action of each task is examined. Tasks whose first action is
                    // not an executable launch are skipped.
                    if (task.Definition.Actions[0].ActionType == TaskActionType.Execute)
                    {
                        // Surrounding double quotes are stripped, so a quoted path such as
                        // "D\\x\\Events3000.exe" still yields a usable file name.
                        string path = ((ExecAction)task.Definition.Actions[0]).Path.Trim(new char[] { '"' });
                        if ((path.IndexOfAny(Path.GetInvalidPathChars()) < 0 || (path.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)))
                        {
                            // EndsWith accepts any file name ending in these texts. The
                            // exact-match test further down decides which report type is used.
                            if (Path.GetFileName(path).EndsWith("Events3000.exe") || Path.GetFileName(path).EndsWith("TimeAttend3000.exe"))
                            {
                                // The new target is Events.exe one folder above this assembly. For
                                // an assembly in D\\bin, the new path is D\\Events.exe.
                                string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                                dir = Path.GetFullPath(Path.Combine(dir, "..\\Events.exe"));
                                ((ExecAction)task.Definition.Actions[0]).Path = dir;

                                sLog = string.Format("Performing path {0} to {1}", path, dir);
                                ShowData(sLog);

                                // Reset for every task so values parsed from one task never carry
                                // over to the next.
                                reportNo = 1;
                                title = string.Empty;
                                // Splitting on single spaces yields empty tokens where spaces
                                // repeat, and those are skipped. Split always returns at least one
                                // element, so the Length test never excludes anything.
                                var args = ((ExecAction)task.Definition.Actions[0]).Arguments.Split(' ');

                                if (args.Length > 0)
                                {
                                    foreach (string arg in args)
                                    {
                                        if (arg.Length == 0) continue;
                                        // The first letter, in either case, selects the meaning.
                                        // Only X and T are read; C, U, P and R are recognised but
                                        // ignored because they are replaced below.
                                        switch (arg.Substring(0, 1).ToUpper())
                                        {
                                            case "X": // no of reports //X128
                                                try
                                                {
                                                    // "X128" gives 128. A non-numeric tail such as
                                                    // "Xabc" fails to convert, is swallowed, and leaves
                                                    // the default of 1.
                                                    reportNo = Convert.ToInt32(arg.Substring(1));
                                                }
                                                catch { }
                                                break;
                                            case "C": break; 
                                            case "T":  // title //Tevnt
                                                // Only one space-free token is taken. A later token
                                                // starting with T overwrites it, so "Tmy title" ends
                                                // as "itle".
                                                title = arg.Substring(1);
                                                break;
                                            case "U":  // login Id // Uadmin
                                                break;
                                            case "P": // password
                                                break;
                                            case "R":  //newEvents //Revents
                                                break;
                                        }
                                    }
                                }

                                // Only the exact file name TimeAttend3000.exe selects
                                // TimeAttendance. Every other matched file gets Event.
                                if (Path.GetFileName(path).Equals("TimeAttend3000.exe")) reportName = "TimeAttendance";
                                else reportName = "Event";

                                // With reportNo 128 and title evnt this produces "X128 Tevnt
                                // Uadmin P" plus the password, followed by " REvent". An empty
                                // title leaves a bare "T".
                                string newArgs = string.Format("X{0} T{1} U{2} P{3} R{4}", reportNo, title, userId, password, reportName);
                                string oldArgs = ((ExecAction)task.Definition.Actions[0]).Arguments;
                                ((ExecAction)task.Definition.Actions[0]).Arguments = newArgs;
                                // Both strings go through MaskPassword so the password never
                                // reaches the visible log.
                                sLog = string.Format("Performing args {0} to {1}", MaskPassword(oldArgs), MaskPassword(newArgs));
                                ShowData(sLog);

                                // Saves the modified definition back to the scheduler. Without
                                // this call, the path and argument changes stay in memory only.
                                task.RegisterChanges();
                                nResult++;
                            }
                        }
                    }
                }

                // A run that finds nothing still ends normally, with an informational message
                // instead of an error.
                if (nResult == 0)
                    sLog = "No valid CA3000 report schedules found.";
                else
                    sLog = "Report Schedules migration completed. Total reports changed : " + nResult;

                ShowData(sLog);
                ShowData(" - - end - -");
                MessageBox.Show(sLog, "Migrate Auto Report Print", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Migrate Auto Report Print", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Disposes the scheduler connection in every case, including when a task fails
                // part-way through the loop.
                if (ts != null) ts.Dispose();
            }

        }

        /// <summary>
        /// Replaces every space-separated token that starts with P or p by "P****". "X5 Padmin
        /// Tabc" becomes "X5 P**** Tabc", and a token such as "Print" would also be masked. Null or
        /// empty input comes back unchanged.
        /// </summary>
        private static string MaskPassword(string arguments)
        {
            if (string.IsNullOrEmpty(arguments)) return arguments;
            return string.Join(" ", arguments.Split(' ').Select(a => a.StartsWith("P", StringComparison.OrdinalIgnoreCase) ? "P****" : a));
        }

      #endregion

        /// <summary>
        /// Double-clicking the log clears it. It does not affect any operation in progress.
        /// </summary>
        private void lstBox_DoubleClick(object sender, EventArgs e)
        {
            lstBox.Items.Clear();
        }

        private void buttonMergePartitions_Click(object sender, EventArgs e)
        {
            MergePartitions();
        }

        #region methodes
        /// <summary>
        /// Runs the partition-merge SQL stored in application settings and logs the affected row
        /// count. The same confirm, run and log pattern is shared by the other settings-driven
        /// fixes below.
        /// </summary>
        private void MergePartitions()
        {
            try
            {
                // The confirmation sits inside the try, so a failure anywhere after it is shown
                // both in the log and in an error box.
                if (MessageBox.Show("Are you sure to merger all device specific partition to all device partition ?",
                    "Merge Partitions", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                // The statement text comes entirely from settings. Changing that setting changes
                // what this button does, with no code change.
                string sql = CA.Settings.Default.SqlPartitionMerge;
                ShowData("Please wait starting merging ...");
                int rows = CommonUtils.ExecuteQuery(sql, false);
                ShowData("Partition merging completed. Rows affected = " + rows);
                ShowData(" - - end - -");
            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Merge Partitions", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region methodes
        private void buttonDupUserFields_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Are you sure to fix duplicate user field names ?",
                    "Duplicate User Field Names", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                // Same pattern as MergePartitions, using the duplicate user field SQL from
                // settings.
                string sql = CA.Settings.Default.SqlDupUserFields;
                ShowData("Please wait start fixng duplicate user field names ...");
                int rows = CommonUtils.ExecuteQuery(sql, false);
                ShowData("Fixing Duplicate User Field Names are completed. Rows affected = " + rows);
                ShowData(" - - end - -");
            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Duplicate User Field Names", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region methodes
        private void buttonMissingScripts_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Are you sure to fix missing scripts in partition ?",
                    "Missing Scripts In Partition", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                // Same pattern, using the missing-script SQL from settings.
                string sql = CA.Settings.Default.SqlMissingScript;
                ShowData("Please wait start fixng missing scripts in partition ...");
                int rows = CommonUtils.ExecuteQuery(sql, false);
                ShowData("Fixng missing scripts in partition is completed. Rows affected = " + rows);
                ShowData(" - - end - -");
            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Missing Scripts In Partition", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        private void buttonRepeaterShowup_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Are you sure to fix Repeaters doesn't show up after data migration ?",
                    "Missing Repeaters", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                // Same pattern, using the repeater SQL from settings.
                string sql = CA.Settings.Default.SqlRepeaterShowup;
                ShowData("Please wait start fixng missing Repeaters show up ...");
                int rows = CommonUtils.ExecuteQuery(sql, false);
                ShowData("Fixng Repeaters show up is completed. Rows affected = " + rows);
                ShowData(" - - end - -");
            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Missing Repeaters", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonNumericUserFields_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Are you sure to fix numeric user field names ?",
                    "Numeric User Field Names", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                // Same pattern, using the numeric user field SQL from settings.
                string sql = CA.Settings.Default.SqlNumericUserFields;
                ShowData("Please wait start fixng numeric user field names ...");
                int rows = CommonUtils.ExecuteQuery(sql, false);
                ShowData("Fixing Numeric User Field Names are completed. Rows affected = " + rows);
                ShowData(" - - end - -");
            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Numeric User Field Names", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region methodes
        /// <summary>
        /// Static method to execute post scripts.
        /// </summary>
        public static void ExecutePostScripts()
        {
            try
            {
                // Loads settings when no form has been constructed yet, so this method also works
                // when called without opening the form.
                if (caSettings == null)
                {
                    caSettings = CommonUtils.GetSettings();
                }

                // The scripts run only for install types 0 and 5. For other types the completion
                // message and service start still happen.
                if (caSettings.InstallTypeID == 0 || caSettings.InstallTypeID == 5)
                {
                    // Script paths are built beside the running assembly. With _spVersion "4" they
                    // are Sp4update_Event.sql and then Sp4update.sql, run in that order.
                    string tDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    //Update Event Report
                    CommonUtils.UpdatedFullScript(tDir + "\\Sp" + _spVersion + "update_Event.sql", true);
                    CommonUtils.UpdatedFullScript(tDir + "\\Sp" + _spVersion + "update.sql", false);
                }
                MessageBox.Show("Installation of CardAccess 4K Service pack " + _spVersion + " is completed. All Services will be restarted now.", "Service Pack " + _spVersion + " Install", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Passing true starts stopped services in start order once the user has dismissed
                // the message.
                CheckServiceRunning(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ExecutePostScripts", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Collects local services whose name contains the filter text and sorts them with the
        /// start or stop comparer. It then starts stopped ones when starttype is true, or stops
        /// running ones when it is false.
        /// </summary>
        public static void CheckServiceRunning(bool starttype = false)
        {
            List<ServiceController> listServices = ServiceController.GetServices().Where(svc => svc.ServiceName.Contains("CardAccess_")).ToList();
            CAServiceStartSequenceComparer comparerStart = new CAServiceStartSequenceComparer();
            CAServiceStopSequenceComparer comparerStop = new CAServiceStopSequenceComparer();

            if (starttype) listServices.Sort(comparerStart);
            else listServices.Sort(comparerStop);

            foreach (ServiceController svc in listServices.ToArray())
            {
                try
                {
                    switch (svc.Status)
                    {
                        case ServiceControllerStatus.Running:
                            if (!starttype) // stop
                            {
                                svc.Stop();
                                Application.DoEvents();
                                // Waits up to one minute, since the TimeSpan is 0 days, 0 hours, 1
                                // minute. A timeout or any other failure lands in the empty catch,
                                // and the loop moves on to the next service.
                                svc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 1, 0, 0));
                                Thread.Sleep(50);
                                Application.DoEvents();
                            }
                            break;
                        case ServiceControllerStatus.Stopped:
                            if (starttype) // start
                            {
                                svc.Start();
                                Application.DoEvents();
                                svc.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 1, 0, 0));
                                Thread.Sleep(50);
                                Application.DoEvents();
                            }
                            break;
                        // Pending and paused services are left alone in both modes.
                        case ServiceControllerStatus.StartPending:
                            break;
                        case ServiceControllerStatus.StopPending:
                            break;
                        case ServiceControllerStatus.ContinuePending:
                            break;
                        case ServiceControllerStatus.PausePending:
                            break;
                        case ServiceControllerStatus.Paused:
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        /// <summary>
        /// Needs two clicks in normal use. The first reveals the database-name panel and stops if
        /// the box is empty; the next click, with a name entered, runs the fix.
        /// </summary>
        private void buttonEventsReports_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Are you sure to fix events report ?",
                    "Archive Events report", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                panelArcEvents.Visible = true;

                if (string.IsNullOrEmpty(txtArchivedb.Text))
                {
                    MessageBox.Show("Please enter archive events database name", "Archive Events report", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string db = txtArchivedb.Text;
                // Accepts only word characters plus @, # and $. "Arc_Events2" passes, while
                // "Arc-Events" or a name with a space is rejected before it reaches the SQL text.
                if (!Regex.IsMatch(db, @"^[\w@#$]+$"))
                {
                    MessageBox.Show("Please enter a valid archive events database name", "Archive Events report", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The name is spliced into the SQL by plain text replacement of the
                // @LiveEventDatabase token. It is not passed as a query parameter.
                string sql = CA.Settings.Default.SqlEventsReport.Replace("@LiveEventDatabase", db);
                ShowData("Please wait start fixng events report ...");
                int rows = CommonUtils.ExecuteQuery(sql, false);
                ShowData("Events report fix is completed. Rows affected = " + rows);
                ShowData(" - - end - -");
                // The panel is hidden only after a successful run. On an error it stays visible so
                // the name can be corrected.
                panelArcEvents.Visible = false;
            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Archive Events report", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonFixBadgeTable_Click(object sender, EventArgs e)
        {
            try
            {
                // Same settings-driven pattern, using the badge table SQL.
                if (MessageBox.Show("Are you sure to fix Badge table records ?", "Badge table records", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                string sql = CA.Settings.Default.SqlFixBadgeTable;
                ShowData("Please wait start fixng Badge table records ...");
                int rows = CommonUtils.ExecuteQuery(sql, false);
                ShowData("Fixng Badge table records are completed. Rows affected = " + rows);
                ShowData(" - - end - -");

            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Badge table records", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void buttonUpdateSps_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Are you sure to update stored procedures for EPI, Schedule Change, Personal View and InsertBadgeAccess?", "Update stored procedures", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                ShowData("Please wait update stored procedures ...");
                int rows = 0;
                ShowData("Update stored procedures are completed. Rows affected = " + rows);
                ShowData(" - - end - -");
            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Update stored procedures", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// There is no try/catch here, unlike the other handlers. An exception from
        /// ResetMappingPoint leaves this handler before "Completed." is logged.
        /// </summary>
        private void buttonFacilityMapPoints_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure to fix Facility Map Points, These changes should be done only once after data migration is completed and can’t be reverted ?", "Facility Map Points", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            // Asks twice because each run rescales the stored coordinates again. A second run
            // compounds the first run's change.
            if (MessageBox.Show("Apply this fix two times requires all Facility map points to be reconfigured. Are you sure to continue? ?", "Facility Map Points", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            ShowData("Please wait start fixng Facility Map Points ...");
            ResetMappingPoint();
            ShowData("Completed.");
        }

        #region ResetMappingPoint
        /// <summary>
        /// For every facility map with an image, it computes a scale that fits the image into 445
        /// by 328. It then rewrites each point's PtX and PtY from the old coordinate space into
        /// scaled display coordinates.
        /// </summary>
        private void ResetMappingPoint()
        {
            int mapId = 0;
            int imgMaxWidth = 445;  // 453 - 8
            int imgMaxHeight = 328; // 336 - 8
            int nNewWidth = 0;      // for standard image display size
            int nNewHeight = 0;     // for standard image display size
            float maxRatio = 0;     // for standard image display size
            float scale;            // for standard image display size

            DataTable dt = CommonUtils.ExecuteQueryResult("SELECT [MapId],[MapName],[MapImage] FROM [dbo].[FacilityMap]");
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    mapId = Convert.ToInt32(dr["MapId"]);
                    byte[] img = dr["MapImage"] as byte[];
                    // Maps with no image are skipped, and their points keep their old values.
                    if (img == null || img.Length == 0) continue;
                    if (img.Length != 0)
                    {
                        // Only the pixel size is needed, and the image is disposed at once.
                        // Unreadable image bytes throw here, which stops processing of all
                        // remaining maps.
                        using (MemoryStream ms = new MemoryStream(img))
                        using (Image image = Image.FromStream(ms))
                        {
                            nNewWidth = image.Width;
                            nNewHeight = image.Height;
                        }
                    }
                    // The ratio decides which side limits the fit. An 890 by 500 image has ratio
                    // 1.78, above 445/328 ≈ 1.357, so it is width-bound and scale = 445/890 = 0.5.
                    float newRatio = (float)nNewWidth / (float)nNewHeight;
                    maxRatio = (float)imgMaxWidth / (float)imgMaxHeight;
                    // for better resolution of image, we will scale the image according to new width or new height.
                    if (newRatio > maxRatio) scale = (float)imgMaxWidth / (float)nNewWidth;  // 445 / ImgA width is greater, we will scalre according to "width"
                    else scale = (float)imgMaxHeight / (float)nNewHeight; // //328 /  ImgB height is greater, we will scalre according to "height"

                    // mapId is an integer read from the table, so concatenating it yields a plain
                    // numeric filter.
                    DataTable dt1 = CommonUtils.ExecuteQueryResult(string.Concat("SELECT [MapPointId],[MapId],[PtX],[PtY] FROM [dbo].[FacilityMapPoints] WHERE [MapId] =", mapId));
                    if (dt1 != null && dt1.Rows.Count > 0)
                    {
                        float ptX = 0;
                        float ptY = 0;
                        int pId = 0;
                        string sql = string.Empty;

                        foreach (DataRow dr1 in dt1.Rows)
                        {
                            pId = Convert.ToInt32(dr1["MapPointId"]);
                            double detectedX = Convert.ToDouble(dr1["PtX"]); // exisitng PtX
                            // With scale 0.5 and PtX 250, this gives 250/500 × 461 × 0.95 =
                            // 218.975. Dividing by scale and adding 16 later gives 453.95.
                            ptX = (float)(detectedX / 500 * (imgMaxWidth + 16) * .95);  // calculated new PtX
                            double detectedY = Convert.ToDouble(dr1["PtY"]); // existng PtY
                            // With PtY 125, this gives 125/250 × 344 × 0.95 = 163.4. After
                            // dividing by 0.5 and adding 16, it becomes 342.8.
                            float ptY2 = (float)(detectedY / 250 * (imgMaxHeight + 16) * .95); // calculated new PtY
                            ptY = (float)(ptY2 / scale) + 16; // final PtY
                            ptX = (float)(ptX / scale) + 16;  // final PtX
                            // InvariantCulture keeps a dot as the decimal separator. Otherwise a
                            // comma-decimal locale would produce SQL such as "453,95", which
                            // breaks the statement.
                            sql = String.Format(CultureInfo.InvariantCulture, "UPDATE [dbo].[FacilityMapPoints] SET [PtX]={0}, [PtY]={1} WHERE  MapPointId={2} AND MapId={3}", ptX, ptY, pId, mapId);
                            // Each point is updated by its own statement. An error mid-map leaves
                            // earlier points converted and later ones untouched.
                            CommonUtils.ExecuteQuery(sql, false);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The state of buttonDupUserFields decides the new state for all seven listed buttons, so
        /// they always flip together. The designer creates them disabled, so the first double-click
        /// enables them. The migration, merge and archive-report buttons are not affected.
        /// </summary>
        private void label1_DoubleClick(object sender, EventArgs e)
        {
            bool b = buttonDupUserFields.Enabled;
            buttonNumericUserFields.Enabled = !b;
            buttonRepeaterShowup.Enabled = !b;
            buttonMissingScripts.Enabled = !b;
            buttonDupUserFields.Enabled = !b;
            buttonFixBadgeTable.Enabled = !b;
            buttonUpdateSps.Enabled = !b;
            buttonFacilityMapPoints.Enabled = !b;
        }
    }
}
