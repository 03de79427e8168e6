/*
 * Wraps the HolidaysReport Crystal report as an ICachedReport component, so report-caching code
 * can create instances of it. The cache settings are fixed: caching is enabled, database logon
 * info is not shared, and the timeout comes from CachedReportConstants.DEFAULT_TIMEOUT. All three
 * setters ignore the values assigned to them. CreateReport builds a new HolidaysReport on every
 * call, and GetCustomizedCacheKey returns null whatever the request.
 */
namespace VelriRex.Reports.Holidays.CrystalTemplate
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    /// <summary>
    /// Summary description for CachedHolidaysReport.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedHolidaysReport : System.ComponentModel.Component, ICachedReport
    {
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // Assignments are discarded, so the getter's fixed value always holds.
            set
            {}
        }

        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {}
        }

        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {}
        }

        public virtual ReportDocument CreateReport()
        {
            ReportDocument document = new HolidaysReport();
            // The new document gets this component's Site, which is null when the component is not
            // sited.
            document.Site = this.Site;
            return document;
        }

        /// <summary>
        /// Returns a key for caching purposes. Returns null, as default.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
