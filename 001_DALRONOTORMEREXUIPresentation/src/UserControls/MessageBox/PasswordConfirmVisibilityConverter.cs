using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox
{
    /// <summary>
    /// Visible only when the first value is non-null and the second is true; otherwise Hidden, so
    /// the layout space is kept.
    /// </summary>
    public class PasswordConfirmVisibilityConverter : IMultiValueConverter
    {
        object IMultiValueConverter.Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The second value counts only when it is a boxed true; null or another type gives Hidden.
            return values[0] != null && values[1] is bool b && b ? Visibility.Visible : Visibility.Hidden;
        }

        object[] IMultiValueConverter.ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
