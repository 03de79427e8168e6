namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// The password rules of the system settings (UseStrongPasswords, PasswordMinLength,
    /// PasswordMaxLength, PasswordMinNonAlphaChars, PasswordRegEx) that a password is checked against.
    /// </summary>
    public class PasswordValidator
    {
        public PasswordValidator(bool useStrongPasswords, int minLength, int maxLength, int minNonAlphaChars, string regEx)
        {
            UseStrongPasswords = useStrongPasswords;
            MinLength = minLength;
            MaxLength = maxLength;
            MinNonAlphaChars = minNonAlphaChars;
            RegEx = regEx;
        }

        public bool UseStrongPasswords { get; }
        public int MinLength { get; }
        public int MaxLength { get; }
        public int MinNonAlphaChars { get; }
        public string RegEx { get; }
    }
}
