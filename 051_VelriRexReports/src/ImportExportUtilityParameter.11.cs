namespace VelriRex.Reports
{
    using System.Windows.Forms;
    using CardAccess.BusinessEntities.Grids.Classes;
    using CardAccess.BusinessLogic.Logs;
    using CardAccess.CommonUtility;
    using VelriRex.Plugin.Common;
    using VelriRex.Reports.BusinessLogic.Common;
    using VelriRex.Reports.BusinessLogic.Data;
    using VelriRex.Reports.Data.Common;
    using VelriRex.Reports.Data.ExportImport;
    using Declarations.Common;
    using Declarations.Constants;
    using Infragistics.Win.UltraWinGrid;
    using DetailPopulation = Infragistics.Win.UltraWinGrid.DetailPopulation;
    using Languages = VelriRex.Reports.Language.Languages;
    using Messages = VelriRex.Reports.Language.Messages;
    using Resources = VelriRex.Reports.Properties.Resources;

    public partial class ImportExportUtilityParameter : BaseReportScreen
    {
        /// <summary>
        /// Signature for callbacks that receive import or export progress as a single running
        /// count. Nothing here fixes a range or a thread, so handlers touching controls may need to
        /// marshal onto the UI thread.
        /// </summary>
        public delegate void UpdateProgressEventHandler(int counter);
    }
}
