using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using VelriRex.Plugin.Common;
using VelriRex.BL.ClientDataHandler;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using Telratix.Common;
using VelriRex.DVR.Base;

namespace VelriRex.Configuration
{
    /// <summary>
    /// Summary description for ReaderView.
    /// </summary>
    public partial class ReaderView : PluginGridTabBase
    {      
        /// <summary>
        /// Do not fire save with tabindex when editing. Fire save with save button.
        /// </summary>
        /// <returns></returns>
        protected override bool SaveChanges()
        {
            CheckAssignedRelay();
            // fires MaxValue changed before SaveChanges so for some reason populates the value.
            txtDeviceName.Focus();
			cboMinSec.Focus();
			seDoorStrikeTime.Focus();
            if (AddingNew)
            {
                PreAssignDoorDevices();
            }
            if (!MultiBadgeCheck())
                return false;
            if (!CheckValidCommonCodeFFFF())
            {
                return false;
            }
            if (!CheckValidMacString())
            {
                return false;
            }
            // The empty value falls back to "0" here because the base 16 conversion below cannot
            // parse an empty string.
            string cyphCode = string.IsNullOrEmpty(this.commonCode.Text) ? "0" : this.commonCode.Text;
            // The strike time editor's limit is raised to 255 only while saving, and it is set
            // back to 196 at the end and before every early return inside the save.
            seDoorStrikeTime.MaxValue = 255;

            bool Ok = false;

            if (bc != null && bc.BusinessLayerOk)
            {
                if (seReaderNumber.Value != null)
                {
                    int RdrNo = Convert.ToInt32(seReaderNumber.Value);

                    if (this.CheckDeviceLimits(RdrNo) && !ReaderExistsOnNew(Convert.ToInt32(this.cboPanel.Value), RdrNo))
                    {
                        SyncKeys();
                        if (IsValid(bc) && this.ValidateBusinessRules())
                        {
                            if (IsDuplicateEACAddr())
                            {
                                seDoorStrikeTime.MaxValue = 196;
                                return false;
                            }
                            SetRadioButtons();
                           
                            #region Elevator
                            if (rbElevator.Checked)
                            {
                                SaveElev();
                            }
                            else
                            {
                                // When the reader is not an elevator, every elevator group row is
                                // marked deleted. Delete on an added row removes it from the
                                // table, which shortens Rows, so this loop runs backwards.
                                for (int i = bc.WriteData.Data.Tables["elevag"].Rows.Count - 1; i >= 0; i--)
                                    bc.WriteData.Data.Tables["elevag"].Rows[i].Delete();
                            }
                            #endregion

                            #region ElevatorFloorAccess
                            if (tpFloorAccess.Tab.Visible)
                                SaveElevFloors();
                            else
                            {
                                for (int i = bc.WriteData.Data.Tables["ElevAgFloors"].Rows.Count - 1; i >= 0; i--)
                                    bc.WriteData.Data.Tables["ElevAgFloors"].Rows[i].Delete();
                            }
                            #endregion

                            #region Door Strike Time
                            if (DevLimits != null && DevLimits.Generation > 1)
                            {
                                int doorStrikeTimeEntered = MiscUtils.NullableIntToInt(seDoorStrikeTime.Value);

                                if (cboMinSec.SelectedIndex == 1 && doorStrikeTimeEntered > 0)
                                {
                                    // Minutes mode stores the entered value plus 59, so 1 minute
                                    // is stored as 60 and 3 as 62. Any stored value above 59 is
                                    // read back as minutes, and SetDoorStrikeTime subtracts 59
                                    // again.
                                    SeStrikeTime = doorStrikeTimeEntered + 59;
                                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["dst"] = SeStrikeTime;
                                }
                                else
                                {
                                    // Seconds mode keeps the stored value at 59 or below, because
                                    // anything larger would be read back as minutes. If a value
                                    // above 59 is left over from minutes mode, the 59 offset is
                                    // taken off first.
                                    doorStrikeTimeEntered = doorStrikeTimeEntered > 59 ? doorStrikeTimeEntered - 59 : doorStrikeTimeEntered;
                                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["dst"] = doorStrikeTimeEntered;
                                }
                            }
                            #endregion
                            
                            int RdrNoNew = Convert.ToInt32(seReaderNumber.Value);

                            // The common code is hex text, so "1A" is stored as 26. An empty box
                            // counts as "0". Text that is not valid hex makes Convert.ToInt32
                            // throw.
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Cyph"] = Convert.ToInt32(cyphCode, 16);  //Convert from base 16 (Hex)

                            DataRow drReader = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
                            if (!Convert.ToInt32(drReader["RdrNo"]).Equals(RdrNoNew))
                            {
                                drReader["RdrNo"] = RdrNoNew;
                            }
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;

                            //Wireless Panels don't reset correctly
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["sensor"] = GetSensorType();
                            if (cboDVRServerName.Value == null || cboDVRServerName.Value.ToString() == Guid.Empty.ToString())
                            {
                                //User has deselected a value for cboDVrServerName. 
                                //We have to null out the returned values and not save as we will get an error on rule check for DVR Col
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["DvrServerID"] = Guid.Empty;
                                // The server id is set to the empty Guid and the camera to null,
                                // so that the DVR rule check does not fail on a camera that is
                                // left over.
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["DvrCameraID"] = DBNull.Value;
                            }
                            else if (this.cboCamera.Value == null || this.cboCamera.Value.ToString() == Guid.Empty.ToString())
                            {
                                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Camera_Required") + ".",
                                        LanguageLoader.GetText("String_Information"));
                                                                   
                                // If a DVR server is chosen but no camera is, the save is refused.
                                // Ok is still false at this point.
                                seDoorStrikeTime.MaxValue = 196;
                                return Ok;
                            }
                            //just for safety save relay assignments
                            this.EndEdit();

                            //keep track of the panel for use in PostSave
                            if (this.cboAssigntoAccess.Value != null)
                            {
                                // The access group choice and the adding-new flag are saved here
                                // so that PostSave can still use them after the reload.
                                savedAssignReaderToAG = this.cboAssigntoAccess.Value.ToString();
                                wasAddingNewAssignReaderToAG = this.AddingNew;

                                if (PnlNo.HasValue && CheckExistsReaderScheduleAssignedCount(PnlNo.Value))
                                {
                                    seDoorStrikeTime.MaxValue = 196;
                                    return false;
                                }
                            }

                            SaveCategories();

                            if (isAperio && Convert.ToInt32(seLockAddress.Value) > 0)
                            {
                                chkReportBypass.Checked = false;               
                                chkEscortEnabled.Checked = false;
                                chkAlarmShuntReader.Checked = false;
                                if (cboFreeAccessTimeSchedule.SelectedIndex > 0)
                                    cboFreeAccessTimeSchedule.SelectedIndex = 0;

                                // For an Aperio lock, the sensor input follows the odd-number
                                // pattern, so reader 3 gets sensor input 5. Bypass and keypad are
                                // cleared because this lock type cannot use them.
                                seDoorSensorInput.Value = (Convert.ToInt32(seReaderNumber.Value) * 2) - 1;
                                seBypassInput.Value = 0;
                                chkKeypadEnabled.Checked = false;
                            }
                            // The schedule count is checked against the panel just before the base
                            // save, so that a save which would go past the per-reader schedule
                            // limit is stopped.
                            if (CheckScheduleAssignedCount(Convert.ToInt32(cboPanel.Value)))
                            {
                                seDoorStrikeTime.MaxValue = 196;
                                return false;
                            }
                         
                            Ok = base.SaveChanges();
                            // Type is captured only after a save that actually ran. The earlier
                            // returns leave safeType unchanged.
                            this.safeType = MiscUtils.CheckIntNull("Type", bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]);
                            
                        }                      
                    }
                }
            }

            seDoorStrikeTime.MaxValue = 196;
            return Ok;
        }

        //If schedule assigned to Reader >= 255, don't save
        private bool CheckExistsReaderScheduleAssignedCount(int pnlno)
        {

            try
            {
                QueryParamList args = new QueryParamList();
                args.AddParam("pPanelNo", DbType.Int32, pnlno);
                DataSet ds = ClientData.GetResultSet("GetAssignedSchedules", args);

                if (MiscUtils.GotData(ds))
                {
                    if (cboPanel.Value != null)
                    {
                        int PnlID = Convert.ToInt32(cboPanel.Value);
                        // The write table is filtered on the panel key, so ModifyAssignedSch only
                        // runs when the edited row belongs to the selected panel.
                        DataRow[] rows = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Select(bc.WriteData.PanelKeyName + "=" + PnlID);
                        if (rows != null && rows.Length > 0)
                        {
                            base.ModifyAssignedSch(pnlno, ds, rows[0]);

                            // More than 254 rows means the assigned count, including this reader,
                            // would go past the limit of 255, so the save is blocked. Any
                            // exception counts as "not over the limit".
                            if (ds.Tables[0].Rows.Count > 254) //Max Schedule Assigned for Reader is 255
                            {
                                PluginBase.ShowMessage(LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }

        // This function is used to find the sensor type of the reader.
        // There are three types of sensors
        // 1. contact sensor (it is active when door open and inactive when door closed)
        // 2. bypass switch (it is active when door closed and inactive when door open)
        // 3. local lockdown (door sensor is active temporarily when local lockdown will be triggered)
        private int GetSensorType()
        {
            int sensorType = 0;
            // Panel types above 100 belong to the wireless panel family
            if (GetPanelColumn("PanelType") > 100)
            {
                if (rbWirelessContact.Checked) sensorType = 1;
                else if (rbWirelessBypass.Checked) sensorType = 2;
                else if (rbWirelessLocalLockdown.Checked) sensorType = 3;
            }
            else
            {
                sensorType = (int) seDoorSensorInput.Value;
            }
            return sensorType;
        }       
      
        /// <summary>
        /// In the PostSave routine, you are free to use relays,readers,and panels as long as they are still saved in the same order
        /// as they were after the initial save. For example, you may need to make additional changes or inserts to allow the end
        /// user to 'finish' defining a piece of hardware. One common use of this is adding a facility map object. You may also wish
        /// generic things like open a new screen for defining a 'new' iten, This could be used to make it easier for a user to add
        /// new items.
        /// </summary>
        /// <returns></returns>
        protected override void PostSave()
        {
            base.PostSave();

            // The object is reloaded before the strike time is shown again, so that
            // SetDoorStrikeTime works from the stored value.
            this.LoadObjectFromId(CurrentObjectId);

            this.SetDoorStrikeTime();

            this.AssignReaderToAG();
        }

        private void clbElevators_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (grdAccessGroups.ActiveRow != null)
            {
                int RowIndex = grdAccessGroups.ActiveRow.Index;
                // The row index of the active access group is used to look up the same row in
                // elevlookup1, which assumes the grid and the table are in the same order.
                SetElevRelayHash(bc.StaticData.Data.Tables["elevlookup1"].Rows[RowIndex]["AgNo"].ToString(), e.Index, e.NewValue);
            }
        }

        /// <summary>
        /// Get a panel column either via DelayedLookups or via base DataSet
        /// </summary>
        /// <param name="pColName"></param>
        /// <returns></returns>
        private int GetPanelColumn(string pColName)
        {
            // The result is -1 when no panel is chosen or no lookup row matches. Checks such as ">
            // 100" then treat the panel as a wired one.
            int retVal = -1;
            if (cboPanel.Value != null)
            {
                int pnlNo = Convert.ToInt32(cboPanel.Value);

                if (DelayedLookups)
                {
                    retVal = GetPanelColumn(pnlNo, pColName);
                }
                else
                {
                    foreach (DataRow panelTable in bc.StaticData.Data.Tables["panellookup1"].Rows)
                    {
                        if (Convert.ToInt32(panelTable["ValueMember"]) == pnlNo)
                        {
                            retVal = MiscUtils.CheckIntNull(pColName, panelTable);
                            break;
                        }
                    }
                }
            }
            return retVal;
        }

        private void cboPanel_SelectionChanged(object sender, EventArgs e)
        {
            int sel = 0;
            if (!InLoadingData && cboPanel.Value != null && seReaderNumber.Value != DBNull.Value && AddingNew)
            {
                sel = Convert.ToInt32(cboPanel.Value);
                DevLimits = ClientData.GetDevLimits(sel, GroupType.Door);
                SetupNewGeneration();
            }

            if (!InLoadingData && cboPanel.Value != null && seReaderNumber.Value != DBNull.Value && !AddingNew)
            {
                sel = Convert.ToInt32(cboPanel.Value);
                int deviceNo = Convert.ToInt32(seReaderNumber.Value);
                // When an existing reader is moved to another panel that already has this number,
                // focus returns to the number so that the user can change it.
                if (sel != PnlRef && ClientData.ReaderExists(sel, deviceNo))
                {
                    //wrong panel selected, go back.
                    seReaderNumber.Focus();
                }

                DevLimits = ClientData.GetDevLimits(sel, GroupType.Door);
                SetupNewGeneration();
                if (DelayedLookups)
                    SetParameterWhereString();
            }
            else if (!InLoadingData && AddingNew)
            {
                int initialValue = 1;
                seReaderNumber.Value = initialValue;
            }

            //there are issues when adding a new reader number to a panel with TA/schedules/ dvr cams assigned
            if (AddingNew)
            {
                if (cboPanel.Value != null)
                {
                    sel = Convert.ToInt32(cboPanel.Value);

                    DevLimits = ClientData.GetDevLimits(sel, GroupType.Door);
                }

                // The next free reader number is clamped to the panel maximum. When the panel is
                // full, this can give back a number that is already taken, and the limit and
                // existence checks at save time catch that.
                int readerNum = ClientData.GetNextPrimary("Reader", "RdrNo", "PnlRef", sel);

                // Personalize picks up 2 readers off MR16 when first 11 off MR16 there
                // check if panel is PowerDACRS485 
                if (DevLimits != null && readerNum > DevLimits.MaxDevice)
                {
                    readerNum = DevLimits.MaxDevice;
                }
                //When switching panels, need to check DB for reader, not assume app changed
                bc.WriteData.Data.Tables["Reader"].Rows[0]["RdrNo"] = readerNum;

                seReaderNumber.Value = (object)readerNum;

                bool pnlIsSDC = SetRbReaderTypeStatus(Convert.ToInt32(cboPanel.Value));
                HideControlsForSDCReader(pnlIsSDC);

                SetBypassInputMinMaxValueForSDCReader();
            }

            DisplayCatCounterDescriptions(sel);
            ResetControlsForLegacyOrGenOne();
            IsAperio();
            NewButtonStateSetter();
        }

        /// <summary>
        /// IsAperio will call the getAtpPanelDto and check the Db setting for that panel, sets a tiny boll lock control
        /// logic available for other things to turn things our off and on too.
        /// </summary>
        private void IsAperio()
        {
            isAperio = false;
            // Only the first row returned by panelquery decides the Aperio flag.
            DataTable table = GetTableZero("panelquery", "PnlNo", Convert.ToInt32(cboPanel.Value));
            if (table != null)
                isAperio = MiscUtils.CheckBooleanNull("AperioType", table.Rows[0]);

            pnlAperio.Visible = isAperio;
        }

        #region LockAddressCombo

        /// <summary>
        /// This is the event handler for the seLockAddress value. It calls SetupAperiorControls
        /// with whether the reader is an Aperio reader with a lock address set.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void seLockAddress_ValueChanged(object sender, EventArgs e)
        {
            UltraNumericEditor doorControlAddress = sender as UltraNumericEditor;
            SetupAperiorControls(isAperio && Convert.ToInt32(doorControlAddress.Value) > 0);
        }

        /// <summary>
        /// SetupAperiorControls does a simple check on the lockControl and enables/disables controls based on the
        /// result.
        /// </summary>
        /// <param name="isAperioReader"></param>
        private void SetupAperiorControls(bool isAperioReader)
        {
            // Aperio readers with a lock address have no bypass, escort, keypad, two-person or
            // lock control options, so these controls are hidden together.
            chkReportBypass.Visible = 
                chkBypassUnlocks.Visible = 
                    chkEscortEnabled.Visible = 
                        chkAlarmShuntReader.Visible =
                            lblFreeAccessTimeSchedule.Visible = 
                                cboFreeAccessTimeSchedule.Visible =
                                    lblBypassInput.Visible =
                                        seBypassInput.Visible = 
                                            gboKeypadSettings.Visible = 
                                                lblTwoPersonReaderType.Visible = 
                                                    cboTwoPersonReaderType.Visible = 
                                                        lblLockControl.Visible =
                                                            chkDoubleReadUnlock.Visible = 
                                                                cboLockControl.Visible = !isAperioReader;

            lblDoorSensorInput.Enabled = 
                        seDoorSensorInput.Enabled = 
                            lblDoorStrikeRelay.Enabled = 
                                seDoorStrikeRelay.Enabled = !isAperioReader;

            // An Aperio lock drives the door itself, so no strike relay is assigned.
            if (isAperioReader)
                seDoorStrikeRelay.Value = 0;

            ResetControlsForLegacyOrGenOne();
        }

        #endregion

        private void ResetControlsForLegacyOrGenOne()
        {
            //Must be gen 1
            bool genOne = (cboPanel.Value != null) && (Array.IndexOf(_LegacyPanels, GetPanelColumn("PanelType")) < 0);

            // Visitor Control Only (Monitor Reader)
            pnlVehicleTag.Visible = cboVehicleTag.Visible = lblVehicleTag.Visible = genOne && ClientData.TagType().Equals(1);

            //Must be gen 2 or above
            genOne = (cboPanel.Value != null) && (Array.IndexOf(_FirstGenPanels, GetPanelColumn("PanelType")) < 0);

            lblOTLEnableSchedule.Visible = cboOTLEnableSchedule.Visible = genOne;

            lblAPBEntryArea.Visible = cboAPBEntryArea.Visible = genOne;
            lblAPBExitArea.Visible = cboAPBExitArea.Visible = genOne;

            // The double tap panel is also shown for panel types above 99, even when the
            // generation check fails.
            pnlDoubleTap.Visible = genOne || GetPanelColumn("PanelType") > 99;
        }

        /// <summary>
        /// Restrict Escort & Counter from being set at the same time
        /// </summary>
        private void SetupBusinessRules()
        {
            escortWarned = chkEscortEnabled.Checked;
            cboTwoPersonReaderType.Enabled = !chkEscortEnabled.Checked; // These two events are opposites so we are disabling them
        }

        /// <summary>
        /// Get the maximum devices for specified group
        /// </summary>
        /// <param name="pPnlNo">Panel Id</param>
        /// <param name="pMaxRelay">Current [maximum relay]</param>
        /// <returns>Maximum Relay, may be the same value as passed in</returns>
        private int ResetMaxShuntRelay(int pPnlNo, int pMaxRelay)
        {
            int maxRelay = pMaxRelay;

            // DevLimits is overwritten with the aux relay limits here, so later reader checks must
            // fetch the reader limits again.
            DevLimits = ClientData.GetDevLimits(pPnlNo, GroupType.Relay);

            if (DevLimits != null && DevLimits.MaxDevice > 0)
            {
                maxRelay = DevLimits.MaxDevice;
            }

            return maxRelay;
        }

        /// <summary>
        /// Check Device Limits.
        /// </summary>
        /// <param name="rdrNo">If less than can be a warning, if greater than not.</param>
        /// <returns>Boolean to state whether ok or not. Used to check against spin buttons when used.</returns>
        private bool CheckDeviceLimits(int rdrNo)
        {
            bool ok = true;

            DevLimits = ClientData.GetDevLimits(Convert.ToInt32(cboPanel.Value), GroupType.Door);

            // 2k2 Lock/Relay 
            if (ClientData.GetLockType(PnlRef) == 178)
            {
                DevLimits.MaxDevice = 2;
                DevLimits.MaxPhysical = 2;
            }

            // If GetDevLimits returns null, this line throws.
            if (rdrNo > DevLimits.MaxDevice)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("ReaderView_PanelFull"), LanguageLoader.GetText("String_Information"));
                ok = false;
            }
            return ok;
        }

        private void seReaderNumber_ValueChanged(object sender, EventArgs e)
        {
            if (!InLoadingData && seReaderNumber.Value != null && wasAddingNew)
            {
                int readerNo = Convert.ToInt32(seReaderNumber.Value);
                int pnlNo = Convert.ToInt32(cboPanel.Value);

                if (!CheckDeviceLimits(readerNo))
                {
                    // We don't want the limit broken so reset to max
                    seReaderNumber.Value = DevLimits.MaxDevice;
                    cboPanel.Focus();
                }
                else
                {
                    if (readerNo != RdrNo)
                    {
                        // if passed that point then the value has been changed.
                        if (bc.WriteData.Data.Tables["ReaderPriority"].Rows.Count > 0)
                        {
                            bc.WriteData.Data.Tables["ReaderPriority"].Rows[0]["RdrNo"] = seReaderNumber.Value;
                        }
                        RdrNo = Convert.ToInt32(seReaderNumber.Value);
                    }

                    PreAssignDoorDevices();
                    // increasing the limit for readers created a huge hole.  Don't be setting the RdrNo to a default number when
                    // something has been entered. Check to see if we need to or leave it alone
                    if (RdrNo != Convert.ToInt32(seReaderNumber.Value))
                    {
                        seReaderNumber.Value = RdrNo;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RdrNo"] = RdrNo;
                    }
                }
                
                SetBypassInputMinMaxValueForSDCReader();
            }

            if (seReaderNumber.Value != null && AddingNew)
            {
                //user might switch tothis new reader in which case we need to reset and rehide the appropriate controls
                bool pnlIsSDC = GetPanelColumn("PanelType") > 100;
                HideControlsForSDCReader(pnlIsSDC);
            }
        }

        /// <summary>
        /// If 'new' then fire next number function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboPanel_Validating(object sender, CancelEventArgs e)
        {
            if (AddingNew)
            {
                int pnlNo = Convert.ToInt32(cboPanel.Value);
                GetNextPrimary(ref pnlNo);
                GetPanelColumn("PanelType");
            }
        }

        private void RestoreBypassInputMinMaxValueForSDCReader()
        {
            seBypassInput.MinValue = 0;
            seBypassInput.MaxValue = 81;
        }

        private void SetBypassInputMinMaxValueForSDCReader()
        {
            RestoreBypassInputMinMaxValueForSDCReader();
            // Panel type 17 reader 2 allows only bypass inputs 0 to 4. All other readers allow 0
            // to 81.
            if (GetPanelColumn("PanelType") == 17
                && Convert.ToInt32(seReaderNumber.Value) == 2)
            {
                seBypassInput.MinValue = 0;
                seBypassInput.MaxValue = 4;
            }
        }

        /// <summary>
        /// Firmware does not pre-assign a sensor and bypass input when creating a new door so we have to.
        /// Must match firmware.
        /// Other panels not mentioned will default to door one.
        /// </summary>
        private void PreAssignDoorDevices()
        {
            int iDevice = Convert.ToInt32(seReaderNumber.Value);
            int panelType = GetPanelColumn("PanelType");

            // Wireless panels (type above 100) skip pre-assignment and keep their own values.
            if (panelType > 100)
            {
                return;
            }
            //Not allowed input and relays for Aperiors
            bool aperioLock = (panelType == 15 || panelType == 16)
                && Convert.ToInt32(seLockAddress.Value) > 0;
            if (aperioLock)
            {
                //Need to set the Sensor=0, Bypass = 0
                seDoorSensorInput.Value = 0;
                seBypassInput.Value = 0;
                seDoorStrikeRelay.Value = 0;
            }
            else if (panelType == 17)
            {
                seDoorSensorInput.Value = 1;
                seBypassInput.Value = 2;
                seDoorStrikeRelay.Value = 1;

                if(iDevice == 2)
                {
                    seFreeAccessPriority.Value = 99;
                }
            }
            else
            {
                // On wired panels each reader has two inputs: reader n gets sensor 2n-1 and bypass
                // 2n, so reader 3 gets 5 and 6.
                seDoorSensorInput.Value = ((iDevice - 1) * 2) + 1;
                seBypassInput.Value = iDevice * 2;
            }

            // Readers 1 to 8 get odd relays (reader 3 gets relay 5). Readers 9 and up get even
            // relays (reader 9 gets 2, reader 10 gets 4). Panel type 17 and Aperio locks keep
            // the relay values set above.
            if (!aperioLock && panelType != 17 && iDevice < 9)
            {
                seDoorStrikeRelay.Value = ((iDevice - 1) * 2) + 1;
            }
            else if (!aperioLock && panelType != 17)
            {
                seDoorStrikeRelay.Value = ((iDevice - 8) * 2);
            }
            if (bc != null && MiscUtils.GotData(bc.WriteData.Data, bc.WriteData.MainTable))
            {
                DataRow drReader = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
                if (drReader != null)
                {
                    int sensor = Convert.ToInt32(seDoorSensorInput.Value);
                    int bypass = Convert.ToInt32(seBypassInput.Value);
                    int strike = Convert.ToInt32(seDoorStrikeRelay.Value);
                    // overwriting the table as kbs default works oddly
                    drReader["Sensor"] = sensor;
                    drReader["Bypass"] = bypass;
                    drReader["Strike"] = strike;
                }
            }
        }

        private void rbElevator_CheckedChanged(object sender, EventArgs e)
        {
            this.SetupElevUI();
            this.SetRadioButtonData(rbElevator.Checked, 1);
            this.SetChangesMade();
        }

        private void SetupElevUI()
        {
            if (rbElevator.Checked)
            {
                tpElevatorAccess.Tab.Visible = true;

                this.SetupElevGrid();
                lblDoorStrikeTime.Text = LanguageLoader.GetText("ReaderView_ElevatorRelayDuration");
                clbElevators.Enabled = true;

                this.DisplayFloorsTab(Convert.ToInt32(cboPanel.Value));
            }
            else
            {
                tpElevatorAccess.Tab.Visible = false;
                this.lblDoorStrikeTime.Text = LanguageLoader.GetText("ReaderView_DoorStrikeTime");
            }
        }

        private void rbDoor_CheckedChanged(object sender, EventArgs e)
        {
            this.SetupElevUI();
            this.SetRadioButtonData(rbDoor.Checked, 0);
            this.SetChangesMade();
        }

        private void rbWireless_CheckedChanged(object sender, EventArgs e)
        {
            this.SetupElevUI();
            this.SetRadioButtonData(rbWireless.Checked, 3);
            this.SetChangesMade();
        }

        private void rbBadgeValidator_CheckedChanged(object sender, EventArgs e)
        {
            this.SetupElevUI();
            this.SetRadioButtonData(rbBadgeValidator.Checked, 2);
            this.SetChangesMade();
        }

        //H00077122 - Safeguard to prompt the verifier when escort mode / multi badge tag waas enabled
        private void chkEscortEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // The flag blocks re-entry when setting Checked below raises this handler again.
            if(initializingChecks)
            {
                return;
            }

            initializingChecks = true;
            if (!_isRowChanging && cboTwoPersonReaderType.SelectedItem != null && !cboTwoPersonReaderType.SelectedItem.ToString().Equals("None") && chkEscortEnabled.Checked)
            {
                PluginBase.ShowMessage(LanguageLoader.GetText("ReaderView_EscortWarning"), LanguageLoader.GetText("String_Error"));
                chkEscortEnabled.Checked = false;
            }
            else
            {
                if (_showGbTelratix)
                {
                    for (int messageNumber = 1; messageNumber <= 8; messageNumber++)
                    {
                        UltraCheckEditor chkEditor =
                            (UltraCheckEditor)gbTelratixAlarmPanelAreas.Controls.Find("chkTelratix" + messageNumber ?? "", false).FirstOrDefault();
                        chkEditor.Checked = false;
                        chkEditor.Enabled = !chkEscortEnabled.Checked;
                    }
                }
                this.cboTwoPersonReaderType.Enabled = !chkEscortEnabled.Checked;
            }

            escortWarned = chkEscortEnabled.Checked;
            this.MultiBadgeCheck();
            initializingChecks = false;
        }

        private bool MultiBadgeCheck()
        {
            if (!InLoadingData && bc != null && bc.BusinessLayerOk)
            {
                // The multi-badge warning applies only on the third tab, and only when the saved
                // tag timeout is 0. When it fires, a timeout of 0 is raised to 1 and the save is
                // refused.
                if ((tcMain.SelectedTab.Index == 2) && MiscUtils.CheckIntNull("TagTimeout", bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]) == 0)
                {
                    if (cboVehicleTag.SelectedIndex > -1 && Convert.ToInt32(cboVehicleTag.Value) > 0
                        || (cboTwoPersonReaderType.SelectedItem != null && Convert.ToInt32(cboTwoPersonReaderType.SelectedItem.DataValue) > 0)
                        || (chkEscortEnabled.Checked || gbTelratixAlarmPanelAreas.Visible))//Telratix. if panel area gb is visible, then selected Area Scenario is checked.
                    {
                        PluginBase.ShowWarning(LanguageLoader.GetText("ReaderView_MultiBadge"), MessageBoxButtons.OK);
                        escortWarned = true;
                        tcMain.SelectedTab = tpOptions.Tab;

                        if (Convert.ToInt32(seMultiBadgeReadTimeout.Value) == 0)
                        {
                            seMultiBadgeReadTimeout.Value = 1;
                        }

                        seMultiBadgeReadTimeout.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Check if proper generation (1 or above) and then check for tabs to show and spin control limits. This should only be called from OnContentChanged.
        /// Move this out, send it in.
        /// </summary>
        private void SetupNewGeneration()
        {
            if (DevLimits != null)
            {
                bool isGen2 = DevLimits.Generation > 1;

                //for now we don't display cat counter data for gen1
                tpCategoryCounters.Tab.Visible = (isGen2 && ClientData.UseCatCounters());
                if (isGen2)
                {
                    cboMinSec.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
                    cboMinSec.Enabled = true;
                }
                else
                {
                    cboMinSec.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
                    cboMinSec.Enabled = false;
                }
            }
        }
        private void SetDoorStrikeTime()
        {
            int SecStrikeTime;
            SecStrikeTime = DoorStrikeTime;

            // A strike time computed during this save takes priority over the loaded
            // DoorStrikeTime when it is not negative.
            if (SeStrikeTime >= 0) SecStrikeTime = SeStrikeTime;

            // The drop-down display style is used as the marker for a gen 2 panel, as set in
            // SetupNewGeneration. Gen 1 panels keep the raw value without changing units.
            if (SecStrikeTime > 59 && cboMinSec.DropDownButtonDisplayStyle == Infragistics.Win.ButtonDisplayStyle.OnMouseEnter)
            {
                cboMinSec.SelectedIndex = 1;
                seDoorStrikeTime.Value = (SecStrikeTime - 59);
            }

            if (SecStrikeTime <= 59 && cboMinSec.DropDownButtonDisplayStyle == Infragistics.Win.ButtonDisplayStyle.OnMouseEnter)
            {
                cboMinSec.SelectedIndex = 0;
                seDoorStrikeTime.Value = (SecStrikeTime);
            }

            seIntrusionDelay.Focus();
            seDoorStrikeTime.Focus();
        }
        private void seDoorStrikeTime_KeyUp(object sender, KeyEventArgs e)
        {
            // if this is a gen2 controller then use seconds or minutes depending on the selection 
            if (seDoorStrikeTime.Value != null && MiscUtils.IsNumeric(seDoorStrikeTime.Value.ToString()) && DevLimits != null)
            {
                if (DevLimits.Generation > 1)
                {
                    if (e.KeyCode == Keys.Up)
                    {
                        SetseDoorStrikeTimeUpValue();
                    }

                    if (e.KeyCode == Keys.Down)
                    {
                        SetseDoorStrikeTimeDownValue();
                    }
                }
            }
        }
    }
}
