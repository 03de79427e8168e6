/*
 * Handles the control events of a settings form. Picking a station copies that workstation's
 * stored settings into row 0 of the editable dataset bc.WriteData.Data. Check boxes and combos
 * enable, disable or hide the controls that depend on them. Three grids get rows through Add
 * dialogs and lose them through a shared delete prompt. The toolbar drives save, cancel and close.
 * Most handlers either write into that dataset or mark the shared Edit tracker as changed, and
 * SaveChanges, SetupForm and DoClose work on the same state. When a save leaves RequiresRestart
 * true, the whole application restarts.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using CardAccess.Settings;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using System.Security.Cryptography;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Telratix.Common;
using System.Management;
using VelriRex.KnownObjects;

namespace VelriRex.SystemSettings
{
    public partial class SystemSettingsView : Form
    {
        /// <summary>
        /// Picking a station first ticks chkAssignAsThisPC only when the station's value equals the
        /// logged-in operator's NetStationId. It then finds the station in GetStations by
        /// NetStationId, fetches settings by the station's UNCName and copies them field by field
        /// into the editable WorkstationSettings row.
        /// </summary>
        private void cboStationName_SelectionChanged(object sender, EventArgs e)
        {

            // With no selection the handler does nothing, so chkAssignAsThisPC keeps whatever
            // state it had before.
            if (cboStationName.SelectedItem != null)
            {
                // If the seletedItem is my WorkStation then set checkbox to true
                // other wise false...
                if (cboStationName.SelectedItem.DataValue.Equals(VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.NetStationId))
                {
                    chkAssignAsThisPC.Checked = true;
                }
                else
                {
                    chkAssignAsThisPC.Checked = false;
                }

                DataSet udsGetAllNetStationAsMstr = GetStations;
                if (udsGetAllNetStationAsMstr != null)
                {
                    if (udsGetAllNetStationAsMstr.Tables.Count > 0)
                    {
                        // The filter is built by joining text with DataValue, so it compares as a
                        // number. For example, a value of 7 gives the filter "NetStationId = 7".
                        DataRow[] drfound = udsGetAllNetStationAsMstr.Tables[0].Select("NetStationId = " + cboStationName.SelectedItem.DataValue);

                        if (drfound != null)
                        {
                            if (drfound.Length > 0)
                            {
                                // UNCName and Device come only from the first matching row; any
                                // further rows with the same id are ignored.
                                String UNCName = MiscUtils.CheckNull("UNCName", drfound[0]);
                                int Device = MiscUtils.CheckIntNull("Device", drfound[0]);

                                // Settings are looked up by the station's UNC name, not by its id,
                                // so the name in GetStations must match the stored workstation
                                // name.
                                DataSet udsWorkSettings =
                                    VelriRex.BL.ClientDataHandler.ClientData.GetWorkStationSettings(UNCName);

                                // Make Dummy(not real) entry for new 
                                AddDumyWorkstation(udsWorkSettings);

                                if (udsWorkSettings != null && udsWorkSettings.Tables.Count > 0)
                                {
                                    // Only row 0 of the fetched WorkstationSettings table is used.
                                    // If that table has no rows, the form keeps the previous
                                    // station's values.
                                    if (udsWorkSettings.Tables["WorkstationSettings"].Rows.Count > 0)
                                    {
                                        // The target is always row 0 of the editable table, which
                                        // must already exist. Each value goes through a MiscUtils
                                        // helper that matches the column's kind: text, boolean or
                                        // int.
                                        DataRow dr = udsWorkSettings.Tables["WorkstationSettings"].Rows[0];
                                        //copy the StaticData
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["WorkstationName"] =
                                            MiscUtils.CheckNull("WorkstationName", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["UseBadging"] =
                                            MiscUtils.CheckBooleanNull("UseBadging", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["EnableVideoService"] =
                                            MiscUtils.CheckBooleanNull("EnableVideoService", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["Badgingoption"] =
                                            MiscUtils.CheckIntNull("Badgingoption", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["BadgingPrn"] =
                                            MiscUtils.CheckNull("BadgingPrn", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["AlertColor1"] =
                                            MiscUtils.CheckNull("AlertColor1", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["AlertColor2"] =
                                            MiscUtils.CheckNull("AlertColor2", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["AlertColor3"] =
                                            MiscUtils.CheckNull("AlertColor3", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["AlertColor4"] =
                                            MiscUtils.CheckNull("AlertColor4", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["TapiId1"] =
                                            MiscUtils.CheckNull("TapiId1", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["TapiId2"] =
                                            MiscUtils.CheckNull("TapiId2", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["CCTVSocket"] =
                                            MiscUtils.CheckBooleanNull("CCTVSocket", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["UsePrinting"] =
                                            MiscUtils.CheckBooleanNull("UsePrinting", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["EventPrn"] =
                                            MiscUtils.CheckNull("EventPrn", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["EventPrinter"] =
                                            MiscUtils.CheckNull("EventPrinter", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["UseLinePrinterMode"] =
                                            MiscUtils.CheckBooleanNull("UseLinePrinterMode", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["UseAlertSound"] =
                                            MiscUtils.CheckBooleanNull("UseAlertSound", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["AlertSoundInterval1"] =
                                            MiscUtils.CheckIntNull("AlertSoundInterval1", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["AlertSoundInterval2"] =
                                            MiscUtils.CheckIntNull("AlertSoundInterval2", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["AlertSoundInterval3"] =
                                            MiscUtils.CheckIntNull("AlertSoundInterval3", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["AlertSoundInterval4"] =
                                            MiscUtils.CheckIntNull("AlertSoundInterval4", dr);
                                        bc.WriteData.Data.Tables["WorkstationSettings"].Rows[0]["ResponseSoundInterval"] =
                                            MiscUtils.CheckIntNull("ResponseSoundInterval", dr);
                                        // AcceptChanges turns the copied values into the table's
                                        // original values. A later GetChanges or RejectChanges
                                        // therefore treats them as loaded data, not as user edits.
                                        bc.WriteData.Data.Tables["WorkstationSettings"].AcceptChanges();

                                        // chkUseWirelessLocks is hidden for device type 4.
                                        chkUseWirelessLocks.Visible = (Device == 4) ? false : true;
                                    }
                                }
                            }
                        }
                    }
                }



            }

        }

        /// <summary>
        /// Saves, then restarts the application if the save set RequiresRestart. Unlike the toolbar
        /// Save, this handler does not look at the value SaveChanges returns before checking
        /// RequiresRestart.
        /// </summary>
        private void BtnApplyChanges_Click(object sender, System.EventArgs e)
        {


            SaveChanges(true);
            if (RequiresRestart)
            {
                MessageBox.Show(
                    LanguageLoader.GetText("SystemSettingsView_WillRestart"));
                // The message box blocks until the user dismisses it. Only then does
                // Application.Restart close the application and start a new instance.
                Application.Restart();
            }
        }

        /// <summary>
        /// The report printer combo can be used only while chkPrinters is ticked.
        /// </summary>
        private void chkPrinters_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkPrinters.Checked)
            {
                cboReportPrinter.Enabled = true;
            }
            else
            {
                cboReportPrinter.Enabled = false;
            }
        }

        /// <summary>
        /// Convert.ToInt32 turns a null value into 0, which disables the printer combo. A value
        /// that is not numeric makes it throw FormatException. The printer stays disabled while
        /// badging is off, whatever package is chosen.
        /// </summary>
        private void cboBgPackage_ValueChanged(object sender, System.EventArgs e)
        {
            cboBgPrinter.Enabled = ((Convert.ToInt32(cboBgPackage.Value) > 0) && (chkBadging.Checked));
        }

        /// <summary>
        /// Ticking badging enables the package combo and forces a usable package. Unticking
        /// disables both the package and the printer combos.
        /// </summary>
        private void chkBadging_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkBadging.Checked)
            {
                cboBgPackage.Enabled = true;

                int Pck = 0;
                // TryParse leaves Pck at 0 when the value is not numeric, and Pck also stays 0
                // when the value is null.
                if (cboBgPackage.Value != null)
                    Int32.TryParse(cboBgPackage.Value.ToString(), out Pck);
                // A missing, zero or negative package becomes 1. For example, a value of 0 gives
                // Pck 0, so Value is set to 1 and the printer combo below is enabled.
                if (Pck <= 0)
                    cboBgPackage.Value = 1;

                cboBgPrinter.Enabled = (Convert.ToInt32(cboBgPackage.Value) > 0);
            }
            else
            {
                cboBgPackage.Enabled = false;
                cboBgPrinter.Enabled = false;
            }

        }

        /// <summary>
        /// Every interval spinner, sound combo, play button and the add button follow chkSound. The
        /// play and remove buttons have extra conditions.
        /// </summary>
        private void chkSound_CheckedChanged(object sender, System.EventArgs e)
        {
            // enable/disable sound list
            sePlayInterval1.Enabled = chkSound.Checked;
            sePlayInterval2.Enabled = chkSound.Checked;
            sePlayInterval3.Enabled = chkSound.Checked;
            sePlayInterval4.Enabled = chkSound.Checked;
            sePlayIntervalResponse.Enabled = chkSound.Checked;
            cboSoundFile1.Enabled = chkSound.Checked;
            cboSoundFile2.Enabled = chkSound.Checked;
            cboSoundFile3.Enabled = chkSound.Checked;
            cboSoundFile4.Enabled = chkSound.Checked;
            cboResposeSound.Enabled = chkSound.Checked;

            // A play button is enabled only when sound is on and its combo does not show the
            // None entry in the current language. The comparison is on display Text and is
            // case-sensitive.
            BtnPlay1.Enabled = chkSound.Checked && !cboSoundFile1.Text.Equals(LanguageLoader.GetText("String_None"));
            BtnPlay2.Enabled = chkSound.Checked && !cboSoundFile2.Text.Equals(LanguageLoader.GetText("String_None"));
            BtnPlay3.Enabled = chkSound.Checked && !cboSoundFile3.Text.Equals(LanguageLoader.GetText("String_None"));
            BtnPlay4.Enabled = chkSound.Checked && !cboSoundFile4.Text.Equals(LanguageLoader.GetText("String_None"));
            BtnPlay5.Enabled = chkSound.Checked && !cboResposeSound.Text.Equals(LanguageLoader.GetText("String_None"));

            btnAdd.Enabled = chkSound.Checked;
            // Remove depends only on the item count of cboSoundFile1. With a single item in that
            // combo, the button stays disabled even when sound is on.
            btnRemove.Enabled = (chkSound.Checked && cboSoundFile1.Items.Count > 1);

        }

        /// <summary>
        /// Goes through DoClose, so the close order there applies to this button too.
        /// </summary>
        private void BtnClose_Click(object sender, System.EventArgs e)
        {
            DoClose();
        }

        private void chkUseCatCounters_CheckedChanged(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Resets anti-passback for the area saved in APBResetArea. Without a partition it makes
        /// one callback and one reset for the whole area. With a partition it first makes one
        /// callback per badge returned for that partition. The user must confirm before anything is
        /// sent.
        /// </summary>
        private void BtnAPBResetNow_Click(object sender, System.EventArgs e)
        {
            // Guid.Empty marks that no partition was chosen and picks the whole-area branch below.
            Guid PartitionID = Guid.Empty;
            if (cboPartitionGroups != null)
            {
                // If nothing is selected but the combo has items, the first item is selected, so
                // the reset targets the first partition rather than none.
                if ((cboPartitionGroups.SelectedIndex < 0) && (cboPartitionGroups.Items.Count > 0))
                    cboPartitionGroups.SelectedIndex = 0;

                // DataValue must be text that Guid can parse; otherwise the constructor throws
                // FormatException.
                if (cboPartitionGroups.SelectedIndex >= 0)
                    PartitionID =
                        new Guid(
                            cboPartitionGroups.SelectedItem.DataValue.ToString());

            }

            // Pending edits are saved first so that the APBResetArea read below reflects the area
            // currently chosen on the form.
            if (Edit.ChangesMade == true)
                SaveChanges(false);

            int SelArea = 255;
            try
            {
                // A DBNull value or a missing row throws here and the catch returns. An area of 0
                // also returns. In all these cases the reset ends without any message.
                SelArea = Convert.ToInt32(bc.WriteData.Data.Tables["SystemSettings"].Rows[0]["APBResetArea"]);
                if (SelArea == 0)
                    return;
            }
            catch (Exception)
            {
                return;
            }

            // The prompt shows the area name from cboAPBArea's text, while the area number sent
            // comes from the dataset value read above.
            if (
                PluginBase.ShowMessageYesNo(
                    LanguageLoader.GetText("String_APBSendReset") + " " + cboAPBArea.Text + ", " +
                    LanguageLoader.GetText("String_APBSendReset2"),
                    LanguageLoader.GetText("String_Confirmation")) == DialogResult.Yes)
            {
                if (PartitionID.Equals(Guid.Empty))
                {

                    // The callback is raised once with the area, and then DoResetApb receives
                    // Guid.Empty as the partition.
                    ClientData.InvokeZenmezoCallBack(true, 23, 0, SelArea, 0, 0, 0);
                    VelriRex.BL.ClientDataHandler.ClientData.DoResetApb(SelArea, PartitionID, "", "");
                }
                else
                {
                    QueryParamList parms = new QueryParamList();
                    parms.AddParam("PartitionID", DbType.Guid, PartitionID);

                    // The stored procedure returns the badges in the chosen partition; each row
                    // must carry Facility and Badge columns.
                    DataSet ds = ClientData.GetResultSet("badgeApbResetByPartition", parms);

                    // If the query returns no data, neither the callbacks nor DoResetApb run, so
                    // nothing is reset for an empty partition.
                    if (MiscUtils.GotData(ds))
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // One callback per returned row, carrying that row's facility and its
                            // 64-bit badge number.
                            ClientData.InvokeZenmezoCallBack(true, 5, MiscUtils.CheckIntNull("Facility", dr), SelArea, 0, MiscUtils.CheckInt64Null("Badge", dr), 0);
                        }
                        VelriRex.BL.ClientDataHandler.ClientData.DoResetApb(SelArea, PartitionID, "", "");
                    }
                }

            }
        }

        /// <summary>
        /// Binds the Checked property of chkUseScripting to the editable dataset. This may run only
        /// once per control, because a second binding to the same property makes DataBindings.Add
        /// throw ArgumentException.
        /// </summary>
        private void SetScriptingDatabinding()
        {
            DataSet ds = bc.WriteData.Data;

            // data-bind data                
            chkUseScripting.DataBindings.Add(new Binding("Checked", ds, PluginBase.CheckForBooleanNull(ds.Tables[bc.WriteData.MainTable], "UseScripting", bc.StaticData.GuiFieldList)));
            // The mail fields are filled once as plain text, not bound, so later edits to them do
            // not flow back into the dataset through a binding.
            txtEmailFromAddress.Text = mailFrom;
            txtEmailServerName.Text = mailServer;
            txtEmailServerPort.Text = mailPort;
            txtEmailPassword.Text = mailPassword;
        }

        /// <summary>
        /// Adds a scripting server only while the grid holds fewer rows than ScriptServerCount
        /// allows; otherwise it shows the licensing message. After a confirmed add it selects and
        /// activates the last grid row and marks the form as changed.
        /// </summary>
        private void btnSSAdd_Click(object sender, EventArgs e)
        {
            if (grdSS.Rows.Count < VelriRex.BL.ClientDataHandler.ClientData.ScriptServerCount())
            {
                AddScriptingServer add = new AddScriptingServer();

                if (add.ShowDialog() == DialogResult.OK)
                {
                    // The index the dialog returns is replaced by the last row's index whenever
                    // the grid has rows, so the newest row at the end is selected.
                    int i = add.DoAddScriptingServer(grdSS.DataSource as DataTable);

                    if (grdSS.Rows.Count > 0)
                        i = grdSS.Rows.Count - 1;

                    grdSS.Rows[i].Selected = true;
                    grdSS.ActiveRow = grdSS.Rows[i];
                    Edit.SetChangesMade();
                }

                // The add and remove buttons use a fixed limit of 10 rows and an empty grid. This
                // limit is separate from the licensed server count checked above.
                btnSSAdd.Enabled = (grdSS.Rows.Count == 10) ? false : true;
                btnSSRemove.Enabled = (grdSS.Rows.Count == 0) ? false : true;

            }
            else
                PluginBase.ShowMessage(
                    LanguageLoader.GetText("Licensing_ScriptingServerCountExceeded"),
                    LanguageLoader.GetText("String_Information"));
        }


        /// <summary>
        /// Deletes the selected rows, or the active row, and then refreshes the add and remove
        /// buttons against the same 10-row limit.
        /// </summary>
        private void btnSSRemove_Click(object sender, EventArgs e)
        {
            ScriptingSettingDelete(grdSS);
            Edit.SetChangesMade();
            btnSSAdd.Enabled = (grdSS.Rows.Count == 10) ? false : true;
            btnSSRemove.Enabled = (grdSS.Rows.Count == 0) ? false : true;

        }

        /// <summary>
        /// Same add pattern as the scripting-server grid, but with no limit on how many rows can be
        /// added.
        /// </summary>
        private void btnSNPPAdd_Click(object sender, EventArgs e)
        {
            AddMessaging add = new AddMessaging();
            if (add.ShowDialog() == DialogResult.OK)
            {
                int i = add.DoAddMessaging(grdSNPP.DataSource as DataTable);

                if (grdSNPP.Rows.Count > 0)
                    i = grdSNPP.Rows.Count - 1;

                grdSNPP.Rows[i].Selected = true;
                grdSNPP.ActiveRow = grdSNPP.Rows[i];
                Edit.SetChangesMade();
            }
        }

        private void btnSNPPRemove_Click(object sender, EventArgs e)
        {
            ScriptingSettingDelete(grdSNPP);
            Edit.SetChangesMade();
        }

        /// <summary>
        /// _MaxMessageTemplateID is passed by ref, so any id the dialog assigns can update the
        /// form's field, and the next add carries on from it.
        /// </summary>
        private void btnMTAdd_Click(object sender, EventArgs e)
        {
            AddMessageTemplate add = new AddMessageTemplate(true);

            if (add.ShowDialog() == DialogResult.OK)
            {
                int i = add.DoAddMessageTemplate(grdMT.DataSource as DataTable, ref _MaxMessageTemplateID);

                if (grdMT.Rows.Count > 0)
                    i = grdMT.Rows.Count - 1;

                grdMT.Rows[i].Selected = true;
                grdMT.ActiveRow = grdMT.Rows[i];
                Edit.SetChangesMade();
            }
        }

        /// <summary>
        /// Asks once, then deletes every selected row of the grid. It needs an active row; without
        /// one it only shows a message and deletes nothing.
        /// </summary>
        private void ScriptingSettingDelete(UltraGrid grd)
        {
            if (grd.ActiveRow != null)
            {
                if (PluginBase.ShowMessageYesNo(LanguageLoader.GetText("String_DeletePrompt"), LanguageLoader.GetText("String_Confirmation")) == DialogResult.Yes)
                {
                    // When no rows are selected, the active row is selected so that the loop below
                    // deletes at least that row.
                    if (grd.Selected.Rows.Count == 0)
                        grd.Selected.Rows.Add(grd.ActiveRow);

                    // Passing false to Delete stops the grid from showing its own confirmation,
                    // since the user has already confirmed above.
                    foreach (UltraGridRow row in grd.Selected.Rows)
                        row.Delete(false);
                }
            }
            else
                PluginBase.ShowMessage(LanguageLoader.GetText("SystemSettings_Script1"));
        }

        /// <summary>
        /// Same as ScriptingSettingDelete but with the message-template prompt. With no active row
        /// it shows the same message.
        /// </summary>
        private void ScriptingSettingMessageTemplateDelete(UltraGrid grd)
        {
            if (grd.ActiveRow != null)
            {
                if (PluginBase.ShowMessageYesNo(LanguageLoader.GetText("String_Delete_MessageTemplate_Prompt"), LanguageLoader.GetText("String_Confirmation")) == DialogResult.Yes)
                {
                    if (grd.Selected.Rows.Count == 0)
                        grd.Selected.Rows.Add(grd.ActiveRow);

                    foreach (UltraGridRow row in grd.Selected.Rows)
                        row.Delete(false);
                }
            }
            else
                PluginBase.ShowMessage(LanguageLoader.GetText("SystemSettings_Script1"));
        }
        private void btnMTRemove_Click(object sender, EventArgs e)
        {
            ScriptingSettingMessageTemplateDelete(grdMT);
            Edit.SetChangesMade();
        }

        /// <summary>
        /// Hides every column of the first band, so each layout handler shows only the columns it
        /// unhides afterwards.
        /// </summary>
        private void HideAllColumn(InitializeLayoutEventArgs e)
        {
            // Hide all columns
            foreach (UltraGridColumn col in e.Layout.Bands[0].Columns)
                col.Hidden = true;
        }

        /// <summary>
        /// The grid blocks deleting and updating rows directly, so rows change only through the
        /// form's add and remove buttons.
        /// </summary>
        private void grdSS_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            HideAllColumn(e);
            e.Layout.Override.AllowDelete = DefaultableBoolean.False;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
            // Each named column must exist in the bound table; otherwise the column indexer throws
            // while the layout is being set up.
            e.Layout.Bands[0].Columns["pollingUNCName"].Hidden = false;
            e.Layout.Bands[0].Columns["pollingUNCName"].Width = 340;
            e.Layout.Bands[0].Columns["pollingUNCName"].Header.Caption =
                LanguageLoader.GetText("SystemSettings_Workstation_Name");
        }

        private void grdSNPP_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            HideAllColumn(e);
            e.Layout.Override.AllowDelete = DefaultableBoolean.False;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
            // ExtendLastColumn stretches the last visible column, the port, to fill the grid's
            // remaining width.
            e.Layout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            e.Layout.Bands[0].Columns["snppHostName"].Hidden = false;
            e.Layout.Bands[0].Columns["snppHostName"].Width = 150;
            e.Layout.Bands[0].Columns["snppHostName"].Header.Caption =
                LanguageLoader.GetText("SystemSettings_ProviderName");

            e.Layout.Bands[0].Columns["snppServer"].Hidden = false;
            e.Layout.Bands[0].Columns["snppServer"].Width = 290;
            e.Layout.Bands[0].Columns["snppServer"].Header.Caption =
                LanguageLoader.GetText("SystemSettings_ServerURL");

            e.Layout.Bands[0].Columns["snppPort"].Hidden = false;
            e.Layout.Bands[0].Columns["snppPort"].Header.Caption = LanguageLoader.GetText("String_Port");
        }

        private void grdMT_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            HideAllColumn(e);
            e.Layout.Override.AllowDelete = DefaultableBoolean.False;
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;

            e.Layout.Bands[0].Columns["subject"].Hidden = false;
            e.Layout.Bands[0].Columns["subject"].Width = 340;
            e.Layout.Bands[0].Columns["subject"].Header.Caption = LanguageLoader.GetText("SystemSettings_MessageSubject");
        }

        /// <summary>
        /// The scripting tabs are shown only while scripting is enabled.
        /// </summary>
        private void chkUseScripting_CheckedChanged(object sender, EventArgs e)
        {
            tcScriptSetting.Visible = chkUseScripting.Checked;
        }

        /// <summary>
        /// Dispatches on the toolbar tool key: Save, Cancel and Close. Any other key is ignored.
        /// </summary>
        private void tlbMgr_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                // Save button was clicked
                case "Save":

                    // The toolbar states and the change tracker are reset only when SaveChanges
                    // returns true. A failed save leaves Save and Cancel enabled.
                    if (SaveChanges(true))
                    {
                        tlbMgr.Tools["Save"].SharedProps.Enabled = false;
                        tlbMgr.Tools["Cancel"].SharedProps.Enabled = false;
                        tlbMgr.Tools["Close"].SharedProps.Enabled = true;

                        Edit.ResetChangesMade();
                        warnIssued = false;

                        if (RequiresRestart)
                        {
                            MessageBox.Show("Application will now restart to reflect your recent System settings changes");
                            Application.Restart();
                        }
                        btnADFieldMap.Enabled = true;
                        btnADSyncNow.Enabled = true;
                    }


                    break;

                // Cancel was clicked
                case "Cancel":
                    {
                        // Cancel clears the APB area choice and reloads the form from its data
                        // through SetupForm.
                        cboAPBArea.SelectedIndex = -1;
                        tlbMgr.Tools["Save"].SharedProps.Enabled = false;
                        tlbMgr.Tools["Cancel"].SharedProps.Enabled = false;
                        tlbMgr.Tools["Close"].SharedProps.Enabled = true;

                        warnIssued = false;
                        // The concatenation handler is detached while SetupForm reloads values, so
                        // the reload does not fire it. It must be reattached exactly once
                        // afterwards; attaching it twice would make it run twice per change.
                        chkEnableFacilityBadgeConcatenation.AfterCheckStateChanged -= new Infragistics.Win.CheckEditor.AfterCheckStateChangedHandler(chkEnableFacilityBadgeConcatenation_AfterCheckStateChanged);
                        SetupForm();

                        chkEnableFacilityBadgeConcatenation.AfterCheckStateChanged += new Infragistics.Win.CheckEditor.AfterCheckStateChangedHandler(chkEnableFacilityBadgeConcatenation_AfterCheckStateChanged);
                        ResetSoundFiles();

                        // The change flag is reset only after SetupForm and ResetSoundFiles, so
                        // changes raised by the reload are not counted as user edits.
                        Edit.ResetChangesMade();
                        dtCustomeFields.Clear();
                        dtCustomeTab.Clear();
                        btnADFieldMap.Enabled = true;
                        btnADSyncNow.Enabled = true;
                    }
                    break;

                // Close was clicked
                case "Close":
                    DoClose();
                    break;
            }

        }


        /// <summary>
        /// Close runs before IgnoreChanges is set to true, so closing events raised by Close see
        /// the earlier value of IgnoreChanges.
        /// </summary>
        private void DoClose()
        {
            Close();
            Edit.IgnoreChanges = true;
        }

        /// <summary>
        /// The Telratix group box follows the check box. While it is ticked, security level 1 shows
        /// the permissions check box disabled, level 2 hides it, and any other level shows it
        /// without changing whether it is enabled.
        /// </summary>
        private void chkUseTelratixPanels_CheckedChanged(object sender, EventArgs e)
        {
            //value based on which security level has been set for the chkTELRATIXPermissions field...
            securityLevelchkTELRATIXPermissions = GetSecurityLevel((chkTELRATIXPermissions.Name));
            gbTelratix.Visible = chkUseTelratixPanels.Checked;
            if (chkUseTelratixPanels.Checked)
            {
                if (securityLevelchkTELRATIXPermissions == 1)
                {
                    chkTELRATIXPermissions.Enabled = false;
                    chkTELRATIXPermissions.Visible = true;
                }
                else if (securityLevelchkTELRATIXPermissions == 2)
                {
                    chkTELRATIXPermissions.Visible = false;
                }
                else
                {
                    chkTELRATIXPermissions.Visible = true;
                }
            }
            else
            {
                // Checked is false in this branch, so the permissions check box is always hidden
                // here.
                chkTELRATIXPermissions.Visible = chkUseTelratixPanels.Checked;
            }

        }
    }
}
