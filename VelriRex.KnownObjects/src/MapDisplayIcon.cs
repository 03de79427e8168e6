/*
 * Zero-based field indexes of a record that pairs an event code with icons.
 */
namespace VelriRex.KnownObjects
{
    public enum MapDisplayIcon
    {
        MapDisplayIconId = 0,
        EventCode = 1,
        DefaultIcon = 2,
        DisplayIcon = 3
    }
}
