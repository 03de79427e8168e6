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
    /// The dial-up modems (nodes) of the polling stations (screen Nodes, list nodesgrid), with the
    /// fields and rules of the web client's modem page: a new node takes the next free node number,
    /// which no other node may hold; its station, the panel's and the two host telephone numbers,
    /// the modem setup texts, the dial frequency and schedule, and the modem lines it dials out and
    /// in on (Frequency 0 by schedule, 1 on the hour, 2 twice daily, 3 daily; DevIdOut line 1 or 2;
    /// DevIdIn line 1, 2 or both). A dial-out and a dial-in line must be chosen.
    /// </summary>
    public class NodesView : PluginGridTabBase
    {
        private readonly UltraNumericEditor seNodeNumber = new UltraNumericEditor { Name = "seNodeNumber", MinValue = 1, MaxValue = 9999 };
        private readonly UltraComboEditor cboStation = new UltraComboEditor { Name = "cboStation" }, cboSchedule = new UltraComboEditor { Name = "cboSchedule" },
            cboFrequency = new UltraComboEditor { Name = "cboFrequency" }, cboDialOut = new UltraComboEditor { Name = "cboDialOut" }, cboDialIn = new UltraComboEditor { Name = "cboDialIn" };
        private readonly UltraTextEditor txtPhone = new UltraTextEditor(), txtHostPhone1 = new UltraTextEditor(), txtHostPhone2 = new UltraTextEditor(),
            txtSetup1 = new UltraTextEditor(), txtSetup2 = new UltraTextEditor();
        private readonly UltraTabPageControl tpModem;

        public NodesView()
        {
            lblDeviceName.Text = LanguageLoader.GetText("NodesView_NodeName");
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "NodesView_NodeNumber", seNodeNumber, 0, width: 80);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "NodesView_Station", cboStation, 1);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "NodesView_Panel_Phone", txtPhone, 2);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "NodesView_TelephoneNoLine1", txtHostPhone1, 3);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "NodesView_TelephoneNoLine2", txtHostPhone2, 4);
            ScreenLayout.Line(tpGeneral, lblPartition, "String_Partition_Group", cboPartitionGroups, 5);
            tpModem = tcMain.Tabs.Add("tpModem", LanguageLoader.GetText("NodesView_Dial_Schedule")).TabPage;
            ScreenLayout.Line(tpModem, new UltraLabel(), "NodesView_Dial_Frequency", cboFrequency, 0);
            ScreenLayout.Line(tpModem, new UltraLabel(), "NodesView_DialOutSchedule", cboSchedule, 1);
            ScreenLayout.Line(tpModem, new UltraLabel(), "NodesView_DialOutLine", cboDialOut, 2);
            ScreenLayout.Line(tpModem, new UltraLabel(), "NodesView_DialInLine", cboDialIn, 3);
            ScreenLayout.Line(tpModem, new UltraLabel(), "NodesView_Setup_Text_1", txtSetup1, 4, width: 300);
            ScreenLayout.Line(tpModem, new UltraLabel(), "NodesView_Setup_Text_2", txtSetup2, 5, width: 300);
            ScreenLayout.Items(cboFrequency, "NodesView_BySchedule", "NodesView_OnTheHour", "NodesView_TwiceDaily", "String_Daily");
            ScreenLayout.Items(cboDialOut, "NodesView_ModemLine1", "NodesView_ModemLine2");
            ScreenLayout.Items(cboDialIn, "NodesView_ModemLine1", "NodesView_ModemLine2", "NodesView_BothModemLines");
            SetupValueChangeEvents(scMain.Panel2);
        }

        public int NodeId { get; set; }

        protected override string ScreenName { get { return "Nodes"; } }
        public override string SecurityScreenName { get { return "Modems"; } }
        protected override bool DelayedLookups { get { return true; } }
        protected override string GetDataItemName { get { return "nodesgrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_Modems"); } }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID" }; }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("NodesView");
            caGrid.FormatDate("Last Edit");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(pnlTop);
            DisableControls(tpGeneral);
            DisableControls(tpModem);
        }

        /// <summary>A new node with the next free node number.</summary>
        protected override Guid CreateNewDevice()
        {
            string errString = null;
            bc = ClientData.AddNewNode(ref errString, DelayedLookups);
            DataRow row = TakeNewRecord(errString);
            if (row == null)
                return Guid.Empty;
            NodeId = MiscUtils.CheckIntNull("NodeID", row);
            return (Guid)row["caObjectID"];
        }

        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            if (!base.LoadObjectFromId(pObjectId))
                return false;
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            NodeId = MiscUtils.CheckIntNull("NodeID", row);
            SetLastChange(row);
            return true;
        }

        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;
            string table = bc.WriteData.MainTable;
            ClearAllBindings(scMain.Panel2);
            ScreenLayout.SetList(cboStation, GetStaticTable("APImcomlookup"));
            ScreenLayout.SetList(cboSchedule, GetStaticTable("mtimezonlookup"), true);
            txtDeviceName.DataBindings.Add(new Binding("Text", ds, table + ".NodeName"));
            seNodeNumber.DataBindings.Add(new Binding("Value", ds, IsNull("NodeID", bc)));
            cboStation.DataBindings.Add(new Binding("Value", ds, table + ".ZENMEZONo"));
            txtPhone.DataBindings.Add(new Binding("Text", ds, table + ".Phone"));
            txtHostPhone1.DataBindings.Add(new Binding("Text", ds, table + ".HostPhone1"));
            txtHostPhone2.DataBindings.Add(new Binding("Text", ds, table + ".HostPhone2"));
            txtSetup1.DataBindings.Add(new Binding("Text", ds, table + ".SetUp1"));
            txtSetup2.DataBindings.Add(new Binding("Text", ds, table + ".SetUp2"));
            cboSchedule.DataBindings.Add(new Binding("Value", ds, table + ".Schedule"));
            cboFrequency.DataBindings.Add(new Binding("Value", ds, table + ".Frequency"));
            cboDialOut.DataBindings.Add(new Binding("Value", ds, table + ".DevIdOut"));
            cboDialIn.DataBindings.Add(new Binding("Value", ds, table + ".DevIdIn"));
            SetupControls(scMain.Panel2, bc, table, CallValidateControl);
            // The node number is the node's key: chosen for a new node only.
            seNodeNumber.Enabled = AddingNew;
            base.SetDataBindings();
        }

        /// <summary>
        /// The node's fields pass their rules; a dial-out and a dial-in line are chosen; a new node's
        /// number is free. A changed station is saved with the warning that its panels move with it.
        /// The description is the node's name, as the web page keeps it.
        /// </summary>
        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            if (!IsValid(bc))
                return false;
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            if (MiscUtils.CheckIntNull("DevIdOut", row, -1) < 0 || MiscUtils.CheckIntNull("DevIdIn", row, -1) < 0)
            {
                ShowMessage(LanguageLoader.GetText("NodesView_NoModemLinesSelected"));
                return false;
            }
            NodeId = MiscUtils.CheckIntNull("NodeID", row);
            if (AddingNew && ClientData.NodeExists(NodeId))
            {
                ShowMessage(LanguageLoader.GetText("NodesView_NodeExists"), LanguageLoader.GetText("String_Warning"));
                return false;
            }
            if (!AddingNew && row.HasVersion(DataRowVersion.Original) && !Equals(row["ZENMEZONo", DataRowVersion.Original], row["ZENMEZONo"]))
                ShowMessage(LanguageLoader.GetText("NodesView_PollingStationChanged1") + Environment.NewLine + LanguageLoader.GetText("NodesView_PollingStationChanged2"));
            row["Description"] = row["NodeName"];
            if (row.Table.Columns.Contains("UTCOffset"))
                row["UTCOffset"] = MiscUtils.GetUTCOffset;
            return base.SaveChanges();
        }
    }
}
