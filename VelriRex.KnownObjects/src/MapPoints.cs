namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Device and area binding by position in Map.
    /// </summary>
    public enum MapPoints
    {
        /// <summary>
        /// int MapPointsUniqueId
        /// </summary>
        MapPointsUniqueId = 0,
        /// <summary>
        /// int device onject UniqueId
        /// </summary>
        UniqueId = 1,
        /// <summary>
        /// int DeviceType Panel, Relay or something else (for timezone) 
        /// </summary>
        DeviceType = 2,
        /// <summary>
        /// int ItemInfo.objectState.PanelId or RelayId or something else (for timezone) 
        /// </summary>
        DeviceObjectId = 3,
        /// <summary>
        /// Float IconCenterPositionX
        /// </summary>
        PointX = 4,
        /// <summary>
        /// Float IconCenterPositionY
        /// </summary>
        PointY = 5,
        /// <summary>
        /// Int ApbAreaUniqueId (can be NULL in DB)
        /// </summary>
        MapApbAreaUniqueId = 6
    }
}
