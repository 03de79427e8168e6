/*
 * Backs the repeater (expander), gateway and lock tool strips of the wireless lock configuration
 * form, plus its idle timeout. Repeater data flows from the selected gateway's Repeaters list into
 * gvAssignedExpanders, which is laid out once and coloured by signal level, and the chosen row
 * becomes selectedRepeater. Remove and reset confirm first, then do the gateway work in a task and
 * report back through a continuation on the UI thread. Replace runs a dialog, sends the repeater
 * configuration and then rediscovers repeaters on a BackgroundWorker. Most actions share
 * _selectedgateway and record an audit entry through LogAudit.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Forms;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using System.Collections.Concurrent;
using Telratix.NetworkUtils;
using VelriRex.Messaging;
using VelriRex.Messaging.Common;
using VelriRex.Logging;
using KO = VelriRex.KnownObjects;
using VelriRex.Plugin.Interface;
using eWayCLObjects = VelriRex.BL.ClientDataHandler;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;



namespace VelriRex.WirelessLocks.Gui
{
    public partial class WirelessLockConfiguration : Form, ISubscriber
    {

        #region Gateway
        /// <summary>
        /// Lays out the repeater grid once. It needs columns, which exist only after a DataSource
        /// is bound, and the _isRepeaterGridSet flag makes every later call return at once. Every
        /// column is hidden first, then eight named columns are shown with localized headers in
        /// display order 0 to 7, so these names must match the bound repeater's properties.
        /// </summary>
        private void SetRepeaterGrid()
        {
            if (gvAssignedExpanders.Columns.Count == 0 || _isRepeaterGridSet)
                return;

            _isRepeaterGridSet = true;

            HideAllColumns(gvAssignedExpanders);

            gvAssignedExpanders.Columns["sRFAddress"].Visible = true;
            gvAssignedExpanders.Columns["sRFAddress"].HeaderText = LanguageLoader.GetText("String_RF_Address");
            gvAssignedExpanders.Columns["sRFAddress"].DisplayIndex = 0;

            gvAssignedExpanders.Columns["Description"].MinimumWidth = 150;
            gvAssignedExpanders.Columns["Description"].Visible = true;
            gvAssignedExpanders.Columns["Description"].HeaderText = LanguageLoader.GetText("String_Description");
            gvAssignedExpanders.Columns["Description"].DisplayIndex = 1;

            gvAssignedExpanders.Columns["RepeaterId"].Visible = true;
            gvAssignedExpanders.Columns["RepeaterId"].HeaderText = LanguageLoader.GetText("String_ID");
            gvAssignedExpanders.Columns["RepeaterId"].DisplayIndex = 2;

            gvAssignedExpanders.Columns["FirmwareVersion"].Visible = true;
            gvAssignedExpanders.Columns["FirmwareVersion"].HeaderText = LanguageLoader.GetText("String_Version");
            gvAssignedExpanders.Columns["FirmwareVersion"].DisplayIndex = 3;

            gvAssignedExpanders.Columns["sRouteIn"].Visible = true;
            gvAssignedExpanders.Columns["sRouteIn"].HeaderText = LanguageLoader.GetText("String_Parent");
            gvAssignedExpanders.Columns["sRouteIn"].DisplayIndex = 4;

            gvAssignedExpanders.Columns["sRouteOut"].Visible = true;
            gvAssignedExpanders.Columns["sRouteOut"].HeaderText = LanguageLoader.GetText("String_Route_From_Gateway");
            gvAssignedExpanders.Columns["sRouteOut"].DisplayIndex = 5;

            gvAssignedExpanders.Columns["sStatus"].Visible = true;
            gvAssignedExpanders.Columns["sStatus"].HeaderText = LanguageLoader.GetText("String_Status");
            gvAssignedExpanders.Columns["sStatus"].DisplayIndex = 6;

            gvAssignedExpanders.Columns["sRSSI"].Visible = true;
            gvAssignedExpanders.Columns["sRSSI"].HeaderText = LanguageLoader.GetText("String_RSSI");
            gvAssignedExpanders.Columns["sRSSI"].DisplayIndex = 7;

        }

        /// <summary>
        /// Binds the gateway's repeaters to the grid, lays out the grid, selects the first row and
        /// colours the rows. The order matters: SetRepeaterGrid needs the columns that binding
        /// creates, and the selection and colouring need the rows. A null gateway or list, or an
        /// empty list, leaves the grid unbound. The count label is set for an empty list but left
        /// as it was for a null gateway.
        /// </summary>
        private void LoadRepeaters(ThreadSafeGateway gateway)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("LoadRepeaters() started.");

            if (gateway == null || gateway.Repeaters == null)
            {
                gvAssignedExpanders.DataSource = null;
                return;
            }

            toolStripStatusLlblExpCount.Text = gateway.Repeaters.Count.ToString();

            if (gateway.Repeaters.Count > 0)
            {
                gvAssignedExpanders.DataSource = gateway.Repeaters;
                SetRepeaterGrid();

                // The first row's RepeaterId is looked up through SelectRepeater, which searches
                // _selectedgateway's list rather than the gateway passed in, so selectedRepeater
                // and the status label follow the first row.
                if (gvAssignedExpanders.Rows.Count > 0)
                {
                    //Select First Row in Grid.
                    gvAssignedExpanders.Rows[0].Selected = true;
                    DataGridViewSelectedRowCollection gvSelectedRowCollection = gvAssignedExpanders.SelectedRows;
                    if (gvSelectedRowCollection[0].Cells["RepeaterId"].Value != null)
                    {
                        SelectRepeater(gvSelectedRowCollection[0].Cells["RepeaterId"].Value.ToString());
                    }

                    HilightSignalLevel(gvAssignedExpanders);
                }
            }
            else
            {
                gvAssignedExpanders.DataSource = null;
            }

            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("LoadRepeaters() completed.");
        }

        /// <summary>
        /// Sets each row's back colour from its text. A status containing "RF Comm Err." wins and
        /// gives light red. Otherwise an RSSI text containing "( Very Low )" gives orange, one
        /// containing "( Low )" gives yellow, and any other row is reset to white. The continue
        /// statements let only the first match apply, and the white reset clears colours left from
        /// an earlier pass.
        /// </summary>
        private void HilightSignalLevel(DataGridView gv)
        {
            foreach (var row in gv.Rows.OfType<DataGridViewRow>())
            {
                if (row.Cells["sStatus"].Value.ToString().Contains("RF Comm Err."))
                {
                    row.DefaultCellStyle.BackColor = Color.FromArgb(255, 180, 180);
                    continue;
                }
                if (row.Cells["sRSSI"].Value.ToString().Contains("( Very Low )"))
                {
                    row.DefaultCellStyle.BackColor = Color.FromArgb(255, 162, 68);
                    continue;
                }
                if (row.Cells["sRSSI"].Value.ToString().Contains("( Low )"))
                {
                    row.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 128);
                    continue;
                }
                row.DefaultCellStyle.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Does a linear search of _selectedgateway.Repeaters for the first repeater whose
        /// RepeaterId equals id, using ordinal string equality. On a match it sets selectedRepeater
        /// and the status label and returns true. With no match it returns false and leaves
        /// selectedRepeater and the label unchanged.
        /// </summary>
        private bool SelectRepeater(string id)
        {

            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("SelectRepeater(id: {0}) started.", id);

            bool result = false;
            for (var i = 0; i < _selectedgateway.Repeaters.Count; i++)
            {
                if (_selectedgateway.Repeaters[i].RepeaterId != id)
                    continue;

                selectedRepeater = _selectedgateway.Repeaters[i];
                tsLableReptStatus.Text = LanguageLoader.GetText("WL_String_Selected_Expender") + id;
                result = true;
                break;
            }

            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("SelectRepeater(id: {0}) completed. result: {1}", id, result);

            return result;
        }

        /// <summary>
        /// Acts on the last repeater in _selectedgateway.Repeaters, not on the grid selection, so
        /// the list is expected to hold at least one entry. Nothing happens unless the user answers
        /// Yes. The gateway work runs on a task, and the continuation reports the outcome.
        /// </summary>
        private void RemoveSelectedRepeater()
        {

            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("RemoveSelectedRepeater() started.");

            var rep = _selectedgateway.Repeaters[_selectedgateway.Repeaters.Count - 1];
            if (ShowTopMost(String.Format("{0} {1}?", LanguageLoader.GetText("WL_Remove_LastExpander"), rep.RepeaterId), "Replace Expander", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                UpdateStatusBar(statusStripAddRept, tsLableReptStatus, LanguageLoader.GetText("WL_Removing_Expander") + "...");

                // The 0 passed as task state is never read. The task's bool result is true only
                // when SendRepeaterConfigToGateway returns NoError.
                Task.Factory.StartNew((obj) =>
                {

                    // With a null RepeaterId, lock removal, repeater reset and auditing are
                    // skipped, but the configuration is still sent.
                    if (rep.RepeaterId != null)
                    {
                        // The locks are copied to an array first because RemoveLock can change the
                        // Locks collection while the loop walks it. Only locks whose
                        // RepeaterAddress equals this repeater's rfAddress are removed, and each
                        // one's hadError flag is ignored.
                        var newArray = _selectedgateway.Locks.ToArray();
                        foreach (var l in newArray)
                        {
                            if (l.RepeaterAddress != rep.rfAddress) continue;
                            bool hadError;
                            _selectedgateway.RemoveLock(l, out hadError, true);
                        }
                        _selectedgateway.ResetRepeater(rep, true);
                        LogAudit(string.Format("Removed Repeater {0} address : {1} of Gateway {2}", rep.RepeaterId, rep.srfAddress,_selectedgateway.MACAddress));
                    }
                    if (_selectedgateway.SendRepeaterConfigToGateway() != GatewayResponse.NoError)
                    {
                        return false;
                    }

                    return true;

                }, 0).ContinueWith(results =>
                {
                    UpdateStatusBar(statusStripAddRept, tsLableReptStatus, LanguageLoader.GetText("WL_Expander_Removed"));

                    // A task that threw counts as a failed removal.
                    if (results.Exception == null && results.Result)
                    {
                        UpdateStatusBar(statusStripAddRept, tsLableReptStatus, LanguageLoader.GetText("WL_Expander_Removed"));
                        ShowTopMost(LanguageLoader.GetText("WL_Expander_Removed"), "Remove Expander", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        UpdateStatusBar(statusStripAddRept, tsLableReptStatus, LanguageLoader.GetText("WL_Expander_CantRemove"));
                        ShowTopMost(LanguageLoader.GetText("WL_Expander_CantRemove"), "Remove Expander", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // The tool strip is enabled again on both success and failure.
                    EnableToolStripControlsOnTabType(TabType.AssignedExpanders);
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }

            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("RemoveSelectedRepeater() completed.");
        }

        /// <summary>
        /// Works like RemoveSelectedRepeater on the last repeater in the list, except that it
        /// leaves the gateway's locks alone and calls ResetRepeater with false instead of true.
        /// Success again means SendRepeaterConfigToGateway returned NoError, and a faulted task
        /// counts as failure.
        /// </summary>
        private void ResetSelectedRepeater()
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("ResetSelectedRepeater() started.");

            var rep = _selectedgateway.Repeaters[_selectedgateway.Repeaters.Count - 1];
            if (ShowTopMost(String.Format("{0} {1}?", LanguageLoader.GetText("WL_Reset_LastExpander"), rep.RepeaterId), "Reset Expander", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                UpdateStatusBar(statusStripAddRept, tsLableReptStatus, LanguageLoader.GetText("WL_Resetting_Expander") + "...");

                Task.Factory.StartNew((obj) =>
                {
                    if (rep.RepeaterId != null)
                    {
                        _selectedgateway.ResetRepeater(rep, false);
                        LogAudit(string.Format("Reset Repeater {0} address : {1} of Gateway {2}", rep.RepeaterId, rep.srfAddress, _selectedgateway.MACAddress));
                    }
                    if (_selectedgateway.SendRepeaterConfigToGateway() != GatewayResponse.NoError)
                    {
                        return false;
                    }

                    return true;

                }, 0).ContinueWith(results =>
                {
                    UpdateStatusBar(statusStripAddRept, tsLableReptStatus, LanguageLoader.GetText("WL_Expander_Reset"));

                    if (results.Exception == null && results.Result)
                    {
                        UpdateStatusBar(statusStripAddRept, tsLableReptStatus, LanguageLoader.GetText("WL_Expander_Reset"));
                        ShowTopMost(LanguageLoader.GetText("WL_Expander_Reset"), "Reset Repeater", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        UpdateStatusBar(statusStripAddRept, tsLableReptStatus, LanguageLoader.GetText("WL_Expander_CantReset"));
                        ShowTopMost(LanguageLoader.GetText("WL_Expander_CantReset"), "Reset Repeater", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    EnableToolStripControlsOnTabType(TabType.AssignedExpanders);

                }, TaskScheduler.FromCurrentSynchronizationContext());
            }

            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("ResetSelectedRepeater() completed.");
        }

        /// <summary>
        /// Opens ReplaceRepeater for selectedRepeater on _selectedgateway. Abort shows a "can't
        /// update" message, OK continues with the replacement, and any other result does nothing
        /// more.
        /// </summary>
        private void ReplaceSelectedRepeater()
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("ReplaceSelectedRepeater() started.");

            var r = new ReplaceRepeater(_selectedgateway, selectedRepeater) { Text = LanguageLoader.GetText("WL_Replacing_Expander") + " - " + _selectedgateway.MACAddress };
            DialogResult dialogResult = r.ShowDialog(this);
            if (dialogResult == System.Windows.Forms.DialogResult.Abort)
                ShowTopMost(LanguageLoader.GetText("WL_CantUpdate_Expander"), "Replace Expander", MessageBoxButtons.OK, MessageBoxIcon.Information);

            if (dialogResult == DialogResult.OK)
            {
                tsProgressBarReptStaus.Style = ProgressBarStyle.Marquee;

                UpdateStatusBar(statusStripAddRept, tsLableReptStatus, LanguageLoader.GetText("WL_Replacing_Expander") + "...");
                // This configuration send runs synchronously on the UI thread, and its
                // GatewayResponse is not checked. Discovery only starts after it returns.
                _selectedgateway.SendRepeaterConfigToGateway();

                UpdateStatusBar(statusStripAddRept, tsLableReptStatus, LanguageLoader.GetText("WL_Config_New_Expander") + "...");

                // BackgroundWorker raises RunWorkerCompleted on the context that called
                // RunWorkerAsync, here the UI thread, so the completion handler can touch the
                // status strip directly.
                var replaceRepeater = new BackgroundWorker { WorkerSupportsCancellation = true };

                replaceRepeater.DoWork += (s, er) =>
                {

                    // Naming the worker thread makes discovery easy to pick out in logs and the
                    // debugger. Setting a name twice throws, and pool threads are reused, so the
                    // name is only set when the thread has none yet.
                    if (System.Threading.Thread.CurrentThread.Name == null)
                        System.Threading.Thread.CurrentThread.Name = "DiscoverExpander";
                    _selectedgateway.DiscoverRepeaters();
                };

                replaceRepeater.RunWorkerCompleted += (s, er) =>
                {
                    // An exception thrown by DiscoverRepeaters arrives here as er.Error. It ends
                    // with a failure status, and no audit entry is written.
                    if (er.Error != null)
                    {
                        UpdateStatusBar(statusStripAddRept, tsLableReptStatus, LanguageLoader.GetText("WL_CantUpdate_Expander"));
                        return;
                    }
                    LogAudit(string.Format("Replavced Repeater {0} address : {1} of Gateway {2}", selectedRepeater.RepeaterId, selectedRepeater.srfAddress, _selectedgateway.MACAddress));
                    UpdateStatusBar(statusStripAddRept, tsLableReptStatus, "Completed.");
                    UpdateStatusBar(statusStripAddRept, tsProgressBarReptStaus, "100");
                };

                replaceRepeater.RunWorkerAsync();
            }

            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("ReplaceSelectedRepeater() completed.");
        }

        /// <summary>
        /// Runs a timed test on the gateway or one expander. The menu item's Tag is parsed as
        /// Int16, where 0 means the gateway and any other value names that expander number. Test
        /// mode is started, kept on while the user keeps pressing OK in a repeating modal box, and
        /// stopped once Cancel is pressed.
        /// </summary>
        private void gatewayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("gatewayToolStripMenuItem_Click() started.");

            Int16 id = Int16.Parse((sender as ToolStripMenuItem).Tag.ToString());

            string expander = string.Empty;
            if (id == 0) expander = "Gateway";
            else expander = String.Format(LanguageLoader.GetText("WL_Expander") + " {0}", id);
            TestTimeSelect t = new TestTimeSelect();
            if (t.ShowDialog() == DialogResult.OK)
            {
                int second = t.TestTime;
                if (MessageBox.Show(expander + " " + LanguageLoader.GetText("WL_String_ExpanderTestMsg1") + " " + second.ToString() + " " + LanguageLoader.GetText("WL_String_ExpanderTestMsg2"), LanguageLoader.GetText("WL_String_Repeater_Test"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The test time is cast to byte, so in the default unchecked context values
                    // above 255 wrap around, for example 300 becomes 44.
                    _selectedgateway.RunTestMode(id, true, (byte)second);
                    // OK just shows the same box again. Only Cancel leaves the loop, and the modal
                    // box keeps the UI responsive while the gateway runs its test.
                    while (MessageBox.Show(LanguageLoader.GetText("WL_String_Expander_TestCancel"), LanguageLoader.GetText("WL_String_Repeater_Test"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Cancel)
                    {
                    }
                    _selectedgateway.RunTestMode(id, false, (byte)second);
                }
            }

            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("gatewayToolStripMenuItem_Click() completed.");
        }

        private void saveToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Filter = "Text files (*.txt)|*.txt";

            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The writer is opened in append mode, so saving to an existing file adds the
                // status lines after its current content instead of replacing it. Each list item
                // is written using its ToString text.
                using (StreamWriter outfile = new StreamWriter(sfd.FileName, true))
                {
                    foreach (var item in listBoxStatus.Items)
                    {
                        outfile.WriteLine(item.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// On right-click, builds a new two-item menu (refresh and edit gateway) and attaches it to
        /// the first selected row, not necessarily the row under the cursor. Any menu that row
        /// already had is disposed first, so repeated right-clicks don't pile up menus.
        /// </summary>
        private void gvAssignedGateways_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (gvAssignedGateways.SelectedRows.Count > 0)
                {
                    ContextMenuStrip cMenu = new ContextMenuStrip();

                    ToolStripItem editToolStrip = cMenu.Items.Add(LanguageLoader.GetText("String_Toolbar_Refresh"));

                    ToolStripItem newExpEdit = cMenu.Items.Add(LanguageLoader.GetText("WL_Edit_Gateway"));

                    if (gvAssignedGateways.SelectedRows[0].ContextMenuStrip != null)
                        gvAssignedGateways.SelectedRows[0].ContextMenuStrip.Dispose();
                    gvAssignedGateways.SelectedRows[0].ContextMenuStrip = cMenu;

                    editToolStrip.Click += assignGatewayRefresh_Click;
                    newExpEdit.Click += assignGatewayEdit_Click;
                }
            }
        }

        /// <summary>
        /// EditGateway takes _selectedgateway by ref and may replace the field. The status refresh
        /// runs only when it returns true, and it uses the possibly replaced gateway.
        /// </summary>
        private void assignGatewayEdit_Click(object sender, EventArgs e)
        {
            if (_selectedgateway != null)
            {
                var m = new ManualAddGateway(true, _assignedgateways);
                if (m.EditGateway(ref _selectedgateway))
                {
                    UpdateSelectedGatewayStatus(false);
                }
            }
            else
            {
                MessageBox.Show(LanguageLoader.GetText("WL_Gateway_Edit_Warn"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void assignGatewayRefresh_Click(object sender, EventArgs e)
        {
            if (_selectedgateway != null)
                UpdateSelectedGatewayStatus(false);
        }

        /// <summary>
        /// Disables the tool strips and gateway tab and shows a marquee, then starts a background
        /// status update. The status handler is attached before BackgroundUpdateGatewayStatus is
        /// called so that an early status event is not missed. WithLockRefresh only changes the
        /// audit text here.
        /// </summary>
        private void UpdateSelectedGatewayStatus(bool WithLockRefresh)
        {
            if (_selectedgateway != null)
            {
                DisableAllToolStripControls(DeviceType.All);
                EnableGatewayTab(false);

                UpdateStatusBar(statusStripAssignedGateways, lblStatusAssignedGateways, LanguageLoader.GetText("String_Refreshing") + " " + LanguageLoader.GetText("String_Gateway") + "'" + _selectedgateway.MACAddress + "'....");
                toolStripProgressBarAssignedGateways.Style = ProgressBarStyle.Marquee;
                StopGatewayFromSendingEvents(_selectedgateway);

                _selectedgateway.OnGatewayStatus += Gateways_OnGatewayStatus;

                _selectedgateway.BackgroundUpdateGatewayStatus();
                LogAudit(string.Format("Requested status update for Gateway {0}{1}{2}", _selectedgateway != null ? _selectedgateway.MACAddress : "", WithLockRefresh ? " and Locks" : "", "."));
            }
        }

        /// <summary>
        /// ISubscriber callback. It hands the action to the form's InvokeIfRequired helper, and the
        /// lambda ignores the argument it receives.
        /// </summary>
        void ISubscriber.Execute(Action code)
        {
            this.InvokeIfRequired(t => code());
        }

        /// <summary>
        /// Reloads the assigned repeaters synchronously on the UI thread, with the wait cursor on
        /// and both tool strips disabled meanwhile. The colours are applied again afterwards
        /// because the reload can change status and RSSI text.
        /// </summary>
        private void btnRefreshExpander_Click(object sender, EventArgs e)
        {
            toolStripGateways.Enabled = false;
            toolStripDiscoverExpanderSettings.Enabled = false;

            Application.UseWaitCursor = true;
            _selectedgateway.LoadAssignedRepeaters(false);
            HilightSignalLevel(gvAssignedExpanders);
            Application.UseWaitCursor = false;

            toolStripGateways.Enabled = true;
            toolStripDiscoverExpanderSettings.Enabled = true;
        }

        /// <summary>
        /// Writes an audit entry for the current operator and machine. Any exception from
        /// ClientData.LogAudit is caught and its message returned instead, so auditing never stops
        /// the calling operation. The callers in this file ignore the returned string.
        /// </summary>
        string LogAudit(string pDescription)
        {
            string strAuditResult = null;

            try
            {
                strAuditResult = ClientData.LogAudit("Wireless Lock Configuation", pDescription, ClientData.CurrentOperator.OperatorId, KO.Constants.MachineName);
            }
            catch (Exception ex)
            {
                strAuditResult = ex.Message;
            }

            return strAuditResult;
        }

        #endregion

        #region Move Event

        /// <summary>
        /// Activity callback from gmh. It copies gmh's idle tick count and restarts the idle clock
        /// that tmrAppTimeout_Tick measures.
        /// </summary>
        void gmh_TheMoved()
        {
            _idleTicks = gmh._idleTicks;
            _lastActivityTime = System.DateTime.Now;
        }

        /// <summary>
        /// Closes the form once idle time exceeds _idleTimeout seconds. The elapsed seconds are
        /// truncated and compared with a strict greater-than, so with a timeout of 300 an idle time
        /// of 300.9 s gives 300 and does not close, while 301.0 s does. The activity handler is
        /// detached and the timer stopped before Close, so no further ticks or activity updates
        /// come in during shutdown.
        /// </summary>
        private void tmrAppTimeout_Tick(object sender, EventArgs e)
        {
            var elapsedTime = DateTime.Now - _lastActivityTime;
            if ((int)elapsedTime.TotalSeconds > _idleTimeout)
            {
                gmh.TheMoved -= gmh_TheMoved;
                tmrAppTimeout.Stop();
                tmrAppTimeout = null;
                Close();
            }
        }

        #endregion

        #region Tool strip

        /// <summary>
        /// The status refresh runs only when the dialog returns OK and produced a CurrentGateway,
        /// and it acts on _selectedgateway.
        /// </summary>
        private void toolStripButtonGatewaysAdd_Click(object sender, EventArgs e)
        {
            var m = new ManualAddGateway(_assignedgateways);
            DialogResult s = m.ShowDialog(this);

            if (m.CurrentGateway != null && s == System.Windows.Forms.DialogResult.OK)
                UpdateSelectedGatewayStatus(false);
        }

        /// <summary>
        /// Does nothing when the combo box is empty. The selected item is cast to DataRowView, and
        /// its UNCName column becomes the last pipe-separated field of the restart message.
        /// </summary>
        private void toolStripButtonRestartServer_Click(object sender, EventArgs e)
        {
            if (toolStripCboComServer.Items.Count > 0)
            {
                DataRow commServer = ((DataRowView)toolStripCboComServer.SelectedItem).Row;
                if (commServer != null)
                {
                    string CommpactSD = commServer["UNCName"].ToString();
                    SendNotification("Wireless Server Restart", 77001, "CardAccess_WirelessLock|RESTART|" + CommpactSD);
                }
            }
        }

        /// <summary>
        /// Turns the alert subscriber on if needed before sending, so a notification can go out
        /// even when the subscriber was inactive. The coded message id and text are passed through
        /// unchanged.
        /// </summary>
        void SendNotification(string cmdText, Int32 msgId, string msgStr)
        {
            if (!_alertSubscriber.Active)
                _alertSubscriber.Active = true;

            caCodedMessageData msg = new caCodedMessageData();
            msg.CodedMessageId = msgId;
            msg.CodedMessageStr = msgStr;
            _alertSubscriber.SendToServer(1234, cmdText, msg);
            return;
        }

        #region Locks Tab Only

        private void toolStripButtonResetLock_Click(object sender, EventArgs e)
        {
            // With no row selected, or no lock matching, _selectedlock becomes null and the
            // warning is shown.
            if (gvAssignedLocks.SelectedRows.Count > 0)
                _selectedlock = _selectedgateway.Locks.FirstOrDefault(t => t.LockId == gvAssignedLocks.SelectedRows[0].Cells["LockId"].Value.ToString());
            else
                _selectedlock = null;

            if (_selectedlock != null)
            {
                if (MessageBox.Show(string.Format("{0} {1}", LanguageLoader.GetText("WL_Lock_Reset_Want_To_Continue"), _selectedlock.LockId), LanguageLoader.GetText("String_Reset") + " " + LanguageLoader.GetText("String_Lock"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    DoResetLock(_selectedlock);
                }
            }
            else
            {
                MessageBox.Show(LanguageLoader.GetText("WL_Select_Lock_To_Reset"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Needs at least one row and a selected row. _selectedlock is whatever lock matches the
        /// selected row's LockId, or null if none does, and it is passed to UpdateSingleLock either
        /// way. The tool strips, gateway tab and inner controls are disabled before the update
        /// starts.
        /// </summary>
        private void toolStripButtonSingleLockRefresh_Click(object sender, EventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("toolStripButtonSingleLockRefresh_Click() started.");

            if (gvAssignedLocks.Rows.Count > 0)
            {
                if (gvAssignedLocks.SelectedRows.Count > 0)
                {
                    _selectedlock = _selectedgateway.Locks.FirstOrDefault(t => t.LockId == gvAssignedLocks.SelectedRows[0].Cells["LockId"].Value.ToString());
                    toolStripProgressAssignedLocks.Style = ProgressBarStyle.Marquee;
                    DisableAllToolStripControls(DeviceType.All);
                    EnableGatewayTab(false);
                    VisibleAvailableLockInnerControls(false);
                    UpdateSingleLock(_selectedlock);
                }
            }

            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("toolStripButtonSingleLockRefresh_Click() completed.");
        }

        /// <summary>
        /// Prepares the manual add-lock view. Any old discovered locks are cleared and rebound so
        /// the grid empties, then discovery is started through its click handler with null
        /// arguments. Next the panel number and edit values are set, the text fields are blanked
        /// and the manual controls are shown.
        /// </summary>
        private void toolStripButtonAddLock_Click(object sender, EventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("toolStripButtonAddLock_Click() started.");
            if (_discoveredlocks != null && _discoveredlocks.Count > 0)
            {
                _discoveredlocks.Clear();
                gvAvailableLocks.DataSource = _discoveredlocks;
            }

            toolStripButtonDiscoverLocks_Click(null, null);

            GetPanelNumber();

            SetEditValues();

            txtPanelName.Text = string.Empty;
            txtLockId.Text = string.Empty;
            tpAvailableLocks.Text = LanguageLoader.GetText("String_Add_Lock_Manually");
            ShowManualLockAddControls(true);

            // Setting SelectedIndex to 0 needs cboExpAddress to hold at least one item, because
            // WinForms throws ArgumentOutOfRangeException for an index outside the list.
            cboExpAddress.SelectedIndex = 0;
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("toolStripButtonAddLock_Click() completed.");
        }

        /// <summary>
        /// Works like the gateway grid's right-click menu, but with only a refresh item, which runs
        /// assignLockRefresh_Click. The menu goes to the first selected row, and any previous menu
        /// on that row is disposed.
        /// </summary>
        private void gvAssignedLocks_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (gvAssignedLocks.SelectedRows.Count > 0)
                {
                    ContextMenuStrip cMenu = new ContextMenuStrip();

                    ToolStripItem miInstanceList = cMenu.Items.Add(LanguageLoader.GetText("String_Toolbar_Refresh"));

                    if (gvAssignedLocks.SelectedRows[0].ContextMenuStrip != null)
                        gvAssignedLocks.SelectedRows[0].ContextMenuStrip.Dispose();
                    gvAssignedLocks.SelectedRows[0].ContextMenuStrip = cMenu;

                    miInstanceList.Click += new EventHandler(assignLockRefresh_Click);
                }
            }
        }

        /// <summary>
        /// Forwards to the single-lock refresh with null arguments, which is fine because that
        /// handler ignores sender and e and works from the grid's current selection.
        /// </summary>
        private void assignLockRefresh_Click(object sender, EventArgs e)
        {
            toolStripButtonSingleLockRefresh_Click(null, null);
        }

        #endregion

        #endregion

    }
}
