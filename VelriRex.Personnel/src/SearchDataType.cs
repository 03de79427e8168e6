namespace VelriRex.Personnel
{
    /// <summary>
    /// The kind of value a quick search field holds; it picks the field's editor and how its value is matched.
    /// </summary>
    public enum SearchDataType
    {
        None = 0,
        StringType = 1,
        NumericType = 2,
        DateTimeType = 3,
        BooleanType = 4,
        CollectionType = 5
    }
}
