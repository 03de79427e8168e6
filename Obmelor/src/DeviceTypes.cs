/// <summary>
/// Integer codes for the device kinds: reader 0, input 1, relay 2, link 3.
/// </summary>
public class DeviceTypes
{
    public const int cReader = 0;
    public const int cInput = 1;
    public const int cRelay = 2;
    public const int cLink = 3;
    // The partition device types of the panel and TELRATIX pages: panels 1 (as 063's copy of the panel page
    // passes), the TELRATIX alarm panels 30 and areas 31 (VelriRex.KnownObjects.DeviceType).
    public const int PANEL = 1;
    public const int TelratixAlarmPanel = 30;
    public const int TELRATIX_AREAS = 31;
}
