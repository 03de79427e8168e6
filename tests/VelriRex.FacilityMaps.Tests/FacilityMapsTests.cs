using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using VelriRex.FacilityMaps.Common;
using VelriRex.Configuration.Tests;
using VelriRex.KnownObjects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.FacilityMaps.Tests
{
    public class FacilityMapsTests
    {
        [Fact]
        public void TheConfigurationMenuOpensTheFacilityMapsScreen()
        {
            var addIn = new FacilityMapsAddIn();
            Assert.Equal(new[] { "ConfigureMaps" }, XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Where(k => k != null));
            Assert.IsType<ConfigureMapView>(addIn.GetEditorForObject("ConfigureMaps", "", Plugin.Interface.ControlDisplayType.Embedded, out _, out _, out _, 0));
        }

        [Fact]
        public void ADeviceIsPlacedOnlyOnThePictureAndAtThePicturesPixel()
        {
            // A picture twice as wide as the view is shown at half size, 164 high, from y = 82.
            var view = new MapView { Size = new Size(445, 328) };
            view.SetMap(new FacilityMap { MapImage = new Bitmap(890, 328) });

            Assert.False(view.IsValidPointerLocation(new Point(100, 50)));
            Assert.True(view.IsValidPointerLocation(new Point(100, 100)));
            Assert.Equal(new PointF(200, 36), view.GetPointerLocationOnImage(new Point(100, 100)));

            // The same device placed again moves; it is not on the map twice.
            view.AddMapPoint(new MapPoint { Type = 5, PanelNo = 1, DeviceNo = 2, PointX = 10 });
            view.AddMapPoint(new MapPoint { Type = 5, PanelNo = 1, DeviceNo = 2, PointX = 20 });
            view.AddMapPoint(new MapPoint { Type = 5, PanelNo = 1, DeviceNo = 3 });
            Assert.Equal(new[] { 20f, 0f }, view.MapPoints.Select(p => p.PointX));
        }
    
        [Fact]
        public void ADeviceScreenShowsEachMapThatHoldsTheDeviceWithTheDeviceMarked()
        {
            var points = new DataTable();
            foreach (string c in "MapPointId,MapId,Type,PanelNo,DevNo".Split(','))
                points.Columns.Add(c, typeof(int));
            points.Columns.Add("PtX", typeof(float));
            points.Columns.Add("PtY", typeof(float));
            points.Columns.Add("caObjectID", typeof(Guid));
            points.Columns.Add("MapName", typeof(string));
            points.Columns.Add("MapDescription", typeof(string));
            Guid second = Guid.NewGuid();
            points.Rows.Add(1, 10, 1, 3, 7, 5f, 6f, Guid.NewGuid(), "Lobby", "Ground floor");
            points.Rows.Add(2, 11, 1, 3, 7, 50f, 60f, second, "Roof", "Top");
            var server = new FakeServer();
            server.Answers["GetResultSet"] = a =>
            {
                var p = (QueryParamList)a[1];
                bool device = (string)a[0] == "GetFacilityMapPoints" && (int)p.Item("Type").ParamValue == 1 && (int)p.Item("PnlNo").ParamValue == 3 && (int)p.Item("DevNo").ParamValue == 7;
                return new DataSet { Tables = { device ? points.Copy() : points.Clone() } };
            };
            using (server)
            using (var form = new Form())
            {
                var view = ReadOnlyMapViewWithDetails.GetInstance(1, 3, 7, 0);
                form.Controls.Add(view);
                form.Show();
                string opened = null;
                view.OnClickViewMaps += (s, e) => opened = e.caObjectID;
                var maps = view.Controls.OfType<ComboBox>().Single();
                Assert.Equal(new[] { "Lobby", "Roof" }, maps.Items.Cast<string>());
                Assert.Equal("Lobby", view.MapView.Map.MapName);

                maps.SelectedIndex = 1;
                Assert.Equal(new PointF(50, 60), new PointF(view.MapView.MapPoints.Single().PointX, view.MapView.MapPoints.Single().PointY));
                view.Controls.OfType<Button>().Single().PerformClick();
                Assert.Equal(second.ToString(), opened);

                var none = ReadOnlyMapViewWithDetails.GetInstance(2, 3, 7, 0);
                form.Controls.Add(none);
                Assert.Equal(new[] { typeof(Label) }, none.Controls.Cast<Control>().Where(c => c.Visible).Select(c => c.GetType()).Distinct());
            }
        }
    }
}
