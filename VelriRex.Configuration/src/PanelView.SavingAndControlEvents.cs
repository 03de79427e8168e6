using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Messaging;

using Telratix.Common;


namespace VelriRex.Configuration
{
	public partial class PanelView :PluginGridTabBase {
		private bool RefreshComPortLookup { get; set; }
		private int RefreshComPortLookupZenmezoNo { get; set; }
		private int _prevPanelType = 0;

		protected override bool SaveChanges() {
			bool saved = false;

			// Only SDC AES128 panels may be assigned to an AES128 COM port.
			int securityType = 0;
			
			ClientData.AutoCreateDevice();
			// The port's securityType is read before any other check, because an AES128 port
			// rejects every panel type except PNL_SDC_AES128. When no com row matches,
			// securityType stays 0 and the port is treated as unsecured.
			DataSet ds = ClientData.SqlQuery(string.Format("select securityType from com where comPort ={0} and ZENMEZONo ={1}", Convert.ToInt32(cboComPort.Value), Convert.ToInt32(cboStationName.Value)));
			if (ds.GotData()) {
				securityType = ds.Tables[0].Rows[0].CheckIntNull("securityType");
				if (securityType != 0) {// this is an AES128 port, only SDC panels allowed
					if (Convert.ToInt32(cboPanelType.Value) != (int)PanelDefinitions.PNL_SDC_AES128) {
						PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_COMPortAES128PanelMustBeSDC"), _guiAppTitle); // assign SDC panels to AES128 ports
						return false;
					}
				}
			}

			// continue if data binding is ok
			if (bc != null && bc.BusinessLayerOk) {
				// Warn when the linked panel of an existing panel is changed
				if (!AddingNew && bc.WriteData.Data.Tables["Panel"].Rows[0]["TelratixPanel", DataRowVersion.Original].NullableIntToInt() != 0) {
					if (bc.WriteData.Data.Tables["Panel"].Rows[0]["TelratixPanel", DataRowVersion.Original].NullableIntToInt() != cboTelratixPanelLink.Value.NullableIntToInt()) {
						if (PluginBase.ShowWarning(LanguageLoader.GetText("PanelView_TelratixChangeWarning")) == DialogResult.Cancel) {
							return false;
						}
					}
				}
				// Check if this panel number and address was not taken by another panel already
				if (CheckPanelByAddressComZenmezo(Convert.ToInt32(sePanelNumber.Value), Convert.ToInt32(sePanelAddr.Value), Convert.ToInt32(cboComPort.Value), Convert.ToInt32(cboStationName.Value))) {
					PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_PanelAddressDuplicated"), _guiAppTitle);
					return saved;
				}

				// Focus is moved off the spin editor that has it so that its BeforeExitEditMode
				// fires and commits the typed value before validation. Each of these three editors
				// also sets initParamschanged.
				if (seMaxAccessGroups.Focused) {
					seTimeSchedBlocks.Focus();
				}
				else if (seTimeSchedBlocks.Focused) {
					seMaxAccessGroups.Focus();
				}
				else if (seTransBuffSize.Focused) {
					seMaxAccessGroups.Focus();
				}
				// Pending grid edits are pushed into the bound row so that IsValid and the save
				// see the priorities as they are shown.
				grdPriorities.UpdateData();
				if (IsValid(bc)) {
					// ****** NEW PARAMETERS FOR LOCK ******
					if (isLock) {
						int lockUpdScheduleVal = 0;
						if (rbRealTime.Checked) lockUpdScheduleVal = 1;
						// The current value is compared with the radio choice before it is
						// overwritten. A change to LockUpdateSchedule is announced like an INIT
						// parameters change. The values are 0 = not real time and 1 = real time.
						if (bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LockUpdateSchedule"].NullableIntToInt() != lockUpdScheduleVal) {
							// if changed this will do the same thing as INIT Parameters
							PluginBase.ShowInformationMessage(LanguageLoader.GetText("PanelView_InitParams"), _guiAppTitle);
						}
						bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LockUpdateSchedule"] = lockUpdScheduleVal;
						int retrievalScheduleVal = 0;
						// RetrievalSchedule values are 0 = none checked, 1 = daily, 2 = weekly and
						// 3 = on demand, taken in that order.
						if (rbDaily.Checked) retrievalScheduleVal = 1;
						else if (rbWeekly.Checked) retrievalScheduleVal = 2;
						else if (rbOnDemand.Checked) retrievalScheduleVal = 3;
						bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RetrievalSchedule"] = retrievalScheduleVal;
					}


					EndEdit();
					//Validate Panel Number uniqueness
					if (AddingNew && ClientData.PanelExists(Convert.ToInt32(sePanelNumber.Value))) {
						int freePanelNumber = GetNextAviPanelNumber();
						PluginBase.ShowMessage(LanguageLoader.GetText("PanelView_PanelExists") + " : " + freePanelNumber.ToString());
						sePanelNumber.Value = freePanelNumber;
						// When adding, a panel number already in use is replaced by the next free
						// one and the save is abandoned. saved stays false, so the user must save
						// again after seeing the new number.
						sePanelNumber.Focus();
					}
					//Show warning if more than four holiday calendars are assigned to the panel
					else if (CheckHolidaysAssignedCount()) return false;
					else {
						// 5/18/17 Check for Aperio Lock type.
						bool aperioPanel = cboPanelType.Value.NullableIntToInt() == (int)PanelDefinitions.PNL_IS2150 || cboPanelType.Value.NullableIntToInt() == (int)PanelDefinitions.PNL_NCOMPACT;
						// AperioType and EnableAperio are both derived from the panel type on
						// every save, so the checkbox value the user sees is overwritten here.
						bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["AperioType"] = aperioPanel ? true : false;

						// 9/21/17 Sync Aperio param with new Aperio checkbox
						bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["EnableAperio"] = aperioPanel ? true : false;

						// 9/29/17 Disable OSDP reader clock for Aperio panels.
						if (aperioPanel) bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["OSDPReaderClock"] = false;

						// COULD SEND INITS TO PANEL - COMPARE BEFORE AND AFTER							
						bool before = MiscUtils.CheckNullBoolean("RemoteDevice", bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0], DataRowVersion.Original);
						bool after = MiscUtils.CheckBooleanNull("RemoteDevice", bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]);
						bool aperioParamChanged = false;
						bool isclockParamChanged = false;
						// initParamschanged is also set by the edit-mode handlers and the holiday
						// and cabinet-lock handlers. It is ORed here so that those earlier flags
						// are not lost when RemoteDevice is unchanged.
						initParamschanged = before != after || initParamschanged;

						if (!AddingNew) {
							// Check if Aperio parameter changed.
							DataRow dr = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
							bool before1 = MiscUtils.CheckNullBoolean("EnableAperio", dr, DataRowVersion.Original);
							bool after1 = MiscUtils.CheckBooleanNull("EnableAperio", dr);
							aperioParamChanged = (before1 != after1);
						}

						// 10/3/17 CheckClockparams
						if (initParamschanged == false) {
							before = MiscUtils.CheckNullBoolean("OSDPReaderClock", bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0], DataRowVersion.Original);
							after = MiscUtils.CheckBooleanNull("OSDPReaderClock", bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]);
							initParamschanged = before != after;
							isclockParamChanged = before != after;
						}

						if (initParamschanged && !AddingNew) {
							// 9/21/17 Aperio lock changed.  Send complete firmware.
							if ((Convert.ToInt32(cboPanelType.Value) == (int)PanelDefinitions.PNL_SDC_AES128
								|| Convert.ToInt32(cboPanelType.Value) == (int)PanelDefinitions.PNL_NCOMPACT) && isclockParamChanged) {
								PluginBase.ShowInformationMessage(LanguageLoader.GetText("PanelView_SDCFirmwareDownload"), _guiAppTitle);
							}
							else {
								PluginBase.ShowInformationMessage(LanguageLoader.GetText("PanelView_InitParams"), _guiAppTitle);
							}

							// The flag is cleared after the message for an existing panel so that
							// the next save does not repeat it. For a new panel it stays set,
							// because the AddingNew branch below reads it.
							initParamschanged = false;
						}

						// 10/3/17
						if (initParamschanged && AddingNew)
						{
							// 9/21/17 Send firmware message if changing Lock type to Aperio
							if (Convert.ToInt32(cboPanelType.Value) == (int)PanelDefinitions.PNL_IS2150
								&& isclockParamChanged) {
								PluginBase.ShowInformationMessage(LanguageLoader.GetText("PanelView_FullDownload"), _guiAppTitle);
							}

							// 5/18/2017 If Aperio module changed send firware.
							if (Convert.ToInt32(cboPanelType.Value) == (int)PanelDefinitions.PNL_NCOMPACT
								&& isclockParamChanged)
							{
								PluginBase.ShowInformationMessage(LanguageLoader.GetText("PanelView_SDCFirmwareDownload"), _guiAppTitle);
							}
						}



						// Check if client wants to create the device upon panel creation (NOTE: Device creation was moved after EndEdit to avoid an exception mid operation.
						if (AddingNew && ClientData.AutoCreateDevice() && securityType == 0) {
							// On a new panel with auto device creation and a non-AES128 port,
							// PanelType is saved as -1 and the real type is held in
							// _prevPanelType. Anything that reads PanelType after this point and
							// before the device is created sees -1, not the chosen type.
							_prevPanelType = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0].CheckIntNull("PanelType"); // we need to keep previous panel type and no set it to panel type negative one.
							bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PanelType"] = -1;
						}

						bool isStationChanged = false;
						// Only rows in the Modified state are checked, so a new panel never
						// reports a polling-station change. Rows whose ZENMEZONo cannot be converted
						// are skipped by the empty catch.
						foreach (DataRow dr in bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows)
						{
							try
							{
								if (dr.RowState == System.Data.DataRowState.Modified && station != Convert.ToInt32(dr["ZENMEZONo", System.Data.DataRowVersion.Default]))
								{
									isStationChanged = true;
									break;
								}
							}
							catch (Exception)
							{
							}
						}
						if (isStationChanged)
						{
							PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_PollingStationChanged"), _guiAppTitle);

							// station is updated so that the next save compares against the
							// station just saved.
							station = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ZENMEZONo"]);
						}


						//Save panel.
						saved = base.SaveChanges();

						if (saved) {

							//Remove AccessGroups assigned to make panel card reader as elevator reader.
							if (this.chkUsingElevatorReaders.Checked == false) {

								//Remove all Elevator access groups assigned to this panel.
								int pnlNo = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PnlNo"]);
								string result = string.Empty;
								ClientData.DeleteElevatorAccessGroups(pnlNo, ref result);
							}


							// 5/24/17 Perform panel download if Aperio module lock assignment is changed.  Modem setting copy to Aperio module does not trigger this download
							if (cboTelratixPanelLink.Visible && Convert.ToInt32(cboTelratixPanelLink.Value) != origTELRATIXPanel) {
								ClientData.PanelDownload(Convert.ToInt32(sePanelNumber.Value),
														   this.txtDeviceName.Text,
														   PanelDownloadType.AperioLOCK,
														   0,
														   true);


							}


							bool enabled = MiscUtils.CheckBooleanNull("Enabled", bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]);
							if (enabled)
							{
								// 5/18/17 If Aperio module changed send firware.
								if ((aperioPanel && AddingNew) || aperioParamChanged) {
									PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Firmware_Download_Background"), _guiAppTitle);
									ClientData.PanelDownload(Convert.ToInt32(sePanelNumber.Value),
															 this.txtDeviceName.Text,
															 PanelDownloadType.Firmware,
															 0,
															 true);
								}
							}
						}
					}
				}
			}
			return saved;
		}

		protected override Guid CreateNewDevice()
		{
			ReadOnlyControls(false);
			string errMSG = null;

			//2014-11-26 - Making sure ZENMEZONo and ComPort are set...
			//Either from tlbDevice or from user selection on devicelist
			bc = ClientData.AddNewPanel(ZENMEZONo, ComPort, ref errMSG, DelayedLookups);

			Guid ret;

			if (string.IsNullOrEmpty(errMSG)) {
				AddingNew = true;
				ret = Guid.NewGuid();
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = ret;
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Enabled"] = true;
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Node"] = 0;
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["CurrentPwd"] = 0;
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MaxEvt"] = 500;
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["NoPolling"] = false;
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PanelType"] = (int)PanelDefinitions.PNL_CA16;
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespOffOnLine"] = false;
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespDownloads"] = false;
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespACPowerFail"] = false;
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespModemActivity"] = false;
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["EleControlType"] = (int) ElevatorControlPanelType.None;
				// PnlFName and PnlValue are parallel arrays, so PnlValue must have at least as
				// many entries as PnlFName.
				for (int i = 0; i < PnlFName.Length; i++) {
					bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][PnlFName[i]] = PnlValue[i];
				}
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ZoneId"] = 0;
				int zenmezoNo = 0;
				// present in RestoreDevice as well
				if (bc.StaticData.Data.Tables.Contains("mcomlookup1") && bc.StaticData.Data.Tables["mcomlookup1"].Rows.Count > 0) {
					zenmezoNo = bc.StaticData.Data.Tables["mcomlookup1"].Rows[0]["ValueMember"].NullableIntToInt();
				}
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ZENMEZONo"] = zenmezoNo;
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ComPort"] = 1;
				ComPort = 1;
			}
			else {
				ret = Guid.Empty;
				PluginBase.ShowMessage(errMSG);
			}
			return ret;
		}

		protected void RefreshComPortLookupTable(string pComPortLookupTable, string pComPortLookupQuery) {
			DataSet comds = ClientData.GetResultSet(pComPortLookupQuery);
			if(comds.GotData()) {
				// The lookup table is cleared and refilled only when the query returns data. An
				// empty result leaves the old rows in place.
				bc.StaticData.Data.Tables[pComPortLookupTable].Clear();
				bc.StaticData.Data.Tables[pComPortLookupTable].Merge(comds.Tables[0]);
			}
		}

		/// <summary>
		/// Returns true when more than four holidays would be assigned after this save. It starts
		/// from the stored per-calendar counts, takes one away for the old DefaultCalendar
		/// (removing the row when it reaches 0), and adds one for the new calendar. For example, 4
		/// calendars with the old count at 1 and a new unseen calendar gives 4 - 1 + 1 = 4, which
		/// is allowed. Any exception is shown and returns false, so the save then goes on.
		/// </summary>
		private bool CheckHolidaysAssignedCount()
		{
			bool ret = false;
			try
			{
				QueryParamList queryParams = new QueryParamList();
				queryParams.AddParam("pPanelNo", DbType.Int32, PnlNo);

				DataSet holidaysAssinged = ClientData.GetResultSet("GetAssingedHolidays", queryParams);

				if (holidaysAssinged.GotData())
				{
					int oldHolidayId = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["DefaultCalendar", DataRowVersion.Original]);
					// An id of 0 or less means no calendar, so it is neither taken away nor added.
					if (oldHolidayId > 0)
					{
						DataRow[] rows = holidaysAssinged.Tables[0].Select("Holiday=" + oldHolidayId);

						if (rows != null && rows.Length > 0)
						{
							if (rows[0].CheckIntNull("CntHolidayAssigned") > 0) rows[0]["CntHolidayAssigned"] = rows[0].CheckIntNull("CntHolidayAssigned") - 1;

							if (rows[0].CheckIntNull("CntHolidayAssigned") == 0) holidaysAssinged.Tables[0].Rows.Remove(rows[0]);
						}
					}

					int newHolidayId = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["DefaultCalendar", DataRowVersion.Current]);
					if (newHolidayId > 0)
					{
						DataRow[] rows = holidaysAssinged.Tables[0].Select("Holiday=" + newHolidayId);

						if (rows != null && rows.Length > 0)
						{
							rows[0]["CntHolidayAssigned"] = rows[0].CheckIntNull("CntHolidayAssigned") + 1;
						}
						else
						{
							DataRow nRw = holidaysAssinged.Tables[0].NewRow();
							nRw["PnlNo"] = PnlNo;
							nRw["Holiday"] = newHolidayId;
							nRw["CntHolidayAssigned"] = 1;
							holidaysAssinged.Tables[0].Rows.Add(nRw);
						}
					}

					// This counts distinct calendar rows, not the sum of CntHolidayAssigned.
					if (holidaysAssinged.Tables[0].Rows.Count > 4)
					{
						ret = true;
						PluginBase.ShowMessage(LanguageLoader.GetText("PersonnelView_Hol_Confi_More_Then"));
					}
				}
			}
			catch (Exception e)
			{
				ret = false;
				PluginBase.ShowMessage(e.Message);
			}
			return ret;
		}

		protected override Control ControlToFocus {
			get { return seMaxAccessGroups; }
		}

		protected override void RefreshLookups(string table) {
			if (string.Compare("comlookup", table, true).Equals(0) && ClientData.GetResultSet("comlookup").GotTable()) {
                string comportLookupTable = GetComportLookupTable;
                // Removing the cached table and calling StationChanged makes the port lookup
                // rebuild from the refreshed comlookup data.
                if(!string.IsNullOrEmpty(comportLookupTable) && bc.StaticData.Data.Tables[comportLookupTable] != null) {
					bc.StaticData.Data.Tables.Remove(comportLookupTable);
					StationChanged();
				}
			}
		}

		private void alertSubscriber_DataEvent(object sender, DataEventArgs sde) {
			// get message for Low battery on lock
			try {
				if (sde != null && sde.DataPacket != null && sde.DataPacket.DataObject != null) {
					caCodedMessageData alert = sde.DataPacket.DataObject as caCodedMessageData;

					if (alert != null) {
						switch (alert.CodedMessageId) {
							// Message 301 carries a lock battery reading. CommandText is the lock
							// id and CodedMessageStr is the voltage. Other ids are ignored, and
							// exceptions are swallowed so the subscriber thread is not stopped.
							case 301:
								UpdateLockBatteryLevel(sde.DataPacket.CommandText, alert.CodedMessageStr);
								break;
						}
					}
				}
			}
			catch (Exception) {
			}
		}

		private void alertSubscriber_DisconnectEvent(object sender, EventArgs e) {
			if (AlertObject != null) AlertObject.Active = false;
		}

		private void UpdateLockBatteryLevel(string lockId, string batteryVolt) {
			if (_lockId == lockId && !AddingNew) {
				// The event arrives off the UI thread, so the label is updated through Invoke.
				this.lblBatteryLevel.Invoke(new System.Action(() => {
					this.lblBatteryLevel.Text = string.Format("{0}: {1} v", LanguageLoader.GetText("String_BatteryLevel"), batteryVolt);
				}));
			}
		}

		private void grdPriorities_KeyDown(object sender, KeyEventArgs e) {
			// Only keys that IsNumericKey accepts reach the priorities grid.
			e.SuppressKeyPress = !e.KeyValue.IsNumericKey(e.KeyCode);
		}

		private void seTransBuffSize_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e) {
			initParamschanged = true;
			// show warning message on changing this parameter: it can affect network loading
			if (!transBuffSizeWarned && Convert.ToInt32(seTransBuffSize.Value) > 1000) {
				transBuffSizeWarned = true; // show message only once
				PluginBase.ShowWarning(LanguageLoader.GetText("PanelView_BufferSizeChange"));
			}
		}

		private void seTimeSchedBlocks_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e) {
			initParamschanged = true;
		}

		private void seMaxAccessGroups_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e) {
			initParamschanged = true;
		}

		private void cboStationName_ValueChanged(object sender, EventArgs e) {
			if (!InLoadingData && !ClosingForm() && cboStationName.Value != null) {
				if (AddingNew) {
					StationChanged(cboStationName.Value.ToString(), 1);
					// When the current COM port is not offered for the new station, the first
					// offered port is used and written to the row along with the new ZENMEZONo. The
					// combo is set only when its value differs, to avoid a redundant ValueChanged.
					if (bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0) {
						int oldCom = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0].CheckIntNull("ComPort");
						station = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0].CheckIntNull("ZENMEZONo");
						bool found = false;
						DataSet dsDataSource = null;
						DataTable dttDataSource = null;

						dsDataSource = cboComPort.DataSource as DataSet;

						if (dsDataSource != null)
                        {
							dttDataSource = dsDataSource.Tables[cboComPort.DataMember];
						}
						else
                        {
							// When the data source is neither a DataSet nor a DataView, the cast
							// gives null and ToTable throws.
							dttDataSource = (cboComPort.DataSource as DataView).ToTable();
						}

						if (dttDataSource != null)
						{
							foreach (DataRow dr in dttDataSource.Rows)
							{
								if (Convert.ToInt32(dr["ValueMember"]).Equals(oldCom))
								{
									found = true;
									break;
								}
							}

							if (!found && dttDataSource != null && dttDataSource.Rows.Count > 0)
							{
								oldCom = Convert.ToInt32(dttDataSource.Rows[0]["ValueMember"]);//Changed to ValueMember from DisplayMember due to performance imporvements required.
								bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ZENMEZONo"] = Convert.ToInt32(cboStationName.Value);
								bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ComPort"] = oldCom;
							}
							if (cboComPort.Value == null || Convert.ToInt32(cboComPort.Value) != oldCom)
								cboComPort.Value = oldCom;
						}
					}
				}
				// consequent merges will be responsible for removing stale rows from static table
				else if (bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0) {
					int com = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0].CheckIntNull("ComPort");
					station = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0].CheckIntNull("ZENMEZONo");
					StationChanged(cboStationName.Value.ToString(), com);
				}
			}
		}

		private void cboTelratixPanelLink_AfterCloseUp(object sender, EventArgs e) {
			this.SelectNextControl(this.ActiveControl, true, true, true, true);
		}

		private void cboDeviceHolidayCalendar_ValueChanged(object sender, EventArgs e) {
			initParamschanged = true;
		}

		private void chkCabinetLock_AfterCheckStateChanged(object sender, EventArgs e) {
			initParamschanged = true;
			int ptype = Convert.ToInt32(cboPanelType.Value);
			if (!chkCabinetLock.Checked) // reverse the panel selection
			{
				// Unchecking cabinet lock maps each cabinet-elevator panel type to its plain
				// elevator type. Checking it leaves the type unchanged.
				if (ptype == (int)PanelDefinitions.PNL_SDC_CABELEV) cboPanelType.Value = (int)PanelDefinitions.PNL_SDC_ELEV;
				else if (ptype == (int)PanelDefinitions.PNL_EH400_4RDR_CABELEV) cboPanelType.Value = (int)PanelDefinitions.PNL_EH400_4RDR_ELEV; //15,14
				else if (ptype == (int)PanelDefinitions.PNL_4RDR_CABELEV) cboPanelType.Value = (int)PanelDefinitions.PNL_4RDR_ELEV; //16,13
			}
		}

		private void gboInitializationParameters_Click(object sender, EventArgs e) {

		}

		private void UpdateLockBatteryStatus() {
			DataSet ds = null;
			if (isLock) {
				ds = ClientData.GetLockWithStatusByComNo(ZENMEZONo, ComPort);
				if (ds.GotData()) {
					try {
						DataRow[] rslt = ds.Tables[0].Select("PnlRef = " + pnlNo);
						if (rslt != null && rslt.Length > 0) {
							DataRow dr = rslt[0];
							// Network panel entries have no battery, so the label is blanked. An
							// empty Battery value shows as 0.
							if (dr["LockType"].ToString() == "CNetPanel" || dr["LockType"].ToString() == "NetPanel") {
								lblBatteryLevel.Text = "";
							}
							else {
								lblBatteryLevel.Text = string.Format("{0}: {1} Volts", LanguageLoader.GetText("String_BatteryLevel"), string.IsNullOrEmpty(MiscUtils.CheckNull("Battery", dr)) ? "0" : MiscUtils.CheckNull("Battery", dr));
							}
						}
					}
					catch {
						// can throw an exception if the panel the form is displaying is not in the dataset for some reason
					}
				}
			}
		}

		private void lblPanelStatus_MouseEnter(object sender, EventArgs e) {
			string strLabelContents = string.Empty;
			DataSet ds = null;

			// if the panel is a wireless lock
			if (isLock) {
				ds = ClientData.GetLockWithStatusByComNo(ZENMEZONo, ComPort);
				if (ds.GotData()) {
					try {
						DataRow[] rslt = ds.Tables[0].Select("PnlRef = " + pnlNo);
						if (rslt != null && rslt.Length > 0) {
							DataRow dr = rslt[0];
							if (dr["LockType"].ToString() == "CNetPanel" || dr["LockType"].ToString() == "NetPanel") {
								strLabelContents = string.Format(LanguageLoader.GetText("String_Firmware_Version") + ": {0}, TxRSSI: {1}, RxRSSI: {2}, Status: {3}, " + LanguageLoader.GetText("String_Location") + ": {4}, " + LanguageLoader.GetText("String_LastUpdated") + " : {5}", dr["Version"],
																		   dr.CheckIntNull("TxRSSI"),
																		   dr.CheckIntNull("RxRSSI"),
																		   dr["Status"],
																		   WirelessLockUtility.GetExpanderString(Convert.ToInt32(dr["RepeaterAddress"])),
																		   GetFormatedTime(dr["LastUpdated"]));

								lblBatteryLevel.Text = "";
							}
							else {
								strLabelContents = string.Format(LanguageLoader.GetText("String_Firmware_Version") + ": {0}, TxRSSI: {1}, RxRSSI: {2}, Status: {3}, " + LanguageLoader.GetText("WL_Battery_Volt") + ": {4}, " + LanguageLoader.GetText("String_Location") + ": {5}, " + LanguageLoader.GetText("String_LastUpdated") + " : {6}",
																		   dr["Version"],
																		   dr.CheckIntNull("TxRSSI"),
																		   dr.CheckIntNull("RxRSSI"),
																		   dr["Status"],
																		   dr["Battery"],
																		   WirelessLockUtility.GetExpanderString(Convert.ToInt32(dr["RepeaterAddress"])),
																		   GetFormatedTime(dr["LastUpdated"]));

								lblBatteryLevel.Text = string.Format("{0}: {1} v", LanguageLoader.GetText("String_BatteryLevel"), dr["Battery"]);
							}
						}
					}
					catch {
						// can throw an exception if the panel the form is displaying is not in the dataset for some reason
					}
				}
			}
			// else it's a regular panel
			else {
				// When no status row exists, the status text is built with zeros and an empty
				// time.
				ds = ClientData.GetPanelStatus(ZENMEZONo, PnlNo);
				if (ds.GotData()) {
					try {
						DataRow dr = ds.Tables[0].Rows[0];
						strLabelContents = string.Format(LanguageLoader.GetText("String_Firmware_Version") + ": {0} " + LanguageLoader.GetText("String_Cards") + ": ( " + LanguageLoader.GetText("String_Max") + " {1} , " + LanguageLoader.GetText("String_Loaded") + " {2} ) " + LanguageLoader.GetText("String_Access_Groups") + ": ( " + LanguageLoader.GetText("String_Max") + " {3} , " + LanguageLoader.GetText("String_Loaded") + " {4} ) " + LanguageLoader.GetText("Zenmezo_MaxXact") + ": {5} " + LanguageLoader.GetText("String_LastUpdated") + ": {6}",
											   dr["Version"],
											   dr.CheckIntNull("MaxCards"),
											   dr.CheckIntNull("UsedCards"),
											   dr.CheckIntNull("MaxAG"),
											   dr.CheckIntNull("UsedAG"),
											   dr.CheckIntNull("MaxXact"),
											   GetFormatedTime(dr["SDate"]));
					}
					catch {
						// can throw an exception if the panel the form is displaying is not in the dataset for some reason
					}
				}
				else {
					strLabelContents = string.Format(LanguageLoader.GetText("String_Firmware_Version") + ": {0} " + LanguageLoader.GetText("String_Cards") + ": ( " + LanguageLoader.GetText("String_Max") + " {1} , " + LanguageLoader.GetText("String_Loaded") + " {2} ) " + LanguageLoader.GetText("String_Access_Groups") + ": ( " + LanguageLoader.GetText("String_Max") + " {3} , " + LanguageLoader.GetText("String_Loaded") + " {4} ) " + LanguageLoader.GetText("Zenmezo_MaxXact") + ": {5} " + LanguageLoader.GetText("String_LastUpdated") + ": {6}",
										   0,
										   0,
										   0,
										   0,
										   0,
										   0,
										   "");

				}
			}
			ds = null;

			lblPanelStatus.Text = strLabelContents;
		}

		/// <summary>
		/// Returns the value shifted by the UTC offset in minutes, in the global date and time
		/// format, or an empty string when it cannot be converted.
		/// </summary>
		private string GetFormatedTime(object dateTime) {
			string dt = string.Empty;
			try {
				dt = Convert.ToDateTime(dateTime).AddMinutes(MiscUtils.GetUTCOffset).ToString(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
			}
			catch {
			}
			return dt;
		}
	}
}
