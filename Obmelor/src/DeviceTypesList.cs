using System.ComponentModel;

public class DeviceTypesList : BindingList<WebDeviceTypes>
{
    /// <summary>
    /// Deviceobject Controls
    /// </summary>
    public DeviceTypesList()
    {
    }
}
