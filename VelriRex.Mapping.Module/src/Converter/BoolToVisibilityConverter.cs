/*
 * Converts a bool to Visibility for WPF bindings and back. False maps to Hidden, which keeps its
 * layout space, rather than to Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace VelriRex.Mapping.Module.Converter
{
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? Visibility.Visible : Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value other than Visible, Collapsed included, converts back to false.
            return ((Visibility)value == Visibility.Visible) ? true : false;
        }
    }
}
