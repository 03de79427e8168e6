namespace VelriRex.API.RESTful.Models.ResponseType
{
    // Response types that only name what a route returns (the table rows come from the API as they are).
    /// <summary>A badge holder row of the badge lookups.</summary>
    public class BadgeInfoModel { }

    /// <summary>An access group of the access group lookups.</summary>
    public class AccessGroupLookup { }

    /// <summary>A standard APB type of the lookup.</summary>
    public class StdAPBTypeLookup { }

    /// <summary>A row of the personnel report.</summary>
    public class PersonalReportModel { }

    /// <summary>A facility map.</summary>
    public class FacilityMapModel { }

    /// <summary>Whether a badge stands in an APB or timed-attendance area.</summary>
    public class BadgeAPBTAInStatus { }

    /// <summary>A row of the audit trail.</summary>
    public class AuditTrailModel { }

    /// <summary>An activity link of an APB area.</summary>
    public class ActivityLinkForAPBArea { }

    /// <summary>An event that can fire an activity link.</summary>
    public class ActivityLinkEvents { }

    /// <summary>An activity link.</summary>
    public class ActivityLink { }

    /// <summary>A reader that a badge may open.</summary>
    public class AccessReaderByBadge { }

    /// <summary>A reader and time schedule of an access group.</summary>
    public class AccessGroupTimeSchedule { }

    /// <summary>An access group of a badge.</summary>
    public class AccessGroupForBadge { }

    /// <summary>An APB area of the lookup.</summary>
    public class APBAreasLookup { }

    /// <summary>An APB area.</summary>
    public class APBArea { }

    /// <summary>A reader that an activity link enforces.</summary>
    public class ALPEnforcedReaderModel { }
}
