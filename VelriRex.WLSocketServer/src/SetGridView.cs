using System.Windows.Forms;

namespace VelriRex.WLSocketServer
{
    public static class SetGridView
    {
        /// <summary>
        /// A read-only list of rows: whole rows selected one at a time, columns sized to the grid.
        /// </summary>
        public static void SetGridViewProperties(ref DataGridView grid)
        {
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }
    }
}
