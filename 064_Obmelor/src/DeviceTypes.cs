/// <summary>
/// Integer codes for the device kinds: reader 0, input 1, relay 2, link 3.
/// </summary>
public class DeviceTypes
{
    public const int cReader = 0;
    public const int cInput = 1;
    public const int cRelay = 2;
    public const int cLink = 3;
}
