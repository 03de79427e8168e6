using System;
using System.Data;
using System.Windows.Controls;
using System.Windows.Input;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// The APB areas drawn on the map being edited, by name. A double-click (or Enter) on an area
    /// asks for its readers to be configured through ConfigureAPB.
    /// </summary>
    public class APBList : ListBox
    {
        public APBList()
        {
            DisplayMemberPath = "APBAreaName";
            SelectedValuePath = "ApbAreasID";
            MouseDoubleClick += (s, e) => RaiseConfigureAPB();
            KeyDown += (s, e) => { if (e.Key == Key.Enter) RaiseConfigureAPB(); };
        }

        public event EventHandler<APBSelectionEventArgs> ConfigureAPB;

        /// <summary>
        /// Shows the areas of a map's MapAPBArea table; rows marked deleted drop out.
        /// </summary>
        public void SetAreas(DataTable mapApbAreas)
        {
            ItemsSource = mapApbAreas == null ? null : new DataView(mapApbAreas, null, "APBAreaName", DataViewRowState.CurrentRows);
        }

        private void RaiseConfigureAPB()
        {
            if (SelectedValue != null && ConfigureAPB != null)
            {
                ConfigureAPB(this, new APBSelectionEventArgs(Convert.ToInt32(SelectedValue)));
            }
        }
    }

    public class APBSelectionEventArgs : EventArgs
    {
        public APBSelectionEventArgs(int apbID)
        {
            APBID = apbID;
        }

        /// <summary>
        /// The APB area number (ApbAreasID).
        /// </summary>
        public int APBID { get; private set; }
    }
}
