using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.FacilityMaps.Common;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.FacilityMaps
{
    /// <summary>
    /// Picks a device of one kind for a map from the device list (DeviceListForFacilityMaps:
    /// DeviceType, PanelId, DeviceId, Description); the devices already on the map are not offered.
    /// </summary>
    public class SelectDeviceForm : Form
    {
        protected readonly ComboBox cboType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top, Enabled = false };
        protected readonly ListBox lstDevices = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Description", IntegralHeight = false };
        private readonly List<MapPoint> placed;
        private DataTable devices;

        public SelectDeviceForm(DeviceType deviceType, List<MapPoint> mapPoints)
        {
            placed = mapPoints ?? new List<MapPoint>();
            Text = LanguageLoader.GetText("Report_Events_SelectDevice");
            Size = new Size(320, 360);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            foreach (MapPointType t in new[] { MapPointType.Panel, MapPointType.Door, MapPointType.Relay, MapPointType.Input, MapPointType.Link })
                cboType.Items.Add(new KeyValuePair<MapPointType, string>(t, LanguageLoader.GetText("String_" + t)));
            cboType.DisplayMember = "Value";
            cboType.SelectedIndexChanged += (s, e) => LoadDevices();
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = LanguageLoader.GetText("String_Toolbar_Cancel"), DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = LanguageLoader.GetText("String_Ok"), DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.AddRange(new Control[] { lstDevices, cboType, buttons });
            AcceptButton = ok;
            CancelButton = cancel;
            lstDevices.DoubleClick += (s, e) => { if (lstDevices.SelectedItem != null) DialogResult = DialogResult.OK; };
            cboType.SelectedIndex = Math.Max(0, cboType.Items.Cast<KeyValuePair<MapPointType, string>>().ToList().FindIndex(i => (int)i.Key == (int)deviceType));
        }

        private void LoadDevices()
        {
            if (devices == null)
            {
                DataSet ds = ClientData.GetResultSet("DeviceListForFacilityMaps");
                devices = ds.GotData() ? ds.Tables[0] : new DataTable();
            }
            lstDevices.Items.Clear();
            if (devices.Rows.Count == 0 || cboType.SelectedItem == null)
                return;
            int type = (int)((KeyValuePair<MapPointType, string>)cboType.SelectedItem).Key;
            foreach (DataRow row in devices.Select("DeviceType = " + type))
            {
                MapPoint device = new MapPoint { Type = type, PanelNo = MiscUtils.CheckIntNull("PanelId", row), DeviceNo = MiscUtils.CheckIntNull("DeviceId", row), Description = MiscUtils.CheckNull("Description", row) };
                if (!placed.Exists(device.IsSameDevice))
                    lstDevices.Items.Add(device);
            }
        }

        /// <summary>The chosen device (no position yet), or null.</summary>
        public MapPoint GetSelectedDevice()
        {
            return lstDevices.SelectedItem as MapPoint;
        }
    }

    /// <summary>
    /// Asks for any device (of a kind chosen here) whose map is to be found.
    /// </summary>
    public class FindDevice : SelectDeviceForm
    {
        public FindDevice() : base(DeviceType.Panel, null)
        {
            Text = LanguageLoader.GetText("String_Find_Device_Map");
            cboType.Enabled = true;
        }

        public int PnlNo { get { MapPoint d = GetSelectedDevice(); return d == null ? 0 : d.PanelNo; } }
        public int DevNo { get { MapPoint d = GetSelectedDevice(); return d == null ? 0 : d.DeviceNo; } }
        public int DevType { get { MapPoint d = GetSelectedDevice(); return d == null ? 0 : d.Type; } }
    }
}
