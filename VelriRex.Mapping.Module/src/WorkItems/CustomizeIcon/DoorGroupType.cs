using VelriRex.KnownObjects;

namespace VelriRex.Mapping.Module.WorkItems.CustomizeIcon
{
    /// <summary>
    /// The device codes the display icons are kept under (MapDisplayIcon.DeviceCode): the device
    /// type numbers, the panel being the controller.
    /// </summary>
    public enum DoorGroupType
    {
        Input = DeviceType.Input,
        Relay = DeviceType.Relay,
        Link = DeviceType.Link,
        Controller = DeviceType.Panel,
        Door = DeviceType.Door,
        Map = DeviceType.Map,
        TelratixPanel = DeviceType.TelratixPanel,
        TelratixArea = DeviceType.TelratixArea,
        TelratixZone = DeviceType.TelratixZone,
        TelratixRelay = DeviceType.TelratixRelay,
        Camera = DeviceType.Camera
    }
}
