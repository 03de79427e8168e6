using System.Drawing;
using VelriRex.KnownObjects;

namespace VelriRex.FacilityMaps.Common
{
    /// <summary>
    /// One facility map (table FacilityMap): its name, description and picture.
    /// </summary>
    public class FacilityMap
    {
        public int MapId { get; set; }
        public string MapName { get; set; }
        public string MapDescription { get; set; }
        public Image MapImage { get; set; }
    }

    /// <summary>
    /// A device placed on a map (table FacilityMapPoints). PointX and PointY are in pixels of the
    /// map's picture; Type is the device's DeviceType.
    /// </summary>
    public class MapPoint
    {
        public int MapPointId { get; set; }
        public int MapNo { get; set; }
        public int Type { get; set; }
        public int PanelNo { get; set; }
        public int DeviceNo { get; set; }
        public float PointX { get; set; }
        public float PointY { get; set; }
        public string Description { get; set; }

        /// <summary>The same device (type, panel and device number) as the other point.</summary>
        public bool IsSameDevice(MapPoint other)
        {
            return other != null && other.Type == Type && other.PanelNo == PanelNo && other.DeviceNo == DeviceNo;
        }
    }

    /// <summary>
    /// The kinds of device that a map shows; the values are those of DeviceType, which the device
    /// list (DeviceListForFacilityMaps) and the map points store.
    /// </summary>
    public enum MapPointType
    {
        Input = DeviceType.Input,
        Relay = DeviceType.Relay,
        Link = DeviceType.Link,
        Panel = DeviceType.Panel,
        Door = DeviceType.Door
    }
}
