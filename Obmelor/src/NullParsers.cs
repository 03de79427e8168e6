/// <summary>Text to number for the personnel editor's facility and badge boxes.</summary>
public static class NullParsers
{
    /// <summary>The whole number the text holds; 0 where it holds none (empty, null or not a number).</summary>
    public static long ParseInteger(string text)
    {
        long value;
        return long.TryParse(text, out value) ? value : 0;
    }
}
