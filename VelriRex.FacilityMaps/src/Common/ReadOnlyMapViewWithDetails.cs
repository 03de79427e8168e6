using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.FacilityMaps.Common
{
    /// <summary>The map that View Maps asks to open: its caObjectID.</summary>
    public class ViewMapsEventArg : EventArgs
    {
        public string caObjectID;

        public ViewMapsEventArg(string pCaObjectID)
        {
            caObjectID = pCaObjectID;
        }
    }

    public delegate void OnClickViewMapsHandler(object sender, ViewMapsEventArg e);

    /// <summary>
    /// The Maps tab of a device screen: the facility maps that hold the device (GetFacilityMapPoints),
    /// one at a time, read only, with the device marked; the map's name and description; View Maps
    /// asks the screen to open the map in the facility maps screen (OnClickViewMaps).
    /// </summary>
    public class ReadOnlyMapViewWithDetails : UserControl
    {
        private readonly ComboBox cboMaps = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(200, 6), Width = 250 };
        private readonly TextBox txtDescription = new TextBox { ReadOnly = true, Location = new Point(200, 33), Width = 250 };
        private readonly Button btnViewMaps = new Button { Location = new Point(460, 5), AutoSize = true };
        private readonly Label lblNoMap = new Label { AutoSize = true, Location = new Point(8, 10), Visible = false };
        private readonly MapView mapView = new MapView { IsReadOnly = true, Location = new Point(0, 60), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
        private readonly List<DataRow> maps = new List<DataRow>();

        public event OnClickViewMapsHandler OnClickViewMaps;

        public ReadOnlyMapViewWithDetails()
        {
            Dock = DockStyle.Fill;
            Controls.Add(new Label { AutoSize = true, Location = new Point(8, 9), Text = LanguageLoader.GetText("ReadOnlyMapViewWithDetails_FacilityMapForThisDevice") });
            Controls.Add(new Label { AutoSize = true, Location = new Point(8, 36), Text = LanguageLoader.GetText("ReadOnlyMapViewWithDetails_MapDescription") });
            btnViewMaps.Text = LanguageLoader.GetText("ReadOnlyMapViewWithDetails_ViewMaps");
            lblNoMap.Text = LanguageLoader.GetText("ReadOnlyMapViewWithDetails_NoFacilityMapConfigured");
            Controls.AddRange(new Control[] { cboMaps, txtDescription, btnViewMaps, mapView });
            Controls.Add(lblNoMap);
            lblNoMap.BringToFront();
            cboMaps.SelectedIndexChanged += (s, e) => ShowMap();
            btnViewMaps.Click += (s, e) =>
            {
                if (OnClickViewMaps != null && cboMaps.SelectedIndex >= 0)
                    OnClickViewMaps(this, new ViewMapsEventArg(MiscUtils.CheckNull("caObjectID", maps[cboMaps.SelectedIndex])));
            };
        }

        /// <summary>The maps of the device (type: DeviceType; panel and device number); a restriction
        /// (FieldSecurityLevel) of the operator on the device's screen disables or hides View Maps.</summary>
        public static ReadOnlyMapViewWithDetails GetInstance(int deviceType, int panel, int device, int restriction)
        {
            ReadOnlyMapViewWithDetails view = new ReadOnlyMapViewWithDetails();
            view.LoadMaps(deviceType, panel, device);
            view.btnViewMaps.Enabled = restriction <= (int)FieldSecurityLevel.FullAccess;
            view.btnViewMaps.Visible = view.maps.Count > 0 && restriction != (int)FieldSecurityLevel.Hidden;
            return view;
        }

        public MapView MapView { get { return mapView; } }

        private void LoadMaps(int deviceType, int panel, int device)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("PnlNo", DbType.Int32, panel);
            parameters.AddParam("DevNo", DbType.Int32, device);
            parameters.AddParam("Type", DbType.Int32, deviceType);
            DataSet points = ClientData.GetResultSet("GetFacilityMapPoints", parameters);
            if (points.GotData())
                foreach (DataRow row in points.Tables[0].Rows)
                {
                    maps.Add(row);
                    cboMaps.Items.Add(MiscUtils.CheckNull("MapName", row));
                }
            foreach (Control c in Controls)
                c.Visible = (c == lblNoMap) == (maps.Count == 0);
            if (maps.Count > 0)
                cboMaps.SelectedIndex = 0;
        }

        /// <summary>The chosen map's picture, description and the device's point.</summary>
        private void ShowMap()
        {
            DataRow row = maps[cboMaps.SelectedIndex];
            FacilityMap map = new FacilityMap { MapId = MiscUtils.CheckIntNull("MapId", row), MapName = MiscUtils.CheckNull("MapName", row), MapDescription = MiscUtils.CheckNull("MapDescription", row) };
            if (row.Table.Columns.Contains("MapImage") && row["MapImage"] is byte[])
                map.MapImage = Image.FromStream(new MemoryStream((byte[])row["MapImage"]));
            txtDescription.Text = map.MapDescription;
            mapView.Size = new Size(ClientSize.Width, Math.Max(100, ClientSize.Height - mapView.Top));
            mapView.SetMap(map);
            mapView.AddMapPoint(new MapPoint
            {
                MapPointId = MiscUtils.CheckIntNull("MapPointId", row), MapNo = map.MapId, Type = MiscUtils.CheckIntNull("Type", row),
                PanelNo = MiscUtils.CheckIntNull("PanelNo", row), DeviceNo = MiscUtils.CheckIntNull("DevNo", row),
                PointX = Convert.ToSingle(row["PtX"]), PointY = Convert.ToSingle(row["PtY"]), Description = map.MapName
            });
        }
    }
}
