namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Map object map fields
    /// </summary>
    public enum Map
    {
        /// <summary>
        /// int MapUniqueId
        /// </summary>
        UniqueId = 0,
        /// <summary>
        /// String Map Id(name)
        /// </summary>
        Id = 1,
        /// <summary>
        /// String Map Name (Title)
        /// </summary>
        Name = 2,
        /// <summary>
        /// String Description
        /// </summary>
        Description = 3,
        /// <summary>
        /// Byte[] Image.
        /// </summary>
        Image = 4,
    }
}
