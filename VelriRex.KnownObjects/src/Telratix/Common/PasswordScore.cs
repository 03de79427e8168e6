/*
 * Password strength ratings, implicitly numbered from Blank (0) to VeryStrong (5).
 */
namespace Telratix.Common
{
    public enum PasswordScore
    {
        Blank,
        VeryWeak,
        Weak,
        Medium,
        Strong,
        VeryStrong
    }
}
