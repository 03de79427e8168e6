namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Identifies a map-related table; each value except Map and ApbAreas has a column enum of the
    /// same name.
    /// </summary>
    public enum MappingTables
    {
        Map = 0,
        /// <summary>
        /// Device position in Map.
        /// </summary>
        MapPoints = 1,
        /// <summary>
        /// Apb area position in Map.
        /// </summary>
        MapApbArea = 2,
        /// <summary>
        /// Saved icons for event code.
        /// </summary>
        MapDisplayIcon = 3,
        /// <summary>
        /// Don't show event fom this object on Map.
        /// </summary>
        MapPointsEventFilter = 4,
        /// <summary>
        /// Don't show event from type on all objects of type on Map.
        /// </summary>
        MapEventFilter = 5,
        /// <summary>
        /// Unlike the other entries, ApbAreas has no column enum in this namespace.
        /// </summary>
        ApbAreas = 6
    }
}
