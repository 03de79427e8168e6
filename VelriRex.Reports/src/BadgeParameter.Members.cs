using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using VelriRex.Logging;

namespace VelriRex.Reports
{
    /// <summary>The badge report screen's state that its other pieces share.</summary>
    public partial class BadgeParameter
    {
        /// <summary>The export puts these columns first, in this order (names before RenameCols renames them).</summary>
        private const string BADGE_REPORT_COLUMN_ORDERS = "BadgeID,FacilityID,LastName,FirstName,ValidateOn,InvalidateOn";

        private System.ComponentModel.IContainer components;
        private ILog Log = Logger.GetLogger<BadgeParameter>();
        private DataSet _StaticDataSet;
        private DataSet dsReportData;
        private ReportDocument reportDoc;
        private BadgeAdvanceSearchForm _AdvancedSearchForm;
        private SortOptionForm _SortOptionForm;
        /// <summary>The name of the BadgeReportType that the shown report is, for the export.</summary>
        private string CurrentReportType;
        private bool isTitleB;

        /// <summary>The screen with its lookups (the query file's BadgeReportScreen tables), which its criteria boxes bind when ticked.</summary>
        public BadgeParameter()
        {
            InitializeComponent();
            if (!DesignMode) _StaticDataSet = GetLookupData("BadgeReportScreen");
        }
    }

    /// <summary>The kinds of value that a badge search field holds (the lookup's Type column; user fields are 1 or 2).</summary>
    public enum FieldType { Numeric = 1, Text = 2, Logical, Date, AccessGroup, Company, Department, Location, Supervisor }
}

namespace CardAccess.Screen
{
    /// <summary>The screen device types; the badge report screen is a report.</summary>
    public enum ScreenDevice { Report }
}
