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
    /// The links of the panels (screen Link, list linkgrid), with the fields and rules of the web
    /// client's link page: a new link takes a panel and the next free link number of that panel, which
    /// no other link of the panel may hold; enable and track schedules, alert options, priority, manual
    /// control privilege and the remote link it drives; its five inputs (Inp1-5) and, for each of five
    /// outputs, the relays switched on, off and tracked (On, Off, Trk 1-5), all of the link's panel.
    /// </summary>
    public class LinkView : PluginGridTabBase
    {
        private readonly UltraComboEditor cboPanel = new UltraComboEditor { Name = "cboPanel" };
        private readonly UltraNumericEditor seLinkNo = new UltraNumericEditor { Name = "seLinkNo" };
        private readonly UltraComboEditor cboEnableSchedule = new UltraComboEditor(), cboTrackSchedule = new UltraComboEditor(),
            cboManualPriv = new UltraComboEditor(), cboRemoteLink = new UltraComboEditor();
        private readonly UltraNumericEditor seAlertPriority = new UltraNumericEditor();
        private readonly UltraCheckEditor chkEnabled = new UltraCheckEditor(), chkRptXact = new UltraCheckEditor(),
            chkRespReq = new UltraCheckEditor(), chkDialUp = new UltraCheckEditor();
        private readonly UltraTextEditor txtLocation = new UltraTextEditor(), txtRemarks = new UltraTextEditor { Multiline = true, Height = 80 };
        /// <summary>The input combos (Inp1-5) and the relay combos of the outputs (On1-5, Off1-5, Trk1-5), by column.</summary>
        private readonly Hashtable deviceCombos = new Hashtable();
        private readonly UltraTabPageControl tpInputs, tpOutputs, tpMaps, tpLocation;
        private int pnlRef = -1, progNo = -1;

        public LinkView()
        {
            ScreenDeviceType = 5;
            lblDeviceName.Text = LanguageLoader.GetText("String_Name");
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Panel", cboPanel, 0);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "LinkView_LinkNo", seLinkNo, 1, width: 80);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Enable_Schedule", cboEnableSchedule, 2);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Track_Schedule", cboTrackSchedule, 3);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_ManualControlPrivilege", cboManualPriv, 4);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "LinkView_LinkToRemoteLink", cboRemoteLink, 5);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Alert_Priority", seAlertPriority, 6, width: 80);
            ScreenLayout.Check(tpGeneral, chkEnabled, "String_Enabled", 0, 380);
            ScreenLayout.Check(tpGeneral, chkRptXact, "String_Report_Activity", 1, 380);
            ScreenLayout.Check(tpGeneral, chkRespReq, "String_AlertRequireResponse", 2, 380);
            ScreenLayout.Check(tpGeneral, chkDialUp, "LinkView_DialUpOnActivation", 3, 380);
            ScreenLayout.Line(tpGeneral, lblPartition, "String_Partition_Group", cboPartitionGroups, 7);
            tpInputs = tcMain.Tabs.Add("tpInputs", LanguageLoader.GetText("String_Inputs")).TabPage;
            tpOutputs = tcMain.Tabs.Add("tpOutputs", LanguageLoader.GetText("LinkView_Outputs")).TabPage;
            for (int i = 1; i <= 5; i++)
            {
                AddDeviceCombo(tpInputs, "Inp", i, 0, string.Empty);
                AddDeviceCombo(tpOutputs, "On", i, 0, "String_On");
                AddDeviceCombo(tpOutputs, "Off", i, 1, "String_Off");
                AddDeviceCombo(tpOutputs, "Trk", i, 2, "Links_Track");
            }
            tpMaps = tcMain.Tabs.Add("tpMaps", LanguageLoader.GetText("String_Maps")).TabPage;
            tpMaps.Tab.Visible = ClientData.UseFacilityMaps();
            tpLocation = tcMain.Tabs.Add("tpLocation", LanguageLoader.GetText("String_LocationRemarks")).TabPage;
            ScreenLayout.Line(tpLocation, new UltraLabel(), "String_Location", txtLocation, 0, width: 300);
            ScreenLayout.Line(tpLocation, new UltraLabel(), "String_Remarks", txtRemarks, 1, width: 300);
            cboPanel.ValueChanged += cboPanel_ValueChanged;
            SetupValueChangeEvents(scMain.Panel2);
        }

        /// <summary>The combo of the column prefix + number, in column col of the page, captioned with its number.</summary>
        private void AddDeviceCombo(Control page, string prefix, int number, int col, string textKey)
        {
            UltraLabel label = new UltraLabel();
            deviceCombos[prefix + number] = ScreenLayout.Line(page, label, textKey, new UltraComboEditor { Name = "cbo" + prefix + number }, number - 1, 10 + col * 260, 90);
            label.Text = (label.Text + " " + number).Trim();
        }

        public int PnlRef { get { return pnlRef; } set { pnlRef = value; } }
        public int ProgNo { get { return progNo; } set { progNo = value; } }

        protected override string ScreenName { get { return "Link"; } }
        public override string SecurityScreenName { get { return "Links"; } }
        protected override bool DelayedLookups { get { return true; } }
        protected override string GetDataItemName { get { return "linkgrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_Links"); } }
        protected override string GetGridKeyPreviewFieldName { get { return "PnlRef"; } }
        protected override string PanelColumn { get { return "PnlRef"; } }
        protected override string DeviceColumn { get { return "ProgNo"; } }
        protected override ShowEventType ShowEventFormType { get { return ShowEventType.Links; } }
        protected override string[] ScheduleColumns { get { return new[] { "Etz", "TrkTz" }; } }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID", "PnlRef", "ProgNo" }; }
        protected override string DeletePrompt() { return LanguageLoader.GetText("LinkView_DeletePrompt"); }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("LinkView");
            caGrid.FormatDate("Last Edit");
            caGrid.SetRowBackColor("PnlRef");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(pnlTop);
            DisableControls(tpGeneral);
            DisableControls(tpInputs);
            DisableControls(tpOutputs);
            DisableControls(tpLocation);
        }

        protected override void GetPrimaryKeys()
        {
            PnlRef = caGrid.GetIntFieldValue("PnlRef");
            ProgNo = caGrid.GetIntFieldValue("ProgNo");
        }

        protected override Guid CreateNewDevice()
        {
            string errString = null;
            bc = ClientData.AddNewLink(PnlRef, ref errString, DelayedLookups);
            DataRow row = TakeNewRecord(errString);
            return row == null ? Guid.Empty : (Guid)row["caObjectID"];
        }

        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            GetPrimaryKeys();
            if (!base.LoadObjectFromId(pObjectId))
                return false;
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            SetLastChange(row);
            ScreenLayout.DisplayMap(this, tpMaps, (int)DeviceType.Link, PnlRef, ProgNo);
            return true;
        }

        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;
            string table = bc.WriteData.MainTable;
            DataRow row = ds.Tables[table].Rows[0];
            PnlRef = MiscUtils.CheckIntNull("PnlRef", row);
            ProgNo = MiscUtils.CheckIntNull("ProgNo", row);
            ClearAllBindings(scMain.Panel2);
            ScreenLayout.SetList(cboPanel, GetStaticTable("panellookupwithoutlock"));
            ScreenLayout.SetList(cboEnableSchedule, GetStaticTable("mtimezonlookup"), true);
            ScreenLayout.SetList(cboTrackSchedule, GetStaticTable("mtimezonlookup"), true);
            ScreenLayout.SetList(cboManualPriv, ClientData.GetStaticListResultSet("manprivlist"), true);
            if (AddingNew)
            {
                string pnlName = null;
                PnlRef = FindFirstPanel("panellookupwithoutlock", "1", ref pnlName);
                SetLinkNumber();
            }
            txtDeviceName.DataBindings.Add(new Binding("Text", ds, table + ".LinkName"));
            cboPanel.DataBindings.Add(new Binding("Value", ds, table + ".PnlRef"));
            seLinkNo.DataBindings.Add(new Binding("Value", ds, IsNull("ProgNo", bc)));
            cboEnableSchedule.DataBindings.Add(new Binding("Value", ds, table + ".Etz"));
            cboTrackSchedule.DataBindings.Add(new Binding("Value", ds, table + ".TrkTz"));
            cboManualPriv.DataBindings.Add(new Binding("Value", ds, table + ".ManualPriv"));
            seAlertPriority.DataBindings.Add(new Binding("Value", ds, IsNull("Priority", bc)));
            chkEnabled.DataBindings.Add(new Binding("Checked", ds, BooleanNull("Enabled", bc)));
            chkRptXact.DataBindings.Add(new Binding("Checked", ds, BooleanNull("RptXact", bc)));
            chkRespReq.DataBindings.Add(new Binding("Checked", ds, BooleanNull("RespReq", bc)));
            chkDialUp.DataBindings.Add(new Binding("Checked", ds, BooleanNull("DialUp", bc)));
            txtLocation.DataBindings.Add(new Binding("Text", ds, table + ".Location"));
            txtRemarks.DataBindings.Add(new Binding("Text", ds, table + ".Remarks"));
            SetPanelDevices();
            foreach (DictionaryEntry combo in deviceCombos)
                ((Control)combo.Value).DataBindings.Add(new Binding("Value", ds, table + "." + combo.Key));
            SetupControls(scMain.Panel2, bc, table, CallValidateControl);
            cboPanel.Enabled = seLinkNo.Enabled = AddingNew;
            SetRemoteLinks(row);
            base.SetDataBindings();
        }

        /// <summary>The inputs and relays of the link's panel (and None) in the device combos.</summary>
        private void SetPanelDevices()
        {
            DataTable inputs = GetDeviceLookup("inputlookup", PnlRef), relays = GetDeviceLookup("relaylookup", PnlRef);
            foreach (DictionaryEntry combo in deviceCombos)
                ScreenLayout.SetList((UltraComboEditor)combo.Value, ((string)combo.Key).StartsWith("Inp") ? inputs : relays);
        }

        /// <summary>
        /// The links that this link can drive (all links but itself, and None), as panel and link
        /// number; the one of LnkPnl and LnkProg is chosen.
        /// </summary>
        private void SetRemoteLinks(DataRow row)
        {
            cboRemoteLink.Items.Clear();
            cboRemoteLink.Items.Add("0,0", LanguageLoader.GetText("String_None"));
            DataTable links = GetDeviceLookup("linklookup", 0);
            if (links != null)
                foreach (DataRow link in links.Rows)
                {
                    int pnl = MiscUtils.CheckIntNull("PnlRef", link), prog = MiscUtils.CheckIntNull("ValueMember", link);
                    if (AddingNew || pnl != PnlRef || prog != ProgNo)
                        cboRemoteLink.Items.Add(pnl + "," + prog, pnl + " - " + MiscUtils.CheckNull("DisplayMember", link));
                }
            cboRemoteLink.Value = MiscUtils.CheckIntNull("LnkPnl", row) + "," + MiscUtils.CheckIntNull("LnkProg", row);
        }

        /// <summary>A new link takes the next free link number of its panel.</summary>
        private void SetLinkNumber()
        {
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            ProgNo = ClientData.GetNextPrimary(bc.WriteData.MainTable, "ProgNo", "PnlRef", PnlRef);
            row["PnlRef"] = PnlRef;
            row["ProgNo"] = ProgNo;
            seLinkNo.Value = ProgNo;
        }

        private void cboPanel_ValueChanged(object sender, EventArgs e)
        {
            if (InLoadingData || !AddingNew || bc == null || cboPanel.Value == null)
                return;
            PnlRef = Convert.ToInt32(cboPanel.Value);
            SetLinkNumber();
            SetPanelDevices();
        }

        /// <summary>
        /// The link's fields pass their rules; a new link's number is free on its panel; the panel's
        /// schedules stay within its limit. The remote link and the UTC offset go into the record.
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
            ProgNo = MiscUtils.CheckIntNull("ProgNo", row);
            if (AddingNew && ClientData.LinkExist(PnlRef, ProgNo))
            {
                ShowMessage(LanguageLoader.GetText("LinkView_LinkExists"), LanguageLoader.GetText("String_Warning"));
                return false;
            }
            if (CheckScheduleAssignedCount(PnlRef))
                return false;
            string[] remote = Convert.ToString(cboRemoteLink.Value ?? "0,0").Split(',');
            row["LnkPnl"] = Convert.ToInt32(remote[0]);
            row["LnkProg"] = Convert.ToInt32(remote[1]);
            row["UTCOffset"] = MiscUtils.GetUTCOffset;
            return base.SaveChanges();
        }

        protected override void DeleteEventReceived(string tableName)
        {
            if (string.Compare(tableName, "panel", true) == 0)
                LoadGridDataOnVisibleChanged = true;
        }
    }
}
