using System.Linq;

namespace Telratix.Common
{
    /// <summary>
    /// Checks a new password against the strong-password rule that the system settings describe
    /// (String_StrongPassword): at least 9 characters, with at least 2 uppercase letters, 2
    /// lowercase letters, 2 numbers and 2 special characters.
    /// </summary>
    public static class PasswordAdvisor
    {
        public static bool IsStrengthPassword(string password)
        {
            return !string.IsNullOrEmpty(password) && password.Length >= 9
                && password.Count(char.IsUpper) >= 2 && password.Count(char.IsLower) >= 2
                && password.Count(char.IsDigit) >= 2 && password.Count(c => !char.IsLetterOrDigit(c)) >= 2;
        }
    }
}
