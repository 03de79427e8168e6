using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace VelriRex.Plugin.ControlLibrary
{
    /// <summary>
    /// Gives a grid the look of the screens' list grid (as CAGrid in PluginGridNoNameTabBase):
    /// white rows, bold centred headers, whole-row selection, read-only cells, and the caption.
    /// </summary>
    public static class GridFormatter
    {
        public static void ApplyVisualStyleToGrid(ref UltraGrid grid, string caption = "")
        {
            if (grid == null)
                return;
            grid.DisplayLayout.Appearance.BackColor = Color.White;
            grid.DisplayLayout.Appearance.ForeColor = Color.FromArgb(21, 27, 85);
            grid.DisplayLayout.Override.HeaderAppearance.FontData.BoldAsString = "True";
            grid.DisplayLayout.Override.HeaderAppearance.TextHAlignAsString = "Center";
            grid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            grid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            grid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            grid.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            grid.Text = caption;
        }
    }
}
