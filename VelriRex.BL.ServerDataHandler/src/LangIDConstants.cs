namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// The language resource keys (VelriRex.Languages) that the data handler's messages read.
    /// </summary>
    internal static class LangIDConstants
    {
        public const string String_Personnel = "String_Personnel";
        public const string String_NotFoundCheckSetup = "String_NotFoundCheckSetup";
        public const string BadgeFormatView_LoadDefaultDescription = "BadgeFormatView_LoadDefaultDescription";
    }
}
