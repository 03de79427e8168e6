/*
 * Manages the gateway part of the wireless lock configuration form: removing, resetting and
 * replacing a selected gateway, and filling the related status bars, network interface,
 * workstation and com port lists. Remove, reset and replace each confirm with the user, disable
 * the gateway tab and toolbar, run the gateway work on a background task, and finish in a
 * continuation on the UI synchronization context. That continuation restores the controls and
 * clears isBusy. Replacement takes two steps: ReplaceSelectedGateway stores the current selection
 * in GatewayToReplace and opens the available gateways tab. ReplaceGateway then treats the newly
 * selected gateway as the target. _selectedgateway is shared by most methods and is changed
 * through SetSelectedGateway, which keeps its PropertyChanged subscription in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Messaging.Common;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Logging;
using VelriRex.Plugin.Interface;
using Telratix.NetworkUtils;
using Timer = System.Threading.Timer;
using System.Globalization;
using System.Threading;
using VelriRex.Cbl;
using Constants = VelriRex.KnownObjects.Constants;

namespace VelriRex.WirelessLocks.Gui
{
    public partial class WirelessLockConfiguration : Form, ISubscriber
    {
        #region Gateway/Panel

        
        /// <summary>
        /// Wrapper function to Remove selected Gateway
        /// </summary>
        private void RemoveSelectedGateway()
        {
            // The selection is copied into a local first, so the task and continuation keep
            // working on this gateway even if _selectedgateway changes while they run.
            var gatewayToDelete = _selectedgateway;

            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("RemoveSelectedGateway() started."); }

            // With no selection nothing is shown or changed, and the "completed" debug line is
            // skipped too.
            if (gatewayToDelete == null) { return; }

            var message  = LanguageLoader.GetText("String_Are_you_sure_to_remove_Gateway") + gatewayToDelete.MACAddress;

            // The locks warning is added only when the gateway still has configured locks, so the
            // user sees that the removal will affect them.
            if (gatewayToDelete.Locks.Count > 0)
            {
                message += Environment.NewLine;
                message += LanguageLoader.GetText("String_Selected_Gateway_contains_configured_locks");
            }
            var isYes = ShowTopMost(message, LanguageLoader.GetText("String_CardAccess_Wireless_Configuration")) == DialogResult.Yes;
            if (isYes)
            {
                // Controls are disabled before the task starts and are enabled again only in the
                // continuation, so the user can't start another gateway action while this one
                // runs.
                DisableAllToolStripControls(DeviceType.All);
                EnableGatewayTab(false);

                UpdateStatusBar(statusStripAssignedGateways, lblStatusAssignedGateways, LanguageLoader.GetText("String_Removing_Gateway"));
                // The marquee keeps moving until the continuation sets the bar to "100", which
                // switches it back to Blocks style through UpdateStatusBar.
                toolStripProgressBarAssignedGateways.Style = ProgressBarStyle.Marquee;

                // This try only covers scheduling the task. Exceptions thrown inside the task or
                // the continuation are not caught here; those of the task are picked up by the
                // continuation.
                try
                {
                    // The state argument 0 is not used by the delegate. The delegate returns the
                    // bool from RemoveGatewayFromSystem, and that bool is read as results.Result
                    // in the continuation.
                    Task.Factory.StartNew(obj =>
                     {
                         if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("MAC: {0} - RemoveSelectedGateway() backfround task started.",gatewayToDelete.MACAddress ); }

                         // isBusy is set on the worker thread, so there is a short gap between
                         // scheduling the task and the flag being set.
                         isBusy = true;
                         var result = gatewayToDelete.RemoveGatewayFromSystem(true);

                        if (result)
                        {
                            LogAudit($"Removed gateway {gatewayToDelete.MACAddress} at {gatewayToDelete.IPAddress} of comport {gatewayToDelete.ComPortNum}");
                        }
                        else
                        {
                            LogAudit($"Remove gateway {gatewayToDelete.MACAddress} at {gatewayToDelete.IPAddress} of comport {gatewayToDelete.ComPortNum} failed.");
                        }

                        return result;
                     },0).ContinueWith( results =>
                       {
                            
                           // An exception raised by the background work is logged and treated as a
                           // failed removal.
                           var error = results.Exception;
                           // Result is read only when there is no exception, because reading
                           // Result on a faulted task would throw an AggregateException inside the
                           // continuation.
                           var succeeded = error == null && results.Result;
                           if (error != null && Log != null) { Log.ErrorFormat("RemoveSelectedGateway Error: {0}", error); }
                           if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("MAC: {0} - RemoveSelectedGateway() Task Result: {1}", gatewayToDelete.MACAddress, succeeded ); }
                           
                           if (succeeded)
                           {

                                // The gateway leaves the assigned gateways collection only after a
                                // successful removal, so a failed removal leaves the grid as it
                                // was.
                                this.InvokeIfRequired(p =>
                                {
                                    guiHelper.Gateways.Remove(gatewayToDelete);
                                });
                              
                               if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("MAC: {0} - RemoveSelectedGateway() Calling ClientData.DeleteGatewayStatus()", gatewayToDelete.MACAddress ); }

                               // The gateway's stored status is deleted after it has left the
                               // collection, and only in the success branch.
                               var deleteResult = ClientData.DeleteGatewayStatus(gatewayToDelete.MACAddress);
                               
                               UpdateStatusBar(statusStripAssignedGateways, lblStatusAssignedGateways, LanguageLoader.GetText("String_Gateway_removed_successfully") ?? "");
                           }
                           else
                           {
                               UpdateStatusBar(statusStripAssignedGateways, lblStatusAssignedGateways, LanguageLoader.GetText("WL_String_Gateway_Removal_Failed"));
                           }

                           // "Ready" is shown only while the grid still has rows. Removing the
                           // last gateway leaves the label empty.
                           UpdateStatusBar(statusStripAssignedGateways, lblProgressStatusAssignedGateway, gvAssignedGateways.Rows.Count > 0 ? LanguageLoader.GetText("String_Ready") : "");
                           UpdateStatusBar(statusStripAssignedGateways, toolStripProgressBarAssignedGateways, "100");
                           // The count is read after the removal, so it already reflects the
                           // gateway that was taken out.
                           UpdateStatusBar(statusStripAssignedGateways, lblStatusTotalAssignedGatewaysCount, gvAssignedGateways.Rows.Count.ToString());
                           EnableToolStripControlsOnTabType(TabType.AssignedGateways);
                           EnableGatewayTab(true);
                           // The available locks tab is closed after every removal attempt,
                           // whether it succeeded or failed.
                           tabLocksConfig.TabPages.Remove(tpAvailableLocks);

                           // isBusy is cleared once the removal has finished, whether it succeeded
                           // or failed.
                           isBusy = false;

                           if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("RemoveSelectedGateway() backfround task completed. MAC: {0}", (gatewayToDelete == null) ? string.Empty : gatewayToDelete.MACAddress ); }

                       }, TaskScheduler.FromCurrentSynchronizationContext());
                }
                catch (Exception ex)
                {
                    // Log is used here without the null check used elsewhere in the method.
                    Log.ErrorFormat("RemoveSelectedGateway Error: {0}", ex);
                }
            }

            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("RemoveSelectedGateway() completed."); }

        }
        /// <summary>
        /// Wrapper function to Reset selected Gateway
        /// </summary>
        private void ResetSelectedGateway()
        {
            // As in removal, the gateway is captured locally so the background work is tied to the
            // gateway chosen when the dialog was confirmed.
            var gatewayToReset = _selectedgateway;

            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("ResetSelectedGateway() started."); }

            if (gatewayToReset == null) { return; }

            var message = LanguageLoader.GetText("String_Are_you_sure_to_reset_Gateway") + gatewayToReset.MACAddress;

            if (gatewayToReset.Locks.Count > 0)
            {
                // The warning for a gateway with locks uses a separate text key from the removal
                // message.
                message = message + Environment.NewLine + LanguageLoader.GetText("String_Selected_Gateway_contains_configured_locks2");
            }

            var isYes = ShowTopMost(message, LanguageLoader.GetText("String_CardAccess_Wireless_Configuration")) == DialogResult.Yes;
            if (isYes)
            {
                DisableAllToolStripControls(DeviceType.All);
                EnableGatewayTab(false);

                // The same "removing" status text key as removal is used here while the reset
                // runs.
                UpdateStatusBar(statusStripAssignedGateways, lblStatusAssignedGateways, LanguageLoader.GetText("String_Removing_Gateway"));
                toolStripProgressBarAssignedGateways.Style = ProgressBarStyle.Marquee;

                try
                {
                    // ResetGateway's bool becomes the task result. Unlike removal, the
                    // continuation changes neither the collection nor any tab.
                    Task.Factory.StartNew(obj =>
                    {
                        if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("MAC: {0} - ResetSelectedGateway() backfround task started.", gatewayToReset.MACAddress ); }

                        isBusy = true;
                        var result = gatewayToReset.ResetGateway();
                        if (result)
                        {
                            LogAudit($"Reset gateway {gatewayToReset.MACAddress} at {gatewayToReset.IPAddress} of comport {gatewayToReset.ComPortNum}");
                        }
                        else
                        {
                            LogAudit($"Reset gateway {gatewayToReset.MACAddress} at {gatewayToReset.IPAddress} of comport {gatewayToReset.ComPortNum} failed.");
                        }

                        return result;
                    }, 0).ContinueWith(results =>
                      {
                          var error = results.Exception;
                          // As in removal, a faulted task counts as a failure, and Result is never
                          // read on it.
                          var succeeded = error == null && results.Result;
                          if (error != null && Log != null) { Log.ErrorFormat("ResetSelectedGateway Error: {0}", error); }
                          if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("MAC: {0} - ResetSelectedGateway() Task Result: {1}", gatewayToReset.MACAddress, succeeded); }

                          if (succeeded)
                          {
                              // A null lookup for the success text is turned into an empty string
                              // before it reaches the label.
                              UpdateStatusBar(statusStripAssignedGateways, lblStatusAssignedGateways, LanguageLoader.GetText("String_Gateway_reset_successfully") ?? "");
                          }
                          else
                          {
                              UpdateStatusBar(statusStripAssignedGateways, lblStatusAssignedGateways, LanguageLoader.GetText("WL_String_Gateway_Reset_Failed"));
                          }

                          UpdateStatusBar(statusStripAssignedGateways, lblProgressStatusAssignedGateway, gvAssignedGateways.Rows.Count > 0 ? LanguageLoader.GetText("String_Ready") : "");
                          UpdateStatusBar(statusStripAssignedGateways, toolStripProgressBarAssignedGateways, "100");
                          UpdateStatusBar(statusStripAssignedGateways, lblStatusTotalAssignedGatewaysCount, gvAssignedGateways.Rows.Count.ToString());
                          EnableToolStripControlsOnTabType(TabType.AssignedGateways);
                          EnableGatewayTab(true);

                          // isBusy is cleared on every path through the continuation, success or
                          // failure.
                          isBusy = false;

                          if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("ResetSelectedGateway() backfround task completed. MAC: {0}", (gatewayToReset == null) ? string.Empty : gatewayToReset.MACAddress ); }

                      }, TaskScheduler.FromCurrentSynchronizationContext());
                }
                catch (Exception ex)
                {
                    Log.ErrorFormat("ResetSelectedGateway Error: {0}", ex);
                }
            }

            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("ResetSelectedGateway() completed."); }
        }
        /// <summary>
        /// Replace or change password of the gateway
        /// </summary>
        private void toolStripButtonGatewaysReplace_Click(object sender, EventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("toolStripButtonGatewaysReplace_Click() started."); }
            // Assigned gateways and assigned expanders have their own replace paths. On any other
            // tab the button does nothing.
            if (tabGateways.SelectedTab == tpAssignedGateways)
            {
                ReplaceSelectedGateway();
            }
            else if (tabGateways.SelectedTab == tpAssignedExpanders)
            {
                ReplaceSelectedRepeater();
            }
            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("toolStripButtonGatewaysReplace_Click() completed."); }
        }

        /// <summary>
        /// Wrapper function to prepare to Replace the selected gateway
        /// </summary>
        private void ReplaceSelectedGateway()
        {
            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("ReplaceSelectedGateway() started."); }

            // The available gateways grid, counters and progress are reset, so the results of an
            // earlier discovery don't show up in the replace view.
            gvAvailableGateways.DataSource = null;
            UpdateStatusBar(statusStripAvailableGateways, lblStatusGatewaysFound, "0");
            UpdateStatusBar(statusStripAvailableGateways, lblProgressStatus, "--");
            UpdateStatusBar(statusStripAssignedGateways, toolStripProgressDiscoverGateways, "0");
            UpdateStatusBar(statusStripAvailableGateways, lblDiscoverStatus, "--");

            // The available gateways tab is added back only if it is missing, so it never appears
            // twice.
            if (!tabGateways.TabPages.Contains(tpAvailableGateways))
            {
                tabGateways.TabPages.Add(tpAvailableGateways);
            }
            tabGateways.SelectedTab = tpAvailableGateways;

            // A new task list is created on each call, while the discovered gateways collection is
            // created only when it doesn't exist yet.
            tasklist = new List<Task>();
            if (_discoveredgateways == null) { _discoveredgateways = new ThreadSafeGateways(); }

            // The local IP list is refilled by calling the drop-down handler directly, with null
            // sender and event arguments.
            cboLocalIP_DropDown(null, null);

            tpAvailableGateways.Text = LanguageLoader.GetText("String_Replace_Gateway");
            btnAddGateway.Text = LanguageLoader.GetText("String_Replace_Gateway");

            // isReplaceGateway must be set before DoSelectGateway runs, and
            // VisibleAvailableGatewayInnerControls reads it to leave the com port and workstation
            // controls alone.
            isReplaceGateway = true;
            DoSelectGateway(true);
            // GatewayToReplace is read after DoSelectGateway has run, so it holds whatever
            // _selectedgateway refers to at that moment. ReplaceGateway later uses it as the
            // source gateway.
            GatewayToReplace = _selectedgateway;

            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("ReplaceSelectedGateway() completed."); }
        }
        /// <summary>
        /// Wrapper function to Replace the selected gateway
        /// </summary>
        public void ReplaceGateway()
        {
            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("ReplaceGateway() started."); }

            try
            {

                // Nothing happens unless ReplaceSelectedGateway has set GatewayToReplace first.
                // _selectedgateway is then used as the target gateway.
                if (GatewayToReplace != null)
                {
                    var targetgateway = _selectedgateway;
                    if (targetgateway == null)
                    {
                        return;
                    }

                    //confirm before proceeding with replacing a Gateway using Cluster Database
                    var ret = MessageBox.Show( $"{LanguageLoader.GetText("WL_String_Sure_Want_To_Replace")} {targetgateway.MACAddress}",
                        LanguageLoader.GetText("String_Replace_Gateway"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        
                    // Declining the dialog leaves every control, flag and gateway as it was.
                    if (ret == DialogResult.Yes)
                    {
                        toolStripProgressDiscoverGateways.Style = ProgressBarStyle.Marquee;
                        EnableGatewayTab(false);
                        LoadComports(false);

                        var oldMacAddress = GatewayToReplace.MACAddress;

                        Task.Factory.StartNew(obj =>
                        {
                            // isBusy is set to true at the start, like remove and reset.
                            isBusy = true;

                            var result = GatewayResponse.TransactionFailed;

                            #region Configure Target with backup Gateway's settings.

                                // UpdateStatusBar is called from the worker thread here and
                                // reaches the label through the status strip's InvokeIfRequired.
                                UpdateStatusBar(statusStripAvailableGateways, lblDiscoverStatus,
                                    LanguageLoader.GetText("String_Replacing_Gateway") + GatewayToReplace.MACAddress +
                                    " " + LanguageLoader.GetText("String_please_wait") + "...");

                                //get gateway's configuration from database
                                targetgateway.Password = GatewayToReplace.Password;
                                // The old gateway's configuration is fetched before the old
                                // gateway is reset, so the target receives the settings the old
                                // gateway had.
                                var oldGatewayConfig = GatewayToReplace.GetGatewayConfig(true);
                                if (oldGatewayConfig.LockConfig != null)
                                {
                                    var helper = new GuiHelper();

                                    //set the defaults for the lock to cover in case there is no table on database for a lock
                                    foreach (var l in oldGatewayConfig.LockConfig)
                                    {
                                        //get panel device (lock or sounder) from database with lockId
                                        var pd = helper.GetPanelData(GatewayToReplace, ProtocolHelper.BytesToHexStr(l.LockId));

                                        // Every lock in the configuration ends with status
                                        // DONOTHING. Assigned number and type come from the panel
                                        // data row when one is found. Otherwise they are set to 0
                                        // and Regular.
                                        if (pd != null)
                                        {
                                            //get the lock's assigned number as a hex
                                            var lockNumber = Convert.ToInt32(pd["LockAssigned"]);
                                            // The number is converted to hex text and parsed back
                                            // as hex, which gives the same value. For example, 26
                                            // becomes "1A" and then 26 again. Convert.ToByte
                                            // throws OverflowException for values above 255, and
                                            // that faults the task.
                                            var hexNumber = Convert.ToByte(int.Parse(lockNumber.ToString("X"),
                                                NumberStyles.HexNumber));

                                            //set to default lock distribute status, set the assigned number and type from db data
                                            l.LockStatus = (byte)LockProximityStatus.DONOTHING;
                                            l.LockAssigned = hexNumber;
                                            l.LockType = Convert.ToByte(pd["LockType"]);
                                        }
                                        else
                                        {
                                            //no lock device data from database, use Lock Configuration config transfered from gateway
                                            l.LockStatus = (byte) LockProximityStatus.DONOTHING;
                                            l.LockAssigned = 0;
                                            l.LockType = (byte) DeviceType.Regular;
                                        } 
                                    }
                                }

                                // Reset Replaced Gateway
                                GatewayToReplace.SendConfigToGateway(GatewayToReplace.GetResetGatewayConfig());
  
                                //Send configuration to target gateway
                                result = targetgateway.SendConfigToGateway(oldGatewayConfig);

                            #endregion Configure Target with backup Gateway's settings.

                            // Both Success and SuccessNoChange count as success. Any other
                            // response skips the database update and leaves both gateway objects
                            // unchanged.
                            if (result == GatewayResponse.Success || result == GatewayResponse.SuccessNoChange)
                            {
                                var param = new QueryParamList();
                                // The com port row keeps the old gateway's cluster and com port
                                // number but gets the target's MAC and IP. The hardware is swapped
                                // in place of the old gateway.
                                param.AddParam("ZENMEZONo", DbType.Int32, GatewayToReplace.Cluster);
                                param.AddParam("ComPort", DbType.Int32, GatewayToReplace.ComPortNum);
                                param.AddParam("MACAddress", DbType.String, targetgateway.MACAddress);
                                param.AddParam("IPAddress", DbType.String, targetgateway.IPAddress);

                                //remove from database old gateway-related status and update comport with some info from target gateway
                                ClientData.UpdateComPort(param);
                                // The old gateway's status is deleted by its old MAC, before
                                // GatewayToReplace.MACAddress is overwritten further down.
                                ClientData.DeleteGatewayStatus(GatewayToReplace.MACAddress);

                                #region Gateway Firmware Download

                                // The firmware download runs only when the version string contains
                                // "3.". Its result is kept apart from the configuration result,
                                // so a failed download is only reported and logged.
                                if (targetgateway.FirmwareVersion.Contains("3."))
                                {
                                    //update firmware if gateway is tallatra 
                                    UpdateStatusBar(statusStripAvailableGateways, lblDiscoverStatus, LanguageLoader.GetText("String_Downloading_firmware") + " " + LanguageLoader.GetText("String_please_wait"));

                                    // The firmware result is kept apart from the result variable,
                                    // so a failed download doesn't change the outcome the
                                    // continuation sees.
                                    var firmwareResult = targetgateway.AutomaticGatewayFirmwareDownload();

                                    if (firmwareResult == GatewayResponse.Success || firmwareResult == GatewayResponse.SuccessNoChange)
                                    {
                                        var logMsg = $"{LanguageLoader.GetText("String_Tallatra_firmware_downloaded_Gateway")} {targetgateway.MACAddress}";

                                        LogAudit(logMsg);
                                        UpdateStatusBar(statusStripAvailableGateways, lblDiscoverStatus, logMsg);
                                    }
                                    else
                                    {
                                        var logMsg = $"{LanguageLoader.GetText("String_Unable_download_Tallatra_firmware_to_Gateway")} {targetgateway.MACAddress}";

                                        LogAudit(logMsg);
                                        UpdateStatusBar(statusStripAvailableGateways, lblDiscoverStatus, logMsg);
                                    }
                                }

                                #endregion

                                //update assinged gateway collection
                                GatewayToReplace.MACAddress = targetgateway.MACAddress;
                                // The object in the assigned collection takes the target's MAC and
                                // IP, so the existing entry now describes the new hardware, and
                                // the target inherits the com port number.
                                GatewayToReplace.IPAddress = targetgateway.IPAddress;
                                targetgateway.ComPortNum = GatewayToReplace.ComPortNum;
                          
                                // The status refresh is started only after the target has its com
                                // port number.
                                targetgateway.BackgroundUpdateGatewayStatus();
                            }

                            return result;
                        }, 0).ContinueWith(results =>
                        {
                            var error = results.Exception;
                            if (error != null && Log != null) { Log.ErrorFormat("ReplaceGateway() Error: {0}", error); }
                            // As in remove and reset, Result is checked only when the task did not
                            // fault.
                            if (error == null && (results.Result == GatewayResponse.Success || results.Result == GatewayResponse.SuccessNoChange))
                            {
                                // The target leaves the discovered list once it has replaced the
                                // old gateway.
                                _discoveredgateways.Remove(targetgateway);

                                // This one-second pause runs on the UI synchronization context, so
                                // the form doesn't respond while it lasts.
                                Thread.Sleep(1000);
                              
                                // By this point GatewayToReplace already carries the new MAC, so
                                // the old address captured before the task is used here.
                                LogAudit($"Replaced Gateway {oldMacAddress} with {targetgateway.MACAddress}");

                                UpdateStatusBar(statusStripAvailableGateways, lblDiscoverStatus,
                                LanguageLoader.GetText("WL_String_Gateway_Replaced"));
                            }
                            else
                            {

                                // On failure GatewayToReplace has not been updated, so its MAC is
                                // still the old gateway's address.
                                LogAudit($"Replace Gateway {_selectedgateway.MACAddress} with {GatewayToReplace.MACAddress} failed.");
                                UpdateStatusBar(statusStripAvailableGateways, lblDiscoverStatus,
                                LanguageLoader.GetText("WL_String_Gateway_NotReplaced"));
                            }

                            // Controls, status and the progress bar are restored and isBusy is
                            // cleared on both paths.
                            EnableToolStripControlsOnTabType(TabType.ReplaceGateways);
                            UpdateStatusBar(statusStripAvailableGateways, lblProgressStatus,
                                LanguageLoader.GetText("String_Ready"));
                            UpdateStatusBar(statusStripAssignedGateways, toolStripProgressDiscoverGateways, "100");
                            EnableGatewayTab(true);
                            
                            isBusy = false;
                            
                        }, TaskScheduler.FromCurrentSynchronizationContext());
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch covers the confirmation dialog and scheduling the task. Errors inside
                // the task reach the continuation as results.Exception instead.
                Log.ErrorFormat("ReplaceGateway() Error: {0}", ex);
            }

            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("ReplaceGateway() completed."); }
        }

        public int GetWorkstationNumber()
        {
            // The workstation number is looked up from the machine name through
            // ComServerBusinessLayer.
            return ComServerBusinessLayer.GetZenmezoNoFromUNC(Constants.MachineName);
        }

        /// <summary>
        /// This may be called from background tasks, since the change is made through the status
        /// strip's InvokeIfRequired.
        /// </summary>
        public void UpdateStatusBar(StatusStrip statusStrip, object objControl, string text)
        {
            try
            {
                statusStrip.InvokeIfRequired(p =>
                {
                    // The switch matches the exact runtime type name. Subclasses of these
                    // controls, and any other type, fall through to default and are left
                    // unchanged.
                    switch (objControl.GetType().Name)
                    {
                        case "ToolStripStatusLabel":
                            {
                                ((ToolStripStatusLabel)objControl).Text = text;
                                break;
                            }
                        case "ToolStripProgressBar":
                            {
                                var progress = (ToolStripProgressBar)objControl;
                                // Setting a value switches the bar to Blocks, which is how "100"
                                // ends a running marquee.
                                progress.Style = ProgressBarStyle.Blocks;
                                // The text has to be a whole number inside the bar's Minimum and
                                // Maximum. Otherwise the conversion or the assignment throws, and
                                // the exception is logged.
                                progress.Value = Convert.ToInt32(text);
                                break;
                            }
                        default:
                            break;
                    }
                });
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("UpdateStatusBar Error: {0}", ex);
            }
        }

        /// <summary>
        /// Get Network Interface IP
        /// </summary>
        private void cboLocalIP_DropDown(object sender, EventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("cboLocalIP_DropDown() started."); }

            // LoadNetworkIP clears the same list again, so both calls leave it empty before it is
            // refilled.
            cboLocalIP.Items.Clear();
            LoadNetworkIP(cboLocalIP.ComboBox);

            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("cboLocalIP_DropDown() completed."); }
        }

        /// <summary>
        /// Load Network Interfaces
        /// </summary>
        private void LoadNetworkIP(ComboBox pCboLocalIP, bool isNetworkSettings = false)
        {
            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("LoadNetworkIP() started."); }

            pCboLocalIP.Items.Clear();

            // A default active interface is set up before the available interfaces are listed,
            // when none has been set yet.
            if (LormerioUtil.ActiveInterface == null) { LormerioUtil.SetupDefaultActiveInterface(); }

            networks = LormerioUtil.GetAvailableInterfaces();
            // With no interfaces the method returns before DisplayMember, ValueMember and
            // SelectedIndex are set, so the combo stays empty with nothing selected.
            if (networks.Count() <= 0) { return; }

            foreach (var network in networks)
            {
                pCboLocalIP.Items.Add(new NetInterfaceClass
                {
                    IPAddress = LormerioUtil.GetIPAddressFromNetInterface(network),
                    NetInterface = network,
                });
            }

            pCboLocalIP.DisplayMember = "IPAddress";
            pCboLocalIP.ValueMember = "NetInterface";
            // Index 0 is valid here because the early return guarantees at least one item.
            pCboLocalIP.SelectedIndex = 0;

            if (_selectedgateway != null)
            {
                // If IndexOf finds no match it returns -1, and the selection stays on the first
                // item.
                pCboLocalIP.SelectedIndex = pCboLocalIP.Items.IndexOf(_selectedgateway.IPAddress) < 0 ? 0 : pCboLocalIP.Items.IndexOf(_selectedgateway.IPAddress);
            }

            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("LoadNetworkIP() completed."); }
        }
        /// <summary>
        /// Get Comports
        /// </summary>
        public void GetAvailableports(int cluster)
        {
            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("GetAvailableports(cluster: {0}) started.", cluster ); }

            // A null result leaves the com port list as it was. Otherwise the list is rebuilt from
            // the ComPort column of the first table.
            var comports = ClientData.GetUnAssignedComPorts(cluster);
            if (comports != null)
            {
                cboComports.Items.Clear();
                foreach (DataRow row in comports.Tables[0].Rows)
                {
                    cboComports.Items.Add(row["ComPort"].ToString());
                }
                // The first port is selected only when at least one exists, so an empty result
                // leaves SelectedIndex at -1.
                if (cboComports.Items.Count > 0)
                {
                    cboComports.SelectedIndex = 0;
                }
            }

            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("GetAvailableports(cluster: {0}) completed.", cluster ); }
        }

        private void cboWorkstations_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled) {Log.DebugFormat("cboWorkstations_SelectedIndexChanged() started."); }

            // With no selection (-1) the previous selectedworkstation is kept. The workstation
            // number is read from the first column of the selected DataRowView.
            if (cboWorkstations.SelectedIndex >= 0)
            {
                selectedworkstation = Convert.ToInt32(((DataRowView)cboWorkstations.SelectedItem).Row[0].ToString());
            }
            // Com ports are reloaded for the workstation that is now selected, but only while a
            // gateway is selected.
            LoadComports(true);

            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("cboWorkstations_SelectedIndexChanged() completed."); }
        }

        #region GateWay Helper

        public void EnableGatewayTab(bool isEnabled)
        {
            // The tab is enabled or disabled through InvokeIfRequired, so the remove, reset and
            // replace continuations and tasks can call this.
            tabGateways.InvokeIfRequired(c => { c.Enabled = isEnabled; });
        }

        public void VisibleAvailableGatewayInnerControls(bool enabled)
        {
            btnAddGateway.Visible = enabled;
            // In replace mode only the add button changes. The com port and workstation controls
            // keep their current visibility.
            if (!isReplaceGateway)
            {
                lblcomport.Visible = enabled;
                cboComports.Visible = enabled;
                lblWorkstation.Visible = enabled;
                cboWorkstations.Visible = enabled;
            }
        }

        public void VisibleAvailableExpanderInnerControls(bool enabled)
        {
        }

        public void VisibleAvailableLockInnerControls(bool enabled)
        {
        }

        private void ReleaseGatewayTab()
        {
            // The text from AfterCheckGatewayAvailabilityCompleted goes to the discover status
            // label, and the tab is enabled again.
            var result = AfterCheckGatewayAvailabilityCompleted();
            UpdateStatusBar(statusStripAvailableGateways, lblDiscoverStatus, result);
            EnableGatewayTab(true);
        }
        #endregion

        #region AvailableGateway

        private void MakeAvailableGatewaysView(DataGridView gv)
        {
            // Every column is hidden first, then four are shown with display order 0 to 3. Each of
            // the names used must exist as a column in the grid.
            HideAllColumns(gv);
            gv.Columns["MACAddress"].Visible = true;
            gv.Columns["MACAddress"].HeaderText = LanguageLoader.GetText("String_MACAddress");
            gv.Columns["MACAddress"].DisplayIndex = 0;

            gv.Columns["IPAddress"].Visible = true;
            gv.Columns["IPAddress"].HeaderText = LanguageLoader.GetText("String_IP_Address");
            gv.Columns["IPAddress"].DisplayIndex = 1;
          
            gv.Columns["FirmwareVersion"].Visible = true;
            gv.Columns["FirmwareVersion"].HeaderText = LanguageLoader.GetText("String_Firmware_Version");
            gv.Columns["FirmwareVersion"].DisplayIndex = 2;

            gv.Columns["GatewayStatus"].Visible = true;
            gv.Columns["GatewayStatus"].HeaderText = LanguageLoader.GetText("String_Gateway_Status");
            gv.Columns["GatewayStatus"].DisplayIndex = 3;
        }

        private bool SelectGateway(ThreadSafeGateways safegateways, string macaddress)
        {
            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("SelectGateway(macaddress: {0}) started.", macaddress ); }

            var selected = false;
            ThreadSafeGateway gateway = null;
            // The search is a linear scan with exact string equality. The first match is selected.
            // With no match the method returns false and leaves _selectedgateway as it was.
            for (int i = 0; i < safegateways.Count; i++)
            {
                gateway = safegateways[i];
                if (gateway.MACAddress == macaddress)
                {
                    SetSelectedGateway(gateway);
                    selected = true;
                    break;
                }
            }

            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("SelectGateway(macaddress:{0}) completed.", macaddress ); }
            return selected;
        }

        private void StopGatewayFromSendingEvents(ThreadSafeGateway selectedgateway)
        {
            try
            {
                if (selectedgateway != null)
                {
                    // Events are turned off only when they are still on and the assigned gateways
                    // tab is active. Otherwise the call does nothing.
                    if (!selectedgateway.IsEventTurnedOff)
                    {
                        if (tabGateways.SelectedTab == tpAssignedGateways)
                        {
                            selectedgateway.TurnOffOnEvents(true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This error is written only when debug logging is enabled.
                if (Log != null && Log.IsDebugEnabled) { Log.ErrorFormat("SelectGateway(StopGatewayFromSendingEvents:{0}) ", ex.Message); }
            }
        }

        private void SetSelectedGateway(ThreadSafeGateway selectedgateway)
        {
            if (_selectedgateway != null)
            {
                // The old gateway is unsubscribed before the new one is stored, so only the
                // current selection drives the handler. Passing null clears the selection and
                // leaves no subscription.
                _selectedgateway.PropertyChanged -= _selectedgateway_PropertyChanged;
            }

            _selectedgateway = selectedgateway;

            if (_selectedgateway != null)
            {
                _selectedgateway.PropertyChanged += _selectedgateway_PropertyChanged;
            }
        }

        private void _selectedgateway_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
          
            // The handler reads _selectedgateway, not sender, for both the log text and the row it
            // refreshes.
            var macAddress = _selectedgateway == null ? string.Empty : _selectedgateway.MACAddress;
          
            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("_selectedgateway_PropertyChanged(macaddress:{0}) started.", macAddress); }

            try
            {
                 // Any property change on the selected gateway refreshes its row in the assigned
                 // gateways grid. Errors are logged and not rethrown.
                 RefreshGridAssignedGateway(_selectedgateway);
             
            }
            catch (Exception ex)
            {

                if (Log != null) { Log.ErrorFormat("_selectedgateway_PropertyChanged(macaddress:{0}) Error: {1}", macAddress, ex); }

            }

            if (Log != null && Log.IsDebugEnabled) { Log.DebugFormat("_selectedgateway_PropertyChanged(macaddress:{0}) completed.", macAddress ); }
        }

        private void LoadWorkstations(bool bvisible)
        {
            // Workstations load only when a gateway is selected and bvisible is true. Otherwise
            // the call does nothing.
            if (_selectedgateway != null)
            {
                if (bvisible)
                {
                    GetAvailableWorkstations();
                }
            }
        }

        private void LoadComports(bool bvisible)
        {
            // Com ports load for selectedworkstation only when a gateway is selected and bvisible
            // is true. A false argument leaves the list unchanged.
            if (_selectedgateway != null)
            {
                if (bvisible)
                {
                    GetAvailableports(selectedworkstation);
                }
            }
        }


        #endregion
    }
    #endregion
}
