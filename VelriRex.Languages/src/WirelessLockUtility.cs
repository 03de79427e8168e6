namespace VelriRex.Languages
{
    /// <summary>
    /// Texts about wireless locks (panel screens, status pages, the map).
    /// </summary>
    public static class WirelessLockUtility
    {
        /// <summary>
        /// Where a lock is reached from: address 0 is its gateway itself, any other address the
        /// expander (repeater) at that address, e.g. "Expander 3".
        /// </summary>
        public static string GetExpanderString(int repeaterAddress)
        {
            return repeaterAddress <= 0 ? LanguageLoader.GetText("WL_String_Gateway") : LanguageLoader.GetText("WL_Expander") + " " + repeaterAddress;
        }
    }
}
