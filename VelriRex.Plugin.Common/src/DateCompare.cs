/*
 * Orders two grid cells by the dates they hold, for sorting a date column; a cell holding DBNull
 * counts as DateTime.MinValue, so empty cells come before every dated cell in ascending order.
 */
using System;
using System.Collections;
using Infragistics.Win.UltraWinGrid;

namespace VelriRex.Plugin.Common
{
    class DateCompare : IComparer    // This class enhances the sorting for Date column
    {
        public int Compare(Object x, Object y)
        {
            int result = 0;
            UltraGridCell cell1 = x as UltraGridCell;
            UltraGridCell cell2 = y as UltraGridCell;

            // If either argument is null, result stays 0 and the pair counts as equal.
            if (x != null && y != null)
            {
                DateTime d1 = cell1.Value is DBNull ? DateTime.MinValue : Convert.ToDateTime(cell1.Value);
                DateTime d2 = cell2.Value is DBNull ? DateTime.MinValue : Convert.ToDateTime(cell2.Value);
                result = DateTime.Compare(d1, d2);
            }

            return result;
        }
    }
}
