/*
 * Three ways an item can be displayed, implicitly numbered 0 (Embedded) to 2.
 */
namespace VelriRex.KnownObjects
{
    public enum ItemDisplayTypeEnum
    {
        Embedded,
        SingleItemPopup,
        SingleItemShow
    }
}
