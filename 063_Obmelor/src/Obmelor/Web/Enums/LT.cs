namespace Obmelor.Web.Enums
{
    /// <summary>
    /// Device search type
    /// </summary>
    public enum DeviceSearchType
    {
        /// <summary>
        /// empty value
        /// </summary>
        None = 0,
        /// <summary>
        /// Quick apply search
        /// </summary>
        QuickApplySearch = 1,
        /// <summary>
        /// Quick Show All
        /// </summary>
        QuickShowAll = 2,
        /// <summary>
        /// Advanced Search
        /// </summary>
        AdvancedSearch = 3
    }

    /// <summary>
    /// Panel hardware models
    /// </summary>
    public enum LT
    {
        /// <summary>
        /// Model codes are fixed numbers with gaps, so any new model needs its number set
        /// explicitly.
        /// </summary>
        PDL6100 = 128,
        DL6100 = 129,
        PDL6500 = 130,
        DL6500 = 131,
        PL6100 = 132,
        PL6500 = 133,
        ETPDLN = 136,
        ETDLN = 137,
        ETPLN = 138,
        PDL7100 = 147,
        PDL6200 = 148,
        PDL6600 = 149,
        ETPDN = 150,
        PL6200 = 151,
        PL6600 = 152,
        ETPLNRX = 153,
        ETPLNiRx = 154,
        /// <summary>
        /// These two entries break the consecutive run, at 179 and 180.
        /// </summary>
        PL1300 = 179,
        PDL1300 = 180
    }
}
