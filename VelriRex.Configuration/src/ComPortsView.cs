using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.Configuration
{
    /// <summary>
    /// The communication channels (polling stations) and their COM ports (screen DataChannel, list
    /// ComGrid), with the fields and rules of the web client's COM port page: a channel (MCom: its
    /// number ZENMEZONo, chosen for a new channel only, description and workstation) holds its
    /// ports (Com: number, name, type, baud, IP address and port, non-polling, password, compressed
    /// mode, UTC zone). A new port takes the next free number of its channel, which no other port
    /// of the channel may hold; a port is deleted at once through the server's DeleteComPort.
    /// </summary>
    public class ComPortsView : PluginGridTabBase
    {
        private const string PortTable = "Com";
        private static readonly string[] PortColumns = { "ComPort", "Description", "Type", "Baud", "IPAddress", "NoPolling", "Passwrd", "BinaryMode", "ZoneId" };
        private readonly UltraNumericEditor seChannel = new UltraNumericEditor { Name = "seChannel", MinValue = 1, MaxValue = 9999 };
        private readonly UltraTextEditor txtUNCName = new UltraTextEditor { Name = "txtUNCName" };
        private readonly UltraGrid grdPorts = new UltraGrid { Name = "grdPorts", Size = new Size(640, 200) };
        private readonly UltraButton btnNewPort = new UltraButton { Name = "btnNewPort", AutoSize = true }, btnDeletePort = new UltraButton { Name = "btnDeletePort", AutoSize = true };
        private int zenmezoNo = -1;

        public ComPortsView()
        {
            lblDeviceName.Text = LanguageLoader.GetText("ComPorts_Name");
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "ComPorts_Channel", seChannel, 0, width: 80);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "SystemSettings_Workstation_Name", txtUNCName, 1);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "ComPorts_CommChannels", grdPorts, 2, width: 640);
            btnNewPort.Text = LanguageLoader.GetText("ComPorts_NewBlock");
            btnDeletePort.Text = LanguageLoader.GetText("ComPorts_DeleteBlock");
            btnNewPort.Location = new Point(160, 275);
            btnDeletePort.Location = new Point(300, 275);
            tpGeneral.Controls.Add(btnNewPort);
            tpGeneral.Controls.Add(btnDeletePort);
            ScreenLayout.Line(tpGeneral, lblPartition, "String_Partition_Group", cboPartitionGroups, 11);
            btnNewPort.Click += delegate { AddPort(); };
            btnDeletePort.Click += delegate { DeletePort(); };
            grdPorts.CellValueChanged += delegate { SetChangesMade(); };
            SetupValueChangeEvents(scMain.Panel2);
        }

        public int ZENMEZONo { get { return zenmezoNo; } set { zenmezoNo = value; } }

        protected override string ScreenName { get { return "DataChannel"; } }
        public override string SecurityScreenName { get { return "Com Ports"; } }
        protected override bool DelayedLookups { get { return true; } }
        protected override string GetDataItemName { get { return "ComGrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_ComPorts"); } }
        protected override string DeletePrompt() { return LanguageLoader.GetText("ComPorts_DeletePrompt"); }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID" }; }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("ComPorts");
            caGrid.FormatDate("LastUpdated");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(pnlTop);
            DisableControls(tpGeneral);
        }

        protected override void GetPrimaryKeys()
        {
            ZENMEZONo = caGrid.GetIntFieldValue("ZENMEZONo");
        }

        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList parameters = base.GetParameters(pObjectId);
            parameters.AddParam("ZENMEZONo", DbType.Int32, ZENMEZONo);
            return parameters;
        }

        /// <summary>A new channel with the next free channel number and no ports.</summary>
        protected override Guid CreateNewDevice()
        {
            string errString = null;
            bc = ClientData.AddNewDataChannel(ref errString, DelayedLookups);
            DataRow row = TakeNewRecord(errString);
            if (row == null)
                return Guid.Empty;
            ZENMEZONo = MiscUtils.CheckIntNull("ZENMEZONo", row);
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
            txtDeviceName.DataBindings.Add(new Binding("Text", ds, table + ".Description"));
            seChannel.DataBindings.Add(new Binding("Value", ds, IsNull("ZENMEZONo", bc)));
            txtUNCName.DataBindings.Add(new Binding("Text", ds, table + ".UNCName"));
            SetupControls(scMain.Panel2, bc, table, CallValidateControl);
            // The channel number is the key of the channel and of its ports: chosen for a new channel only.
            seChannel.Enabled = AddingNew;
            DataTable ports = ds.Tables[PortTable];
            grdPorts.DataSource = ports;
            if (ports != null)
                foreach (UltraGridColumn column in grdPorts.DisplayLayout.Bands[0].Columns)
                    column.Hidden = Array.IndexOf(PortColumns, column.Key) < 0;
            grdPorts.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            TranslateColumns("ComPorts", grdPorts);
            btnDeletePort.Enabled = !AddingNew;
            base.SetDataBindings();
        }

        /// <summary>A port of the channel with the next free port number (of the server and of the ports not yet saved), serial.</summary>
        private void AddPort()
        {
            DataTable ports = bc == null ? null : bc.WriteData.Data.Tables[PortTable];
            if (ports == null)
                return;
            ZENMEZONo = Convert.ToInt32(seChannel.Value);
            int next = ClientData.GetNextPrimary(PortTable, "ComPort", "ZENMEZONo", ZENMEZONo);
            foreach (DataRow port in ports.Select())
                next = Math.Max(next, MiscUtils.CheckIntNull("ComPort", port) + 1);
            DataRow row = ports.NewRow();
            row["ZENMEZONo"] = ZENMEZONo;
            row["ComPort"] = next;
            row["Type"] = 1;
            if (ports.Columns.Contains("caObjectID"))
                row["caObjectID"] = Guid.NewGuid();
            ports.Rows.Add(row);
            SetChangesMade();
        }

        /// <summary>The chosen port of a saved channel is deleted on the server, once the operator agrees.</summary>
        private void DeletePort()
        {
            if (grdPorts.ActiveRow == null || bc == null)
                return;
            DataRowView port = grdPorts.ActiveRow.ListObject as DataRowView;
            if (port == null || ShowMessageYesNo(LanguageLoader.GetText("ComPorts_DeleteChildPrompt"), LanguageLoader.GetText("String_Confirmation")) != DialogResult.Yes)
                return;
            int comPort = MiscUtils.CheckIntNull("ComPort", port.Row);
            if (port.Row.RowState != DataRowState.Added)
            {
                string message = ClientData.DeleteComPort(ZENMEZONo, comPort);
                if (!string.IsNullOrEmpty(message))
                {
                    ShowMessage(message);
                    return;
                }
            }
            port.Row.Delete();
            port.Row.Table.AcceptChanges();
            FireDeleteEvent("com");
        }

        /// <summary>The channel's fields pass their rules and no two of its ports have one number; the ports are saved with it.</summary>
        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            grdPorts.UpdateData();
            if (!IsValid(bc))
                return false;
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            ZENMEZONo = MiscUtils.CheckIntNull("ZENMEZONo", row);
            DataTable ports = bc.WriteData.Data.Tables[PortTable];
            if (ports != null)
            {
                DataRow[] live = ports.Select();
                if (live.GroupBy(p => MiscUtils.CheckIntNull("ComPort", p)).Any(g => g.Count() > 1))
                {
                    ShowMessage(LanguageLoader.GetText("ComPortView_Port_Exists"), LanguageLoader.GetText("String_Warning"));
                    return false;
                }
                foreach (DataRow port in live)
                    port["ZENMEZONo"] = ZENMEZONo;
            }
            return base.SaveChanges();
        }
    }
}
