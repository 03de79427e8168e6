using System;
using System.Collections;
using System.Data;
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
    /// What the alarm-panel (TELRATIX) area, zone and relay screens share, as the web client's pages
    /// for them keep it: a device is its alarm panel (AlarmPanelID) and its number on that panel,
    /// taken for a new device as the next free number of the panel chosen; its name is required and
    /// it is configured or not. After a save the communication server is told the device changed
    /// (UpdateTelratixDeviceStatus, the device type 31-33). The list can be narrowed to one panel, or
    /// to one area of a panel: the object key is then "AlarmPanelID" or "AlarmPanelID,AreaNumber".
    /// </summary>
    public abstract class TelratixDeviceView : PluginGridTabBase
    {
        protected readonly UltraComboEditor cboPanel = new UltraComboEditor { Name = "cboPanel" };
        protected readonly UltraNumericEditor seNumber = new UltraNumericEditor { Name = "seNumber" };
        protected readonly UltraCheckEditor chkConfigured = new UltraCheckEditor { Name = "chkConfigured" };
        private readonly string numberColumn, nameColumn, configuredColumn, listFilter;
        private readonly int deviceType;

        protected TelratixDeviceView(EventCats deviceType, string numberColumn, string numberKey, string nameColumn, string configuredColumn, string configuredKey,
            string objectKey, bool byPanel, bool byArea)
        {
            this.deviceType = (int)deviceType;
            this.numberColumn = numberColumn;
            this.nameColumn = nameColumn;
            this.configuredColumn = configuredColumn;
            string[] keys = (objectKey ?? string.Empty).Split(',');
            int panel, area;
            if (byPanel && int.TryParse(keys[0], out panel))
                listFilter = "AlarmPanelID = " + panel;
            else if (byArea && keys.Length > 1 && int.TryParse(keys[0], out panel) && int.TryParse(keys[1], out area))
                listFilter = "AlarmPanelID = " + panel + " AND AreaNumber = " + area;
            lblDeviceName.Text = LanguageLoader.GetText("String_Device_Name");
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Alarm_Panel", cboPanel, 0);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), numberKey, seNumber, 1, width: 80);
            ScreenLayout.Check(tpGeneral, chkConfigured, configuredKey, 2);
            seNumber.Enabled = false;
            cboPanel.ValueChanged += cboPanel_ValueChanged;
        }

        public int PnlNo { get; set; }
        public int Number { get; set; }

        protected override bool DelayedLookups { get { return true; } }
        protected override string GetGridKeyPreviewFieldName { get { return "AlarmPanelID"; } }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID" }; }

        /// <summary>The new record of the device (ClientData.AddNewTelratix...).</summary>
        protected abstract BusinessLayerClass AddNewDevice(ref string errString);

        /// <summary>The list, narrowed to the panel or area of the object key.</summary>
        protected override DataSet PreProcessDataSet(DataSet ds)
        {
            if (listFilter == null || !ds.GotTable())
                return ds;
            DataTable table = ds.Tables[0];
            foreach (DataRow row in table.Select("NOT (" + listFilter + ")"))
                table.Rows.Remove(row);
            return ds;
        }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.FormatDate("Last Edit");
            caGrid.SetRowBackColor("AlarmPanelID");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(pnlTop);
            DisableControls(tpGeneral);
        }

        protected override void GetPrimaryKeys()
        {
            PnlNo = caGrid.GetIntFieldValue("AlarmPanelID");
            Number = caGrid.GetIntFieldValue(numberColumn);
        }

        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("AlarmPanelID", DbType.Int32, PnlNo);
            parameters.AddParam(numberColumn, DbType.Int32, Number);
            return parameters;
        }

        /// <summary>A new device on the first alarm panel, with the panel's next free number.</summary>
        protected override Guid CreateNewDevice()
        {
            string errString = null;
            bc = AddNewDevice(ref errString);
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
            return true;
        }

        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;
            string table = bc.WriteData.MainTable;
            ClearAllBindings(scMain.Panel2);
            ScreenLayout.SetList(cboPanel, GetStaticTable("APInapcopanellookup"));
            txtDeviceName.DataBindings.Add(new Binding("Text", ds, table + "." + nameColumn));
            cboPanel.DataBindings.Add(new Binding("Value", ds, table + ".AlarmPanelID"));
            seNumber.DataBindings.Add(new Binding("Value", ds, IsNull(numberColumn, bc)));
            chkConfigured.DataBindings.Add(new Binding("Checked", ds, BooleanNull(configuredColumn, bc)));
            BindDevice(ds, table);
            SetupControls(scMain.Panel2, bc, table, CallValidateControl);
            // The panel and number are the device's key: chosen for a new device only.
            cboPanel.Enabled = AddingNew;
            seNumber.Enabled = false;
            if (AddingNew)
            {
                DataTable panels = cboPanel.DataSource as DataTable;
                if (panels != null && panels.Rows.Count > 0)
                    SetPanel(MiscUtils.CheckIntNull("ValueMember", panels.Rows[0]));
            }
            base.SetDataBindings();
        }

        /// <summary>The screen's own fields.</summary>
        protected virtual void BindDevice(DataSet ds, string table) { }

        /// <summary>The device moves to the panel, with that panel's next free number.</summary>
        private void SetPanel(int panel)
        {
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            PnlNo = panel;
            Number = ClientData.GetNextPrimary(bc.WriteData.MainTable, numberColumn, "AlarmPanelID", PnlNo);
            row["AlarmPanelID"] = PnlNo;
            row[numberColumn] = Number;
            cboPanel.Value = PnlNo;
            seNumber.Value = Number;
            PanelChanged();
        }

        /// <summary>The lists that depend on the device's panel.</summary>
        protected virtual void PanelChanged() { }

        private void cboPanel_ValueChanged(object sender, EventArgs e)
        {
            if (InLoadingData || !AddingNew || bc == null || cboPanel.Value == null || Convert.ToInt32(cboPanel.Value) == PnlNo)
                return;
            SetPanel(Convert.ToInt32(cboPanel.Value));
        }

        /// <summary>The device has a name; once saved, the communication server hears of the change.</summary>
        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            if (string.IsNullOrWhiteSpace(MiscUtils.CheckNull(nameColumn, row)))
            {
                ShowMessage(LanguageLoader.GetText("String_ValidationFailed") + ": " + LanguageLoader.GetText("String_Device_Name") + " " + LanguageLoader.GetText("String_IsRequired"));
                return false;
            }
            PnlNo = MiscUtils.CheckIntNull("AlarmPanelID", row);
            Number = MiscUtils.CheckIntNull(numberColumn, row);
            if (!base.SaveChanges())
                return false;
            ClientData.UpdateTelratixDeviceStatus(deviceType, PnlNo, Number, 0);
            return true;
        }

        protected override void DeleteEventReceived(string tableName)
        {
            // Deleting an alarm panel removes its devices: the list is read again when next shown.
            if (string.Compare(tableName, "TelratixPanel", true) == 0)
                LoadGridDataOnVisibleChanged = true;
        }
    }

    /// <summary>The relays of the alarm panels (screen TelratixRelay, list napcorelaygrid).</summary>
    public class TelratixRelayView : TelratixDeviceView
    {
        public TelratixRelayView()
            : base(EventCats.CatTELRATIXRelay, "RelayNumber", "String_Relay_Number", "RelayName", "RelayConfigured", "TelratixRelayView_Configured", null, false, false)
        {
            ScreenLayout.Line(tpGeneral, lblPartition, "String_Partition_Group", cboPartitionGroups, 3);
            SetupValueChangeEvents(scMain.Panel2);
        }

        protected override string ScreenName { get { return "TelratixRelay"; } }
        public override string SecurityScreenName { get { return "TELRATIX Relays"; } }
        protected override string GetDataItemName { get { return "napcorelaygrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_TELRATIX_Relays"); } }

        protected override BusinessLayerClass AddNewDevice(ref string errString)
        {
            return ClientData.AddNewTelratixRelay(ref errString, DelayedLookups);
        }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("TelratixRelayView");
        }
    }

    /// <summary>
    /// The zones of the alarm panels (screen TelratixZone, list napcozonegrid): each belongs to an
    /// area of its panel. The list can show one panel's zones or one area's.
    /// </summary>
    public class TelratixZoneView : TelratixDeviceView
    {
        private readonly UltraComboEditor cboArea = new UltraComboEditor { Name = "cboArea" };

        public TelratixZoneView() : this(null, false, false) { }

        public TelratixZoneView(string objectKey, bool byPanel, bool byArea)
            : base(EventCats.CatTELRATIXZone, "ZoneNumber", "TelratixZoneView_Zone_Number", "ZoneName", "ZoneConfigured", "TelratixZoneView_Configured", objectKey, byPanel, byArea)
        {
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Area_Number", cboArea, 3);
            ScreenLayout.Line(tpGeneral, lblPartition, "String_Partition_Group", cboPartitionGroups, 4);
            SetupValueChangeEvents(scMain.Panel2);
        }

        protected override string ScreenName { get { return "TelratixZone"; } }
        public override string SecurityScreenName { get { return "TELRATIX Zones"; } }
        protected override string GetDataItemName { get { return "napcozonegrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_TELRATIX_Zones"); } }

        protected override BusinessLayerClass AddNewDevice(ref string errString)
        {
            return ClientData.AddNewTelratixZone(ref errString, DelayedLookups);
        }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("TelratixZoneView");
        }

        protected override void BindDevice(DataSet ds, string table)
        {
            PanelChanged();
            cboArea.DataBindings.Add(new Binding("Value", ds, table + ".AreaNumber"));
        }

        /// <summary>The areas of the zone's panel.</summary>
        protected override void PanelChanged()
        {
            DataTable areas = GetDeviceLookup("napcoareasonepanelslookup", "AlarmPanelId", PnlNo);
            cboArea.ValueMember = "AreaNumber";
            cboArea.DisplayMember = "AreaName";
            cboArea.DataSource = areas;
        }
    }

    /// <summary>
    /// The areas of the alarm panels (screen TelratixArea, list napcoareagrid), with the fields of
    /// the web client's area page: area type, manual control privilege, whether the access control
    /// panel arms it, and the relay of an access control panel that it switches (its panel, relay
    /// and action). The list can show one panel's areas or a zone's area.
    /// </summary>
    public class TelratixAreaView : TelratixDeviceView
    {
        private readonly UltraComboEditor cboAreaType = new UltraComboEditor { Name = "cboAreaType" }, cboManualPriv = new UltraComboEditor { Name = "cboManualPriv" },
            cboRelayPanel = new UltraComboEditor { Name = "cboRelayPanel" }, cboRelay = new UltraComboEditor { Name = "cboRelay" }, cboRelayAction = new UltraComboEditor { Name = "cboRelayAction" };
        private readonly UltraCheckEditor chkAccessControlPanel = new UltraCheckEditor(), chkUseRelayControl = new UltraCheckEditor();

        public TelratixAreaView() : this(null, false, false) { }

        public TelratixAreaView(string objectKey, bool byPanel, bool byZone)
            : base(EventCats.CatTELRATIXArea, "AreaNumber", "String_Area_Number", "AreaName", "AreaConfigured", "String_Configured", objectKey, byPanel, byZone)
        {
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "TelratixAreaView_Area_Type", cboAreaType, 3);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_ManualControlPrivilege", cboManualPriv, 4);
            ScreenLayout.Check(tpGeneral, chkAccessControlPanel, "TelratixAreaView_UseAccessControlPanel", 5);
            ScreenLayout.Check(tpGeneral, chkUseRelayControl, "TelratixAreaView_UseRelayControl", 6);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Panel", cboRelayPanel, 7);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Relay", cboRelay, 8);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_RelayControl", cboRelayAction, 9);
            ScreenLayout.Line(tpGeneral, lblPartition, "String_Partition_Group", cboPartitionGroups, 10);
            cboRelayPanel.ValueChanged += delegate { if (!InLoadingData) SetRelays(); };
            SetupValueChangeEvents(scMain.Panel2);
        }

        protected override string ScreenName { get { return "TelratixArea"; } }
        public override string SecurityScreenName { get { return "TELRATIX Areas"; } }
        protected override string GetDataItemName { get { return "napcoareagrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_TELRATIX_Areas"); } }

        protected override BusinessLayerClass AddNewDevice(ref string errString)
        {
            return ClientData.AddNewTelratixArea(ref errString, DelayedLookups);
        }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("TelratixAreaView");
        }

        protected override void BindDevice(DataSet ds, string table)
        {
            ScreenLayout.SetList(cboAreaType, GetStaticTable("APInapcoareatypelookup"));
            ScreenLayout.SetList(cboManualPriv, ClientData.GetStaticListResultSet("manprivlist"), true);
            ScreenLayout.SetList(cboRelayPanel, GetStaticTable("panellookupwithoutlock"));
            ScreenLayout.SetList(cboRelayAction, GetStaticTable("relaycontrollist"), true);
            cboAreaType.DataBindings.Add(new Binding("Value", ds, table + ".alarmAreaType"));
            cboManualPriv.DataBindings.Add(new Binding("Value", ds, table + ".ManualPriv"));
            chkAccessControlPanel.DataBindings.Add(new Binding("Checked", ds, BooleanNull("IsAccessControlPanel", bc)));
            chkUseRelayControl.DataBindings.Add(new Binding("Checked", ds, BooleanNull("UseRelayControl", bc)));
            cboRelayPanel.DataBindings.Add(new Binding("Value", ds, table + ".RelayControlPanel"));
            SetRelays();
            cboRelay.DataBindings.Add(new Binding("Value", ds, table + ".RelayControlRelay"));
            cboRelayAction.DataBindings.Add(new Binding("Value", ds, table + ".RelayControlAction"));
        }

        /// <summary>The relays of the access control panel the area switches.</summary>
        private void SetRelays()
        {
            int panel = cboRelayPanel.Value == null || cboRelayPanel.Value == DBNull.Value ? 0 : Convert.ToInt32(cboRelayPanel.Value);
            ScreenLayout.SetList(cboRelay, GetDeviceLookup("relaylookup", panel));
        }
    }
}
