using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using VelriRex.Plugin.Common;

namespace VelriRex.Configuration
{
    /// <summary>Members of ActivityLinksView that its other pieces call and none holds, written from their callers.</summary>
    public partial class ActivityLinksView : PluginGridTabBase
    {
        /// <summary>
        /// The designer's binding sources name their table of dsPanels by DataMember, which Mono's
        /// BindingSource does not resolve: each source is given its table itself.
        /// </summary>
        private void BindSourcesToTables()
        {
            foreach (Tuple<BindingSource, DataTable> source in new[] { Tuple.Create(bsPanels, dtPanels), Tuple.Create(bsRelays, dtRelays),
                Tuple.Create(bsReaders, dtReaders), Tuple.Create(bsInputs, dtInputs), Tuple.Create(bsPersonnel, dtCategoryCounters) })
            {
                source.Item1.DataMember = string.Empty;
                source.Item1.DataSource = source.Item2;
            }
        }

        /// <summary>The schedule combo's context menu: shows the chosen time schedule (as InputView's).</summary>
        private void mnuShowTimeSchedule_Click(object sender, EventArgs e)
        {
            UltraComboEditor xCombo = scMain.ActiveControl as UltraComboEditor;
            if (xCombo != null)
                ShowTimeSchedules(xCombo);
        }
    }
}
