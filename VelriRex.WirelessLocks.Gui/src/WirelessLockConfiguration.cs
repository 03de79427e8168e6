/*
 * Drives the wireless lock configuration window: it localizes captions, enables toolbar controls
 * to match the selected tab and grid contents, keeps lock battery text current from alert
 * messages, binds the selected cluster's gateways to a grid, and starts gateway discovery. Callers
 * reach the tab logic through EnableToolStripControlsOnTabType, which hands off to
 * InvokeUpdateControl; that method can call back into the public entry to refresh the locks
 * toolbar as well. Fields shared across methods include _selectedgateway, _enableServerRestart,
 * _isAssignedGatewayColumnsSet and _discoveredgateways. The discover toolbar click creates
 * _discoveredgateways if it is missing, and the search button then clears it.
 */
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Logging;
using VelriRex.Messaging;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using Telratix.NetworkUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace VelriRex.WirelessLocks.Gui
{
    public partial class WirelessLockConfiguration : Form, Core.ThreadSafe.ISubscriber
    {
        /// <summary>
        /// Looks up every caption by key through LanguageLoader. A few captions are built from two
        /// lookups or carry a suffix. toolStripButtonDiscoverGateways_Click later replaces the
        /// texts of tpAvailableGateways and btnAddGateway, so the captions set here for those two
        /// controls last only until discovery is opened.
        /// </summary>
        private void LoadLanguage()
        {
            if (Log != null && Log.IsDebugEnabled) Log.DebugFormat("LoadLanguage() Started");
            toolStripButtonDiscoverGateways.Text = LanguageLoader.GetText("String_Discover_Gateways");
            toolStripButtonGatewaysRefresh.Text = LanguageLoader.GetText("WL_Refresh_Gateways");
            toolStripButtonGatewayLocksRefresh.Text = LanguageLoader.GetText("WL_Refresh_Gateways_Locks");
            toolStripButtonGatewaysUpdateStatus.Text = LanguageLoader.GetText("String_Update_Status");
            toolStripButtonGatewaysReplace.Text = LanguageLoader.GetText("String_Replace");
            toolStripButtonGatewaysRemove.Text = LanguageLoader.GetText("String_Remove");
            toolStripButtonGatewaysReset.Text = LanguageLoader.GetText("String_Reset");
            dropDownButtonDownloadGateway.Text = LanguageLoader.GetText("String_Download");
            menuSendFirmwareToGateway.Text = LanguageLoader.GetText("String_Send_Firmware_to_Gateway");
            menuSendConfigTableToGateway.Text = LanguageLoader.GetText("String_Send_Config_Table_Gateway");
            menuExportGatewayList.Text = LanguageLoader.GetText("String_Export_Gateway_List");
            toolStripButtonGatewaysConfigNetwork.Text = LanguageLoader.GetText("String_Network_Settings");
            toolStripButtonClose.Text = LanguageLoader.GetText("String_Close");

            lblIP.Text = LanguageLoader.GetText("String_IP_Address");
            btnSearchGateways.Text = LanguageLoader.GetText("String_Toolbar_Search");
            btnAddGateway.Text = LanguageLoader.GetText("String_Add_Gateway");
            lblcomport.Text = LanguageLoader.GetText("String_ComPort");
            lblWorkstation.Text = LanguageLoader.GetText("String_Workstation");
            btnCloseDiscoverGateways.Text = LanguageLoader.GetText("String_Close");

            toolStripButtonDiscoverLocks.Text = LanguageLoader.GetText("String_Find_Locks");
            toolStripButtonLocksRefresh.Text = LanguageLoader.GetText("String_Refresh_Locks");
            toolStripButtonSingleLockRefresh.Text = LanguageLoader.GetText("String_Refresh_Lock");
            toolStripButtonLocksRemove.Text = LanguageLoader.GetText("String_Remove");
            toolStripButtonReplaceLock.Text = LanguageLoader.GetText("String_Replace");
            toolStripButtonResetLock.Text = LanguageLoader.GetText("String_Reset");
            dropDownButtonDownloadLocks.Text = LanguageLoader.GetText("String_Download");

            menuSendDataToLock.Text = LanguageLoader.GetText("Wireless_Send_Data");
            menuSendFirmwareToLock.Text = LanguageLoader.GetText("Wireless_Send_Firmware");
            menuSetClockOnAllLocks.Text = LanguageLoader.GetText("String_Set_Clock_All_Locks");
            menuSendFirmwareAndDataToLock.Text = LanguageLoader.GetText("String_Send_FirmwareAndData_ToLock");
            menuSendSpecificFirmwareFile.Text = LanguageLoader.GetText("String_Send_SpecificFirmware_ToLock");
            menuSetClockOnAllGateways.Text = LanguageLoader.GetText("String_Set_Clock_All_Gateways");
            menuSendFirmwareAndDataToAllLocks.Text = LanguageLoader.GetText("String_Send_FirmwareAndData_ToAllLock");

            dropDownButtonDevice.Text = LanguageLoader.GetText("String_Device");
            toolStripMenuItem2.Text = LanguageLoader.GetText("Wireless_Remote_Release");
            menuRemoveAllRemoteReleaseDevices.Text = LanguageLoader.GetText("Wireless_Remove_Remote");
            lblLocateTime.Text = LanguageLoader.GetText("WL_LocateTime");
            dropDownButtonLocate.Text = LanguageLoader.GetText("WL_Locate");
            menuLocateLock.Text = LanguageLoader.GetText("WL_LocateLock");
            menuLocateAllLocks.Text = LanguageLoader.GetText("String_Locate_All_Locks");
            toolStripLabel2.Text = LanguageLoader.GetText("String_Number_Locks_Discover");
            btnSearchLocks.Text = LanguageLoader.GetText("String_Toolbar_Search");
            btnAddLock.Text = LanguageLoader.GetText("WL_Add_Selected_Lock");
            btnCloseDiscoverLocks.Text = LanguageLoader.GetText("String_Close");

            lblGateway.Text = LanguageLoader.GetText("WL_Gateway_Address");
            lblPanelName.Text = LanguageLoader.GetText("WL_Lock_Name");
            lblPanel.Text = LanguageLoader.GetText("String_Panel");
            lblLockID.Text = LanguageLoader.GetText("String_Lock_ID");
            lblLockAddress.Text = LanguageLoader.GetText("String_Lock_Address");
            btnAdd.Text = LanguageLoader.GetText("String_Add_Lock");
            toolStripButtonExpanders.Text = LanguageLoader.GetText("WL_Show_Expanders");
            btnSearchExpanders.Text = LanguageLoader.GetText("String_Toolbar_Search");
            menuSendFirmwareToAllExpanders.Text = LanguageLoader.GetText("WL_Send_Firmware_Expanders");

            btnRefreshExpander.Text = LanguageLoader.GetText("String_Refresh");
            chkPingAll.Text = LanguageLoader.GetText("String_Use_ping");
            tpAssignedGateways.Text = LanguageLoader.GetText("String_Assigned_Gateways");
            tpAssignedLocks.Text = LanguageLoader.GetText("String_Assigned_Locks");
            tpAssignedExpanders.Text = LanguageLoader.GetText("String_Assigned_Expanders");
            tpAvailableGateways.Text = LanguageLoader.GetText("String_Available_Gateways");
            // The status prefixes end in " : ". The count beside this prefix goes in a separate
            // label, lblStatusTotalAssignedGatewaysCount, which LoadConfiguredGateways fills.
            lblStatusTotalAssignedGateways.Text = LanguageLoader.GetText("WL_String_Total") + " : ";
            toolStripStatusLabel12.Text = LanguageLoader.GetText("WL_String_Status") + " : ";
            toolStripStatusLabel3.Text = LanguageLoader.GetText("WL_String_Total") + " : ";
            toolStripStatusLabel8.Text = LanguageLoader.GetText("WL_String_Status") + " : ";
            toolStripStatusLabel7.Text = LanguageLoader.GetText("Wireless_Selected_Lock") + " : ";
            statusStripAvailableLocks.Text = LanguageLoader.GetText("String_Locks_found");
            // This caption joins two separate lookups with a single space, so each part must be
            // translated on its own.
            tpAvailableLocks.Text = LanguageLoader.GetText("String_Available") + " " + LanguageLoader.GetText("WL_String_Common_Locks");

            toolStripStatusLabel1.Text = LanguageLoader.GetText("WL_String_Gateway_Found");
            toolStripStatusLabel9.Text = LanguageLoader.GetText("WL_String_Expanders_Found");
            toolStripButtonGatewaysAdd.Text = LanguageLoader.GetText("String_Add_Gateway");
            toolStripLabelComGroups.Text = LanguageLoader.GetText("String_Server");
            toolStripButtonRestartServer.Text = LanguageLoader.GetText("String_Restart");
            toolStripButtonAddLock.Text = LanguageLoader.GetText("String_Add_Lock");
            lblExpAddress.Text = LanguageLoader.GetText("WL_Expander_Address");
            runTestModeToolStripMenuItem.Text = LanguageLoader.GetText("WL_String_RunTestMode");
            gatewayToolStripMenuItem.Text = LanguageLoader.GetText("WL_String_Gateway");
            // All seven expander items share one key, and a digit from 1 to 7 is appended, so the
            // items differ only by that number.
            expander1ToolStripMenuItem.Text = LanguageLoader.GetText("WL_Expander") + " 1";
            expander2ToolStripMenuItem.Text = LanguageLoader.GetText("WL_Expander") + " 2";
            expander3ToolStripMenuItem.Text = LanguageLoader.GetText("WL_Expander") + " 3";
            expander4ToolStripMenuItem.Text = LanguageLoader.GetText("WL_Expander") + " 4";
            expander5ToolStripMenuItem.Text = LanguageLoader.GetText("WL_Expander") + " 5";
            expander6ToolStripMenuItem.Text = LanguageLoader.GetText("WL_Expander") + " 6";
            expander7ToolStripMenuItem.Text = LanguageLoader.GetText("WL_Expander") + " 7";
            btnCloseDiscoverExpanders.Text = LanguageLoader.GetText("String_Close");
            toolStripLabelExpGateway.Text = LanguageLoader.GetText("String_Gateway");
            if (Log != null && Log.IsDebugEnabled) Log.DebugFormat("LoadLanguage() Completed");
        }
        /// <summary>
        /// Disables every item on the toolbar that matches the device type. Gateway and Expander
        /// both clear toolStripGateways, WirelessLock clears toolStripLocks, and All runs all three
        /// cases. In the All case the gateway toolbar is therefore cleared twice. A DeviceType not
        /// listed in the switch disables nothing, but the Close button is still enabled.
        /// </summary>
        public void DisableAllToolStripControls(DeviceType type)
        {
            if (Log != null && Log.IsDebugEnabled) Log.DebugFormat("DisableAllToolStripControls(DeviceType: {0}) Started", type);
            switch (type)
            {
                case DeviceType.Gateway:
                    foreach (ToolStripItem tsp in toolStripGateways.Items)
                    {
                        // A null entry in the Items collection is skipped rather than
                        // dereferenced.
                        if (tsp != null)
                        {
                            tsp.Enabled = false;
                        }
                    }
                    break;
                case DeviceType.Expander:
                    foreach (ToolStripItem tsp in toolStripGateways.Items)
                    {
                        if (tsp != null)
                        {
                            tsp.Enabled = false;
                        }
                    }
                    break;
                case DeviceType.WirelessLock:
                    foreach (ToolStripItem tsp in toolStripLocks.Items)
                    {
                        if (tsp != null)
                        {
                            tsp.Enabled = false;
                        }
                    }
                    break;
                case DeviceType.All:
                    DisableAllToolStripControls(DeviceType.Gateway);
                    DisableAllToolStripControls(DeviceType.WirelessLock);
                    DisableAllToolStripControls(DeviceType.Expander);
                    break;
            }
            // This runs after whichever loop ran, so the Close button is enabled when the method
            // returns even if a loop above had disabled it.
            toolStripButtonClose.Enabled = true;
            if (Log != null && Log.IsDebugEnabled) Log.DebugFormat("DisableAllToolStripControls(DeviceType: {0}) completed.", type);
        }
        /// <summary>
        /// Sets enabled or visible states from the tab type and the row counts of the grids. Most
        /// branches only switch controls on. Controls that a branch does not mention, for example
        /// those cleared earlier by DisableAllToolStripControls, keep their current state.
        /// </summary>
        private void InvokeUpdateControl(TabType type)
        {
            if (Log != null && Log.IsDebugEnabled) Log.DebugFormat("InvokeUpdateControl(TabType: {0}) started.", type);
            switch (type)
            {
                case TabType.AssignedGateways:
                    toolStripButtonDiscoverGateways.Enabled = true;
                    toolStripLabelComGroups.Enabled = true;
                    toolStripCboComServer.Enabled = true;
                    toolStripButtonRestartServer.Enabled = _enableServerRestart;
                    toolStripButtonGatewaysAdd.Enabled = true;
                    // With zero assigned gateway rows the row-dependent buttons are left as they
                    // were, and only the discovery, server and add controls above are turned on.
                    if (gvAssignedGateways.RowCount > 0)
                    {
                        // The expander view needs a selected gateway with firmware major version 5
                        // or higher. A gateway at version 4 leaves the button disabled, one at
                        // version 5 enables it, and no selection disables it.
                        toolStripButtonExpanders.Enabled = (_selectedgateway != null) ? (_selectedgateway.FirmwareMajor >= 5) : false;
                        toolStripButtonGatewaysRefresh.Enabled = true;
                        toolStripButtonGatewayLocksRefresh.Enabled = true;
                        toolStripButtonGatewaysReplace.Enabled = true;
                        toolStripButtonGatewaysRemove.Enabled = true;
                        toolStripButtonGatewaysReset.Enabled = true;
                        toolStripButtonGatewaysConfigNetwork.Enabled = true;
                        dropDownButtonDownloadGateway.Enabled = true;
                        menuSendFirmwareToGateway.Enabled = true;
                        menuSendConfigTableToGateway.Enabled = true;
                        menuExportGatewayList.Enabled = true;
                        // This menu is turned off on the gateway view. Only the AssignedExpanders
                        // branch enables it, and only when expander rows exist.
                        menuSendFirmwareToAllExpanders.Enabled = false;
                        toolStripLabelComGroups.Enabled = true;
                        toolStripCboComServer.Enabled = true;
                        toolStripButtonRestartServer.Enabled = _enableServerRestart;
                    }
                    // When the locks tab is showing, this goes back through the public entry so
                    // the AssignedLocks branch also runs for the locks toolbar.
                    if (tabLocksConfig.SelectedTab == tpAssignedLocks)
                    {
                        EnableToolStripControlsOnTabType(TabType.AssignedLocks);
                    }
                    break;
                case TabType.ReplaceGateways:
                    // The add button appears only when discovery has produced rows. For example, 3
                    // rows show the button and set the found label to "3".
                    btnAddGateway.Visible = gvAvailableGateways.RowCount > 0;
                    lblStatusGatewaysFound.Text = gvAvailableGateways.RowCount.ToString();
                    break;
                case TabType.AssignedLocks:
                    // The lock action buttons follow whether any assigned locks are listed.
                    if (gvAssignedLocks.RowCount > 0)
                    {
                        SetLocksToolStripButtonsMode(true);
                    }
                    else
                    {
                        SetLocksToolStripButtonsMode(false);
                    }
                    // Finding or adding locks requires at least one assigned gateway row, whatever
                    // the lock grid holds.
                    toolStripButtonDiscoverLocks.Enabled = gvAssignedGateways.RowCount > 0;
                    toolStripButtonAddLock.Enabled = gvAssignedGateways.RowCount > 0;
                    break;
                case TabType.DiscoverLocks:
                case TabType.ReplaceLocks:
                    // Discover and replace share this rule: the add button depends on a selected
                    // row, not just on rows being present.
                    btnAddLock.Visible = gvAvailableLocks.SelectedRows.Count > 0;
                    break;
                // The expander view reuses the gateway toolbar. Gateway discovery, adding and the
                // expander button are turned off, and the gateway-only menus are disabled whether
                // or not expanders exist.
                case TabType.AssignedExpanders:
                    toolStripButtonDiscoverGateways.Enabled = false;
                    toolStripLabelComGroups.Enabled = true;
                    toolStripCboComServer.Enabled = true;
                    toolStripButtonRestartServer.Enabled = _enableServerRestart;
                    toolStripButtonGatewaysAdd.Enabled = false;
                    toolStripButtonExpanders.Enabled = false;
                    // Refresh is disabled only when gateway rows exist. With none, it keeps its
                    // previous state.
                    if (gvAssignedGateways.RowCount > 0)
                    {
                        toolStripButtonGatewaysRefresh.Enabled = false;
                    }
                    // Replace, remove, reset and download follow the expander rows. Sending
                    // firmware to all expanders is the only download entry enabled here.
                    if (gvAssignedExpanders.RowCount > 0)
                    {
                        toolStripButtonGatewaysReplace.Enabled = true;
                        toolStripButtonGatewaysRemove.Enabled = true;
                        toolStripButtonGatewaysReset.Enabled = true;
                        dropDownButtonDownloadGateway.Enabled = true;
                        menuSendFirmwareToGateway.Enabled = false;
                        menuSendConfigTableToGateway.Enabled = false;
                        menuExportGatewayList.Enabled = false;
                        menuSendFirmwareToAllExpanders.Enabled = true;
                    }
                    else
                    {
                        toolStripButtonGatewaysReplace.Enabled = false;
                        toolStripButtonGatewaysRemove.Enabled = false;
                        toolStripButtonGatewaysReset.Enabled = false;
                        dropDownButtonDownloadGateway.Enabled = false;
                        menuSendFirmwareToGateway.Enabled = false;
                        menuSendConfigTableToGateway.Enabled = false;
                        menuExportGatewayList.Enabled = false;
                        menuSendFirmwareToAllExpanders.Enabled = false;
                    }
                    break;
            }
            if (Log != null && Log.IsDebugEnabled) Log.DebugFormat("InvokeUpdateControl(TabType: {0}) completed.", type);
        }
        /// <summary>
        /// This is the public entry for updating controls. It routes InvokeUpdateControl through
        /// the form's InvokeIfRequired helper, the same helper LoadConfiguredGateways uses to do
        /// grid work on the UI thread.
        /// </summary>
        public void EnableToolStripControlsOnTabType(TabType type)
        {
            this.InvokeIfRequired(p => InvokeUpdateControl(type));
        }

        /// <summary>
        /// Applies one flag to the ten controls that act on assigned locks. Find and Add Lock are
        /// not among them, because they depend on gateway rows instead.
        /// </summary>
        private void SetLocksToolStripButtonsMode(bool b)
        {
            toolStripButtonLocksRefresh.Enabled = b;
            toolStripButtonSingleLockRefresh.Enabled = b;
            toolStripButtonLocksRemove.Enabled = b;
            toolStripButtonReplaceLock.Enabled = b;
            toolStripButtonResetLock.Enabled = b;
            dropDownButtonDownloadLocks.Enabled = b;
            dropDownButtonDevice.Enabled = b;
            dropDownButtonLocate.Enabled = b;
            lblLocateTime.Enabled = b;
            cboLocateTime.Enabled = b;
        }

        /// <summary>
        /// Creates the alert subscriber only on the first call. The DataEvent handler is attached
        /// only at that point, so later calls do not add a duplicate handler. Each call makes sure
        /// the subscriber is active and returns its Active value.
        /// </summary>
        private bool SetupAlertObj()
        {
            if (_alertSubscriber == null)
            {
                _alertSubscriber = new SubscriberObject("CardAccess_WirelessLockConfiguration");
                _alertSubscriber.DataEvent += new DataEventHandler(_alertSubscriber_DataEvent);
                _alertSubscriber.Active = true;
            }
            if (_alertSubscriber != null)
            {
                if (!_alertSubscriber.Active) _alertSubscriber.Active = true;
                if (_alertSubscriber != null)
                {
                    return _alertSubscriber.Active;
                }
            }
            return false;
        }

        /// <summary>
        /// Ignores null arguments, null packets and packets whose DataObject is not
        /// caCodedMessageData. Any message id other than 301 falls through unchanged.
        /// </summary>
        public void _alertSubscriber_DataEvent(Object sender, DataEventArgs sde)
        {
            if (sde != null && sde.DataPacket != null)
            {
                if (Log != null && Log.IsDebugEnabled)Log.DebugFormat("_alertSubscriber_DataEvent() started.");
                caCodedMessageData message = sde.DataPacket.DataObject as caCodedMessageData;

                if (message == null)
                {
                    return;
                }
                switch (message.CodedMessageId)
                {
                    // For id 301 the packet's CommandText is the lock id and CodedMessageStr is
                    // the battery text. Every gateway's locks are searched for that id.
                    case 301:
                        var lockid = sde.DataPacket.CommandText;
                        var batt = message.CodedMessageStr;
                        var locks = from f in guiHelper.Gateways
                                    from l in f.Locks
                                    where l.LockId == lockid
                                    select l;
                        // The battery text is written only when exactly one lock matches. No
                        // match, or the same id under two gateways, leaves all locks untouched.
                        // The query runs once for Count and again for First.
                        if (locks != null && locks.Count() == 1)
                        {
                            locks.First().LockBattery = batt;
                        }
                        break;
                }
                if (Log != null && Log.IsDebugEnabled)Log.DebugFormat("_alertSubscriber_DataEvent() completed.");
            }
        }
        #region Datagrid CellToolTipTextNeeded

        /// <summary>
        /// Every cell gets the same double-click hint, whatever its row or column.
        /// </summary>
        private void gvAvailableLocks_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            e.ToolTipText = LanguageLoader.GetText("WL_Double_Click_To_Add_The_Lock");
        }
        #endregion

        /// <summary>
        /// Loads the gateways configured for the selected cluster.
        /// </summary>
        private void LoadConfiguredGateways(int pSelectedZenmezoNo)
        {
            if (Log != null && Log.IsDebugEnabled) Log.DebugFormat("LoadConfiguredGateways() started.");
            try
            {
                // The binding runs on the grid's UI thread. Setting SelectedCluster first decides
                // which gateways GatewaysWithZenmezoNo returns.
                gvAssignedGateways.InvokeIfRequired(p =>
                {
                    guiHelper.SelectedCluster = pSelectedZenmezoNo;
                    _assignedgateways = guiHelper.GatewaysWithZenmezoNo;
                    // A null gateway list leaves the grid with no data source.
                    gvAssignedGateways.DataSource = _assignedgateways != null ? _assignedgateways : null;
                    // When the cluster has no gateways, the locks grid is cleared too, so locks
                    // from the previously shown cluster do not stay on screen.
                    if (_assignedgateways == null || _assignedgateways.Count == 0)
                    {
                        gvAssignedLocks.DataSource = null;
                    }
                    // Column layout runs after the binding, because the named columns come from
                    // the bound data. The helper applies the layout only on its first call.
                    MakeAssingedGatewaysView();
                    // The count shown is the grid's row count after binding, not the list's Count.
                    UpdateStatusBar(statusStripAssignedGateways, lblStatusTotalAssignedGatewaysCount, gvAssignedGateways.Rows.Count.ToString());
                });                
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the grids keep whatever state they
                // reached.
                if (Log != null) Log.ErrorFormat("LoadConfiguredGateways Error: {0}", ex);
            }
            if (Log != null && Log.IsDebugEnabled) Log.DebugFormat("LoadConfiguredGateways() completed.");
        }

        /// <summary>
        /// Hides every column of the given grid. Callers then show just the columns they want, as
        /// MakeAssingedGatewaysView does.
        /// </summary>
        public void HideAllColumns(DataGridView gv)
        {
            foreach (DataGridViewColumn col in gv.Columns)
            {
                col.Visible = false;
            }
        }

        /// <summary>
        /// The flag is set before any column is touched, so every later call returns at once, even
        /// if this call stopped partway.
        /// </summary>
        private void MakeAssingedGatewaysView()
        {
            if (_isAssignedGatewayColumnsSet) return;
            _isAssignedGatewayColumnsSet = true;
            // After all columns are hidden, only the eleven named below are shown. DisplayIndex
            // orders them from 0 for the workstation to 10 for the expander count, independent of
            // their order in the Columns collection.
            HideAllColumns(gvAssignedGateways);
            gvAssignedGateways.Columns["ComName"].MinimumWidth = 120;
            gvAssignedGateways.Columns["ComName"].Visible = true;
            gvAssignedGateways.Columns["ComName"].HeaderText = LanguageLoader.GetText("String_Workstation");
            gvAssignedGateways.Columns["ComName"].DisplayIndex = 0;
            gvAssignedGateways.Columns["ComPortNum"].MinimumWidth = 50;
            gvAssignedGateways.Columns["ComPortNum"].Visible = true;
            gvAssignedGateways.Columns["ComPortNum"].HeaderText = LanguageLoader.GetText("String_ComPort");
            gvAssignedGateways.Columns["ComPortNum"].DisplayIndex = 1;
            gvAssignedGateways.Columns["Description"].MinimumWidth = 150;
            gvAssignedGateways.Columns["Description"].Visible = true;
            gvAssignedGateways.Columns["Description"].HeaderText = LanguageLoader.GetText("String_Description");
            gvAssignedGateways.Columns["Description"].DisplayIndex = 2;
            gvAssignedGateways.Columns["MACAddress"].MinimumWidth = 90;
            gvAssignedGateways.Columns["MACAddress"].Visible = true;
            gvAssignedGateways.Columns["MACAddress"].HeaderText = LanguageLoader.GetText("String_MACAddress");
            gvAssignedGateways.Columns["MACAddress"].DisplayIndex = 3;
            gvAssignedGateways.Columns["IPAddress"].MinimumWidth = 90;
            gvAssignedGateways.Columns["IPAddress"].Visible = true;
            gvAssignedGateways.Columns["IPAddress"].HeaderText = LanguageLoader.GetText("String_IP_Address");
            gvAssignedGateways.Columns["IPAddress"].DisplayIndex = 4;
            gvAssignedGateways.Columns["FirmwareVersion"].MinimumWidth = 50;
            gvAssignedGateways.Columns["FirmwareVersion"].Visible = true;
            gvAssignedGateways.Columns["FirmwareVersion"].HeaderText = LanguageLoader.GetText("String_Firmware_Version");
            gvAssignedGateways.Columns["FirmwareVersion"].DisplayIndex = 5;
            gvAssignedGateways.Columns["GatewayStatus"].MinimumWidth = 100;
            gvAssignedGateways.Columns["GatewayStatus"].Visible = true;
            gvAssignedGateways.Columns["GatewayStatus"].HeaderText = LanguageLoader.GetText("String_Status");
            gvAssignedGateways.Columns["GatewayStatus"].DisplayIndex = 6;
            gvAssignedGateways.Columns["LocksCount"].MinimumWidth = 50;
            gvAssignedGateways.Columns["LocksCount"].Visible = true;
            gvAssignedGateways.Columns["LocksCount"].HeaderText = LanguageLoader.GetText("String_Lock_Count");
            gvAssignedGateways.Columns["LocksCount"].DisplayIndex = 7;
            gvAssignedGateways.Columns["RFChannel"].MinimumWidth = 50;
            gvAssignedGateways.Columns["RFChannel"].Visible = true;
            gvAssignedGateways.Columns["RFChannel"].HeaderText = LanguageLoader.GetText("String_RF_Channel");
            gvAssignedGateways.Columns["RFChannel"].DisplayIndex = 8;
            gvAssignedGateways.Columns["GroupNoDisplay"].MinimumWidth = 50;
            gvAssignedGateways.Columns["GroupNoDisplay"].Visible = true;
            gvAssignedGateways.Columns["GroupNoDisplay"].DisplayIndex = 9;
            gvAssignedGateways.Columns["GroupNoDisplay"].HeaderText = LanguageLoader.GetText("String_Group_No");
            gvAssignedGateways.Columns["RepeaterCount"].MinimumWidth = 70;
            gvAssignedGateways.Columns["RepeaterCount"].Visible = true;
            gvAssignedGateways.Columns["RepeaterCount"].HeaderText = LanguageLoader.GetText("String_Expander_Count");
            gvAssignedGateways.Columns["RepeaterCount"].DisplayIndex = 10;
            // Forces a layout pass so the new widths and order take effect right away.
            gvAssignedGateways.PerformLayout();
        }
        #region ToolStripEvents

        /// <summary>
        /// Resets the available-gateways grid and its status labels to zero or "--", then disables
        /// the gateway toolbar while discovery is open.
        /// </summary>
        private void toolStripButtonDiscoverGateways_Click(object sender, EventArgs e)
        {
            gvAvailableGateways.DataSource = null;
            UpdateStatusBar(statusStripAvailableGateways, lblStatusGatewaysFound, "0");
            UpdateStatusBar(statusStripAvailableGateways, lblProgressStatus, "--");
            // The discovery progress bar sits on the assigned-gateways status strip, unlike the
            // other three labels reset here.
            UpdateStatusBar(statusStripAssignedGateways, toolStripProgressDiscoverGateways, "0");
            UpdateStatusBar(statusStripAvailableGateways, lblDiscoverStatus, "--");
            DisableAllToolStripControls(DeviceType.Gateway);
            // The available tab page may have been removed from the tab control, so it is added
            // back before it is selected.
            if (!tabGateways.TabPages.Contains(tpAvailableGateways))
            {
                tabGateways.TabPages.Add(tpAvailableGateways);
            }
            tabGateways.SelectedTab = tpAvailableGateways;

            tasklist = new List<Task>();
            // The discovered collection is created only once. btnSearchGateways_Click clears it
            // before each search rather than replacing it.
            if (_discoveredgateways == null) _discoveredgateways = new ThreadSafeGateways();

            // Calls the dropdown handler directly, with null arguments, so the local IP list is
            // filled before the user searches.
            cboLocalIP_DropDown(null, null);
            tpAvailableGateways.Text = LanguageLoader.GetText("String_Add_Gateway");
            btnAddGateway.Text = LanguageLoader.GetText("String_Add_Gateways");
            // Marks this session as adding gateways rather than replacing one, matching the add
            // captions set just above.
            isReplaceGateway = false;
        }
        #endregion

        #region Discover
        /// <summary>
        /// Sets up general variables then begins to search for gateways.
        /// </summary>
        private void btnSearchGateways_Click(object sender, EventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled) Log.DebugFormat("btnSearchGateways_Click() started.");
            // A search needs both a selected index and non-empty text in the local IP box.
            // Otherwise the user is asked to select an IP address, using a message built from two
            // lookups.
            if (cboLocalIP.SelectedIndex >= 0 && !string.IsNullOrEmpty(cboLocalIP.Text))
            {
                // Sets the busy flag and resets the found counter to 0 before the new search
                // starts.
                isBusy = true;
                devicesfound = 0;
                if (netinterface == null) netinterface = new NetInterfaceClass();

                // The selected item is cast to NetInterfaceClass, so the dropdown must hold only
                // that type. Its interface becomes the active one for LormerioUtil.
                LormerioUtil.ActiveInterface = ((NetInterfaceClass)cboLocalIP.Items[cboLocalIP.SelectedIndex]).NetInterface;
                // Results from a previous search are cleared before StartDiscovery, so each run
                // begins with an empty collection.
                _discoveredgateways.Clear();
                StartDiscovery();
            }
            else
            {
                MessageBox.Show(LanguageLoader.GetText("String_Please_Select") + " " + LanguageLoader.GetText("String_IP_Address"));
            }
            if (Log != null && Log.IsDebugEnabled) Log.DebugFormat("btnSearchGateways_Click() completed.");
        }
        #endregion

    }
}
