namespace VelriRex.Database
{
    /// <summary>
    /// Plain data record describing one database table; every field, including dates and row count,
    /// is held as text, so callers parse before comparing or sorting.
    /// </summary>
    public class SQLTableClass
    {
        /// <summary>
        /// SQL Table Name
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// SQL Parent
        /// </summary>
        public string Parent { get; set; }
        /// <summary>
        /// SQL Owner
        /// </summary>
        public string Owner { get; set; }
        /// <summary>
        /// SQL Last Moidified Date
        /// </summary>
        public string ModifiedDate { get; set; }
        /// <summary>
        /// SQL CreateDate
        /// </summary>
        public string CreateDate { get; set; }
        /// <summary>
        /// Row count
        /// </summary>
        public string RowCount { get; set; }

    }
}
