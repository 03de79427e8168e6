using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using VelriRex.FacilityMaps.Common;
using Xunit;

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
    }
}
