/*
 * Handles the user's actions on the wireless lock configuration form: remote-release requests,
 * lock replacement, the discovery tabs, expander discovery and expander firmware download, plus
 * form load and closing. Slow gateway and lock calls run on worker threads through a
 * BackgroundWorker or Task.Factory.StartNew. Continuations scheduled with
 * TaskScheduler.FromCurrentSynchronizationContext then update the grids, labels and menus on the
 * UI thread. Form fields connect the handlers: _selectedgateway and _selectedlock name the devices
 * being worked on, isBusy changes how closing behaves, and isReplaceLock, set by the replace
 * button, is later read by the add-lock button. Load stops the socket server and subscribes to
 * socket, timer and gateway events, and closing undoes this in FinalizeClosing.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;

using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Messaging;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using ClientDataHandler = VelriRex.BL.ClientDataHandler;

namespace VelriRex.WirelessLocks.Gui
{
    #region WirelessLockConfiguration class

    public partial class WirelessLockConfiguration : Form, ISubscriber
    {
        #region Repeater tabPageEvents
        /// <summary>
        /// Asks for confirmation, then finds the lock for the first selected assigned-lock row and
        /// starts a remote-release update with the value 1. The status bar text is set as soon as
        /// the work has been started, not when it finishes. If the user answers No or no row is
        /// selected, nothing happens apart from logging.
        /// </summary>
        private void menuAddRemoteReleaseDevices_Click(object sender, EventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("menuAddRemoteReleaseDevices_Click() started.");
            }
            if (MessageBox.Show("The selected lock will go off line and wait for transmission from a remote device for 5 minutes.\r\n Continue?", "CardAccess Wireless Lock", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (gvAssignedLocks.SelectedRows.Count > 0)
                {
                    // Only the first selected row is used. The LockId cell text is compared with
                    // each lock's LockId, and the match overwrites _selectedlock, so later
                    // handlers see this lock.
                    _selectedlock = _selectedgateway.Locks.FirstOrDefault(t => t.LockId == gvAssignedLocks.SelectedRows[0].Cells["LockId"].Value.ToString());
                    RemoteReleaseUpdate(_selectedlock, 1);
                    UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, LanguageLoader.GetText("WL_String_Add_RemoteRelease") + " " + _selectedlock.LockId);
                }
            }
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("menuAddRemoteReleaseDevices_Click() completed.");
            }
        }

        /// <summary>
        /// Follows the same flow as the add handler, but passes 2 to RemoteReleaseUpdate and shows
        /// the remove status text.
        /// </summary>
        private void menuRemoveAllRemoteReleaseDevices_Click(object sender, EventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("menuRemoveAllRemoteReleaseDevices_Click() started.");
            }
            if (MessageBox.Show("All linked remote release devices will be removed from the selected lock.\r\nContinue?", "CardAccess Wireless Lock", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {

                if (gvAssignedLocks.SelectedRows.Count > 0)
                {
                    _selectedlock = _selectedgateway.Locks.FirstOrDefault(t => t.LockId == gvAssignedLocks.SelectedRows[0].Cells["LockId"].Value.ToString());
                    RemoteReleaseUpdate(_selectedlock, 2);
                    UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, LanguageLoader.GetText("WL_String_Remove_RemoteRelease") + " " + _selectedlock.LockId);
                }
            }
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("menuRemoveAllRemoteReleaseDevices_Click() completed.");
            }
        }

        /// <summary>
        /// Runs lck.DoRemoteReleaseUpdate(add) on a BackgroundWorker and returns once the worker
        /// has started. The add value is passed on unchanged, and the two callers in this file pass
        /// 1 and 2. The worker is created for each call and supports neither progress nor
        /// cancellation, so a started update cannot be stopped from here.
        /// </summary>
        public void RemoteReleaseUpdate(ThreadSafeLock lck, int add)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("RemoteReleaseUpdate() started.");
            }

            BackgroundWorker DiscoverRemoteDevicesWorker;
            DiscoverRemoteDevicesWorker = new BackgroundWorker
            {
                WorkerReportsProgress = false,
                WorkerSupportsCancellation = false
            };
            // DoWork runs on a thread-pool thread, so only logging and the lock call happen here
            // and no control is touched.
            DiscoverRemoteDevicesWorker.DoWork += (s, e) =>
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("RemoteReleaseUpdate() background task started.");
                }
                lck.DoRemoteReleaseUpdate(add);
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("RemoteReleaseUpdate() background task completed.");
                }
            };
            // An exception thrown inside DoWork is delivered here as e.Error instead of ending the
            // process. Because the worker was started from the UI thread, this handler runs on the
            // UI thread, which is why it may write to the status bar.
            DiscoverRemoteDevicesWorker.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error != null)
                {
                    if (Log != null)
                    {
                        Log.ErrorFormat("RemoteReleaseUpdate() background task Error: {0}", e.Error);
                    }
                    UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, e.Error.Message);
                }
            };
            // The completion handler reports only errors, so the caller gets no result; the
            // status bar text is set before the work finishes.
            DiscoverRemoteDevicesWorker.RunWorkerAsync();

            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("RemoteReleaseUpdate() completed.");
            }
        }
        #endregion

        #region Discover gateway or lock events
        /// <summary>
        /// Unbinds the available-gateways grid before hiding its tab, so the grid no longer holds
        /// the old list. The tab page object stays in memory and can be added back later.
        /// </summary>
        private void btnCloseDiscoverGateways_Click(object sender, EventArgs e)
        {
            //Clearing grid binding info
            gvAvailableGateways.DataSource = null;
            tabGateways.TabPages.Remove(tpAvailableGateways);
        }

        /// <summary>
        /// Hides the available-locks tab. The page and its controls are kept, so
        /// toolStripButtonReplaceLock_Click can show it again.
        /// </summary>
        private void btnCloseDiscoverLocks_Click(object sender, EventArgs e)
        {
            tabLocksConfig.TabPages.Remove(tpAvailableLocks);
        }

        /// <summary>
        /// Turns the available-locks tab into replace mode. It shows and selects the tab, fills the
        /// lock-count combo, makes sure a discovered-locks collection exists, records LockToReplace
        /// and relabels the tab and both buttons with the replace text. isReplaceLock is later
        /// passed by btnAddLock_Click_1 to AddSelectedLock.
        /// </summary>
        private void toolStripButtonReplaceLock_Click(object sender, EventArgs e)
        {
            // The Contains check stops the same page from being added a second time when the
            // button is clicked again.
            if (!tabLocksConfig.TabPages.Contains(tpAvailableLocks))
            {
                tabLocksConfig.TabPages.Add(tpAvailableLocks);
            }

            tabLocksConfig.SelectedTab = tpAvailableLocks;

            FillLockCountCombo();

            // The collection is created only once and then kept, so locks discovered in earlier
            // searches stay in it across clicks.
            if (_discoveredlocks == null)
                _discoveredlocks = new ThreadSafeLocks();

            // LockToReplace is found the same way as in the remote-release handlers, by the LockId
            // cell of the first selected assigned-lock row.
            LockToReplace = _selectedgateway.Locks.FirstOrDefault(t => t.LockId == gvAssignedLocks.SelectedRows[0].Cells["LockId"].Value.ToString());

            tpAvailableLocks.Text = LanguageLoader.GetText("String_Replace") + " " + LanguageLoader.GetText("WL_String_Common_Locks");
            btnAdd.Text = LanguageLoader.GetText("String_Replace");
            btnAddLock.Text = LanguageLoader.GetText("String_Replace") + " " + LanguageLoader.GetText("string_lock");
            isReplaceLock = true;

            ShowManualLockAddControls(false);
        }

        /// <summary>
        /// Fills the combo only while it is empty, so repeated calls do not add duplicate entries.
        /// Each entry is a number from 1 to 63 followed by the localized word for locks. Index 9
        /// selects the tenth entry, which is the one for 10 locks.
        /// </summary>
        private void FillLockCountCombo()
        {
            if (cboNoOfLocksToDiscover.Items.Count <= 0)
            {
                for (var i = 1; i <= 63; i++)
                {
                    this.cboNoOfLocksToDiscover.Items.Add(i + " " + LanguageLoader.GetText("WL_String_Common_Locks"));
                }
                cboNoOfLocksToDiscover.SelectedIndex = 9;
            }
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Shows the busy prompt only when the form is busy, the close comes from the user and no
        /// busy prompt is already open. Answering No cancels the close and resets the flag.
        /// Otherwise, and for any other close reason, FinalizeClosing runs and the alert subscriber
        /// is detached.
        /// </summary>
        private void WirelessLockConfiguration_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isBusy && e.CloseReason == CloseReason.UserClosing && !_busyMessageShown)
            {
                // The flag is true while the dialog is open, so a second close request during that
                // time shows no further prompt and goes straight to the shutdown steps.
                _busyMessageShown = true;

                if (MessageBox.Show(LanguageLoader.GetText("WL_Window_Busy"), LanguageLoader.GetText("String_Wireless_Lock_Configuration"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    _busyMessageShown = false;
                    return;
                }
                _busyMessageShown = false;

            }

            FinalizeClosing();

            // The handler is removed before the reference is cleared, so no more data events reach
            // the closing form. Removing a newly created delegate works because delegates compare
            // equal when they have the same target and method.
            if (_alertSubscriber != null && _alertSubscriber.Active)
            {
                _alertSubscriber.DataEvent -= new DataEventHandler(_alertSubscriber_DataEvent);
                _alertSubscriber.Active = false;
                _alertSubscriber = null;
            }
        }

        /// <summary>
        /// Clears the wait cursor, unsubscribes from ContextManager, and stops and unhooks the
        /// timeout timer that Load started. Unless _canceledByUser was set during Load, it restarts
        /// the socket server when the workstation uses wireless locks. For some install types it
        /// then offers to send start notifications to the other listed servers. Any exception is
        /// logged and swallowed, so the form still closes.
        /// </summary>
        private void FinalizeClosing()
        {
            try
            {
                Application.UseWaitCursor = false;

                ContextManager.UnSubscribe();

                if (tmrAppTimeout != null)
                {
                    tmrAppTimeout.Enabled = false;
                    tmrAppTimeout.Tick -= new EventHandler(tmrAppTimeout_Tick);
                }

                if (!_canceledByUser)
                {
                    if (ClientDataHandler.ClientData.WorkstationSettings().UseWirelessLocks)
                    {
                        restart.RestartSocketServer();
                    }

                    // For InstallTypeID 4, at least one combo entry is needed. For 0, 2 or 5, at
                    // least two entries are needed, and any other value skips the prompt. For
                    // example, InstallTypeID 2 with a single listed server shows no prompt.
                    if ((ClientDataHandler.ClientData.Settings.InstallTypeID == 4 && toolStripCboComServer.Items.Count > 0)
                        || ((ClientDataHandler.ClientData.Settings.InstallTypeID == 0 || ClientDataHandler.ClientData.Settings.InstallTypeID == 2 || ClientDataHandler.ClientData.Settings.InstallTypeID == 5) && toolStripCboComServer.Items.Count > 1))
                    {
                        if (MessageBox.Show(LanguageLoader.GetText("WL_String_Restart_MessageConfirm"), LanguageLoader.GetText("ReaderView_Wireless"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Each combo item is handled as a DataRowView. The UNCName value is
                            // compared case-sensitively with Constants.MachineName, so the entry
                            // matching this machine's name gets no notification.
                            foreach (DataRowView r in toolStripCboComServer.Items)
                            {
                                DataRow dr = r.Row;
                                if (dr != null)
                                {
                                    string uncName = dr["UNCName"].ToString();

                                    if (!string.Equals(dr["UNCName"].ToString(), Constants.MachineName))
                                    {
                                        // The payload joins a fixed prefix, START and the server
                                        // name with '|' separators. It uses the same 77001 code as
                                        // the stop request sent in Load.
                                        SendNotification("Wireless Server Start", 77001, "CardAccess_WirelessLock|START|" + uncName);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Declining writes an audit entry and then shows an information box
                            // with the restart text.
                            LogAudit("WirelessLock Configuration user responded not to restart Wireless Lock Services.");
                            MessageBox.Show(LanguageLoader.GetText("WL_String_Restart_Message"), LanguageLoader.GetText("ReaderView_Wireless"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }

                LogAudit("WirelessLock Configuration closed by user.");
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("FinalizeClosing() Error: {0}", ex);
                }
            }
        }

        /// <summary>
        /// Sets the localized title, hooks the socket log and display handlers and starts a
        /// background task that stops the socket server. For InstallTypeID 4, the task asks whether
        /// to shut down and then asks about each listed server before sending a stop notification.
        /// The task runs alongside the rest of Load, so the timer and the gateway subscription are
        /// set up without waiting for the server to stop.
        /// </summary>
        private void WirelessLockConfiguration_Load(object sender, EventArgs e)
        {
            Text = LanguageLoader.GetText("String_Wireless_Lock_Configuration");
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("WirelessLockConfiguration_Load() started.");
            }

            SocketEvents.OnSocketEvents += new EventHandler<SocketEventProcessArgs>(ShowSocketLog);
            OnSocketEvents = new ShowSocketEvents(ShowSocketData);
            // The message boxes in this task are shown through ShowTopMost, which gives each box a
            // temporary top-most owner form created on this worker thread.
            Task.Factory.StartNew(() =>
            {
                // If StopSocketServer reports failure, StopSocketServerApp is called as a
                // fallback.
                if (!restart.StopSocketServer())
                {
                    StopSocketServerApp();
                }

                if (ClientDataHandler.ClientData.Settings.InstallTypeID == 4)
                {
                    if (ShowTopMost(LanguageLoader.GetText("WL_String_ShutdownConfirm"), LanguageLoader.GetText("ReaderView_Wireless")) == DialogResult.Yes)
                    {
                        if (toolStripCboComServer.Items.Count > 0)
                        {
                            foreach (DataRowView r in toolStripCboComServer.Items)
                            {
                                DataRow dr = r.Row;
                                if (dr != null)
                                {
                                    string uncName = dr["UNCName"].ToString();

                                    // Each listed server is asked about on its own, with the
                                    // server name as the caption. Only servers the user confirms
                                    // get a JUSTSTOP request.
                                    if (ShowTopMost(LanguageLoader.GetText("WL_String_Start_Socket_Server") + " " + uncName + " ?", uncName) == DialogResult.Yes)
                                    {
                                        SendNotification("Wireless Server Stop", 77001, "CardAccess_WirelessLock|JUSTSTOP|" + uncName);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Setting _canceledByUser makes FinalizeClosing skip the socket server
                        // restart and the restart prompt when the form closes.
                        _canceledByUser = true;

                        // Close has to run on the UI thread, so it is marshalled with Invoke,
                        // which blocks this task until the call has been made.
                        this.Invoke(new Action(() => Close()));
                    }
                }

                // Returning a value makes this a Task<bool>, but nothing in Load waits for it or
                // reads the result.
                return true;
            });

            // The timer fires every 5000 ms, which is every five seconds. FinalizeClosing removes
            // this same Tick handler, so the subscription and the removal must stay paired.
            tmrAppTimeout.Enabled = true;
            tmrAppTimeout.Interval = 5000;
            tmrAppTimeout.Tick += new EventHandler(tmrAppTimeout_Tick);

            // Gateway status changes from guiHelper.Gateways are routed to
            // Gateways_OnGatewayStatus for as long as the form is open.
            guiHelper.Gateways.OnGatewayStatus += new ThreadSafeGateways.DelegateGatewayStatus(Gateways_OnGatewayStatus);

            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("WirelessLockConfiguration_Load() completed.");
            }
        }

        /// <summary>
        /// Creates a hidden, top-most form to own the message box so the box stays in front of
        /// other windows. The using block disposes the owner once the user answers. Yes/No buttons
        /// and the question icon are the defaults.
        /// </summary>
        private static DialogResult ShowTopMost(string text, string caption, MessageBoxButtons buttons = MessageBoxButtons.YesNo, MessageBoxIcon icon = MessageBoxIcon.Question)
        {
            using (var owner = new System.Windows.Forms.Form { TopMost = true })
            {
                return MessageBox.Show(owner, text, caption, buttons, icon);
            }
        }

        /// <summary>
        /// Scans the running processes for either of the two listed names. On the first match, it
        /// calls InvokeZenmezoCallBack with the PauseForServerShutDown mode and stops scanning. Any
        /// exception raised during the scan is caught and discarded.
        /// </summary>
        private void StopSocketServerApp()
        {
            try
            {
                foreach (var process in Process.GetProcesses())
                {
                    if (process.ProcessName == "CardAccess.WLSocketServer" || process.ProcessName == "CardAccess.WLSocketServer.vsHost")
                    {
                        ClientDataHandler.ClientData.InvokeZenmezoCallBack(false, (int)Core.SwitchZENMEZOProcessingMode.PauseForServerShutDown, -1, false);
                        break;
                    }
                }
            }
            catch (Exception)
            { }
        }
        #endregion

        #region Add Locks based on methods
        /// <summary>
        /// The button's Tag chooses the path. A Tag that converts to a positive integer calls
        /// AddLocksToGateway(false). A null Tag converts to 0, and that case, like any other value
        /// of 0 or less, calls AddSelectedLock with the replace flag. A non-numeric string Tag
        /// makes Convert.ToInt32 throw a FormatException.
        /// </summary>
        private void btnAddLock_Click_1(object sender, EventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("btnAddLock_Click_1() started.");
            }

            if (Convert.ToInt32(btnAddLock.Tag) > 0)
            {
                AddLocksToGateway(false);
            }
            else
            {
                AddSelectedLock(isReplaceLock);
            }

            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("btnAddLock_Click_1() completed.");
            }
        }

        #endregion

        #region AddLock Events
        private void gvAvailableLocks_Click(object sender, EventArgs e)
        { }

        private void gvAvailableLocks_KeyDown(object sender, KeyEventArgs e)
        { }

        #endregion

        #region WLC Form Events
        /// <summary>
        /// Escape triggers two separate checks, and both can act on the same key press. While
        /// ping-all is checked, the user is asked whether to cancel the ping search, and
        /// _deviceFinder is cancelled if it exists. While lock discovery is running and not yet
        /// cancelled, the countdown is reset to 0 and discovery is stopped.
        /// </summary>
        private void WirelessLockConfiguration_KeyDown(object sender, KeyEventArgs e)
        {
            if (chkPingAll.Checked && e.KeyCode == Keys.Escape)
            {
                if (MessageBox.Show("Do you want to Cancel gateway search by ping option?", LanguageLoader.GetText("ReaderView_Wireless"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    if (_deviceFinder != null)
                    {
                        _deviceFinder.Cancel();
                    }
                }
            }

            // The && short-circuits, so _selectedgateway is read only while a lock discovery is in
            // progress.
            if (isLockDiscovering && !_selectedgateway.discoverlocks.CancelDiscovery)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    DisplayTimeRamaining(0);
                    StopDiscovery();
                }
            }
        }
        #endregion

        /// <summary>
        /// Reuses the lock refresh toolbar handler, passing null for both sender and event
        /// arguments.
        /// </summary>
        private void gvAssignedLocks_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("gvAssignedLocks_MouseDoubleClick() started.");
            }
            toolStripButtonLocksRefresh_Click(null, null);
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("gvAssignedLocks_MouseDoubleClick() completed.");
            }
        }

        /// <summary>
        /// Refreshes by calling the assigned-gateways double-click handler with null sender and
        /// arguments, so both actions run the same reload.
        /// </summary>
        private void toolStripButtonGatewayLocksRefresh_Click(object sender, EventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("toolStripButtonGatewayLocksRefresh_Click() started.");
            }

            gvAssignedGateways_DoubleClick(null, null);

            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("toolStripButtonGatewayLocksRefresh_Click() completed.");
            }
        }

        private void listBoxStatus_DoubleClick(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do you want to clear status data from this window ?", "Clear Status", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                listBoxStatus.Items.Clear();
            }
        }

        /// <summary>
        /// On a double-click more than 50 pixels from the left edge of the strip, Panel2 of
        /// splitContainer1 is toggled and its new visibility is stored in _debugStausShown. Nearer
        /// the left edge, the click toggles the specific-firmware menu item instead.
        /// </summary>
        private void statusStripAssignedLocks_DoubleClick(object sender, EventArgs e)
        {
            if ((e as System.Windows.Forms.MouseEventArgs).X > 50)
            {
                this.splitContainer1.Panel2Collapsed = !this.splitContainer1.Panel2Collapsed;
                _debugStausShown = !splitContainer1.Panel2Collapsed;
                return;
            }

            // The menu is shown when _hh is false and hidden when it is true, and _hh then flips.
            // So starting from false, the first click shows the item and the next click hides it.
            menuSendSpecificFirmwareFile.Visible = !_hh;

            _hh = !_hh;
        }
        #region Expanders
        /// <summary>
        /// Does nothing when no gateway is selected. Otherwise it disables the toolstrip controls
        /// for the expander device type, shows and selects the expanders tab and writes the
        /// gateway's MAC address into the gateway combo text.
        /// </summary>
        private void toolStripButtonDiscoverExpanders_Click(object sender, EventArgs e)
        {
            if (_selectedgateway == null) return;

            DisableAllToolStripControls(DeviceType.Expander);

            if (!tabGateways.TabPages.Contains(tpAssignedExpanders))
            {
                tabGateways.TabPages.Add(tpAssignedExpanders);
            }

            tabGateways.SelectedTab = tpAssignedExpanders;
            toolStripCboGateway.Text = _selectedgateway.MACAddress;
        }


        /// <summary>
        /// A flag of true means idle: the wait cursor and isBusy are cleared and the progress bar
        /// is updated with "100". A flag of false means busy: the wait cursor is shown, isBusy is
        /// set and the bar switches to marquee. isBusy decides whether FormClosing asks for
        /// confirmation. The close button is always enabled, so the user can still close while work
        /// is running.
        /// </summary>
        private void SetExpanderMenus(bool flag)
        {
            try
            {
                Application.UseWaitCursor = !flag;
                isBusy = !flag;

                if (!flag)
                {
                    tsProgressBarReptStaus.Style = ProgressBarStyle.Marquee;
                }

                else
                {
                    UpdateStatusBar(statusStripAddRept, tsProgressBarReptStaus, "100");
                }

                // The gateway action buttons and the send-firmware-to-all menu change only when
                // the expander grid has rows. With an empty grid they keep their previous state.
                if (gvAssignedExpanders.RowCount > 0)
                {
                    toolStripButtonGatewaysReplace.Enabled = flag;
                    toolStripButtonGatewaysRemove.Enabled = flag;
                    toolStripButtonGatewaysReset.Enabled = flag;

                    dropDownButtonDownloadGateway.Enabled = flag;
                    menuSendFirmwareToAllExpanders.Enabled = flag;
                }
                toolStripGateways.Enabled = flag;
                toolStripButtonClose.Enabled = true;
                toolStripDiscoverExpanderSettings.Enabled = flag;

                tabGateways.Enabled = flag;

            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("SetExpanderMenus(flag: {0}) background task Error: {1}", flag, ex);
                }
            }
        }
        /// <summary>
        /// Checks that a gateway is selected, shows the discovering text and switches the menus to
        /// busy. The background task discovers repeaters and then loads the assigned ones. The
        /// UI-thread continuation shows the outcome, binds or refreshes the grid and selects the
        /// first row, and its finally block puts the menus back to idle even after an error. It has
        /// to be called from the UI thread, because FromCurrentSynchronizationContext captures the
        /// caller's context and throws when none exists.
        /// </summary>
        private void DiscoverRepeaters()
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("DiscoverRepeaters() started.");
            }

            try
            {
                if (_selectedgateway == null)
                {
                    MessageBox.Show(LanguageLoader.GetText("WL_Please_Select_Gateway"), "CardAccess Wireless Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                tsLableReptStatus.Text = LanguageLoader.GetText("WL_Discovering_Expanders") + " ...  for gateway " + _selectedgateway.MACAddress;
                SetExpanderMenus(false);

                Task.Factory.StartNew<bool>(obj =>
                    {
                        if (Log != null && Log.IsDebugEnabled)
                        {
                            Log.DebugFormat("DiscoverRepeaters() background task started.");
                        }
                        _selectedgateway.DiscoverRepeaters();
                        // The task's bool result comes from LoadAssignedRepeaters(true), and the
                        // continuation uses it to choose between the configured and the none-found
                        // label text.
                        var flag = _selectedgateway.LoadAssignedRepeaters(true);
                        LogAudit(string.Format("Discover repeaters of Gateway {0}", _selectedgateway.MACAddress));
                        return flag;
                    }
                    ,
                    0).ContinueWith(result =>
                        {
                            try
                            {
                                // If the background work threw, reading Result rethrows the error
                                // wrapped in an AggregateException. The catch below logs it, the
                                // grid is left as it was, and finally still re-enables the menus.
                                if (result.Result)
                                {
                                    tsLableReptStatus.Text = LanguageLoader.GetText("WL_Configured_Expanders_for") + " : " + _selectedgateway.MACAddress;
                                }
                                else
                                {
                                    tsLableReptStatus.Text = LanguageLoader.GetText("WL_No_Expander_Config");
                                    Application.DoEvents();
                                }

                                // If the grid has no data source yet, LoadRepeaters binds it.
                                // Otherwise SetRepeaterGrid refreshes the existing grid and the
                                // first row is selected in code.
                                if (gvAssignedExpanders.DataSource == null)
                                {
                                    LoadRepeaters(_selectedgateway);
                                }
                                else
                                {
                                    SetRepeaterGrid();

                                    if (gvAssignedExpanders.Rows.Count > 0)
                                    {
                                        gvAssignedExpanders.Rows[0].Selected = true;

                                        var row = gvAssignedExpanders.SelectedRows;
                                        // SelectRepeater is called with the first row's RepeaterId
                                        // only when that cell has a value. The signal-level
                                        // highlighting runs whenever the grid has rows.
                                        if (row[0].Cells["RepeaterId"].Value != null)
                                        {

                                            SelectRepeater(row[0].Cells["RepeaterId"].Value.ToString());
                                        }

                                        HilightSignalLevel(gvAssignedExpanders);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                if (Log != null)
                                {
                                    Log.ErrorFormat("DiscoverRepeaters() background task Error: {0}", ex);
                                }
                            }
                            finally
                            {
                                SetExpanderMenus(true);
                                if (Log != null && Log.IsDebugEnabled)
                                {
                                    Log.DebugFormat("DiscoverRepeaters() background task completed.");
                                }
                            }
                        },
                        TaskScheduler.FromCurrentSynchronizationContext()
                     );
            }
            catch (Exception ex)
            {
                // This catch covers only failures that happen before the task is started. Errors
                // inside the task reach the continuation instead.
                Log.ErrorFormat("DiscoverRepeaters Error: {0}", ex);
            }

            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("DiscoverRepeaters() completed.");
            }
        }

        /// <summary>
        /// Lets the user pick a file matching "ConExp*" and continues only if OpenFirmwareFile
        /// reports expander firmware. msg starts with the success text and is replaced if the task
        /// faults or returns one of the five listed failure responses. Any other response keeps the
        /// success text. For example, NoResponse produces the failure text, a new line and "Reason:
        /// Gateway not responding."
        /// </summary>
        private void menuSendFirmwareToAllExpanders_Click(object sender, EventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("menuSendFirmwareToAllExpanders_Click() started.");
            }

            if (_selectedgateway != null)
            {
                // firmwareData is filled through the out parameter of OpenFirmwareFile and is
                // captured by the background lambda.
                byte[] firmwareData;

                if (OpenFirmwareFile(LanguageLoader.GetText("WL_Select_Expander_Firmware_File"), "ConExp*", out firmwareData) == FirmwareType.ExpanderFirmware)
                {
                    tsLableReptStatus.Text = "Downloading firmware...";

                    SetExpanderMenus(false);

                    var msg = LanguageLoader.GetText("WL_Expander_Firmware_Success");
                    // With no repeaters nothing is sent and the menus are re-enabled straight
                    // away.
                    if (_selectedgateway.HasRepeaters)
                    {
                        Task.Factory.StartNew<GatewayResponse>(obj =>
                            {
                                if (Log != null && Log.IsDebugEnabled)
                                {
                                    Log.DebugFormat("menuSendFirmwareToAllExpanders_Click() background task started.");
                                }

                                return _selectedgateway.DownloadRepeaterFirmware(firmwareData);
                            }
                            ,
                            0).ContinueWith(result =>
                                {
                                    // IsFaulted is checked first because reading Result on a
                                    // faulted task would throw again inside the continuation.
                                    if (result.IsFaulted)
                                    {
                                        msg = LanguageLoader.GetText("WL_Expander_Firmware_Failed");
                                        if (Log != null)
                                        {
                                            Log.ErrorFormat("menuSendFirmwareToAllExpanders_Click() background task Error: {0}", result.Exception);
                                        }
                                    }
                                    else switch (result.Result)
                                    {
                                        case GatewayResponse.UnableToDownloadFirmware:
                                            msg = LanguageLoader.GetText("WL_Expander_Firmware_Failed") + Environment.NewLine + "Reason: Gateway rejected the firmware.";
                                            break;
                                        case GatewayResponse.GatewayBusy:
                                            msg = LanguageLoader.GetText("WL_Expander_Firmware_Failed") + Environment.NewLine + "Reason: Gateway busy.";
                                            break;
                                        case GatewayResponse.NoResponse:
                                            msg = LanguageLoader.GetText("WL_Expander_Firmware_Failed") + Environment.NewLine + "Reason: Gateway not responding.";
                                            break;
                                        case GatewayResponse.SecurityCodeMismatch:
                                            msg = LanguageLoader.GetText("WL_Expander_Firmware_Failed") + Environment.NewLine + "Reason: Gateway security code mismatch.";
                                            break;
                                        case GatewayResponse.NetworkFailed:
                                            msg = LanguageLoader.GetText("WL_Expander_Firmware_Failed") + Environment.NewLine + "Reason: Gateway Network failed.";
                                            break;
                                    }

                                    // The label first shows msg followed by the status suffix, and
                                    // the audit entry records this longer text.
                                    tsLableReptStatus.Text = msg + " : " + LanguageLoader.GetText("WL_Expander_Status");
                                    LogAudit(string.Format("Download firmware to expanders {0}", tsLableReptStatus.Text));
                                    // The menus are re-enabled before the repeaters are reloaded.
                                    // The reload with false then runs on the UI thread inside this
                                    // continuation.
                                    SetExpanderMenus(true);

                                    _selectedgateway.LoadAssignedRepeaters(false);

                                    // This replaces the text set above, so the user is left seeing
                                    // only msg while the audit log keeps the longer version.
                                    tsLableReptStatus.Text = msg;

                                    if (Log != null && Log.IsDebugEnabled)
                                    {
                                        Log.DebugFormat("menuSendFirmwareToAllExpanders_Click() background task completed.");
                                    }

                                },
                                TaskScheduler.FromCurrentSynchronizationContext()
                             );
                    }
                    else
                    {
                        SetExpanderMenus(true);
                    }
                }
            }

            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("menuSendFirmwareToAllExpanders_Click() completed.");
            }
        }

        #region Discover Repeaters events
        /// <summary>
        /// Unbinds the expander grid and clears _isRepeaterGridSet, so the grid setup runs again
        /// the next time the tab is used, and then hides the tab.
        /// </summary>
        private void btnCloseDiscoverExpanders_Click(object sender, EventArgs e)
        {
            //Clearing grid binding info for Repeater grid
            gvAssignedExpanders.DataSource = null;
            _isRepeaterGridSet = false;

            tabGateways.TabPages.Remove(tpAssignedExpanders);
        }

        /// <summary>
        /// Runs DiscoverRepeaters only after the user confirms the discovery message.
        /// </summary>
        private void btnSearchExpanders_Click(object sender, EventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("btnSearchExpanders_Click() started.");
            }
            if (MessageBox.Show(string.Format("{0}\n\r{1}", LanguageLoader.GetText("WL_Expander_DiscoverMsg"), LanguageLoader.GetText("WL_Discover_Continue")), "CardAccess Wireless Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DiscoverRepeaters();
            }

            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("btnSearchExpanders_Click() completed.");
            }
        }
        #endregion

        #region Assigned Expanders
        /// <summary>
        /// Assigned Repaters grid selection change event - this event must hadled only from the grid not from the other object[SelectRepeeater method]
        /// </summary>
        private void gvAssignedExpanders_SelectionChanged(object sender, EventArgs e)
        {
            // Locking _locker makes this handler wait for, or hold off, any other code that locks
            // the same object. Monitor locks are re-entrant on the same thread, so a nested
            // selection change raised while this handler runs does not deadlock. The first
            // selected row's RepeaterId is passed to SelectRepeater, and exceptions from that path
            // are logged and not rethrown.
            lock (_locker)
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("gvAssignedExpanders_SelectionChanged() started. gvAssignedExpanders.Rows.Count: {0}", gvAssignedExpanders.Rows.Count);
                }

                if (gvAssignedExpanders.Rows.Count > 0)
                {
                    try
                    {
                        if (gvAssignedExpanders.SelectedRows.Count > 0)
                        {
                            SelectRepeater(gvAssignedExpanders.SelectedRows[0].Cells["RepeaterId"].Value.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.ErrorFormat("gvAssignedExpanders_SelectionChanged Error: {0}", ex);
                    }

                    if (Log != null && Log.IsDebugEnabled)
                    {
                        Log.DebugFormat("gvAssignedExpanders_SelectionChanged() completed.");
                    }

                }
            }
        }
        #endregion

        #region Expanders Context menu

        /// <summary>
        /// Open the configured expander into expanderconfiguration window.
        /// </summary>
        private void EditExpanderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Needs a selected grid row but passes the selectedRepeater field, not a value read
            // from that row, together with the gateway to a modal EditRepeater dialog titled with
            // the gateway's MAC address. On OK the grid is only redrawn and its data source is not
            // reloaded. Exceptions are logged.
            try
            {
                if (gvAssignedExpanders.SelectedRows.Count > 0)
                {
                    if (new Forms.EditRepeater(selectedRepeater, _selectedgateway) { Text = string.Format("{0} - ({1} {2})", LanguageLoader.GetText("WL_Edit_Expander"), LanguageLoader.GetText("String_Gateway"), _selectedgateway.MACAddress) }.ShowDialog(this) == DialogResult.OK)
                    {
                        gvAssignedExpanders.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("EditExpanderToolStripMenuItem_Click Error: {0}", ex);
            }
        }

        #endregion

        #endregion
    }

    #endregion
}
