using System;
using System.Collections;
using System.Data;
using System.Net;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.Configuration
{
    /// <summary>
    /// The alarm panels (TELRATIX; screen TelratixPanel, list napcopanelgrid), with the fields and
    /// rules of the web client's alarm panel page: a new panel takes the next free panel number and
    /// comes with the areas, zones and relays of its panel type; its name and master program code
    /// are required; its connection type, network address (an IP address) and port, the
    /// workstation that polls it, and whether it is enabled. The record is read with the numbers of
    /// areas, zones and relays of its type. Opened for one panel (the object key, its number), the
    /// list shows that panel.
    /// </summary>
    public class TelratixPanelView : PluginGridTabBase
    {
        private readonly UltraNumericEditor sePanelNumber = new UltraNumericEditor { Name = "sePanelNumber", Enabled = false };
        private readonly UltraComboEditor cboPanelType = new UltraComboEditor { Name = "cboPanelType" }, cboConnectionType = new UltraComboEditor { Name = "cboConnectionType" },
            cboWorkstation = new UltraComboEditor { Name = "cboWorkstation" };
        private readonly UltraTextEditor txtSocketAddress = new UltraTextEditor { Name = "txtSocketAddress" }, txtMasterProgramCode = new UltraTextEditor { Name = "txtMasterProgramCode" };
        private readonly UltraNumericEditor sePortNumber = new UltraNumericEditor { Name = "sePortNumber", MinValue = 0, MaxValue = 65535 };
        private readonly UltraCheckEditor chkEnabled = new UltraCheckEditor { Name = "chkEnabled" };
        private readonly int onlyPanel = -1;

        public TelratixPanelView()
        {
            lblDeviceName.Text = LanguageLoader.GetText("String_Device_Name");
            tpGeneral.Tab.Text = LanguageLoader.GetText("TelratixPanelView_GeneralInfo");
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "TelratixPanelView_Panel_Number", sePanelNumber, 0, width: 80);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Panel_Type", cboPanelType, 1);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_ConnectionType", cboConnectionType, 2);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "TelratixPanelView_NetworkAddress", txtSocketAddress, 3);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "TelratixPanelView_PortNumber", sePortNumber, 4, width: 80);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Workstation", cboWorkstation, 5);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "TelratixPanelView_Master_Program_Code", txtMasterProgramCode, 6);
            ScreenLayout.Check(tpGeneral, chkEnabled, "String_Enabled", 7);
            ScreenLayout.Line(tpGeneral, lblPartition, "String_Partition_Group", cboPartitionGroups, 8);
            SetupValueChangeEvents(scMain.Panel2);
        }

        /// <summary>The screen for the one panel whose number the object key is.</summary>
        public TelratixPanelView(string objectKey) : this()
        {
            if (!int.TryParse(objectKey, out onlyPanel))
                onlyPanel = -1;
        }

        public int PnlNo { get; set; }
        public int PanelType { get; set; }
        public int MaxZone { get; set; }
        public int MaxRelay { get; set; }
        public int MaxArea { get; set; }

        protected override string ScreenName { get { return "TelratixPanel"; } }
        public override string SecurityScreenName { get { return "TELRATIX Panels"; } }
        protected override bool DelayedLookups { get { return true; } }
        protected override string GetDataItemName { get { return "napcopanelgrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_TELRATIX_Panels"); } }
        protected override string GetGridKeyPreviewFieldName { get { return "AlarmPanelID"; } }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID", "PanelType" }; }

        protected override DataSet PreProcessDataSet(DataSet ds)
        {
            if (onlyPanel >= 0 && ds.GotTable())
                foreach (DataRow row in ds.Tables[0].Select("AlarmPanelID <> " + onlyPanel))
                    ds.Tables[0].Rows.Remove(row);
            return ds;
        }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("TelratixPanelView");
            caGrid.FormatDate("Last Edit");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(pnlTop);
            DisableControls(tpGeneral);
        }

        protected override void GetPrimaryKeys()
        {
            PnlNo = caGrid.GetIntFieldValue("AlarmPanelID");
            PanelType = caGrid.GetIntFieldValue("PanelType");
        }

        /// <summary>The panel and the numbers of areas, zones and relays of its type.</summary>
        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            PopulateValues(PanelType);
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("AlarmPanelId", DbType.Int32, PnlNo);
            parameters.AddParam("ZoneNumber", DbType.Int32, MaxZone);
            parameters.AddParam("RelayNumber", DbType.Int32, MaxRelay);
            parameters.AddParam("AreaNumber", DbType.Int32, MaxArea);
            return parameters;
        }

        /// <summary>The numbers of areas, zones and relays of the panel type (telratixAlarmPanelDef).</summary>
        private void PopulateValues(int panelType)
        {
            string errString = null;
            DataTable def = ClientData.TelratixAlarmPanelDef(panelType, ref errString);
            DataRow row = def != null && def.Rows.Count > 0 ? def.Rows[0] : null;
            MaxArea = row == null ? 0 : MiscUtils.CheckIntNull("maxAreas", row);
            MaxZone = row == null ? 0 : MiscUtils.CheckIntNull("maxZones", row);
            MaxRelay = row == null ? 0 : MiscUtils.CheckIntNull("maxRelays", row);
        }

        /// <summary>A new panel of type 1 with its devices, named after its number, enabled, on port 10081.</summary>
        protected override Guid CreateNewDevice()
        {
            string errString = null;
            PanelType = 1;
            bc = ClientData.AddNewTelratixPanel(PanelType, ref errString, DelayedLookups);
            DataRow row = TakeNewRecord(errString);
            if (row == null)
                return Guid.Empty;
            PopulateValues(PanelType);
            PnlNo = MiscUtils.CheckIntNull("AlarmPanelID", row);
            row["PanelName"] = LanguageLoader.GetText("TelratixPanelView_NewPanel") + " " + PnlNo;
            row["PanelType"] = PanelType;
            row["PortNumber"] = 10081;
            row["ConnectionType"] = 1;
            row["Enabled"] = true;
            row["MasterProgramCode"] = string.Empty;
            return (Guid)row["caObjectID"];
        }

        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            GetPrimaryKeys();
            if (!base.LoadObjectFromId(pObjectId))
                return false;
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            SetLastChange(row);
            return true;
        }

        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;
            string table = bc.WriteData.MainTable;
            ClearAllBindings(scMain.Panel2);
            ScreenLayout.SetList(cboPanelType, GetStaticTable("APInapcopaneltypelookup"));
            ScreenLayout.SetList(cboConnectionType, GetStaticTable("napcoconnectiontypeslookup"), true);
            ScreenLayout.SetList(cboWorkstation, GetStaticTable("APInapcoworkstationlookup"));
            txtDeviceName.DataBindings.Add(new Binding("Text", ds, table + ".PanelName"));
            sePanelNumber.DataBindings.Add(new Binding("Value", ds, IsNull("AlarmPanelID", bc)));
            cboPanelType.DataBindings.Add(new Binding("Value", ds, table + ".PanelType"));
            cboConnectionType.DataBindings.Add(new Binding("Value", ds, table + ".ConnectionType"));
            txtSocketAddress.DataBindings.Add(new Binding("Text", ds, table + ".SocketAddress"));
            sePortNumber.DataBindings.Add(new Binding("Value", ds, IsNull("PortNumber", bc)));
            cboWorkstation.DataBindings.Add(new Binding("Value", ds, table + ".workstationID"));
            txtMasterProgramCode.DataBindings.Add(new Binding("Text", ds, table + ".MasterProgramCode"));
            chkEnabled.DataBindings.Add(new Binding("Checked", ds, BooleanNull("Enabled", bc)));
            SetupControls(scMain.Panel2, bc, table, CallValidateControl);
            // The type fixes the panel's areas, zones and relays: chosen when the panel is made.
            cboPanelType.Enabled = false;
            base.SetDataBindings();
        }

        /// <summary>
        /// The panel has a name and a master program code, and its network address, when given, is an
        /// IP address; once saved, the communication server hears of the change.
        /// </summary>
        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            string required = string.IsNullOrWhiteSpace(MiscUtils.CheckNull("PanelName", row)) ? "String_Device_Name"
                : string.IsNullOrWhiteSpace(MiscUtils.CheckNull("MasterProgramCode", row)) ? "telratixPanels_MasterProgramCode" : null;
            if (required != null)
            {
                ShowMessage(LanguageLoader.GetText("String_ValidationFailed") + ": " + LanguageLoader.GetText(required) + " " + LanguageLoader.GetText("String_IsRequired"));
                return false;
            }
            IPAddress address;
            string socket = MiscUtils.CheckNull("SocketAddress", row);
            if (!string.IsNullOrWhiteSpace(socket) && !IPAddress.TryParse(socket.Trim(), out address))
            {
                ShowMessage(LanguageLoader.GetText("String_NetworkAddressValidation"));
                return false;
            }
            PnlNo = MiscUtils.CheckIntNull("AlarmPanelID", row);
            if (!base.SaveChanges())
                return false;
            ClientData.UpdateTelratixDeviceStatus((int)EventCats.CatTELRATIXPanel, PnlNo, 0, 0);
            return true;
        }
    }
}
