/*
 * Declares a private enum, part of the BadgeParameter report screen, that gives a name to each of
 * ten report choices, numbered 0 through 9 in sequence.
 */
using System;
using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;
using VelriRex.BL.ClientDataHandler;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using System.Windows.Forms;
using VelriRex.Logging;
using VelriRex.Reports.Properties;
using Infragistics.Win.Misc;
using VelriRex.Languages;

namespace VelriRex.Reports
{
    public partial class BadgeParameter : BaseReportScreen
    {
      
        #region Enum BadgeReportType

        /// <summary>
        /// Enum values correspond to index of radio buttons (rgReport)
        /// </summary>
        private enum BadgeReportType
        {
            /// <summary>
            /// Values run from zero with no gaps, so inserting or reordering a member shifts every
            /// value after it.
            /// </summary>
            AccessGroupListReport = 0,
            AllDataBadgeReport = 1,
            BadgeHolderNameReport = 2,
            MinimalBadgeReport = 3,
            PanelReport = 4,
            ReaderAccessListReport = 5,
            UserFieldsBadgeReport = 6,
            WithPersonnelBadgeReport = 7,
            FirstInAreaAccessReport = 8,
            CompressedReport = 9
        }
        #endregion
    }
}
