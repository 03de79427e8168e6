/*
 * Zero-based field indexes of a map point event filter record with IsEnable.
 */
namespace VelriRex.KnownObjects
{
    public enum MapPointsEventFilter
    {
        MapPointsEventFilterId = 0,
        MapPointsUniqueId = 1,
        MapUniqueId = 2,
        EventCode = 3,
        IsEnable = 4
    }
}
