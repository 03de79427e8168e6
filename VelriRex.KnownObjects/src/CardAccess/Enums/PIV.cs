namespace CardAccess.Enums
{
    /// <summary>
    /// Values of the system setting UsePIV (an int): no PIV cards, PIV cards only, or both kinds.
    /// </summary>
    public static class PIV
    {
        public const int No = 0;
        public const int Yes = 1;
        public const int Both = 2;
    }
}
