using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using System.Reflection;

namespace VelriRex.WirelessLocks.Gui
{
	public partial class WirelessLockConfiguration : Form, ISubscriber
	{
		#region Designer

		void menuExportGatewayList_Click(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();
				saveFileDialog1.FileName = "WLGateways.txt";
				saveFileDialog1.Filter = "Text Files|*.txt";
				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					String path = saveFileDialog1.FileName;
					String headerstr = "";
					headerstr = "CardAccess WIRELESS LOCK GATEWAYS LIST\r\n";
					headerstr = headerstr + "DATE : " + DateTime.Now.ToString() + "\r\n";
					headerstr = headerstr + "Name\tDeviceId\tAddress\tVersion\tStatus\tLocks\tRFChannel\tGroupNo\tRepeaterCount\r\n";
					headerstr = headerstr + "----\t--------\t-------\t-------\t------\t-----\t---------\t-------\t------------\r\n";
					foreach (DataGridViewRow item in gvAssignedGateways.Rows)
					{
						if (item.Cells["MACAddress"].Value.ToString() != string.Empty)
						{
							String Rowstr = "COM " + item.Cells["ComPortNum"].Value.ToString() + "\t"
									+ item.Cells["MACAddress"].Value.ToString() + "\t"
									+ item.Cells["IPAddress"].Value.ToString() + "\t"
									+ item.Cells["FirmwareVersion"].Value.ToString() + "\t"
									+ item.Cells["GatewayStatus"].Value.ToString() + "\t"
									+ item.Cells["LocksCount"].Value.ToString() + "\t"
									+ item.Cells["RFChannel"].Value.ToString() + "\t"
									+ item.Cells["GroupNoDisplay"].Value.ToString() + "\t"
									+ item.Cells["RepeaterCount"].Value.ToString();
							headerstr = headerstr + Rowstr + "\r\n";
						}

						ThreadSafeGateway gatewayObj = null;
						for (int i = 0; i < _assignedgateways.Count; i++)
						{
							if (_assignedgateways[i].MACAddress == item.Cells["MACAddress"].Value.ToString())
							{
								gatewayObj = _assignedgateways[i];
								break;
							}
						}

						if (gatewayObj != null)
						{
							foreach (ThreadSafeLock l in gatewayObj.Locks)
							{
								string lockrow = l.LockName + "\t" + l.LockId + "\t" + l.PanelNumber.ToString()
									+ "\t" + l.FirmwareVersionString + "\t" + l.LockStatusString + "\t" + l.RepeaterString + "\t"
									+ "\t" + "Tx-" + l.RawRSSIDisplayString
									+ "\t" + "Rx-" + l.RawReceivedRSSIDisplayString
									+ "\t" + "Volts : " + l.LockBattery;

								headerstr = headerstr + "\t" + lockrow + "\r\n";
							}
						}
					}

					using (StreamWriter outfile = new StreamWriter(path, false))
					{
						outfile.WriteLine(headerstr);
						outfile.Close();
					}

					MessageBox.Show("Gateways list export completed.", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		void toolStripButtonGatewaysConfigNetwork_Click(object sender, EventArgs e)
        {
			GatewayNetworkSetup d = new GatewayNetworkSetup(_selectedgateway);
			d.ShowDialog(this);
		}

		void menuSendDataToLock_Click(object sender, EventArgs e)
		{
			if (Log != null && Log.IsDebugEnabled)
			{
				Log.DebugFormat("menuSendDataToLock_Click() started.");
			}
			_selectedlock = GetSelectedLock();
			if (_selectedlock != null && MessageBox.Show("Do you want to send data to lock?", "CardAccess Wireless Lock", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				DoFullDownload(_selectedlock);
			}
			if (Log != null && Log.IsDebugEnabled)
			{
				Log.DebugFormat("menuSendDataToLock_Click() completed.");
			}
		}

		public void DoFullDownload(ThreadSafeLock l)
		{
			if (Log != null && Log.IsDebugEnabled)
			{
				Log.DebugFormat("DoFullDownload() started.");
			}
			if (l == null)
			{
				return;
			}
			ShowSocketData(l.ToString());
			toolStripProgressAssignedLocks.Style = ProgressBarStyle.Marquee;
			DisableAllToolStripControls(DeviceType.All);
			EnableGatewayTab(false);
			var downloadFirmwareTask = System.Threading.Tasks.Task.Factory.StartNew(() =>
			{
				isBusy = true;
				if (Log != null && Log.IsDebugEnabled)
				{
					Log.DebugFormat("DoFullDownload() downloadFirmwareTask started.");
				}
				UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, "Sending data to selected lock......" + l.LockId);
				return l.DoFullDownload();
			});

			downloadFirmwareTask.ContinueWith((results) =>
			{
				var response = results.Exception == null ? results.Result : Core.GatewayResponse.NotCompleted;
				if (response == Core.GatewayResponse.Success || response == Core.GatewayResponse.Completed)
				{
					UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, "Successfully sent data to selected lock");
				}
				else
				{
					if (response == Core.GatewayResponse.Timeout)
					{
						MessageBox.Show(Languages.LanguageLoader.GetText("String_Wireless_Lock") + " " + l.LockId + " " + Languages.LanguageLoader.GetText("WL_String_Lock_NotResponding"),
							"Lock Rediscover Needed", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
					}

					UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, "Data was not sent to selected lock!");
				}
				_selectedgateway.BackgroundUpdateGatewayStatus();
				UpdateStatusBar(statusStripAssignedLocks, toolStripProgressAssignedLocks, "100");
				EnableToolStripControlsOnTabType(TabType.AssignedGateways);
				EnableGatewayTab(true);

				if (Log != null && Log.IsDebugEnabled)
				{
					Log.DebugFormat("DoFullDownload() downloadFirmwareTask completed.");
				}
				isBusy = false;
			}, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

			if (Log != null && Log.IsDebugEnabled)
			{
				Log.DebugFormat("DoFullDownload() completed.");
			}
		}

		void menuSendFirmwareToLock_Click(object sender, EventArgs e)
        {
			if (Log != null && Log.IsDebugEnabled)
			{
				Log.DebugFormat("menuSendFirmwareToLock_Click() started.");
			}
			_selectedlock = GetSelectedLock();
			if (_selectedlock != null && MessageBox.Show(Languages.LanguageLoader.GetText("String_Do_you_want_to_download_firmware"), Languages.LanguageLoader.GetText("String_CardAccess_Wireless_Lock"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				FormMessage fw = new FormMessage();

				if (fw.ShowMessage(Languages.LanguageLoader.GetText("Wireless_String_SelectOption") + " : " + _selectedlock.LockTypeString,
					Languages.LanguageLoader.GetText("String_CardAccess_Wireless_Lock"),
					"") == DialogResult.OK)
				{
					if (fw.OptionStatus)
					{
						DownloadFirmware(_selectedlock, true);
					}
					else
					{
						DownloadFirmware(_selectedlock);
					}
				}
			}
			if (Log != null && Log.IsDebugEnabled)
			{
				Log.DebugFormat("menuSendFirmwareToLock_Click() completed.");
			}
		}

		private string SelectFirmwareFile()
		{
			string firmwareFile = null;
			string _curExecDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
			System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
			dialog.Filter = "Wireless Lock firmware files|*.bin";
			dialog.InitialDirectory = Path.Combine(_curExecDir, "Firmware");
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				firmwareFile = dialog.FileName;
			}
			return firmwareFile;
		}

		public void DownloadFirmware(ThreadSafeLock l, bool sendAllLockType = false, bool doDataDownload = false, bool allowSelectFile = false, string fileName = null)
		{
			if (Log != null && Log.IsDebugEnabled)
			{
				Log.DebugFormat("DownloadFirmware() started.");
			}
			if (l == null)
			{
				return;
			}

			if (l.LockType <= 0)
			{
				var rows = VelriRex.BL.ClientDataHandler.ClientData.GetPanelFromNumber(l.PanelNumber).Tables[0].Select();
				var lockrow = rows.FirstOrDefault();
				if (lockrow != null)
				{
					l.LockType = Telratix.Common.MiscUtils.CheckNull("LockType", lockrow) != null ? (byte)Convert.ToInt32(lockrow["LockType"]) : Byte.Parse("0");
				}
				if (l.LockType <= 0)
				{
					return;
				}

			}

			string firmwareFile = null;
			if (allowSelectFile == true)
			{
				firmwareFile = SelectFirmwareFile();
			}
			else if (!string.IsNullOrEmpty(fileName))
			{
				firmwareFile = l.GetLockFirmwareFile(fileName);
			}
			else
			{
				firmwareFile = l.GetLockFirmwareFile(null);
			}

			if (firmwareFile != null)
			{
				FirmwareType fwType = ProtocolHelper.GetFirmwareType(File.ReadAllBytes(firmwareFile));
				if (fwType != FirmwareType.TallatraLock)
				{
					MessageBox.Show(String.Format("{0} {1}", Languages.LanguageLoader.GetText("String_The_firmware_file_corrupted", true), firmwareFile), Languages.LanguageLoader.GetText("String_Download_Lock_Firmware"),
					MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return;
				}
			}
			else
			{
				if (l.LockType < 128 || l.LockType == 134)
				{
					if (l.LockType == 0)
					{
						MessageBox.Show(Languages.LanguageLoader.GetText("String_Cannot_send_firmware_to_lock") + l.LockId +
							Languages.LanguageLoader.GetText("String_because_it_is_not_responding"),
							Languages.LanguageLoader.GetText("String_Download_Lock_Firmware"),
							MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						return;
					}
					else
					{
						MessageBox.Show(Languages.LanguageLoader.GetText("String_Cannot_send_firmware"), Languages.LanguageLoader.GetText("String_Download_Lock_Firmware"),
							MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						return;
					}
				}
				else
				{
					MessageBox.Show(Languages.LanguageLoader.GetText("Lock_Fiv") + Environment.NewLine + Languages.LanguageLoader.GetText("String_Lock") + " " + l.LockId +
						Languages.LanguageLoader.GetText("String_has_invalid_lock_type"), Languages.LanguageLoader.GetText("String_Download_Lock_Firmware"),
					MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return;
				}
			}

			toolStripProgressAssignedLocks.Style = ProgressBarStyle.Marquee;
			DisableAllToolStripControls(DeviceType.All);
			EnableGatewayTab(false);
			var downloadFirmwareTask = System.Threading.Tasks.Task.Factory.StartNew(() =>
			{
				isBusy = true;
				if (Log != null && Log.IsDebugEnabled)
				{
					Log.DebugFormat("DownloadFirmware() downloadFirmwareTask started.");
				}
				string startTime = DateTime.Now.ToLongTimeString();
				UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, Languages.LanguageLoader.GetText("String_Downloading_firmware") +
					" " + l.LockId + " Start : " + startTime);

				GatewayResponse retVal = Core.GatewayResponse.NotCompleted;
				if (sendAllLockType == true)
				{
					retVal = l.DownloadLockFirmware(true, firmwareFile);
					CheckFrimwareDownloadFailedLocks(l);
					if (retVal == Core.GatewayResponse.Timeout && (DialogResult)Invoke(new Func<DialogResult>(() => MessageBox.Show(this, Languages.LanguageLoader.GetText("WL_String_LockStatus_Request"),
						Languages.LanguageLoader.GetText("String_CardAccess_Wireless_Configuration"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))) == DialogResult.Yes)
					{
						RequestLockStatus(l.Gateway);
					}
				}
				else
				{
					retVal = l.DownloadLockFirmware(false, firmwareFile);
				}

				if (retVal == Core.GatewayResponse.Success || retVal == Core.GatewayResponse.Completed)
				{
					UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, "Waiting for Locks Status Updated" +
						" Start : " + startTime + " End : " + DateTime.Now.ToLongTimeString());

					System.Threading.Thread.Sleep(5000);
					if (l.Gateway.RepeaterCount > 0)
					{
						if (sendAllLockType == true)
						{
							RequestLockStatus(l.Gateway);
						}
						else
						{
							_selectedgateway.SendSingleLockStatusUpdateRequest(true, l);
						}
					}
					else
					{
						RequestLockStatus(l.Gateway);
					}

					if (doDataDownload == true)
					{
						if (sendAllLockType == true)
						{
							DataDownloadAfterFirware(l);
						}
						else
						{
							l.DoFullDownload();
						}
					}
				}
				return retVal;

			});

			downloadFirmwareTask.ContinueWith((results) =>
			{
				var response = results.Exception == null ? results.Result : Core.GatewayResponse.NotCompleted;
				if (response == Core.GatewayResponse.Success || response == Core.GatewayResponse.Completed)
				{
					UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, Languages.LanguageLoader.GetText("String_Tallatra_Lock_Firmware_downloaded_successfully"));
				}
				else
				{
					if (response == Core.GatewayResponse.Timeout && sendAllLockType == false)
					{
						MessageBox.Show(this, Languages.LanguageLoader.GetText("String_Wireless_Lock") + " " + l.LockId + " " + Languages.LanguageLoader.GetText("WL_String_Lock_NotResponding"),
							Languages.LanguageLoader.GetText("WL_String_Lock_FirmwareNeeded"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					}

					if (sendAllLockType == true)
					{
						UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, Languages.LanguageLoader.GetText("WL_String_Firmware_Download_Partially"));
					}
					else
					{
						UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, Languages.LanguageLoader.GetText("String_Lock_Firmware_was_downloaded"));
					}
				}
				
				UpdateStatusBar(statusStripAssignedLocks, toolStripProgressAssignedLocks, "100");
				EnableToolStripControlsOnTabType(TabType.AssignedGateways);
				EnableGatewayTab(true);

				LogAudit(string.Format("Download firmware to Lock {0} at Gateway {1}", l.LockId, _selectedgateway.MACAddress));
				if (Log != null && Log.IsDebugEnabled)
				{
					Log.DebugFormat("DownloadFirmware() downloadFirmwareTask completed.");
				}
				isBusy = false;
			}, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
			if (Log != null && Log.IsDebugEnabled)
			{
				Log.DebugFormat("DownloadFirmware() completed.");
			}
		}

		private void DataDownloadAfterFirware(ThreadSafeLock l)
		{
			if (Log != null && Log.IsDebugEnabled)
			{
				Log.DebugFormat("DataDownloadAfterFirware() started.");
			}
			List<ThreadSafeLock> lockAll = l.Gateway.Locks.Where(p => p.LockType == l.LockType).ToList<ThreadSafeLock>();
			if (lockAll != null)
			{
				List<ThreadSafeLock> notdownloaded = null;
				List<ThreadSafeLock> downloadedLocks = _selectedgateway.Locks.Where(p => p.LockType == l.LockType && (p.LockStatus == (byte)LockStatus.DownLoadSuccess || p.LockStatus == (byte)LockStatus.DownloadCompleted)).ToList<ThreadSafeLock>();
				

				if (downloadedLocks != null)
				{
					notdownloaded = lockAll.Except(downloadedLocks).ToList<ThreadSafeLock>();
				}
				else
				{
					notdownloaded = lockAll;
				}

				if (notdownloaded != null)
				{
					string faildLock = string.Empty;
					foreach (ThreadSafeLock p in notdownloaded)
					{
						GatewayResponse retVal = Core.GatewayResponse.NotCompleted;
						retVal = p.DoFullDownload();
						if (retVal != GatewayResponse.Success && retVal != GatewayResponse.Completed)
						{
							faildLock = faildLock + Environment.NewLine + string.Format("- {0} ( {1} )", p.LockId, p.LockStatusString);
						}
					}
					if (!String.IsNullOrEmpty(faildLock))
					{
						Invoke((MethodInvoker)(() => MessageBox.Show(this, string.Format("{0} {1}", Languages.LanguageLoader.GetText("Zenmezo_DataDownload"), Languages.LanguageLoader.GetText("NI_String_Failed")) + faildLock,
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information)));
					}
				}
			}
			if (Log != null && Log.IsDebugEnabled)
			{
				Log.DebugFormat("DataDownloadAfterFirware() completed.");
			}
		}

		private void CheckFrimwareDownloadFailedLocks(ThreadSafeLock l)
		{
			StopGatewayFromSendingEvents(_selectedgateway);
			_selectedgateway.RefreshGatewayStatus(true);
			var downloadfailed = _selectedgateway.Locks.Where(p => p.LockType == l.LockType && !(p.LockStatus == (byte)LockStatus.DownLoadSuccess ||
								p.LockStatus == (byte)LockStatus.DownloadCompleted));
			if (downloadfailed.Count() > 0)
			{
				string faildLock = Environment.NewLine;
				foreach (ThreadSafeLock p in downloadfailed)
				{
					faildLock = faildLock + string.Format("- {0} ( {1} )", p.LockId, p.LockStatusString) + Environment.NewLine;
				}
				Invoke((MethodInvoker)(() => MessageBox.Show(this, Languages.LanguageLoader.GetText("WL_String_Firmware_Download_Failed") + faildLock, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning)));
			}
		}

		void menuSetClockOnAllLocks_Click(object sender, EventArgs e)
		{
			if (_selectedgateway == null)
			{
				return;
			}
			if (Log != null && Log.IsDebugEnabled)
			{
				Log.DebugFormat("menuSetClockOnAllLocks_Click() started.");
			}
			toolStripProgressAssignedLocks.Style = ProgressBarStyle.Marquee;
			DisableAllToolStripControls(DeviceType.All);
			EnableGatewayTab(false);
			var downloadFirmwareTask = System.Threading.Tasks.Task.Factory.StartNew(() =>
			{
				isBusy = true;
				if (Log != null && Log.IsDebugEnabled)
				{
					Log.DebugFormat("menuSetClockOnAllLocks_Click() downloadFirmwareTask started.");
				}
				UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, "Updating clock on all locks....");
				return _selectedgateway.SetClockOnLocksFromGui(Convert.ToBoolean(VelriRex.BL.ClientDataHandler.ClientData.UseHostTz()));
			});
			downloadFirmwareTask.ContinueWith((results) =>
			{
				GatewayResponse retValue = results.Exception == null ? results.Result : GatewayResponse.NotCompleted;
				switch (retValue)
				{
					case GatewayResponse.Success:
						{
							var notResponding = Environment.NewLine + "NOTE : If lock(s) do not respond, It's clock will not be updated.";
							UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, "Clock update command has been queued for the selected Gateway." + notResponding);
							break;
						}
					case GatewayResponse.Completed:
						{
							UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, "Clock updated successfully");
							break;
						}
					case GatewayResponse.BadCommand:
					case GatewayResponse.Busy:
					case GatewayResponse.NotCompleted:
					case GatewayResponse.Timeout:
					case GatewayResponse.WaitingForDataCollection:
						{
							UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, "Failed to update clock!");
							break;
						}
				}
				UpdateStatusBar(statusStripAssignedLocks, toolStripProgressAssignedLocks, "100");
				EnableToolStripControlsOnTabType(TabType.AssignedGateways);
				EnableGatewayTab(true);
				if (Log != null && Log.IsDebugEnabled)
				{
					Log.DebugFormat("menuSetClockOnAllLocks_Click() downloadFirmwareTask completed.");
				}
				isBusy = false;
			}, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

			if (Log != null && Log.IsDebugEnabled)
			{
				Log.DebugFormat("menuSetClockOnAllLocks_Click() completed.");
			}
		}

		private ThreadSafeLock GetSelectedLock()
		{
			if (Log != null && Log.IsDebugEnabled)
			{
				Log.DebugFormat("GetSelectedLock() started.");
			}
			ThreadSafeLock l = null;
			if (gvAssignedLocks.SelectedRows.Count > 0)
			{
				l = _selectedgateway.Locks.FirstOrDefault(t => t.LockId == gvAssignedLocks.SelectedRows[0].Cells["LockId"].Value.ToString());
			}
			if (Log != null && Log.IsDebugEnabled)
			{
				Log.DebugFormat("GetSelectedLock() completed.");
			}
			return l;
		}
		#endregion
	}
}
