using VelriRex.KnownObjects;

namespace VelriRex.Cbl
{
    /// <summary>
    /// Event codes of the communications server's business layer.
    /// </summary>
    public static class Constants
    {
        public static string MachineName
        {
            get { return VelriRex.KnownObjects.Constants.MachineName; }
        }

        /// <summary>
        /// The category an event is stored under.
        /// </summary>
        public enum EVENT_CAT
        {
            EVT_ZENMEZO = 1,
            EVT_APB = 2
        }

        /// <summary>
        /// Event classes of an APB area count that is early, over, late or under its limits.
        /// </summary>
        public enum CAT_EVT_APB
        {
            APB_AREA_EARLY = 230,
            APB_AREA_OVER = 231,
            APB_AREA_LATE = 232,
            APB_AREA_UNDER = 233
        }
    }

    /// <summary>
    /// Operations of a server callback that ask for work rather than carry a device change.
    /// </summary>
    public enum PanelWorkType
    {
        PnlComRequest = KnownConstants.GenericCommQuery,
        WorkUpdate = KnownConstants.WlCheckForUpdate
    }
}
