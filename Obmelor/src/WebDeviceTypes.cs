/*
 * Names one device type and holds the device controls of that type.
 */
using System.ComponentModel;

public class WebDeviceTypes
{
    /// <summary>
    /// BindingList raises change notifications for bound views; it starts empty, and the setter can
    /// replace it.
    /// </summary>
    private BindingList<DeviceControl> _deviceControlObjects = new BindingList<DeviceControl>();

    public int DeviceType
    {
        get;
        set;
    }

    public string DeviceTypeName
    {
        get;
        set;
    }

    public BindingList<DeviceControl> _Screenobjects
    {
        get { return _deviceControlObjects; }
        set { _deviceControlObjects = value; }
    }

    public WebDeviceTypes()
    {
    }
}
