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
    /// The central stations that events are reported to (list centralstationgrid: the
    /// CentralStationServer rows, their centralStationId as caObjectID). A station has a name, an IP
    /// address, an account number and a MAC address; it is added, changed (AddCentralStation, with
    /// doAdd for a new one) and removed (DeleteCentralStation) through the application server's own
    /// methods for it, which keep the station's audit.
    /// </summary>
    public class CentralStationReportingView : PluginGridTabBase
    {
        private const string StationTable = "CentralStationServer";
        private readonly UltraTextEditor txtIPAddress = new UltraTextEditor { Name = "txtIPAddress" }, txtAccountNumber = new UltraTextEditor { Name = "txtAccountNumber" },
            txtMACAddress = new UltraTextEditor { Name = "txtMACAddress" };
        private DataTable stations;

        public CentralStationReportingView()
        {
            lblDeviceName.Text = LanguageLoader.GetText("String_CentralStationServerName");
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_IP_Address", txtIPAddress, 0);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_AccountNumber", txtAccountNumber, 1);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_MACAddress", txtMACAddress, 2);
            SetupValueChangeEvents(scMain.Panel2);
        }

        protected override string ScreenName { get { return StationTable; } }
        public override string SecurityScreenName { get { return "Central Station Reporting"; } }
        protected override string GetDataItemName { get { return "centralstationgrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_CentralStationReporting"); } }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID" }; }

        /// <summary>The stations as listed, which the editor shows one at a time.</summary>
        protected override DataSet PreProcessDataSet(DataSet ds)
        {
            stations = ds.GotTable() ? ds.Tables[0] : null;
            return ds;
        }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("CentralStationReportingView");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(pnlTop);
            DisableControls(tpGeneral);
        }

        /// <summary>The station's row of the list, as the record to edit.</summary>
        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            DataRow[] found = stations == null ? new DataRow[0] : stations.Select("caObjectID = '" + pObjectId + "'");
            if (found.Length == 0)
                return false;
            bool oldLoading = InLoadingData;
            InLoadingData = true;
            try
            {
                bc = NewRecord(found[0]);
                CurrentObjectId = pObjectId;
                AddingNew = InsertMode = false;
                EnableControls(this);
                SetDataBindings();
                SetButtonState(true);
            }
            finally
            {
                InLoadingData = oldLoading;
                ResetChangesMade();
            }
            return true;
        }

        protected override Guid CreateNewDevice()
        {
            bc = NewRecord(null);
            return (Guid)bc.WriteData.Data.Tables[StationTable].Rows[0]["caObjectID"];
        }

        /// <summary>A one-row record of a station (a copy of its list row, or an empty new one).</summary>
        private static BusinessLayerClass NewRecord(DataRow station)
        {
            DataTable table = new DataTable(StationTable);
            table.Columns.Add("caObjectID", typeof(Guid));
            foreach (string column in new[] { "centralStationName", "ipAddress", "accountNumber", "macAddress" })
                table.Columns.Add(column, typeof(string));
            table.Rows.Add(station == null ? Guid.NewGuid() : station["caObjectID"], station == null ? string.Empty : station["centralStationName"],
                station == null ? string.Empty : station["ipAddress"], station == null ? string.Empty : station["accountNumber"], station == null ? string.Empty : station["macAddress"]);
            table.AcceptChanges();
            BusinessLayerClass record = new BusinessLayerClass();
            record.WriteData.Data = new DataSet();
            record.WriteData.Data.Tables.Add(table);
            record.WriteData.MainTable = StationTable;
            return record;
        }

        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;
            ClearAllBindings(scMain.Panel2);
            txtDeviceName.DataBindings.Add(new Binding("Text", ds, StationTable + ".centralStationName"));
            txtIPAddress.DataBindings.Add(new Binding("Text", ds, StationTable + ".ipAddress"));
            txtAccountNumber.DataBindings.Add(new Binding("Text", ds, StationTable + ".accountNumber"));
            txtMACAddress.DataBindings.Add(new Binding("Text", ds, StationTable + ".macAddress"));
            base.SetDataBindings();
        }

        /// <summary>The station has a name; a new one is added, another one is changed by its id.</summary>
        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            DataRow row = bc.WriteData.Data.Tables[StationTable].Rows[0];
            string name = MiscUtils.CheckNull("centralStationName", row);
            if (string.IsNullOrWhiteSpace(name))
            {
                ShowMessage(LanguageLoader.GetText("String_CentralStationServerName") + " " + LanguageLoader.GetText("String_IsRequired"));
                return false;
            }
            string message = ClientData.AddCentralStation(name, MiscUtils.CheckNull("ipAddress", row), MiscUtils.CheckNull("accountNumber", row),
                MiscUtils.CheckNull("macAddress", row), Convert.ToString(row["caObjectID"]), AddingNew);
            if (!string.IsNullOrEmpty(message))
            {
                ShowMessage(message);
                return false;
            }
            // A new station's id is the database's: the list is read again, with nothing chosen.
            if (AddingNew)
                CurrentObjectId = Guid.Empty;
            return true;
        }

        protected override string InternalDeleteItem(Guid pObjectId)
        {
            return ClientData.DeleteCentralStation(pObjectId, txtDeviceName.Text);
        }
    }
}
