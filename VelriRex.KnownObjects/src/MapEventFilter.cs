/*
 * Zero-based field indexes of a map event filter record with an IsEnable flag.
 */
namespace VelriRex.KnownObjects
{
    public enum MapEventFilter
    {
        MapEventFilterId = 0,
        MapUniqueId = 1,
        EventCode = 2,
        IsEnable = 3
    }
}
