/*
 * Declares a nested delegate type for progress callbacks that take one integer counter.
 */
namespace VelriRex.Reports
{
    using System.Windows.Forms;
    using VelriRex.Plugin.Common;
    using Infragistics.Win.UltraWinGrid;

    public partial class ImportExportUtilityParameter : BaseReportScreen
    {
        /// <summary>
        /// Code outside this class refers to it as
        /// ImportExportUtilityParameter.UpdateProgressEventHandler.
        /// </summary>
        public delegate void UpdateProgressEventHandler(int counter);
    }
}
