/*
 * Part of the main test form that turns control values into API info objects, shows API result
 * codes and keeps dependent lists and pictures in step with what the user picks. Each Get…Info
 * builder reads one tab's controls into a fresh object and validates nothing. Combo values become
 * integers through Convert.ToInt32 and numeric up-downs through their decimal Value. Selection
 * handlers refill a dependent combo or grid from the panel or item now selected, and most of them
 * swallow any exception so the form stays usable. All API calls go through the shared caAccess
 * object, and results are reported through StatusLabel1 or message boxes.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VelriRex.API;
using VelriRex.KnownObjects;

namespace VelriRex.APITest
{
    //Test the CardAccess API
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Copies the reader general-settings controls into a new APIReaderGeneralInfo.
        /// Convert.ToInt32 on a null SelectedValue yields 0, while a non-numeric value throws to
        /// the caller.
        /// </summary>
        private APIReaderGeneralInfo GetReaderGeneralInfo()
        {
            APIReaderGeneralInfo Info = new APIReaderGeneralInfo();

            Info.ReaderName = txtRdrConfigReaderName.Text;
            Info.ReaderType = Convert.ToInt32(cboRdrConfigReaderType.SelectedValue);
            Info.Enabled = chkRdrConfigEnabled.Checked;
            Info.ReportBypass = chkRdrConfigReportBypass.Checked;
            Info.BypassUnlock = chkRdrConfigBypassUnlocks.Checked;
            Info.NoTransForValid = chkRdrConfigNoTransForValid.Checked;
            Info.TimeShcedViolateOver = chkRdrConfigTimeShcedViolateOver.Checked;
            Info.ReportAccessAfterOpe = chkRdrConfigReportAccessAfterOpen.Checked;
            Info.BadgeUseRegister = chkRdrConfigBadgeUseLimitCtrlr.Checked;
            Info.EscortEnabled = chkRdrConfigEscortEnabled.Checked;
            Info.NoSound = chkRdrConfigNoSound.Checked;

            Info.DoubleReadUnlocked = chkRdrConfigDoubleReadUnlocked.Checked;
            Info.AlarmShuntReader = chkRdrConfigAlarmShuntReader.Checked;
            // NumericUpDown.Value is a decimal, and Convert.ToInt32 rounds it to the nearest
            // integer with ties going to even, so 2.5 becomes 2 and 3.5 becomes 4. This only
            // matters if the control allows decimal places.
            Info.MaxShuntTime = Convert.ToInt32(numRdrConfigMaxShuntTime.Value);

            return Info;
        }

        /// <summary>
        /// Builds the door-control settings. The three schedules and the two keypad schedules come
        /// from combo bound values, while the sensor input, bypass input, strike relay and common
        /// code come from numeric up-downs.
        /// </summary>
        private APIReaderDoorControlInfo GetReaderControlInfo()
        {
            APIReaderDoorControlInfo Info = new APIReaderDoorControlInfo();

            Info.CardOnlyTimeSchedule = Convert.ToInt32(cboRdrConfigCardOnlyTimeSched.SelectedValue);
            Info.FreeAccessTimeSchedule = Convert.ToInt32(cboRdrConfigFreeAccessTimeSched.SelectedValue);
            Info.DegradeModeTimeSchedule = Convert.ToInt32(cboRdrConfigDegradeModeTimeSched.SelectedValue);
            Info.SensorInput = Convert.ToInt32(numRdrDoorSensorInput.Value);
            Info.BypassInput = Convert.ToInt32(numRdrConfigBypassInput.Value);
            Info.StrikeRelay = Convert.ToInt32(numRdrConfigDoorStrikeRelay.Value);
            Info.KeypadEnabled = chkRdrConfigKeypadEnabled.Checked;
            Info.DisableDuress = chkRdrConfigDisableDuress.Checked;
            Info.CommonCode = Convert.ToInt32(numRdrConfigCommonCode.Value);
            Info.CardPinSchedule = Convert.ToInt32(cboRdrConfigCardPinSched.SelectedValue);
            Info.CommonCodeSchedule = Convert.ToInt32(cboRdrConfigCommonCodeSched.SelectedValue);

            return Info;
        }

        /// <summary>
        /// Builds the reader options from this tab's combos, numeric fields and the single APB
        /// override check box. Every numeric field goes through Convert.ToInt32, so the API
        /// receives whole numbers only.
        /// </summary>
        private APIReaderOptionsInfo GetReaderOptionInfo()
        {
            APIReaderOptionsInfo Info = new APIReaderOptionsInfo();

            Info.ShuntRelay = Convert.ToInt32(numRdrConfigShuntRelay.Value);
            Info.DoorStrikeTime = Convert.ToInt32(numRdrConfigDoorStrikeTime.Value);
            Info.DoorStrikeTimeType = Convert.ToInt32(cboRdrConfigDoorStrikeTimeType.SelectedValue);
            Info.LockControl = Convert.ToInt32(cboRdrConfigLockControl.SelectedValue);
            Info.TimeAttendanceType = Convert.ToInt32((cboRdrConfigTimeAttendanceType.SelectedValue));
            Info.TwoPersonReaderType = Convert.ToInt32(cboRdrConfigTwoPersonRrdType.SelectedValue);
            Info.MultiBadgeReadTime = Convert.ToInt32(numRdrConfigMultiBadgeReadTime.Value);
            Info.IntrusionDelay = Convert.ToInt32(numRdrConfigIntrusionDelay.Value);
            Info.StdAPBType = Convert.ToInt32(cboRdrConfigStdAPBType.SelectedValue);
            Info.APBExitFromArea = Convert.ToInt32(cboRdrConfigAPBExitFromArea.SelectedValue);
            Info.APBEntryToArea = Convert.ToInt32(cboRdrConfigAPBEntryToArea.SelectedValue);
            Info.APBViolateOverride = chkRdrConfigAPBViolateOver.Checked;
            Info.DurationUseTime = Convert.ToInt32(numRdrConfigDurationUseTime.Value);
            Info.OTLControlType = Convert.ToInt32(cboRdrConfigOTLControlType.SelectedValue);
            Info.StillOpenDelay = Convert.ToInt32(numRdrConfigStillOpenDelay.Value);
            Info.RepeatStillOpenAlert = Convert.ToInt32(numRdrConfigRepeatStillOpenAlert.Value);
            Info.OTLEnableSchedule = Convert.ToInt32(cboRdrConfigOTLEnableSchedule.SelectedValue);

            return Info;
        }

        /// <summary>
        /// Builds the alarm priority settings in groups of three controls per event: a priority
        /// number, a response-required flag and either a console-relay flag or an acknowledgement
        /// flag. The last five groups use the acknowledgement flag.
        /// </summary>
        private APIReaderPriorityInfo GetReaderPriorityInfo()
        {
            APIReaderPriorityInfo Info = new APIReaderPriorityInfo();

            Info.ForceDoorPrior = Convert.ToInt32(numRdrConfigPriForcedDoor.Value);
            Info.ForcedDoorResp = chkRdrConfigPriForcedDoorResp.Checked;
            Info.ForcedConsoleRelay = chkRdrConfigPriForcedDoorRelay.Checked;

            Info.OpenTooLongPrior = Convert.ToInt32(numRdrConfigPriOpenTooLong.Value);
            Info.OpenTooLongResp = chkRdrConfigPriOpenTooLongResp.Checked;
            Info.OpenTooLongConsoleRelay = chkRdrConfigPriOpenTooLongRelay.Checked;

            Info.DuressPrior = Convert.ToInt32(numRdrConfigPriDuress.Value);
            Info.DuressResp = chkRdrConfigPriDuressResp.Checked;
            Info.DuressConsoleRelay = chkRdrConfigPriDuressRelay.Checked;

            Info.TrackedBadgePrior = Convert.ToInt32(numRdrConfigPriTrackBadge.Value);
            Info.TrackedBadgeResp = chkRdrConfigPriTrackBadgeResp.Checked;
            Info.TrackedBadgeConsoleRelay = chkRdrConfigPriTrackBadgeRelay.Checked;

            // The VoidBadge fields are filled from the controls named PriValidBadge. Any renaming
            // on either side has to keep this pairing.
            Info.VoidBadgePrior = Convert.ToInt32(numRdrConfigPriValidBadge.Value);
            Info.VoidBadgeResp = chkRdrConfigPriValidBadgeResp.Checked;
            Info.VoidBadgeConsoleRelay = chkRdrConfigPriValidBadgeRelay.Checked;

            Info.ApbViolatePrior = Convert.ToInt32(numRdrConfigPriAPBViolate.Value);
            Info.ApbViolateResp = chkRdrConfigPriAPBViolateResp.Checked;
            Info.ApbViolateConsoleRelay = chkRdrConfigPriAPBViolateRelay.Checked;

            Info.OtherDeniedPrior = Convert.ToInt32(numRdrConfigPriOtherDenied.Value);
            Info.OtherDeniedResp = chkRdrConfigPriOtherDeniedResp.Checked;
            Info.OtherDeniedConsoleRelay = chkRdrConfigPriOtherDeniedRelay.Checked;

            Info.BypassPrior = Convert.ToInt32(numRdrConfigPriBypass.Value);
            Info.BypassResp = chkRdrConfigPriBypassResp.Checked;
            Info.BypassEnableAck = chkRdrConfigPriBypassAck.Checked;

            Info.FreeAccessPrior = Convert.ToInt32(numRdrConfigPriFreeAccess.Value);
            Info.FreeAccessResp = chkRdrConfigPriFreeAccessResp.Checked;
            Info.FreeAccessEnableAck = chkRdrConfigPriFreeAccessAck.Checked;

            Info.ManualDoorPrior = Convert.ToInt32(numRdrConfigPriManualDoorControl.Value);
            Info.ManualDoorResp = chkRdrConfigPriManualDoorControlResp.Checked;
            Info.ManualDoorEnableAck = chkRdrConfigPriManualDoorControlAck.Checked;

            Info.CommonCodePrior = Convert.ToInt32(numRdrConfigPriCommonCode.Value);
            Info.CommonCodeResp = chkRdrConfigPriCommonCodeResp.Checked;
            Info.CommonCodeEnableAck = chkRdrConfigPriCommonCodeAck.Checked;

            Info.ValidAccessPrior = Convert.ToInt32(numRdrConfigPriValidAccess.Value);
            Info.ValidAccessResp = chkRdrConfigPriValidAccessResp.Checked;
            Info.ValidAccessEnableAck = chkRdrConfigPriValidAccessAck.Checked;

            return Info;
        }

        /// <summary>
        /// Builds the link general settings. The schedule and manual privilege come from combo
        /// bound values and the alert priority from a numeric up-down.
        /// </summary>
        private APILinkGenrealInfo GetLinkGeneralInfo()
        {
            APILinkGenrealInfo Info = new APILinkGenrealInfo();

            Info.LinkName = txtLinkName.Text;
            Info.EnabledSchedule = Convert.ToInt32(cboLinkEnabledSchedule.SelectedValue);
            Info.AlertPriority = Convert.ToInt32(numLinkAlertPriority.Value);
            Info.ManualPrigilege = Convert.ToInt32(cboLinkManualCtrlPriv.SelectedValue);
            // This reads the combo's text rather than a bound value, so the name is sent
            // as a string.
            Info.RemoteLinkProgram = cboLinkRemoteProg.Text;
            // The four remaining settings are plain check box states copied as booleans.
            Info.Enabled = chkLinkEnabled.Checked;
            Info.ReportActivity = chkLinkReportActivity.Checked;
            Info.AlertResponseRequire = chkLinkAlertResponse.Checked;
            Info.DailupActivation = chkLinkDailUp.Checked;

            return Info;
        }

        /// <summary>
        /// Reads five input selections from their combos' bound values. The TrackSchedule value is
        /// taken from cboLinkEnabledSchedule, the same combo that GetLinkGeneralInfo uses for
        /// EnabledSchedule.
        /// </summary>
        private APILinkInputInfo GetLinkInputInfo()
        {
            APILinkInputInfo Info = new APILinkInputInfo();

            Info.InputIn1 = Convert.ToInt32(cboLinkInput1.SelectedValue);
            Info.InputIn2 = Convert.ToInt32(cboLinkInput2.SelectedValue);
            Info.InputIn3 = Convert.ToInt32(cboLinkInput3.SelectedValue);
            Info.InputIn4 = Convert.ToInt32(cboLinkInput4.SelectedValue);
            Info.InputIn5 = Convert.ToInt32(cboLinkInput5.SelectedValue);
            Info.TrackSchedule = Convert.ToInt32(cboLinkEnabledSchedule.SelectedValue);

            return Info;
        }

        /// <summary>
        /// Fills three parallel groups of five slots, the On, Off and Track outputs, each from its
        /// own combo's bound value. Slot n of each group comes from the combo ending in n.
        /// </summary>
        private APILinkOutputInfo GetLinkOutpitInfo()
        {
            APILinkOutputInfo Info = new APILinkOutputInfo();

            Info.OutputOn1 = Convert.ToInt32(cboLinkOutputOn1.SelectedValue);
            Info.OutputOn2 = Convert.ToInt32(cboLinkOutputOn2.SelectedValue);
            Info.OutputOn3 = Convert.ToInt32(cboLinkOutputOn3.SelectedValue);
            Info.OutputOn4 = Convert.ToInt32(cboLinkOutputOn4.SelectedValue);
            Info.OutputOn5 = Convert.ToInt32(cboLinkOutputOn5.SelectedValue);

            Info.OutputOff1 = Convert.ToInt32(cboLinkOutputOff1.SelectedValue);
            Info.OutputOff2 = Convert.ToInt32(cboLinkOutputOff2.SelectedValue);
            Info.OutputOff3 = Convert.ToInt32(cboLinkOutputOff3.SelectedValue);
            Info.OutputOff4 = Convert.ToInt32(cboLinkOutputOff4.SelectedValue);
            Info.OutputOff5 = Convert.ToInt32(cboLinkOutputOff5.SelectedValue);

            Info.OutputTrack1 = Convert.ToInt32(cboLinkOutputTrack1.SelectedValue);
            Info.OutputTrack2 = Convert.ToInt32(cboLinkOutputTrack2.SelectedValue);
            Info.OutputTrack3 = Convert.ToInt32(cboLinkOutputTrack3.SelectedValue);
            Info.OutputTrack4 = Convert.ToInt32(cboLinkOutputTrack4.SelectedValue);
            Info.OutputTrack5 = Convert.ToInt32(cboLinkOutputTrack5.SelectedValue);

            return Info;
        }

        /// <summary>
        /// Copies the link location and remarks text unchanged; empty text boxes give empty
        /// strings.
        /// </summary>
        private APILinkLocatioRemarks GetLinkLocatioRemarks()
        {
            APILinkLocatioRemarks Info = new APILinkLocatioRemarks();

            Info.Location = txtLinkLocation.Text;
            Info.Remarks = txtLinkRemarks.Text;

            return Info;
        }

        /// <summary>
        /// Builds the activity link settings. The event code, schedule, privilege, undo program and
        /// enforced reader come from combo bound values.
        /// </summary>
        private APIActivityLinkGeneralInfo GetActivityLinkGeneralInfo()
        {
            APIActivityLinkGeneralInfo Info = new APIActivityLinkGeneralInfo();

            Info.Name = txtAcitvityLinkName.Text;
            Info.Priority = Convert.ToInt32(numALPAlertPriority.Value);
            Info.Device = Convert.ToInt32(numALPDeviceNo.Value);
            Info.EventCode = Convert.ToInt32(cboALPEventName.SelectedValue);
            // Category is always sent as 0, whatever the form shows.
            Info.Category = 0;
            Info.Schedule = Convert.ToInt32(cboALPCtrlBySchedule.SelectedValue);
            Info.UnDo = chkALPUnDo.Checked;
            Info.Enabled = chkALPEnabled.Checked;
            Info.ManualPrivilege = Convert.ToInt32(cboALPManualPrivilege.SelectedValue);
            Info.UnDoProgNo = Convert.ToInt32(cboALPUndoALP.SelectedValue);
            Info.EnforcedReader = Convert.ToInt32(cboALPEnforcedRdr.SelectedValue);

            return Info;
        }

        /// <summary>
        /// Maps an API result code to status text. -1 shows the API's last error string and 0 shows
        /// success. Any other value, including other negatives, is shown as a row count, so 3 shows
        /// "Rows affected 3" and -2 shows "Rows affected -2".
        /// </summary>
        private void DisplyResult(int Result)
        {
            if (Result == -1)
            {
                StatusLabel1.Text = "Failed(" + caAccess.LastErrorStr + ")";
            }
            else if (Result == 0)
            {
                StatusLabel1.Text = "Successful";
            }
            else
            {
                StatusLabel1.Text = "Rows affected " + Result.ToString();
            }
        }

        /// <summary>
        /// Same mapping with two extra codes. -2 shows the caller's own message, so
        /// DisplyResult(-2, "x") shows "x", and -3 shows a fixed requirements message. Other values
        /// still fall through to the row-count text.
        /// </summary>
        private void DisplyResult(int Result, string msg)
        {
            switch (Result)
            {
                case 0:
                    StatusLabel1.Text = "Successful";
                    break;
                case -1:
                    StatusLabel1.Text = "Failed(" + caAccess.LastErrorStr + ")";
                    break;
                case -2:
                    StatusLabel1.Text = msg;
                    break;
                case -3:
                    StatusLabel1.Text = "Does not fulfill all requirements";
                    break;
                default:
                    StatusLabel1.Text = "Rows affected " + Result.ToString();
                    break;
            }
        }

        /// <summary>
        /// Refills the reader combo with the readers of the selected panel. The (int) cast unboxes
        /// SelectedValue and throws unless it holds exactly an int. Such errors, and errors from
        /// GetReadersList, are swallowed, so the reader combo then keeps its previous contents.
        /// </summary>
        private void comboBox13_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboReaderPanel.SelectedValue != null)
            {
                try
                {
                    GetReadersList(cboReaderReader, (int)cboReaderPanel.SelectedValue);
                }
                catch 
                { 
                }
            }
        }

        /// <summary>
        /// Reloads the inlist reader combo for the new panel and clears listBoxInlist, so no
        /// entries from the previous panel's reader remain. If loading throws, the clear is
        /// skipped, because it comes after the load inside the same try.
        /// </summary>
        private void comboBox17_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboInlistPanel.SelectedValue != null)
            {
                try
                {
                    GetReadersList(cboInlistReader, (int)cboInlistPanel.SelectedValue);
                    listBoxInlist.Items.Clear();
                }
                catch 
                {
                }
            }
        }

        /// <summary>
        /// A different reader makes the current inlist entries stale, so they are cleared. Nothing
        /// is reloaded here.
        /// </summary>
        private void comboBox16_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboInlistReader.SelectedValue != null)
            {
                listBoxInlist.Items.Clear();
            }
        }

        /// <summary>
        /// Posts an event built from the class, description and location fields and the pending and
        /// response check boxes. The two numeric arguments are fixed in code. The boolean result
        /// only decides which message box appears.
        /// </summary>
        private void buttonPostEvnet_Click(object sender, EventArgs e)
        {
            if (caAccess.PostEvent(49, comboBoxEvtClass.Text, textBoxDesc.Text, textBoxLoc.Text, checkBoxPending.Checked, 40, checkBoxResp.Checked))
            {
                MessageBox.Show("Event post success.");
            }
            else
            {
                MessageBox.Show("Event post failed!");
            }
        }

        /// <summary>
        /// Reloads the link combo for the selected panel, swallowing errors as the reader handlers
        /// do.
        /// </summary>
        private void cboLinkPanel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboLinkPanel.SelectedValue != null)
            {
                try
                {
                    GetLinkList(cboLink, (int)cboLinkPanel.SelectedValue);
                }
                catch 
                {
                }
            }
        }

        /// <summary>
        /// Unlike the other selection handlers, this one rethrows any failure instead of swallowing
        /// it. An error loading the Telratix areas therefore leaves the handler.
        /// </summary>
        private void cboTelratixPanel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboTelratixPanel.SelectedValue != null)
            {
                try
                {
                    GetTelratixAreaList((int)cboTelratixPanel.SelectedValue);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Replaces the APB area grid's data with a fresh table on each call. Calling it again
        /// re-queries rather than merging.
        /// </summary>
        private void LoadAPBAreas()
        {
            DataTable areaTable = caAccess.GetAPBAreas();
            grdAPBAreas.DataSource = areaTable;
        }

        /// <summary>
        /// Reloads the scripts grid from a fresh query each time it is called.
        /// </summary>
        private void LoadScripts()
        {
            DataTable scripts = caAccess.GetScripts();
            grdScripts.DataSource = scripts;
        }

        /// <summary>
        /// Reloads the shunt group grid from a fresh query each time it is called.
        /// </summary>
        private void LoadShuntGroups()
        {
            DataTable scripts = caAccess.GetShuntGroups();
            grdShuntGroups.DataSource = scripts;
        }

        /// <summary>
        /// Queries only while tabControl1 shows page index 23 and the selected value converts to a
        /// positive number. GetUsage receives 1 here, 2 from the time schedule combo and 3 from the
        /// access group combo. A value above 32767 overflows Convert.ToInt16; that exception is
        /// swallowed and the grid keeps its old data.
        /// </summary>
        private void cboFindUsagePanel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboFindUsagePanel.SelectedValue != null && tabControl1.SelectedIndex == 23)
            {
                try
                {
                    if (Convert.ToInt16(cboFindUsagePanel.SelectedValue) > 0)
                    {
                        DataTable result = caAccess.GetUsage(1, (int)Convert.ToInt16(cboFindUsagePanel.SelectedValue));
                        gdFindUsageCount.DataSource = result;
                    }
                }
                catch 
                {
                }
            }
        }

        /// <summary>
        /// Same guard and conversion as the panel usage handler, but it passes kind 2 and fills the
        /// time schedule usage grid.
        /// </summary>
        private void cboTSUsage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboTSUsage.SelectedValue != null && tabControl1.SelectedIndex == 23)
            {
                try
                {
                    if (Convert.ToInt16(cboTSUsage.SelectedValue) > 0)
                    {
                        DataTable result = caAccess.GetUsage(2, (int)Convert.ToInt16(cboTSUsage.SelectedValue));
                        gdTimeScheduleUsage.DataSource = result;
                    }
                }
                catch 
                { 
                }
            }
        }

        /// <summary>
        /// Same pattern again with kind 3, filling the access group usage grid.
        /// </summary>
        private void cboAGUsage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboAGUsage.SelectedValue != null && tabControl1.SelectedIndex == 23)
            {
                try
                {
                    if (Convert.ToInt16(cboAGUsage.SelectedValue) > 0)
                    {
                        DataTable result = caAccess.GetUsage(3, (int)Convert.ToInt16(cboAGUsage.SelectedValue));
                        gdAGUsage.DataSource = result;
                    }
                }
                catch 
                { 
                }
            }
        }

        /// <summary>
        /// Acts only on page index 30. A database null in MapImage is not a C# null, but its
        /// ToString() is empty, so the IsNullOrEmpty test also skips rows with no image.
        /// </summary>
        private void cboFacilityMaps_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboFacilityMaps.SelectedValue != null && tabControl1.SelectedIndex == 30)
            {
                try
                {
                    if (((DataRowView)cboFacilityMaps.SelectedItem).Row["MapImage"] != null
                        && !string.IsNullOrEmpty(((DataRowView)cboFacilityMaps.SelectedItem).Row["MapImage"].ToString()))
                    {
                        pbFacilityMaps.Image = null;

                        // Image.FromStream needs its stream for the image's whole lifetime. The
                        // image is therefore copied into a new Bitmap before mapImg is disposed
                        // and the stream is closed. The copy alone stays in the picture box.
                        MemoryStream ms2 = new MemoryStream((byte[])(((DataRowView)cboFacilityMaps.SelectedItem).Row["MapImage"]));
                        using (Image mapImg = Image.FromStream(ms2))
                        {
                            pbFacilityMaps.Image = new Bitmap(mapImg);
                        }
                        pbFacilityMaps.SizeMode = PictureBoxSizeMode.StretchImage;
                        ms2.Close();
                    }
                }
                catch 
                { 
                }
            }
        }

        /// <summary>
        /// Loads a file chosen by the user into the facility map picture box.
        /// </summary>
        private void btnMapImport_Click(object sender, EventArgs e)
        {
            ImportPhoto(pbFacilityMaps);
        }

        /// <summary>
        /// Loads a file chosen by the user into the badge photo picture box.
        /// </summary>
        private void btnPhotoEditImport_Click(object sender, EventArgs e)
        {
            ImportPhoto(pbPhotoEditPhoto);
        }

        /// <summary>
        /// Lets the user pick an image file and shows a copy of it in picbox. The image is drawn
        /// onto a white-cleared bitmap of the same size, so transparent areas show as white. The
        /// result is copied again, so the picture box never holds the Image.FromFile object, which
        /// keeps its file open until disposed. Any failure, such as an unreadable file, is
        /// swallowed and picbox keeps its old image.
        /// </summary>
        private void ImportPhoto(PictureBox picbox)
        {
            OpenFileDialog fdlg = null;
            Image img = null;
            try
            {
                fdlg = new OpenFileDialog();
                fdlg.Filter = "Image Files(*.jpg; *.jpeg; *.png; *.gif; *.bmp)|*.jpg; *.jpeg; *.png; *.gif; *.bmp";
                fdlg.RestoreDirectory = true;
                if (fdlg.ShowDialog() == DialogResult.OK)
                {
                    img = Image.FromFile(fdlg.FileName);
                    Bitmap bmp = new Bitmap(img.Width, img.Height);
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.White);
                        g.DrawImage(img, 0, 0, img.Width, img.Height);
                    }
                    Bitmap dst = new Bitmap(bmp);
                    bmp.Dispose();
                    img.Dispose();

                    picbox.Image = dst;
                }
            }
            catch
            {
            }
            finally
            {
                // The finally block also releases the file image and the dialog when an exception
                // skips the earlier Dispose calls.
                if (img != null)
                    img.Dispose();
                if (fdlg != null)
                    fdlg.Dispose();
            }
        }

        /// <summary>
        /// Fetches the badge photo for a facility and badge number. The badge text is parsed as
        /// Int64 and then cast to UInt64; in the default unchecked context "-1" becomes
        /// 18446744073709551615. Non-numeric text or a facility value outside the UInt16 range
        /// throws, and the error is swallowed, so the old photo stays shown.
        /// </summary>
        private void btnGetPhoto_Click(object sender, EventArgs e)
        {
            try
            {
                Image img = caAccess.GetBadgePhoto((UInt16)numPhotoEditFacility.Value, (UInt64)Convert.ToInt64(txtPhotoEditBadge.Text));
                pbPhotoEditPhoto.Image = img;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refills the time-block index combo for the selected time schedule. Convert.ToInt32 turns
        /// a null selection into 0, and errors are swallowed.
        /// </summary>
        private void cboTimeSchedule_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                GetTimeSchedulesTimeBlockIndex(cboTimeBlockIndex, Convert.ToInt32(cboTimeSchedule.SelectedValue));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refills the access group schedule reader combo for the selected panel. A null panel
        /// value is passed as 0.
        /// </summary>
        private void cboAGSchedulePanel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                GetReadersList(cboAGScheduleReader, Convert.ToInt32(cboAGSchedulePanel.SelectedValue));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refills the holiday time-block index combo for the selected holiday block, swallowing
        /// any errors.
        /// </summary>
        private void cboHolidaysTimeBlock_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                GetHolidaysTimeBlockIndex(cboHolidayTimeBlockIndex, Convert.ToInt32(cboHolidaysTimeBlock.SelectedValue));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refills the lockdown area reader combo for the selected panel. A null panel value is
        /// passed as 0.
        /// </summary>
        private void cboLockdownAreaPanel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                GetReadersList(cboLockdownAreaReader, Convert.ToInt32(cboLockdownAreaPanel.SelectedValue));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the Description column of the selected category row in the name box. The cast
        /// assumes the combo is bound to DataRowView items, and errors are swallowed.
        /// </summary>
        private void cboCategoryNoTLM_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cboCategoryNoTLM.SelectedItem != null)
                {
                    txtCategoryNameTLM.Text = ((DataRowView)cboCategoryNoTLM.SelectedItem).Row["Description"].ToString();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// After the user picks a folder, stores its path and lists the languages found there.
        /// </summary>
        private void btnBrowseLanguageLocation_Click(object sender, EventArgs e)
        {
            var path = new FolderBrowserDialog();
            if (path.ShowDialog() == DialogResult.OK)
            {
                // Assign the selected path to the textbox.
                txtBrowseLanguageLocation.Text = path.SelectedPath;
                GetAvailableLanguages(cboAvailableLanguages, txtBrowseLanguageLocation.Text);
            }
        }

        /// <summary>
        /// Lists languages again from whatever path the text box now holds, which may have been
        /// typed by hand.
        /// </summary>
        private void btnRefreshLanguage_Click(object sender, EventArgs e)
        {
            GetAvailableLanguages(cboAvailableLanguages, txtBrowseLanguageLocation.Text);
        }

        private void cboInstructionLinkPanel_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Clear the events and devices
            cboInstructionLinkDevices.DataSource = null;
            // Clearing both DataSources drops the old panel's devices and events before anything
            // new is loaded.
            cboInstructionLinkEvents.DataSource = null;

            // Setting SelectedIndex to 0 raises the device type change event only when the index
            // actually changes. If it is already 0, the device and event combos stay empty until
            // the user picks a type.
            if (cboInstructionLinkDeviceType != null && cboInstructionLinkDeviceType.Items.Count > 0)
                cboInstructionLinkDeviceType.SelectedIndex = 0;
        }

        /// <summary>
        /// The device type combo's position is passed straight through as the device type code,
        /// once together with the selected panel to load devices and once alone to load events.
        /// Reordering that combo's items changes the codes sent.
        /// </summary>
        private void cboInstructionLinkDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetDevicesByDeviceType(cboInstructionLinkDevices, Convert.ToInt32(cboInstructionLinkPanel.SelectedValue), cboInstructionLinkDeviceType.SelectedIndex);
            GetEventsForInstructionLinks(cboInstructionLinkEvents, cboInstructionLinkDeviceType.SelectedIndex);
        }

        /// <summary>
        /// Clears and reloads the schedule-change devices for the new panel, using the current
        /// device type position as the type code, then reloads the fields for that type.
        /// </summary>
        private void cboSchedChangesPanel_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboSchedChangeDevices.DataSource = null;
            GetDevicesByDeviceType(cboSchedChangeDevices, Convert.ToInt32(cboSchedChangesPanel.SelectedValue), cboSchedChangeDeviceType.SelectedIndex);
            GetFieldsByDeviceType(cboSchedChangesField, cboSchedChangeDeviceType.SelectedIndex);
        }

        /// <summary>
        /// Runs three fixed BadgeOperation calls for badge 1002 on panel 0. The initial values
        /// above are overwritten before any call.
        /// </summary>
        private void customBatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UInt16 panelNo = 0;
            UInt64 badgeNo = 0;

            UInt16[] wiegandFormat = { 1 };

            panelNo = 0;
            badgeNo = 1002;
            wiegandFormat = new UInt16[] { 1, 2 };
            // The first call passes the badge number as both text arguments, Wiegand formats 1 and
            // 2, and operation 0.
            caAccess.BadgeOperation(panelNo, badgeNo, $"{badgeNo}", $"{badgeNo}", "m", wiegandFormat, 0);

            // The second and third calls send empty strings and a null format list, once with
            // UpdateOnly and once with AddOnly.
            caAccess.BadgeOperation(panelNo, badgeNo, "", "", "", null, (ushort)KnownBadgeOperationTypes.UpdateOnly);

            caAccess.BadgeOperation(panelNo, badgeNo, "", "", "", null, (ushort)KnownBadgeOperationTypes.AddOnly);
        }

        /// <summary>
        /// Disposes the designer's component container, when there is one, only on an explicit
        /// dispose. The base form always disposes its own resources afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
