using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.Configuration
{
    /// <summary>
    /// The relays of the panels (screen Relay, list relaygrid), with the fields and rules of the web
    /// client's relay page: a new relay takes a panel and the next free relay number of that panel,
    /// which no other relay of the panel may hold; manual control privilege, track schedule, energize
    /// time, alert options and priority; the relay's facility map, location and remarks.
    /// </summary>
    public class RelayView : PluginGridTabBase
    {
        private readonly UltraComboEditor cboPanel = new UltraComboEditor { Name = "cboPanel" };
        private readonly UltraNumericEditor seRelayNo = new UltraNumericEditor { Name = "seRelayNo" };
        private readonly UltraComboEditor cboManualPriv = new UltraComboEditor { Name = "cboManualPriv" };
        private readonly UltraComboEditor cboTrackSchedule = new UltraComboEditor { Name = "cboTrackSchedule" };
        private readonly UltraNumericEditor seEnergizeTime = new UltraNumericEditor { Name = "seEnergizeTime" };
        private readonly UltraNumericEditor seAlertPriority = new UltraNumericEditor { Name = "seAlertPriority" };
        private readonly UltraCheckEditor chkEnabled = new UltraCheckEditor(), chkNormOn = new UltraCheckEditor(), chkXactRpt = new UltraCheckEditor(),
            chkRespReq = new UltraCheckEditor(), chkDialup = new UltraCheckEditor();
        private readonly UltraTextEditor txtLocation = new UltraTextEditor(), txtRemarks = new UltraTextEditor { Multiline = true, Height = 80 };
        private readonly UltraTabPageControl tpMaps, tpLocation;
        private int pnlRef = -1, relNo = -1;
        /// <summary>A new relay's defaults, pairwise: energize time, track schedule, manual privilege 0 and priority 60.</summary>
        private readonly string[] RelFName = { "RelTime", "TrackTz", "ManualPriv", "Priority" };
        private readonly int[] RelValue = { 0, 0, 0, 60 };

        public RelayView()
        {
            ScreenDeviceType = 4;
            lblDeviceName.Text = LanguageLoader.GetText("String_Relay_Name");
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Panel", cboPanel, 0);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "RelayView_RelayNo", seRelayNo, 1, width: 80);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_ManualControlPrivilege", cboManualPriv, 2);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Track_Schedule", cboTrackSchedule, 3);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "RelayView_Energize_Time", seEnergizeTime, 4, width: 80);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Alert_Priority", seAlertPriority, 5, width: 80);
            ScreenLayout.Check(tpGeneral, chkEnabled, "String_Enabled", 0, 380);
            ScreenLayout.Check(tpGeneral, chkNormOn, "RelayView_OffStateEnergized", 1, 380);
            ScreenLayout.Check(tpGeneral, chkXactRpt, "RelayView_AlertonChange", 2, 380);
            ScreenLayout.Check(tpGeneral, chkRespReq, "String_AlertRequireResponse", 3, 380);
            ScreenLayout.Check(tpGeneral, chkDialup, "RelayView_DialuponChange", 4, 380);
            ScreenLayout.Line(tpGeneral, lblPartition, "String_Partition_Group", cboPartitionGroups, 6);
            tpMaps = tcMain.Tabs.Add("tpMaps", LanguageLoader.GetText("String_Maps")).TabPage;
            tpMaps.Tab.Visible = ClientData.UseFacilityMaps();
            tpLocation = tcMain.Tabs.Add("tpLocation", LanguageLoader.GetText("String_LocationRemarks")).TabPage;
            ScreenLayout.Line(tpLocation, new UltraLabel(), "String_Location", txtLocation, 0, width: 300);
            ScreenLayout.Line(tpLocation, new UltraLabel(), "String_Remarks", txtRemarks, 1, width: 300);
            cboPanel.ValueChanged += cboPanel_ValueChanged;
            SetupValueChangeEvents(scMain.Panel2);
        }

        public int PnlRef { get { return pnlRef; } set { pnlRef = value; } }
        public int RelNo { get { return relNo; } set { relNo = value; } }

        protected override string ScreenName { get { return "Relay"; } }
        public override string SecurityScreenName { get { return "Relays"; } }
        protected override bool DelayedLookups { get { return true; } }
        protected override string GetDataItemName { get { return "relaygrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_Relays"); } }
        protected override string GetGridKeyPreviewFieldName { get { return "PnlRef"; } }
        protected override string PanelColumn { get { return "PnlRef"; } }
        protected override string DeviceColumn { get { return "RelNo"; } }
        protected override ShowEventType ShowEventFormType { get { return ShowEventType.Relay; } }
        protected override string[] ScheduleColumns { get { return new[] { "TrackTz" }; } }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID", "PnlRef", "RelNo" }; }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("RelayView");
            caGrid.FormatDate("Last Edit");
            caGrid.SetRowBackColor("PnlRef");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(pnlTop);
            DisableControls(tpGeneral);
            DisableControls(tpLocation);
        }

        protected override void GetPrimaryKeys()
        {
            PnlRef = caGrid.GetIntFieldValue("PnlRef");
            RelNo = caGrid.GetIntFieldValue("RelNo");
        }

        /// <summary>A new relay on the panel PnlRef, enabled, with the relay defaults.</summary>
        protected override Guid CreateNewDevice()
        {
            string errString = null;
            bc = ClientData.AddNewRelay(PnlRef, ref errString, DelayedLookups, 0);
            DataRow row = TakeNewRecord(errString);
            if (row == null)
                return Guid.Empty;
            row["Enabled"] = true;
            for (int i = 0; i < RelFName.Length; i++)
                row[RelFName[i]] = RelValue[i];
            return (Guid)row["caObjectID"];
        }

        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            GetPrimaryKeys();
            if (!base.LoadObjectFromId(pObjectId))
                return false;
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            PnlRef = MiscUtils.CheckIntNull("PnlRef", row);
            RelNo = MiscUtils.CheckIntNull("RelNo", row);
            SetLastChange(row);
            ScreenLayout.DisplayMap(this, tpMaps, (int)DeviceType.Relay, PnlRef, RelNo);
            return true;
        }

        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;
            string table = bc.WriteData.MainTable;
            ClearAllBindings(scMain.Panel2);
            ScreenLayout.SetList(cboPanel, GetStaticTable("panellookupwithoutlock"));
            ScreenLayout.SetList(cboManualPriv, ClientData.GetStaticListResultSet("manprivlist"), true);
            ScreenLayout.SetList(cboTrackSchedule, GetStaticTable("mtimezonlookup"), true);
            txtDeviceName.DataBindings.Add(new Binding("Text", ds, table + ".RelayName"));
            cboPanel.DataBindings.Add(new Binding("Value", ds, table + ".PnlRef"));
            seRelayNo.DataBindings.Add(new Binding("Value", ds, IsNull("RelNo", bc)));
            cboManualPriv.DataBindings.Add(new Binding("Value", ds, table + ".ManualPriv"));
            cboTrackSchedule.DataBindings.Add(new Binding("Value", ds, table + ".TrackTz"));
            seEnergizeTime.DataBindings.Add(new Binding("Value", ds, IsNull("RelTime", bc)));
            seAlertPriority.DataBindings.Add(new Binding("Value", ds, IsNull("Priority", bc)));
            chkEnabled.DataBindings.Add(new Binding("Checked", ds, BooleanNull("Enabled", bc)));
            chkNormOn.DataBindings.Add(new Binding("Checked", ds, BooleanNull("NormOn", bc)));
            chkXactRpt.DataBindings.Add(new Binding("Checked", ds, BooleanNull("XactRpt", bc)));
            chkRespReq.DataBindings.Add(new Binding("Checked", ds, BooleanNull("RespReq", bc)));
            chkDialup.DataBindings.Add(new Binding("Checked", ds, BooleanNull("Dialup", bc)));
            txtLocation.DataBindings.Add(new Binding("Text", ds, table + ".Location"));
            txtRemarks.DataBindings.Add(new Binding("Text", ds, table + ".Remarks"));
            SetupControls(scMain.Panel2, bc, table, CallValidateControl);
            // The panel and number are the relay's key: chosen for a new relay only.
            cboPanel.Enabled = seRelayNo.Enabled = AddingNew;
            if (AddingNew)
            {
                string pnlName = null;
                PnlRef = FindFirstPanel("panellookupwithoutlock", "1", ref pnlName);
                cboPanel.Value = PnlRef;
                SetRelayNumber();
            }
            else
            {
                // A wireless lock (panel type above 100) has no off-state or dial-up option.
                DataSet panel = ClientData.GetPanelFromNumber(PnlRef);
                bool isLock = panel.GotData() && MiscUtils.CheckIntNull("PanelType", panel.Tables[0].Rows[0]) > 100;
                chkNormOn.Visible = chkDialup.Visible = !isLock;
            }
            base.SetDataBindings();
        }

        /// <summary>A new relay takes the next free relay number of its panel.</summary>
        private void SetRelayNumber()
        {
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            RelNo = ClientData.GetNextPrimary(bc.WriteData.MainTable, "RelNo", "PnlRef", PnlRef);
            row["PnlRef"] = PnlRef;
            row["RelNo"] = RelNo;
            seRelayNo.Value = RelNo;
        }

        private void cboPanel_ValueChanged(object sender, EventArgs e)
        {
            if (InLoadingData || !AddingNew || bc == null || cboPanel.Value == null)
                return;
            PnlRef = Convert.ToInt32(cboPanel.Value);
            SetRelayNumber();
        }

        /// <summary>
        /// The relay's fields pass their rules; a new relay's number is free on its panel; the panel's
        /// schedules stay within its limit. The UTC offset is the workstation's at the save.
        /// </summary>
        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            if (!IsValid(bc))
                return false;
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            PnlRef = MiscUtils.CheckIntNull("PnlRef", row);
            RelNo = MiscUtils.CheckIntNull("RelNo", row);
            if (AddingNew && ClientData.RelayExists(PnlRef, RelNo))
            {
                ShowMessage(LanguageLoader.GetText("RelayView_RelayExists"), LanguageLoader.GetText("String_Warning"));
                return false;
            }
            if (CheckScheduleAssignedCount(PnlRef))
                return false;
            row["UTCOffset"] = MiscUtils.GetUTCOffset;
            return base.SaveChanges();
        }

        protected override void DeleteEventReceived(string tableName)
        {
            // Deleting a panel removes its relays: the list is read again when next shown.
            if (string.Compare(tableName, "panel", true) == 0)
                LoadGridDataOnVisibleChanged = true;
        }
    }
}
