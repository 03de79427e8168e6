/*
 * Zero-based field indexes of a MapApbArea record, including its MapUniqueId and DrawingCode.
 */
namespace VelriRex.KnownObjects
{
    public enum MapApbArea
    {
        MapApbAreaUniqueId = 0,
        ApbAreasId = 1,
        MapUniqueId = 2,
        DrawingCode = 3
    }
}
