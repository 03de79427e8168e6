/*
 * Value converters for tree view templates that report where a TreeViewItem sits among its
 * siblings. One tells whether the item is the last one; the other shows an element only for the
 * first.
 */
namespace VelriRex.Mapping.Module
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    //Designed for tree edge junctions
    class TreeViewLineConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// value must be a TreeViewItem inside an ItemsControl, or the cast or the lookup throws.
        /// In a parent with three items, the item at index 2 gives true.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            TreeViewItem item = (TreeViewItem)value;
            ItemsControl ic = ItemsControl.ItemsControlFromItemContainer(item);
            return ic.ItemContainerGenerator.IndexFromContainer(item) == ic.Items.Count - 1;
        }

        /// <summary>
        /// Binding works one way only: ConvertBack ignores its input and returns false.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }

        #endregion
    }

    //Designed for Edge hack
    public class FirstItemVisibleConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            TreeViewItem item = (TreeViewItem)value;
            ItemsControl ic = ItemsControl.ItemsControlFromItemContainer(item);

            // Index 0 gives Visible. Every other index gives Collapsed, including -1 for an item
            // that this parent did not generate.
            return ic.ItemContainerGenerator.IndexFromContainer(item) == 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }

        #endregion
    }
}
