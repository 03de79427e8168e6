/*
 * Static helpers that format an Infragistics UltraGrid for the guard station. The two sort-change
 * handlers reset each yellow header in the first band to a remembered non-yellow color, then paint
 * the headers of the current sort columns yellow. They hand back the sort column key and its
 * direction, which match the parameters SetGridActiveRow takes when it re-sorts, highlights and
 * selects a row. SetAlertPriority colors a row's class cell from its priority, and
 * DisableFiltering removes row filtering from a fixed set of column keys. Grid changes are routed
 * through InvokeIfRequired, and the sort and priority helpers log exceptions to file instead of
 * rethrowing.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.InfoLogger;
using Infragistics.Win.UltraWinGrid;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using Telratix.Common;
using System;
using System.Drawing;

namespace VelriRex.GuardStation
{
    public static class GuardStationViewFormatter
    {
        /// <summary>
        /// With an empty column name nothing is done. Otherwise a descending sort activates the
        /// first row, and an ascending sort activates the last row, with one exception: an alert
        /// grid sorted on aPriority activates the first row.
        /// </summary>
        public static void SetGridActiveRow(UltraGrid grid, string _sortedColumn, SortIndicator dir,bool isAlert)
        {
            if(string.IsNullOrEmpty(_sortedColumn))
            {
                return;
            }
            grid.InvokeIfRequired(p =>
            {
                if (grid.DisplayLayout.Bands[0].SortedColumns.Count > 0)
                {
                    // Re-applies the existing sort so that the first and last rows reflect the
                    // current data before one of them is chosen.
                    grid.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
                    if (!string.IsNullOrEmpty(_sortedColumn))
                    {
                        // Yellow marks the sort column, and it is the same color the sort handlers
                        // search for when they clear old highlights.
                        grid.DisplayLayout.Bands[0].Columns[_sortedColumn].Header.Appearance. BackColor = Color.Yellow;
                    }

                }
                if (grid != null && grid.Rows.Count > 0)
                {
                    UltraGridRow row = null;
                    if (dir == SortIndicator.Descending)
                    {
                        row = grid.GetRow(ChildRow.First);
                        if (row != null)
                        {
                            grid.ActiveRow = row;
                        }
                    }
                    else
                    {
                        // For example, an alert grid sorted ascending on aPriority gets its first
                        // row activated, while an ascending sort on aName gets its last row.
                        if(isAlert && _sortedColumn.Equals("aPriority"))
                        {
                            row = grid.GetRow(ChildRow.First);
                        }
                        else
                        {
                            row = grid.GetRow(ChildRow.Last);

                        }
                        if(row != null)
                        {
                            grid.ActiveRow = row;

                        }
                    }
                    if (grid.ActiveRow != null)
                    {
                        // Selecting the active row also highlights the row chosen above, including
                        // a row that was already active when no new row was found.
                        grid.ActiveRow.Selected = true;
                    }
                }
            });
        }

        /// <summary>
        /// The loop runs over e.Band's column count but reads the columns of band 0. With no sorted
        /// columns it returns an empty string and leaves indicatorDir unchanged. With several
        /// sorted columns, the key and direction of the last one win.
        /// </summary>
        public static string GridAfterSortChange(BandEventArgs e,UltraGrid grid,string _sortedColumn,ref SortIndicator indicatorDir)
        {
            string result = "";
            try
            {
                // Holds the most recent non-yellow header color seen so far, and any yellow header
                // is reset to it. For example, with column A gray and column B yellow, B goes back
                // to gray. A yellow first column gets the default Color value.
                Color orgcolor = new Color();
                int y;
                for (int i = 0; i < e.Band.Columns.Count; i = y + 1)
                {
                    if (grid.DisplayLayout.Bands[0].Columns[i].Header.Appearance.BackColor != Color.Yellow)
                    {
                        orgcolor = grid.DisplayLayout.Bands[0].Columns[i].Header.Appearance.BackColor;
                    }
                    if (grid.DisplayLayout.Bands[0].Columns[i].Header.Appearance.BackColor == Color.Yellow)
                    {
                            grid.InvokeIfRequired(p =>
                            {
                                grid.DisplayLayout.Bands[0].Columns[i].Header.Appearance.BackColor = orgcolor;

                            });

                    }
                    y = i;
                }
                UltraGridColumn col = null;
                // Each sorted column's header is painted yellow, so a multi-column sort highlights
                // every sort key.
                for (int i = 0; i < e.Band.SortedColumns.Count; i++)
                {
                    col = e.Band.SortedColumns[i];
                    result = col.Key;
                    indicatorDir = col.SortIndicator;
                    grid.InvokeIfRequired(p =>
                    {
                        grid.DisplayLayout.Bands[0].Columns[e.Band.SortedColumns[i].Key].Header.Appearance.BackColor = Color.Yellow;
                    });

                }
            }
            catch (Exception x)
            {
                // On failure the key found so far is still returned, so callers can get a partial
                // or empty result.
                Logger.LogToFile("GridAfterSortChange " + x.Message);
            }
            return result;
        }

        /// <summary>
        /// Same steps as the event overload, but the columns and sort columns are read straight
        /// from the grid's first band, so it can be called without event arguments.
        /// </summary>
        public static string GridAfterSortChange(UltraGrid grid, string _sortedColumn, ref SortIndicator indicatorDir)
        {
            string result = "";
            try
            {
                Color orgcolor = new Color();
                int y;
                for (int i = 0; i < grid.DisplayLayout.Bands[0].Columns.Count; i = y + 1)
                {
                    if (grid.DisplayLayout.Bands[0].Columns[i].Header.Appearance.BackColor != Color.Yellow)
                    {
                        orgcolor = grid.DisplayLayout.Bands[0].Columns[i].Header.Appearance.BackColor;
                    }
                    if (grid.DisplayLayout.Bands[0].Columns[i].Header.Appearance.BackColor == Color.Yellow)
                    {
                        grid.InvokeIfRequired(p =>
                        {
                            grid.DisplayLayout.Bands[0].Columns[i].Header.Appearance.BackColor = orgcolor;
                        });

                    }
                    y = i;
                }
                UltraGridColumn col = null;
                for (int i = 0; i < grid.DisplayLayout.Bands[0].SortedColumns.Count; i++)
                {
                    col = grid.DisplayLayout.Bands[0].SortedColumns[i];
                    result = col.Key;
                    indicatorDir = col.SortIndicator;
                    grid.InvokeIfRequired(p =>
                    {
                        grid.DisplayLayout.Bands[0].Columns[grid.DisplayLayout.Bands[0].SortedColumns[i].Key].Header.Appearance.BackColor = Color.Yellow;
                    });

                }
            }
            catch (Exception x)
            {
                Logger.LogToFile("GridAfterSortChange " + x.Message);
            }
            return result;
        }

        public static void DisableFiltering(UltraGridBand band)
        {

            // Clearing these conditions first means no filter applied earlier keeps rows hidden
            // once the filter UI is switched off. Each key must exist in the band, because the
            // lookups are not guarded.
            band.ColumnFilters["aStatus"].FilterConditions.Clear();
            band.ColumnFilters["aCat"].FilterConditions.Clear();
            band.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            band.Columns["aClass"].AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            band.Columns["aStatus"].AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            band.Columns["aDescription"].AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            band.Columns["aName"].AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            band.Columns["aEDate"].AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            band.Columns["aPriority"].AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            band.Columns["aPending"].AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;

        }

        /// <summary>
        /// Checks for an aClass cell to tell the alert layout (aClass/aPriority) from the other
        /// layout (Class/Priority). The thresholds are tested in ascending order and the first
        /// match wins. For example, with a first maximum of 10 and a second of 20, a priority of 15
        /// gets AlertColor2. A priority above the fourth maximum leaves the cell untouched, and a
        /// null priority skips coloring. A non-numeric value throws and is logged.
        /// </summary>
        public static void SetAlertPriority(InitializeRowEventArgs e)
        {
            try
            {
                UltraGridCell obj;
                string priorityField = string.Empty;
                if (e.Row.Cells.IndexOf("aClass")>-1)
                {
                    obj = e.Row.Cells["aClass"];
                    priorityField = "aPriority";
                }
                else
                {
                    obj = e.Row.Cells["Class"];
                    priorityField = "Priority";

                }
                if (e.Row.Cells[priorityField].Value != null)
                {
                    int priority = Convert.ToInt32(e.Row.Cells[priorityField].Value);
                    if (priority <= ClientData.MaxAlertPriority1())
                    {
                        obj.Appearance.BackColor = ClientData.AlertColor1();
                    }
                    else if (priority <= ClientData.MaxAlertPriority2())
                    {
                        obj.Appearance.BackColor = ClientData.AlertColor2();

                    }
                    else if (priority <= ClientData.MaxAlertPriority3())
                    {
                        obj.Appearance.BackColor = ClientData.AlertColor3();

                    }
                    else if (priority <= ClientData.MaxAlertPriority4())
                    {
                        obj.Appearance.BackColor = ClientData.AlertColor4();

                    }
                    else
                    {
                        return;
                    }
                    // Only reached after a back color has been assigned, and the text color is its
                    // inverse so the text stays readable on any alert color.
                    obj.Appearance.ForeColor = MiscUtils.GetInverseColor(obj.Appearance.BackColor);
                    obj.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                }
            }
            catch (Exception x)
            {
                Logger.LogToFile("SetAlertPriority " + x.Message);
            }
        }

        public static bool AcknowledgeAlert(UltraGrid grid)
        {
            return true;
        }
    }
}
