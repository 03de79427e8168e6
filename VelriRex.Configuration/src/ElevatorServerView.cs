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
    /// The software elevator servers (screen ElevatorServers, list ElevatorServersGrid), with the
    /// fields and rules of the web client's elevator server page: a server has a name, a
    /// workstation (one that runs the software elevator control) and a facility; its IP address,
    /// type (0 none, 1 OTIS) and DEC mode; the PIN code (bit 1) and security audit (bit 2) of
    /// EnabledPinSecurity. No other server has the new one's IP, workstation and type.
    /// </summary>
    public class ElevatorServerView : PluginGridTabBase
    {
        private readonly UltraTextEditor txtServerIP = new UltraTextEditor { Name = "txtServerIP" };
        private readonly UltraComboEditor cboWorkstation = new UltraComboEditor { Name = "cboWorkstation" }, cboServerType = new UltraComboEditor { Name = "cboServerType" },
            cboFacility = new UltraComboEditor { Name = "cboFacility" }, cboDecMode = new UltraComboEditor { Name = "cboDecMode" };
        private readonly UltraCheckEditor chkPinCode = new UltraCheckEditor { Name = "chkPinCode" }, chkSecurityAudit = new UltraCheckEditor { Name = "chkSecurityAudit" };

        public ElevatorServerView()
        {
            lblDeviceName.Text = LanguageLoader.GetText("Elevator_ServerName");
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "Elevator_ServerIP", txtServerIP, 0);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "SystemSettings_Workstation_Name", cboWorkstation, 1);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "Elevator_ServerType", cboServerType, 2);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_ElevatorFacility", cboFacility, 3);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_DEC_Mode", cboDecMode, 4);
            ScreenLayout.Check(tpGeneral, chkPinCode, "String_Enable_PIN_Code", 5);
            ScreenLayout.Check(tpGeneral, chkSecurityAudit, "String_Enable_Security_Audit", 6);
            ScreenLayout.Line(tpGeneral, lblPartition, "String_Partition_Group", cboPartitionGroups, 7);
            ScreenLayout.Items(cboServerType, "String_None", "PanelView_OTIS");
            SetupValueChangeEvents(scMain.Panel2);
        }

        public int ServerId { get; set; }

        protected override string ScreenName { get { return "ElevatorServers"; } }
        public override string SecurityScreenName { get { return "Elevator Server"; } }
        protected override bool DelayedLookups { get { return true; } }
        protected override string GetDataItemName { get { return "ElevatorServersGrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_ElevatorServer"); } }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID", "ServerId" }; }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("ElevatorServerView");
            caGrid.FormatDate("Last Edit");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(pnlTop);
            DisableControls(tpGeneral);
        }

        protected override void GetPrimaryKeys()
        {
            ServerId = caGrid.GetIntFieldValue("ServerId");
        }

        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList parameters = base.GetParameters(pObjectId);
            parameters.AddParam("ServerId", DbType.Int32, ServerId);
            return parameters;
        }

        /// <summary>A new server with the next free server number, of no type.</summary>
        protected override Guid CreateNewDevice()
        {
            string errString = null;
            bc = ClientData.AddNewElevatorServer(ref errString, DelayedLookups);
            DataRow row = TakeNewRecord(errString);
            if (row == null)
                return Guid.Empty;
            row["ServerType"] = 0;
            ServerId = MiscUtils.CheckIntNull("ServerId", row);
            return (Guid)row["caObjectID"];
        }

        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            GetPrimaryKeys();
            return base.LoadObjectFromId(pObjectId);
        }

        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;
            string table = bc.WriteData.MainTable;
            ClearAllBindings(scMain.Panel2);
            ScreenLayout.SetList(cboWorkstation, GetStaticTable("GetConfiguredSoftwareElevCtrl"));
            ScreenLayout.SetList(cboFacility, GetStaticTable("elevatorfacilitylookup"));
            ScreenLayout.SetList(cboDecMode, GetStaticTable("DecMode"), true);
            txtDeviceName.DataBindings.Add(new Binding("Text", ds, table + ".ServerName"));
            txtServerIP.DataBindings.Add(new Binding("Text", ds, table + ".ServerIP"));
            cboWorkstation.DataBindings.Add(new Binding("Value", ds, table + ".WorkstationName"));
            cboServerType.DataBindings.Add(new Binding("Value", ds, table + ".ServerType"));
            cboFacility.DataBindings.Add(new Binding("Value", ds, table + ".ElevFacilityId"));
            cboDecMode.DataBindings.Add(new Binding("Value", ds, table + ".DecMode"));
            SetupControls(scMain.Panel2, bc, table, CallValidateControl);
            int pinSecurity = MiscUtils.CheckIntNull("EnabledPinSecurity", ds.Tables[table].Rows[0]);
            chkPinCode.Checked = (pinSecurity & 1) == 1;
            chkSecurityAudit.Checked = (pinSecurity & 2) == 2;
            base.SetDataBindings();
        }

        /// <summary>
        /// The server has a name, a workstation and a facility; a new server's IP, workstation and
        /// type are not another server's. The two check boxes go into EnabledPinSecurity.
        /// </summary>
        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            string blank = string.IsNullOrWhiteSpace(MiscUtils.CheckNull("ServerName", row)) ? "ElevatorServerView_ServerNameCanNoBlank"
                : string.IsNullOrWhiteSpace(MiscUtils.CheckNull("WorkstationName", row)) ? "SystemSettings_Workstation_NameCannotBeBlank"
                : MiscUtils.CheckIntNull("ElevFacilityId", row) <= 0 ? "String_ElevatorFacilityCanNoBlank" : null;
            if (blank != null)
            {
                ShowMessage(LanguageLoader.GetText(blank));
                return false;
            }
            if (AddingNew && ClientData.ElevatorServerExists(MiscUtils.CheckNull("ServerIP", row), MiscUtils.CheckNull("WorkstationName", row), MiscUtils.CheckIntNull("ServerType", row)))
            {
                ShowMessage(LanguageLoader.GetText("ElevatorServerView_ServerExists"));
                return false;
            }
            row["EnabledPinSecurity"] = (chkPinCode.Checked ? 1 : 0) | (chkSecurityAudit.Checked ? 2 : 0);
            row["UTCOffset"] = MiscUtils.GetUTCOffset;
            return base.SaveChanges();
        }
    }
}
