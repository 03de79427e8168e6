/// <summary>
/// This is enumeration of the badge report types.
/// </summary>
public enum BadgeReportType
{ 
    /// <summary>
    /// Access group list report
    /// </summary>
    AccessGroupListReport,
    /// <summary>
    /// All data badge report
    /// </summary>
    AllDataBadgeReport,
    /// <summary>
    /// Badge holder name report
    /// </summary>
    BadgeHolderNameReport,
    /// <summary>
    /// Minimal badge report
    /// </summary>
    MinimalBadgeReport,
    /// <summary>
    /// Panel report
    /// </summary>
    PanelReport,
    /// <summary>
    /// Reader access list report
    /// </summary>
    ReaderAccessListReport,
    /// <summary>
    /// User fields badge report
    /// </summary>
    UserFieldsBadgeReport,
    /// <summary>
    /// With personnel badge report
    /// </summary>
    WithPersonnelBadgeReport,
    /// <summary>
    /// First in area report
    /// </summary>
    FirstInAreaReport
	, CompressedReport
}
