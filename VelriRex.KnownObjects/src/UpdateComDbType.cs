/*
 * One update kind, SingleBadgePhoto = 1; the default value 0 matches no member.
 */
namespace VelriRex.KnownObjects
{
    public enum UpdateComDbType
    {
        SingleBadgePhoto = 1
    }
}
