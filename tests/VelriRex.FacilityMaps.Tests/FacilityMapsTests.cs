using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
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
        /// <summary>
        /// The screen as the shell opens it over the application server and the databases (a panel in place): a map with a
        /// picture is added, renamed and deleted; a blank name gets the screen's own message and is not saved.
        /// </summary>
        [Fact]
        public void AMapIsAddedRenamedAndDeletedAndABlankNameIsRefused()
        {
            using (var live = new LiveServer())
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                LiveServer.Rows("IF NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = 77) INSERT INTO Panel (PnlNo, PanelName) VALUES (77, 'Maps Panel') SELECT 1");
                var addIn = new FacilityMapsAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
                var view = (ConfigureMapView)addIn.GetEditorForObject(key, "", Plugin.Interface.ControlDisplayType.Embedded, out _, out _, out _, 3);
                view.Dock = DockStyle.Fill;
                form.Controls.Add(view);
                form.Show();
                view.LoadComplete("", null);
                Func<string, Control> field = name => (Control)typeof(ConfigureMapView).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                Func<string> stored = () => string.Join(",", LiveServer.Rows("SELECT MapName, DATALENGTH(MapImage) FROM FacilityMap WHERE MapName LIKE 'Lobby%'")
                    .Rows.Cast<DataRow>().Select(r => r[0] + ":" + (r[1] is DBNull ? "no picture" : "picture")));

                view.HandleButtonClick("btnNew");
                ((MapView)field("mapView1")).SetMap(new FacilityMap { MapImage = new Bitmap(64, 48) });
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("", stored());
                field("txtName").Text = "Lobby";
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("Lobby:picture", stored());
                field("txtName").Text = "Lobby East";
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("Lobby East:picture", stored());
                view.HandleButtonClick("btnDelete");
                Assert.Equal("", stored());
                Application.DoEvents();
                Assert.Contains(live.Boxes, b => b.Contains("Map Name " + Languages.LanguageLoader.GetText("String_IsRequired")));
            }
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
            using (new LiveServer())
            using (var form = new Form())
            {
                Guid second = Guid.NewGuid();
                LiveServer.Rows("DELETE FROM FacilityMapPoints WHERE MapId IN (910, 911) DELETE FROM FacilityMap WHERE MapId IN (910, 911) "
                    + "INSERT INTO FacilityMap (MapId, MapName, MapDescription, caObjectID) VALUES (910, 'Level 1', 'Ground floor', NEWID()), (911, 'Roof', 'Top', '" + second + "') "
                    + "INSERT INTO FacilityMapPoints (MapPointId, MapId, Type, PanelNo, DevNo, PtX, PtY) VALUES (1, 910, 1, 3, 7, 5, 6), (1, 911, 1, 3, 7, 50, 60) SELECT 1");
                var view = ReadOnlyMapViewWithDetails.GetInstance(1, 3, 7, 0);
                form.Controls.Add(view);
                form.Show();
                string opened = null;
                view.OnClickViewMaps += (s, e) => opened = e.caObjectID;
                var maps = view.Controls.OfType<ComboBox>().Single();
                Assert.Equal(new[] { "Level 1", "Roof" }, maps.Items.Cast<string>());
                Assert.Equal("Level 1", view.MapView.Map.MapName);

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
