/*
 * Converts a bool or nullable bool to Visible or Collapsed for WPF bindings and converts back. A
 * parameter of true, given as a bool or as a string that bool.Parse reads as true, inverts the
 * result in both directions.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    public sealed class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool flag = false;
            if (value is bool)
            {
                flag = (bool)value;
            }
            else if (value is bool?)
            {
                bool? nullable = (bool?)value;
                // A null nullable and any non-bool value both count as false and give Collapsed.
                flag = (nullable.HasValue && nullable.GetValueOrDefault());
            }
            // A string parameter is passed to bool.Parse, so any text other than true or false
            // throws FormatException.
            if (parameter != null && ((parameter is string && bool.Parse((string)parameter)) || (parameter is bool && (bool)parameter)))
            {
                flag = !flag;
            }
            if (flag)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Hidden converts back to false, the same as Collapsed.
            bool flag = value is Visibility && (Visibility)value == Visibility.Visible;
            if (parameter != null && ((parameter is string && bool.Parse((string)parameter)) || (parameter is bool && (bool)parameter)))
            {
                flag = !flag;
            }
            return flag;
        }
    }
}
