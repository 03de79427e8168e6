/*
 * Operator password expiration rules, numbered 0 to 3; NeverExpires is the default.
 */
namespace VelriRex.KnownObjects
{
    public enum OperatorPasswordExpirationType
    {
        NeverExpires = 0,
        AfterNumberOfUses = 1,
        AfterNumberOfDays = 2,
        UserCanNotChangePassword = 3
    }
}
