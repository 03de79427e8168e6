namespace CardAccess.Enums
{
    /// <summary>
    /// The system setting UsePIV: no PIV cards, PIV cards only, or both kinds.
    /// </summary>
    public enum PIV
    {
        No = 0,
        Yes = 1,
        Both = 2
    }
}
