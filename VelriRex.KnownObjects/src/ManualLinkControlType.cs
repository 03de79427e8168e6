/*
 * Manual link commands as int values 0 to 3; None is 0.
 */
namespace VelriRex.KnownObjects
{
    public enum ManualLinkControlType: int
    {
        None = 0, 
        Activate = 1,
        Deactivate = 2,
        SetToNormal = 3,
    }
}
