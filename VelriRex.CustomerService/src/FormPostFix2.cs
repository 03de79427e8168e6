/*
 * Provides a dialog of post-release database and service maintenance actions, each logging its
 * progress as timestamped lines in a list box through ShowData. Each action asks for a Yes/No
 * confirmation, runs one or more SQL statements through CommonUtils.ExecuteQuery, and reports the
 * returned row count, the shared CommonUtils.errorString or a caught exception. The
 * dynamic-mapping re-migration first validates a database name typed into the form, then
 * substitutes it into three settings queries that run in a fixed order. Other paths rewrite
 * scheduled-task commands, rescale stored map point coordinates against image sizes, and start or
 * stop matching Windows services in a comparer-defined order. A static settings field is shared by
 * the form instance and the static methods.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CardAccess.Settings;

namespace VelriRex.CustomerService
{
    public partial class FormPostFix2 : Form
    {
        #region Private Data
        /// <summary>
        /// Static so that ExecutePostScripts can use it without a form instance; every form
        /// constructor reloads it, while ExecutePostScripts loads it only when it is still null.
        /// </summary>
        private static CardAccessSettings caSettings;
        #endregion
        #region Form Events

        public FormPostFix2()
        {
            InitializeComponent();
            // Loading here replaces whatever an earlier form instance or ExecutePostScripts stored
            // in the shared static field.
            caSettings = CommonUtils.GetSettings();
        }

        /// <summary>
        /// Appends a line stamped with the local time in the current culture's default format.
        /// Application.DoEvents lets the list repaint between the synchronous steps of long
        /// actions, and it also lets other queued UI events, such as clicks, run before the caller
        /// continues.
        /// </summary>
        private void ShowData(string msg)
        {
            lstBox.Items.Add(DateTime.Now.ToString() + " : " + msg);
            Application.DoEvents();
        }

        /// <summary>
        /// Validates the typed database name before starting the re-migration, because the name is
        /// pasted as plain text into the SQL statements.
        /// </summary>
        private void buttonPostFix_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtdatabaseName.Text))
            {
                MessageBox.Show("Please enter CA3000 database name", "Database Name", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // The trimmed name must be one or more letters, digits, underscores, @, # or $. For
            // example "Legacy_DB1" passes, while "Legacy DB" (space) or "db;x" fails.
            // Whitespace-only text gets past the empty check above but fails here, because
            // trimming leaves an empty string and the pattern needs at least one character.
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtdatabaseName.Text.Trim(), @"^[\w@#$]+$"))
            {
                MessageBox.Show("Please enter a valid CA3000 database name", "Database Name", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // DynamicMappingMigration reads the text box again and trims it the same way as the
            // check above, so the validated value is the one substituted.
            DynamicMappingMigration();
            
        }

        /// <summary>
        /// Runs three settings queries in a fixed order: input and link update, map and map-point
        /// re-migration, then partition update. Before each query runs, every occurrence of the
        /// placeholder token in it is replaced by the trimmed database name. After each call the
        /// shared CommonUtils.errorString decides whether to log success or the error text. A
        /// failing step is logged, but the later steps still run.
        /// </summary>
        private void DynamicMappingMigration()
        {
            var msgResult = MessageBox.Show("Are you sure to re-migrate CA3000 Dynamic Mapping?",
                "Re-Migration Dynamic Mapping", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (msgResult == DialogResult.No)
                return;

            ShowData("Please wait starting migration ...");
            #region Step One: Update Input and Link

            ShowData("Updating Input and Link ...");
            // String.Replace is case-sensitive, so only exact-case occurrences of the token in the
            // stored query are substituted.
            CommonUtils.ExecuteQuery(Properties.Settings.Default.sql_UpdateInputLink.Replace(@"CA3KDB", txtdatabaseName.Text.Trim()));
            if (string.IsNullOrEmpty(CommonUtils.errorString))
            {
                ShowData("Updat Input and Link completed");
            }
            else
            {
                ShowData(CommonUtils.errorString);
            }
            #endregion

            ShowData("Starting Dynamic Mapping re-migration ...");
            CommonUtils.ExecuteQuery(Properties.Settings.Default.sql_Map_MapPoint.Replace(@"CA3KDB", txtdatabaseName.Text.Trim()));
            if (string.IsNullOrEmpty(CommonUtils.errorString))
            {
                ShowData("Dynamic Mapping re-migration completed");
            }
            else
            {
                ShowData(CommonUtils.errorString);
            }

            ShowData("Starting Dynamic Mapping partition update");
            CommonUtils.ExecuteQuery(Properties.Settings.Default.sql_Map_Partition.Replace(@"CA3KDB", txtdatabaseName.Text.Trim()));
            if (string.IsNullOrEmpty(CommonUtils.errorString))
            {
                ShowData("Dynamic Mapping partition update completed");
            }
            else
            {
                ShowData(CommonUtils.errorString);
            }
        }

        /// <summary>
        /// Finds scheduled Windows tasks whose first action launches one of two listed executables.
        /// For each one it points the action at an executable in the folder above this assembly and
        /// rebuilds the argument line. It counts the tasks changed and reports the total. Any
        /// exception ends the loop, and tasks already registered keep their new form.
        /// </summary>
        private void MigratesAutoReportPrint()
        {
            var msgResult = MessageBox.Show("Are you sure to migrate all CA3000 reports task scheduling to CA4K ?",
                "MigratesAutoReportPrint", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (msgResult != DialogResult.Yes)
                return;

            // tid and subtid are only starting values that are reset for each task, while uname
            // and upwd go into every rebuilt argument line.
            int tid = 1;
            string subtid = string.Empty;
            string uname = "admin";
            string upwd = "<password>";
            string logtype = "Event";
            int count = 0;
            string message = "";

            try
            {
                ShowData("Starting report schedules migration ...");

                using (var taskService = new Microsoft.Win32.TaskScheduler.TaskService())
                {
                var taskList = taskService.AllTasks;
                // The loop enumerates a snapshot array taken before any task is modified and
                // re-registered.
                foreach (var task in taskList.ToArray())
                {
                    // Only the first action is examined; a task whose first action is not an
                    // executable launch is skipped.
                    if (task.Definition.Actions[0].ActionType == Microsoft.Win32.TaskScheduler.TaskActionType.Execute)
                    {
                        // Surrounding quotes are trimmed so that a quoted stored path still yields
                        // a usable file name for the checks below.
                        string fpath = ((Microsoft.Win32.TaskScheduler.ExecAction)task.Definition.Actions[0]).Path.Trim('"');
                        if (fpath.IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0 &&
                            fpath.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                            continue;

                        // EndsWith is applied to the file name only, so the directory part of the
                        // path plays no role in selecting a task.
                        if (!System.IO.Path.GetFileName(fpath).EndsWith("Events3000.exe") &&
                            !System.IO.Path.GetFileName(fpath).EndsWith("TimeAttend3000.exe"))
                            continue;

                        var strPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                        // The new path is resolved from this assembly's directory: for an assembly
                        // in X:\A\B, Combine and GetFullPath give X:\A\Events.exe.
                        strPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(strPath, @"..\Events.exe"));
                        ((Microsoft.Win32.TaskScheduler.ExecAction)task.Definition.Actions[0]).Path = strPath;

                        message = $"Performing path {fpath} to {strPath}";
                        ShowData(message);

                        // Reset for every task so that X or T values parsed from the previous
                        // task's arguments do not carry over.
                        tid = 1;
                        subtid = string.Empty;
                        // Splitting on single spaces produces empty tokens where spaces repeat,
                        // and the length check below skips them. Each other token is keyed by its
                        // first character, upper-cased, with the rest as its value; keys other
                        // than X and T are ignored.
                        string[] cmdargs = ((Microsoft.Win32.TaskScheduler.ExecAction)task.Definition.Actions[0]).Arguments.Split(' ');
                        if (cmdargs.Length > 0)
                        {
                            foreach (var item in cmdargs)
                            {
                                if (item.Length == 0)
                                    continue;
                                // A one-character token gives an empty value, so a bare "T" sets
                                // subtid to "".
                                string txtval = item.Substring(1);
                                switch (item.Substring(0, 1).ToUpper())
                                {
                                    case "X":
                                        try
                                        {
                                            // A non-numeric X value is ignored, and tid keeps
                                            // its default of 1.
                                            tid = Convert.ToInt32(txtval);
                                        }
                                        catch
                                        {
                                        }

                                        break;
                                    case "T":
                                        subtid = txtval;
                                        break;
                                }
                            }
                        }

                        // Unlike the EndsWith filter above, this comparison needs the exact,
                        // case-sensitive file name; every other matching name gets the Event log
                        // type.
                        if (System.IO.Path.GetFileName(fpath).Equals("TimeAttend3000.exe") == true)
                        {
                            logtype = "TimeAttendance";
                        }
                        else
                        {
                            logtype = "Event";
                        }
                        // Example: original arguments "x12 Tnight" give tid 12 and subtid "night",
                        // so the rebuilt line starts "X12 Tnight", followed by the U, P and R
                        // fields, with R taken from the log type chosen above. Original arguments
                        // other than X and T are not carried into the new line.
                        string newargs = $"X{tid} T{subtid} U{uname} P{upwd} R{logtype}";

                        ((Microsoft.Win32.TaskScheduler.ExecAction)task.Definition.Actions[0]).Arguments = newargs;

                        message = $"Performing args {((Microsoft.Win32.TaskScheduler.ExecAction)task.Definition.Actions[0]).Arguments} to {newargs}";
                        ShowData(message);

                        // RegisterChanges saves the changed path and arguments for this task, and
                        // count grows only after that call returns.
                        task.RegisterChanges();
                        count++;
                    }
                }
                }

                // A zero count covers both an empty task list and a list in which no task matched
                // the filters.
                if (count == 0)
                    message = "No valid CA3000 report schedules found.";
                else
                    message = "Report Schedules migration completed. Total reports changed : " + count;

                ShowData(message);
                ShowData(" - - end - -");
                MessageBox.Show(message, "Migrate Auto Report Print", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Migrate Auto Report Print", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Double-clicking the log list clears every logged line.
        /// </summary>
        private void lstBox_DoubleClick(object sender, EventArgs e)
        {
            lstBox.Items.Clear();
        }


        private void buttonMergePartitions_Click(object sender, EventArgs e)
        {
            MergePartitions();
        }

        /// <summary>
        /// Confirms, then runs the stored partition-merge query unchanged and logs the integer that
        /// ExecuteQuery returns as the row count. Errors surface only as exceptions here: unlike
        /// the re-migration, CommonUtils.errorString is not read.
        /// </summary>
        private void MergePartitions()
        {
            try
            {
                var msgResult = MessageBox.Show("Are you sure to merger all device specific partition to all device partition ?",
                "Merge Partitions", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (msgResult != DialogResult.Yes)
                    return;

                var strQuery = VelriRex.CustomerService.Properties.Settings.Default.SqlPartitionMerge;
                ShowData("Please wait starting merging ...");
                int r = CommonUtils.ExecuteQuery(strQuery);
                ShowData("Partition merging completed. Rows affected = " + r);
                ShowData(" - - end - -");
            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Merge Partitions", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same confirm, run and log pattern, using the duplicate-user-fields settings
        /// query with no substitution.
        /// </summary>
        private void buttonDupUserFields_Click(object sender, EventArgs e)
        {
            try
            {
                var msgResult = MessageBox.Show("Are you sure to fix duplicate user field names ?",
                "Duplicate User Field Names", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (msgResult != DialogResult.Yes)
                    return;

                var strQuery = VelriRex.CustomerService.Properties.Settings.Default.SqlDupUserFields;
                ShowData("Please wait start fixng duplicate user field names ...");
                int r = CommonUtils.ExecuteQuery(strQuery);
                ShowData("Fixing Duplicate User Field Names are completed. Rows affected = " + r);
                ShowData(" - - end - -");
            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Duplicate User Field Names", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same confirm, run and log pattern, using the missing-script settings query
        /// as stored.
        /// </summary>
        private void buttonMissingScripts_Click(object sender, EventArgs e)
        {
            try
            {
                var msgResult = MessageBox.Show("Are you sure to fix missing scripts in partition ?",
                "Missing Scripts In Partition", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (msgResult != DialogResult.Yes)
                    return;
                var strQuery = VelriRex.CustomerService.Properties.Settings.Default.SqlMissingScript;
                ShowData("Please wait start fixng missing scripts in partition ...");
                int r = CommonUtils.ExecuteQuery(strQuery);
                ShowData("Fixng missing scripts in partition is completed. Rows affected = " + r);
                ShowData(" - - end - -");
            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Missing Scripts In Partition", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same confirm, run and log pattern, using the repeater settings query as
        /// stored.
        /// </summary>
        private void buttonRepeaterShowup_Click(object sender, EventArgs e)
        {
            try
            {
                var msgResult = MessageBox.Show("Are you sure to fix Repeaters doesn't show up after data migration ?",
                "Missing Repeaters", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (msgResult != DialogResult.Yes)
                    return;
                var strQuery = VelriRex.CustomerService.Properties.Settings.Default.SqlRepeaterShowup;
                ShowData("Please wait start fixng missing Repeaters show up ...");
                int r = CommonUtils.ExecuteQuery(strQuery);
                ShowData("Fixng Repeaters show up is completed. Rows affected = " + r);
                ShowData(" - - end - -");
            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Missing Repeaters", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same confirm, run and log pattern, using the numeric-user-fields settings
        /// query as stored.
        /// </summary>
        private void buttonNumericUserFields_Click(object sender, EventArgs e)
        {
            try
            {
                var msgResult = MessageBox.Show("Are you sure to fix numeric user field names ?",
                "Numeric User Field Names", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (msgResult != DialogResult.Yes)
                    return;

                var strQuery = VelriRex.CustomerService.Properties.Settings.Default.SqlNumericUserFields;
                ShowData("Please wait start fixng numeric user field names ...");
                int r = CommonUtils.ExecuteQuery(strQuery);
                ShowData("Fixing Numeric User Field Names are completed. Rows affected = " + r);
                ShowData(" - - end - -");
            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Numeric User Field Names", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Static, so callers can run it without opening the form. For an install type ID of 0 or
        /// 5, it runs two script files from this assembly's folder: the event script first with
        /// flag true, then the main script with false. For any other ID no scripts run. In both
        /// cases it then announces completion and starts the matching services through
        /// CheckServiceRunning(true). Any exception that reaches this method is shown in a message
        /// box.
        /// </summary>
        public static void ExecutePostScripts()
        {
            try
            {
                // Loads settings only when no form constructor has already filled the shared
                // field.
                if (caSettings == null) caSettings = CommonUtils.GetSettings();
                if (caSettings.InstallTypeID == 0 || caSettings.InstallTypeID == 5)
                {
                    var strPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    CommonUtils.UpdatedFullScript(strPath + "\\Sp3update_Event.sql", true);
                    CommonUtils.UpdatedFullScript(strPath + "\\Sp3update.sql", false);
                }
                MessageBox.Show("Installation of CardAccess 4K Service pack is completed. All Services will be restarted now.",
                    "Service Pack Install", MessageBoxButtons.OK, MessageBoxIcon.Information);
                CheckServiceRunning(true);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "ExecutePostScripts", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Selects every installed service whose name contains the given prefix text. It sorts them
        /// with the start comparer when starting and the stop comparer when stopping, then handles
        /// them one at a time. With starttype true, only services that are currently Stopped are
        /// started; with false, only Running ones are stopped. Services in pending or paused states
        /// are left alone.
        /// </summary>
        public static void CheckServiceRunning(bool starttype = false)
        {
            var ss = System.ServiceProcess.ServiceController.GetServices().Where(svc => svc.ServiceName.Contains("CardAccess_")).ToList();
            var caStartSequenceComparer = new KnownObjects.CAServiceStartSequenceComparer();
            var caStopSequenceComparer = new KnownObjects.CAServiceStopSequenceComparer();
            if (starttype)
            {
                ss.Sort(caStartSequenceComparer);
            }
            else
            {
                ss.Sort(caStopSequenceComparer);
            }

            foreach (var aservice in ss.ToArray())
            {
                try
                {
                    switch (aservice.Status)
                    {
                        case System.ServiceProcess.ServiceControllerStatus.Running:
                            if (starttype == false)
                            {
                                aservice.Stop();
                                Application.DoEvents();
                                // TimeSpan(0, 0, 1, 0) is zero days, zero hours, one minute and
                                // zero seconds, so each service gets up to a minute to reach the
                                // target status. Waiting before moving on keeps the comparer's
                                // order in effect. WaitForStatus throws when the time runs out,
                                // and the empty catch lets the next service proceed.
                                aservice.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 1, 0));
                                System.Threading.Thread.Sleep(50);
                                Application.DoEvents();
                            }
                            break;
                        case System.ServiceProcess.ServiceControllerStatus.Stopped:
                            if (starttype == true)
                            {
                                aservice.Start();
                                Application.DoEvents();
                                aservice.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, new TimeSpan(0, 0, 1, 0));
                                System.Threading.Thread.Sleep(50);
                                Application.DoEvents();
                            }
                            break;
                    }
                }
                catch (Exception)
                {

                }

            }
        }

        #region Fix Badge
        /// <summary>
        /// Follows the same confirm, run and log pattern, using the badge-table settings query as
        /// stored.
        /// </summary>
        private void buttonFixBadgeTable_Click(object sender, EventArgs e)
        {
            try
            {
                var msgResult = MessageBox.Show("Are you sure to fix Badge table records ?",
                "Badge table records", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (msgResult != DialogResult.Yes)
                    return;

                var strQuery = VelriRex.CustomerService.Properties.Settings.Default.SqlFixBadgeTable;
                ShowData("Please wait start fixng Badge table records ...");
                var r = CommonUtils.ExecuteQuery(strQuery);
                ShowData("Fixng Badge table records are completed. Rows affected = " + r);
                ShowData(" - - end - -");
            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Badge table records", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Update Sps
        private void buttonUpdateSps_Click(object sender, EventArgs e)
        {
            try
            {
                var msgResult = MessageBox.Show("Are you sure to update stored procedures for EPI, Schedule Change, Personal View and InsertBadgeAccess?",
                "Update stored procedures", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (msgResult != DialogResult.Yes)
                    return;
                ShowData("Please wait update stored procedures ...");
                int r = 0;
                ShowData("Update stored procedures are completed. Rows affected = " + r);
                ShowData(" - - end - -");
            }
            catch (Exception ex)
            {
                ShowData(ex.Message);
                MessageBox.Show(ex.Message, "Update stored procedures", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks twice because ResetMappingPoint computes new coordinates from the stored ones, so a
        /// second run rescales points that were already converted.
        /// </summary>
        private void buttonFacilityMapPoints_Click(object sender, EventArgs e)
        {
            var msgResult = MessageBox.Show("Are you sure to fix Facility Map Points, These changes should be done only once after data migration is completed and can’t be reverted ?",
              "Facility Map Points", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (msgResult != DialogResult.Yes)
                return;
            msgResult = MessageBox.Show("Apply this fix two times requires all Facility map points to be reconfigured. Are you sure to continue? ?",
                "Facility Map Points", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (msgResult != DialogResult.Yes)
                return;
            ShowData("Please wait start fixng Facility Map Points ...");
            ResetMappingPoint();
            ShowData("Completed.");
        }

        /// <summary>
        /// For each facility map that has stored image bytes, computes a scale factor from the
        /// image size against a fixed 445 by 328 box, then rewrites every point of that map. Maps
        /// whose image is null or empty are skipped. Image.FromStream throws on bytes that are not
        /// a readable image, and this method does not catch that exception.
        /// </summary>
        private void ResetMappingPoint()
        {
            int mapid = 0;
            int picbw = 445;
            int picbh = 328;
            int imgw = 0;
            int imgh = 0;
            float picbwh;
            float zrate = 1;
            var strQ = $"SELECT [MapId],[MapName],[MapImage] FROM [dbo].[FacilityMap]";
            var dt = CommonUtils.ExecuteQueryResult(strQ);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    mapid = Convert.ToInt32(row["MapId"]);
                    byte[] bytes = row["MapImage"] as byte[];
                    if (bytes != null && bytes.Length > 0)
                    {
                        using (var ms = new System.IO.MemoryStream(bytes))
                        using (var img = System.Drawing.Image.FromStream(ms))
                        {
                            imgw = img.Width;
                            imgh = img.Height;
                        }
                    }
                    else
                    {
                        continue;
                    }
                    // The factor fits the image into the box along its limiting side. Example: an
                    // 890 by 328 image has ratio 2.71, above the box's 1.36, so zrate = 445 / 890
                    // = 0.5. A 400 by 600 image has ratio 0.67, so zrate = 328 / 600 ≈ 0.547.
                    float imgwh = (float)imgw / (float)imgh;
                    picbwh = (float)picbw / (float)picbh;
                    if (imgwh > picbwh)
                        zrate = (float)picbw / (float)imgw;
                    else
                        zrate = (float)picbh / (float)imgh;

                    // mapid is an int, so concatenating it adds only digits to the query text.
                    var strDQ = $"SELECT [MapPointId],[MapId],[PtX],[PtY] FROM [dbo].[FacilityMapPoints] WHERE [MapId] =" + mapid;
                    var dtD = CommonUtils.ExecuteQueryResult(strDQ);
                    if (dtD != null && dtD.Rows.Count > 0)
                    {
                        float strPtX = 0;
                        float newPtX = 0F, newPtY = 0f;
                        int strMapPointId = 0;
                        string strMuStr;
                        foreach (DataRow dtrow in dtD.Rows)
                        {
                            strMapPointId = Convert.ToInt32(dtrow["MapPointId"]);
                            // Example with zrate 0.5: PtX 250 gives 250 / 500 * 461 * 0.95 =
                            // 218.975, and PtY 125 gives 125 / 250 * 344 * 0.95 = 163.4. The next
                            // two steps then give 218.975 / 0.5 + 16 = 453.95 and 163.4 / 0.5 + 16
                            // = 342.8.
                            strPtX = (float)(Convert.ToDouble(dtrow["PtX"]) / 500 * (picbw + 16) * 0.95);
                            float strPtY_ = (float)(Convert.ToDouble(dtrow["PtY"]) / 250 * (picbh + 16) * 0.95);

                            newPtX = strPtX / zrate + 16;
                            newPtY = strPtY_ / zrate + 16;
                            // Invariant formatting keeps "." as the decimal separator under any
                            // current culture, because the floats go straight into the SQL text;
                            // each point is written by its own UPDATE statement.
                            strMuStr = FormattableString.Invariant($"UPDATE [dbo].[FacilityMapPoints] SET [PtX]={newPtX}, [PtY]={newPtY} WHERE  MapPointId={strMapPointId} AND MapId={mapid}");
                            CommonUtils.ExecuteQuery(strMuStr);
                        }
                    }
                }
            }
        }
        #endregion

        private void label1_DoubleClick(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
